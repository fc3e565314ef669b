/*
 * Runs a selection round. A touch or editor click is raycast through TouchCamera, and a hit on an
 * object still in RainObjsList selects it, tweens it to UICenterPosition and cues SEManager.
 * SelectRainObjComplete then hides and removes the object. ShowRainObj reopens input or, once the
 * list is empty, plays the clear cut. Idle time triggers a hint, then auto-play.
 */
using UnityEngine;
using System.Collections.Generic;

public class EP002_C1_GameManager : MonoBehaviour {

	public List<GameObject> RainObjsList = new List<GameObject>();
	public GameObject[] RainObjsArray;
	public GameObject SEManager;
	public GameObject GamePanel;
	public GameObject UICenterPosition;
	public GameObject PritevioObj;
	public GameObject BootsObj;

	public GameObject SE_Touch;
	public GameObject Eff_Success;
	public GameObject SE_Success;
	public GameObject Eff_Change;

	public Camera TouchCamera;
	private GameObject HitObj;
	private bool isTouchEnable;
	private bool isDrag;
	private Vector3 scrSpace;
	private Vector3 offset;
	private Vector3 LastPosition;
	/// <summary>
	/// Substrings are matched in order against the selected object's name; the first match becomes
	/// the key passed to SEManager for both the selection cut and the results cut.
	/// </summary>
	public string[] strNames = new string[]{ "umbrella","raincoat","rainboots" };
	private string strSelectObjName = string.Empty;
	public float fShowScaleRate = 1.5f;

	public string o___________o2 = "------------------------";
	public float fHintWaitTime = 10.0f;
	public float fAutoPlayWaitTime = 15.0f;
	private float fWait_Time = 0.1f;
	private float fAutoPlayWait_Time = 0.1f;

	// Use this for initialization
	void Start () {
	
	}

	public void GameStart(){

		isTouchEnable = true;
		GamePanel.SetActive(true);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isTouchEnable){
			if(0 < Input.touchCount){
				Touch touch = Input.touches[Input.touchCount-1];
				if(touch.phase.Equals(TouchPhase.Began) && TouchCamera.gameObject.activeSelf){
					Ray ray = TouchCamera.ScreenPointToRay(touch.position);
					HitObj = null;
					RaycastHit rch;
					if(Physics.Raycast(ray, out rch, Mathf.Infinity))
					{
						// Any raycast hit, even on an object outside the list, counts as activity
						// and restarts both idle timers.
						fWait_Time = 0.0f;
						fAutoPlayWait_Time = 0.1f;
						for(int i=0;i<RainObjsList.Count;i++){
							if(rch.collider.gameObject == RainObjsList[i])
							{
								HitObj = rch.collider.gameObject;
								SelectRainObj();
								break;
							}
						}
			        }
				}
			}
			
			if(Input.GetMouseButtonDown(0) && Application.isEditor && TouchCamera.gameObject.activeSelf){
				Ray mouseRay = TouchCamera.ScreenPointToRay(Input.mousePosition);
				HitObj = null;
				RaycastHit mouseRch;
				if (Physics.Raycast(mouseRay, out mouseRch, Mathf.Infinity))
				{
					fWait_Time = 0.0f;
					fAutoPlayWait_Time = 0.1f;
					
					if(mouseRch.collider.gameObject.name.Contains("umbrella_"))
					{
						
						HitObj = mouseRch.collider.gameObject;
					}
					
					for(int i=0;i<RainObjsList.Count;i++){
						if(mouseRch.collider.gameObject == RainObjsList[i])
						{
							HitObj = mouseRch.collider.gameObject;
							SelectRainObj();
							break;
						}
						
					}
					
				}
			}

			// With the defaults, both timers start at 0.1 and grow together. An idle stretch gives
			// one hint at about 10 s, after which fWait_Time restarts at 0.1, then auto-play at
			// about 15 s, before fWait_Time can reach 10 again. Auto-play also turns input off.
			if(fAutoPlayWait_Time >= fAutoPlayWaitTime){
				fWait_Time = 0.1f;
				fAutoPlayWait_Time = 0.1f;
				isTouchEnable = false;
				SEManager.SendMessage("Play_CS_AutoPlay");
			} else if(fWait_Time >= fHintWaitTime && fAutoPlayWait_Time < fAutoPlayWaitTime){
				fWait_Time = 0.1f;
				SEManager.SendMessage("Play_CS_Hint");
			}
			
			fWait_Time += Time.deltaTime;
			fAutoPlayWait_Time += Time.deltaTime;
		}
	}
	
	public void ShowRainObj(){

		// An empty list means every object has been chosen, so input is left off and the clear cut
		// plays instead.
		if(RainObjsList.Count <= 0){
			Debug.Log("Clear");
			SEManager.SendMessage("Play_CS_Clear");
		} else{
			isTouchEnable = true;
			GamePanel.SetActive(true);
			
			SE_Touch.audio.Play();
			
			foreach(GameObject obj in RainObjsList){
				obj.SendMessage("StartScale");
			}
		}
	}

	public void HideRainObj(){

		foreach(GameObject obj in RainObjsList){
			obj.SendMessage("StopScale");
		}
		HitObj.SetActive(false);
		RainObjsList.Remove(HitObj);
		
		GamePanel.SetActive(false);

	}

	public void SelectRainObj(){

		// Input stays off until ShowRainObj turns it back on, so no second object can be chosen
		// while this one is tweening.
		isTouchEnable= false;

		for(int i=0;i<strNames.Length;i++){
			if(HitObj.name.Contains(strNames[i])){
				strSelectObjName = strNames[i];
				break;
			}
		}
		
		SEManager.SendMessage("Play_CS_RainObjs",strSelectObjName);

		GameObject newObj = Instantiate(Eff_Success, Eff_Success.transform.position,Eff_Success.transform.rotation) as GameObject;
		newObj.SetActive(true);
		
		SE_Success.audio.Play();
		
		HitObj.SendMessage("StopScale");
		iTween.MoveTo(HitObj, UICenterPosition.transform.position, 0.5f);
		iTween.ScaleTo(HitObj, HitObj.transform.localScale * fShowScaleRate, 0.5f);

	}

	public void SelectRainObjComplete(){
		Debug.Log("SelectRainObjComplete");

		HideRainObj();
		
		GameObject newObj = Instantiate(Eff_Change, Eff_Change.transform.position,Eff_Change.transform.rotation) as GameObject;
		newObj.SetActive(true);

		SEManager.SendMessage("Play_CS_Results",strSelectObjName);
		
	}

	public void AutoPlay(){
		// Random.Range with ints excludes the upper bound, so this yields an index from 0 to Count
		// - 1 of the remaining objects.
		int nRan = Random.Range(0,RainObjsList.Count);
		HitObj = RainObjsList[nRan];
		SelectRainObj();
	}

}

/*
 * Runs a two-umbrella coloring round. A touch or editor click spawns a touch effect, and a raycast
 * hit on an "umbrella_" object recolors that umbrella and makes its character play a change
 * animation. Each umbrella stays locked until its character reports back through
 * ChangeUmbrellaComplete. After nClearCount changes, GameClear hands any never-changed umbrella to
 * AutoPlay; otherwise it sends every character the change message and plays the clear cut after
 * fClearWaitTime. Idle time triggers a hint, then AutoPlay.
 */
using UnityEngine;
using System.Collections;

public class EP002_C2_GameManager : MonoBehaviour {

	public GameObject SEManager;
	public GameObject[] Characters;
	public GameObject[] Umbrellas;
	public GameObject[] RainObjs;
	public GameObject Eff_Touch;
	public GameObject SE_Touch;
	private int nCheckClearCount = 0;
	private bool isClear;
	private bool isAutoPlay;
	private bool isStopRain;

	public string o___________o1 = "------------------------";
	public int nTotalColorNumber = 4;
	public int nColorIndex = -1;
	/// <summary>
	/// Color per umbrella, with -1 meaning never changed; GameClear and AutoPlay both look for such
	/// entries.
	/// </summary>
	public int[] nRLColorIndex = new int[]{ -1, -1};
	/// <summary>
	/// Each entry is cleared when its umbrella is touched and set again only when that umbrella's
	/// own character finishes, so touches during the animation are ignored.
	/// </summary>
	public bool[] isTouchUmbrella = new bool[]{ true, true};
	public int nClearCount = 5;
	public float fClearWaitTime = 1.0f;

	public string o___________o2 = "------------------------";
	public float fHintWaitTime = 10.0f;
	public float fAutoPlayWaitTime = 15.0f;
	private float fWait_Time = 0.1f;
	private float fAutoPlayWait_Time = 0.1f;

	public Camera TouchCamera;
	public Camera UICamera;
	private GameObject HitObj;
	private bool isTouchEnable;
	private bool isDrag;
	private Vector3 scrSpace;
	private Vector3 offset;
	private Vector3 LastPosition;
	

	// Use this for initialization
	void Start () {
	
	}
	
	public void GameStart(){
	
		isTouchEnable = true;
		foreach(GameObject character in Characters){	
			character.SendMessage("StartTouchEff");
		}

	}

	// Update is called once per frame
	void Update () {

		if(isTouchEnable){

			if(0 < Input.touchCount){
				Touch touch = Input.touches[Input.touchCount-1];
				if(touch.phase.Equals(TouchPhase.Began)){
					Ray ray = TouchCamera.ScreenPointToRay(touch.position);
					HitObj = null;
					RaycastHit rch;

					Vector3 eff_pos = UICamera.ScreenToWorldPoint(touch.position);
					GameObject newObj = Instantiate(Eff_Touch, Eff_Touch.transform.position,Eff_Touch.transform.rotation) as GameObject;
					newObj.SetActive(true);
					newObj.transform.position = new Vector3( eff_pos.x , eff_pos.y , Eff_Touch.transform.position.z );
					SE_Touch.audio.Play();

					if(Physics.Raycast(ray, out rch, Mathf.Infinity))
					{
						fWait_Time = 0.0f;
						fAutoPlayWait_Time = 0.1f;
						if(rch.collider.gameObject.name.Contains("umbrella_"))
						{
							HitObj = rch.collider.gameObject;
							ChangeUmbrella();
						}

			        }
				}
			}
			
			if(Input.GetMouseButtonDown(0) && Application.isEditor){
				Ray mouseRay = TouchCamera.ScreenPointToRay(Input.mousePosition);
				HitObj = null;
				RaycastHit mouseRch;

				Vector3 eff_pos = UICamera.ScreenToWorldPoint(Input.mousePosition);
				GameObject newObj = Instantiate(Eff_Touch, Eff_Touch.transform.position,Eff_Touch.transform.rotation) as GameObject;
				newObj.SetActive(true);
				newObj.transform.position = new Vector3( eff_pos.x , eff_pos.y , Eff_Touch.transform.position.z );
				SE_Touch.audio.Play();
				
				if(Physics.Raycast(mouseRay, out mouseRch, Mathf.Infinity))
				{
					fWait_Time = 0.0f;
					fAutoPlayWait_Time = 0.1f;

					if(mouseRch.collider.gameObject.name.Contains("umbrella_"))
					{	
						
						HitObj = mouseRch.collider.gameObject;
						ChangeUmbrella();
					}

				}
			}
			
			if(fAutoPlayWait_Time >= fAutoPlayWaitTime){
				fWait_Time = 0.1f;
				fAutoPlayWait_Time = 0.1f;
				AutoPlay();		
			} else if(fWait_Time >= fHintWaitTime && fAutoPlayWait_Time < fAutoPlayWaitTime){
				fWait_Time = 0.1f;
				SEManager.SendMessage("Play_CS_Hint");
			}
			
			fWait_Time += Time.deltaTime;
			fAutoPlayWait_Time += Time.deltaTime;

		}
	}

	public void AutoPlay(){
		
		isTouchEnable = false;
		isAutoPlay = true;
		int nMinIndex = 0;
		int nMin = 0;
		// Picks the first umbrella whose color is still -1. Because nMin starts at 0, the search
		// falls back to index 0 when there is no such entry. For {-1, -1} it picks 0, and for {2,
		// -1} it picks 1.
		for(int i=0;i<nRLColorIndex.Length;i++){
			if(nRLColorIndex[i] < nMin){
				nMin = nRLColorIndex[i];
				nMinIndex = i;
			}
		}
		
		HitObj = Umbrellas[nMinIndex];
		SEManager.SendMessage("Play_CS_AutoPlay");
			
	}

	public void ChangeUmbrella(){

		for(int i=0; i<Umbrellas.Length;i++){
			if(HitObj == Umbrellas[i] && isTouchUmbrella[i]){
				
				isTouchUmbrella[i] = false;
				nCheckClearCount++;
				// Colors are handed out in a shared rotation, skipping the one this umbrella
				// already has. With 4 colors, nColorIndex at 3 and this umbrella on 0, the index
				// becomes 4, wraps to 0, matches, and ends at 1.
				nColorIndex++;
				if(nColorIndex >= nTotalColorNumber){
					nColorIndex = 0;
				}
				if(nRLColorIndex[i] == nColorIndex){
					nColorIndex++;
				}
				nRLColorIndex[i] = nColorIndex;

				HitObj.SendMessage("ChangeUmbrella",nRLColorIndex[i].ToString());
				Characters[i].SendMessage("ChangeUmbrella");
				Characters[i].SendMessage("StopTouchEff");
				
				// Index 0 is treated as Benny and any other index as Tico when choosing the color
				// cut.
				if(i == 0){
					SEManager.SendMessage("Play_CS_BennyColor",nRLColorIndex[i].ToString());
				} else{
					SEManager.SendMessage("Play_CS_TicoColor",nRLColorIndex[i].ToString());
				}

				break;
			}
		}

	}

	public void ChangeUmbrellaComplete(string strIndex){
		
		int nIndex = 0;
		if(strIndex.Contains("Tico")){
			nIndex = 1;
		}

		// nCheckClearCount only grows, so once it reaches nClearCount (5 by default) every later
		// completion, including those that follow StopRain, goes through GameClear.
		if(nCheckClearCount >= nClearCount){			
			Debug.Log("Clear");
			isClear = true;
			GameClear();
		} else{
			if(!isClear){
				if(isAutoPlay){
					isAutoPlay = false;
				}
				isTouchEnable = true;
				isTouchUmbrella[nIndex] = true;
				Characters[nIndex].SendMessage("StartTouchEff");
			}
		}

	}

	public void GameClear(){

		isTouchEnable = false;
		foreach(GameObject character in Characters){
			character.SendMessage("StopTouchEff");
		}
		// An umbrella still at -1 is handed to AutoPlay and the method returns; the rain stops
		// only on a call where every umbrella has a color.
		for(int i=0; i<nRLColorIndex.Length;i++){
			if(nRLColorIndex[i] < 0){
				HitObj = Umbrellas[i];
				AutoPlay();
				return;
			}
		}

		// StopRain sends each character ChangeUmbrella, which in EP002_C2_Benny ends by reporting
		// to ChangeUmbrellaComplete and so back into GameClear; this flag keeps StopRain from
		// running again.
		if(!isStopRain){
			isStopRain = true;
			Debug.Log("GameClear");
			StopRain();
		}

	}

	public void StopRain(){

		foreach(GameObject character in Characters){
			character.SendMessage("ChangeUmbrella");
		}
		StartCoroutine("StopRainCoroutine");
	}

	IEnumerator StopRainCoroutine() {
		yield return new WaitForSeconds(fClearWaitTime);
		StopRainComplete();
	}

	public void StopRainComplete(){
		Debug.Log("Play_CS_Clear");
		SEManager.SendMessage("Play_CS_Clear");
	}

}

/*
 * Runs a rubbing game once GameStart enables painter. While the button is held, OnMouseDown counts
 * each collider dragged over into checkArea, by the digit after '_' in its name. Enough hits in
 * all four areas start clearAction, which stops painting and shows the reaction dialog. After each
 * release, an idle timer shows one of two don't-touch dialogs every waitTime seconds until the
 * next press. scheduler_HooAction plays the closing breath and scene change.
 */
using UnityEngine;
using System.Collections;

public class GameController_234C3G2 : MonoBehaviour {
	public Camera targetCam;
	public SanPainter painter;
	bool isStart;
	float stime;
	public float haveTime;
	float sWaitTime;
	public float waitTime;
	public float pushTime;
	float sPushTime;
	bool isClear;
	
	bool isGameStart;
	bool isStop = true;
	
	bool isTouch;
	
	public GameObject[] Dialog_dontTouch;
	public GameObject[] Dialog_Reaction;
	public GameObject Dialog_Complete;
	
	public GameObject GuideHand;
	
	public AudioSource Snd_StartAlert;
	public AudioSource Snd_Touch;
	public AudioSource Snd_Drag;
	public AudioSource Snd_Release;
	
	public GameObject Obj_Stair;
	public GameObject Obj_StairBg;
	public GameObject Obj_Stair3dBg;
	public GameObject Obj_Draw;
	public GameObject Obj_GuideGroup;
	
	public GameObject Eff_Clear;
	public GameObject Eff_Small;
	public ParticleEmitter Breath;
	public GameObject Eff_Boom;
	/// <summary>
	/// GameStart allocates five counters; only indices 0 to 3 are counted and tested.
	/// </summary>
	public int[] checkArea;
	
	void GameStart(){
		checkArea = new int[5];
		Snd_StartAlert.Play();
		painter.paintable = true;
		isGameStart = true;
	}
	
	void Update(){
		if(!isGameStart){
			return;
		}
		
		if(isClear){
			return;
		}
		
		if(!isStop){
			sWaitTime += Time.deltaTime;
			// Fires each time more than waitTime seconds pass without a press, then starts
			// counting again.
			if(waitTime < sWaitTime){
				
				sWaitTime = 0;
				int rndIndex = Random.Range(0,2);
				Dialog_dontTouch[rndIndex].SetActive(true);
			}
		}
		
		// stime is zeroed on every drag frame, so it can only pass haveTime after a release.
		if(isStart){
			stime += Time.deltaTime;
			
			if(stime > haveTime){
				isStart = false;
				stime = 0;
			}
		}
		if(Input.GetMouseButtonDown(0)){
			isTouch = true;
			if(GuideHand.activeSelf){
				GuideHand.SetActive(false);
			}
			
			Snd_Touch.Play();
			isStart = true;
			timerStop();
			StartCoroutine(OnMouseDown());
		}
		if(Input.GetMouseButtonUp(0)){
			timerStart();
			isTouch = false;
			Snd_Drag.Stop();
			Snd_Release.Play();
			sPushTime = 0;
		}
	}
	
	void timerStart(){
		sWaitTime = 0;
		isStop = false;
	}
	
	void timerStop(){
		sWaitTime = 0;
		isStop = true;
	}
	
	IEnumerator OnMouseDown(){
		Debug.Log("OnMouseDown");
		Snd_Drag.Play();
		while (Input.GetMouseButton(0) && !isClear) {
			GameObject target = GetTouchObject();
			if( target != null){
				Debug.Log("target.name => " + target.name);
				// The collider is turned off so each piece counts once. Every name hit here must
				// contain '_', and suffixes other than 0 to 3 are ignored.
				target.collider.enabled = false;
				switch (target.name.Split('_')[1])
				{
				case "0":
					checkArea[0]++;
					break;
				case "1":
					checkArea[1]++;
					break;
				case "2":
					checkArea[2]++;
					break;
				case	"3":
					checkArea[3]++;
					break;
					
				}
			}
		
			// This needs at least 6, 5, 5 and 6 pieces. clearAction sets isClear before its first
			// yield, so this loop ends at its next check.
			if(checkArea[0]>5 && checkArea[1]>4 && checkArea[2]>4 && checkArea[3] >5 ){
				StartCoroutine(clearAction());
			}
			stime = 0;
			yield return null;
		}
	}
	
	
	GameObject GetTouchObject(){
		
		RaycastHit hit;
		GameObject target						= null;
		Ray ray									= targetCam.ScreenPointToRay(Input.mousePosition);
		
		// Every layer except UI can be hit.
		int layerMask									= 1 << LayerMask.NameToLayer("UI"); 
		layerMask										= ~layerMask; 
		if (Physics.Raycast (ray, out hit, Mathf.Infinity, layerMask )) {
			target = hit.collider.gameObject;
		}
		return target;
	}
	
	IEnumerator waitAfterClearCheck(){
		yield return new WaitForSeconds(0.5f);
		// A second clear test on the painter's count: above 15000 clears, otherwise the idle timer
		// restarts.
		if(painter._count >15000){
		
		StartCoroutine(clearAction());
		}else{
			timerStart();
		}
		
	}
	
	IEnumerator clearAction(){ //completing
		isClear = true;
		timerStop();	
		Snd_Drag.Stop();
		painter.paintable = false;
		painter.enabled = false;
		Eff_Clear.SetActive(true);
		yield return new WaitForSeconds(1f);
		

		Dialog_Reaction[0].SetActive(true);
		
	}
	
	void hooAction(){
		
		StartCoroutine(scheduler_HooAction());
		
	}
	
	/// <summary>
	/// Timeline: breath runs from 1 s to 3 s, the drawing is swapped for the stair at 5 s, the
	/// stair gives way to the 3D background and burst at 7 s, and the completion dialog shows at
	/// 7.5 s.
	/// </summary>
	IEnumerator scheduler_HooAction(){
		yield return new WaitForSeconds(1f);
		Breath.emit = true;
		yield return new WaitForSeconds(2f);
		Breath.emit = false;
		yield return new WaitForSeconds(2f);
		Obj_Draw.SetActive(false);
		Obj_GuideGroup.SetActive(false);
		Obj_Stair.SetActive(true);
		Eff_Small.SetActive(true);
		yield return new WaitForSeconds(2f);
		Obj_Stair.SetActive(false);
		Obj_StairBg.SetActive(false);
		Obj_Stair3dBg.SetActive(true);
		
		Eff_Boom.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		Dialog_Complete.SetActive(true);
	}
}

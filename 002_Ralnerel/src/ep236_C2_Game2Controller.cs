/*
 * Runs a sweep-and-recycle round. A guide sequence demonstrates the dustpan, then rubbish pieces
 * are spawned into slots 0 to 3, and a touch on the hit-check plane stops the dustpan and shows
 * the event button. Pieces report back through SuccessCallRubbish, which animates the accepted
 * piece into the recycle can and then refills empty slots. GuideCheck, RubbishCheck and WaitCheck
 * each loop forever and act only when their flag is raised, so callers set the flag first and then
 * restart the coroutine by name. Update drives the idle prompt, the background sound bubble and
 * the timed end of the round, all measured with Time.time.
 */
using UnityEngine;
using System.Collections;

public class ep236_C2_Game2Controller : MonoBehaviour {
	
	public GameObject[] rubbish;
	
	public GameObject recycle_bin_cap;
	public Transform[] binCapPos;
	public GameObject recycleCan;
	public Transform recycleRubbishPos;
	public Transform recycleRubbishEndPos;
	
	public GameObject dustPanObj;
	public GameObject hitCheckPlane;
	public GameObject uiEffHand;
	
	public GameObject dustpanPoint04;
	public GameObject dustpanPoint05;
	
	public Transform guidePos;
	public Transform guideStartPos;
	public GameObject guideLine;
	
	public GameObject recycleOpen;
	public GameObject recycleIn;
	
	private bool rubbishCreateDelay;
	private bool successDelayAction;
	/// <summary>
	/// True from SuccessCallRubbish until RubbishCheck finishes the recycle animation; a second
	/// success arriving in that window only destroys that piece.
	/// </summary>
	private bool successDuring;
	private bool guideCheckBool;
	private bool guideDuringBool;
	
	private Ray ray;
	private RaycastHit hit;     
    private GameObject hitObj;
	public  Camera cam;
	
	public bool isTouchEnable;
	
	/// <summary>
	/// Start of the idle countdown; Update moves it to the current time on every frame where touch
	/// is disabled or the round has ended, so the countdown runs only while the player may touch.
	/// </summary>
	private float checkTime = Mathf.Infinity;
	
	private int successIndex;
	
	public float waitActionDelay;
	
	private bool bWaitAction;
	private bool bWaiting;
	
	private bool bEndAction;
	
	public float endActionTimeDelay;
	
	public GameObject[] guideDialog;
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	public GameObject[] waitDialog;
	
	public GameObject completeDialog;
	public GameObject startDialog;
	
	/// <summary>
	/// One live piece per slot 0 to 3; isCheckRubbishBool marks a slot as occupied so CreateRubbish
	/// skips it, and RubbishDestory clears both.
	/// </summary>
	private GameObject[] rubbishCreateTemp = new GameObject[4];
	private bool[] isCheckRubbishBool = new bool[4];
	
	private int gameCount;
	
	private float endTime = Mathf.Infinity;
	
	public GameObject bgSoundBubble;
	
	public float bgActionTimeDelay;
	
	private float bgSoundTime = Mathf.Infinity;
	
	public GameObject eventButtonOn;
	
	private void SetCheckTimeNow(){
		checkTime = Time.time;		
	}
	
	private void SetCheckTimeMax(){
		checkTime = Mathf.Infinity;
	}
	
	void Start () {
		endTime = Time.time;
		bgSoundTime = Time.time;
		
		SetCheckTimeNow();
		
		GuideAction();
		CreatDelayRubbish();
		
		isTouchEnable = false;
	}
	
	void GuideAction(){
		
		Debug.Log("GuideAction GuideAction");
		
		guideDuringBool = true;
		guideCheckBool = true;
		
		StopCoroutine("GuideCheck");
		StartCoroutine("GuideCheck");
	}
	
	void CreatDelayRubbish(){
		rubbishCreateDelay = true;
		
		StopCoroutine("RubbishCheck");
		StartCoroutine("RubbishCheck");
	}
	
	void IsTouchEnableTrue(){
		
		// After the round has ended, requests to enable touch are ignored.
		if(bEndAction) {
			return;
		}
		
		isTouchEnable = true;
	}

	void EndAction(){
		
	}
	
	void Update () {

		// Fires once, endActionTimeDelay seconds after Start: bEndAction blocks re-entry here and
		// selects WaitCheck's ending branch.
		if(!bEndAction && Time.time > endTime + endActionTimeDelay) {
			Debug.Log("bEndAction bEndAction");
			
			bEndAction = true;
			
			StopCoroutine("WaitCheck");
			StartCoroutine("WaitCheck");
		}
		
		if(Time.time > bgSoundTime + bgActionTimeDelay){
			bgSoundTime = Time.time;
			bgSoundBubble.SetActive(true);
		}
		
		// waitAction
		if(isTouchEnable && !bEndAction) {
			
			// Example: with waitActionDelay 5 and touch enabled at t=10, a prompt starts after
			// t=15; WaitCheck resets the countdown a second later, so the next prompt comes after
			// about t=21.
			if(Time.time > (checkTime + waitActionDelay)){
				
				bWaitAction = true;
				SetCheckTimeNow();
			
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
			
		} else {
			SetCheckTimeNow();
		}

		
		// touch
		if(Input.touchCount > 0){
        	for(int i=0; i<Input.touchCount; i++){
            	Touch touch = Input.GetTouch(i);
            	
            	if(touch.phase == TouchPhase.Began){
					if(isTouchEnable){
						
		                // touch check
		                Ray ray = cam.ScreenPointToRay(touch.position);
         				
		                // Any hit hides the hand and guide line, but only an object whose name
		                // equals hitCheckPlane's name stops the dustpan.
		                if (Physics.Raycast(ray, out hit))
		                {
							hitObj = hit.transform.gameObject;
							Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
							uiEffHand.SetActive(false);
							guideLine.SetActive(false);
							if(hitObj.name == hitCheckPlane.name){
								Debug.Log("StopScuccess");
								// Touch stays off until IsTouchEnableTrue is called or
								// RubbishCheck finishes a recycle.
								isTouchEnable = false;
								dustPanObj.SendMessage("StopLeftRight",SendMessageOptions.DontRequireReceiver);
								SetCheckTimeNow();
								eventButtonOn.SetActive(true);
							} 
		                } 
					}
				}
			}
		}
	}
	
	void EndRubbishDestory(){
		for( int i = 0; i < 4; i++){
			if(rubbishCreateTemp[i] != null){
				// Each live piece is asked to remove itself by message; the slot flags are left as
				// they are.
				rubbishCreateTemp[i].SendMessage("RubbishDestory",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void SuccessCallRubbish(int Index){
		
		if(!successDuring){
			successDuring = true;
		
			Debug.Log("SuccessCallRubbish SuccessCallRubbish ::" + Index);
			
			successIndex = Index;
			
			// The piece is snapped to the can's entry point and parented to the can, so it moves
			// with the can from here on.
			rubbishCreateTemp[Index].transform.position = recycleRubbishPos.position;
			rubbishCreateTemp[Index].transform.parent = recycleCan.transform;
			
			recycleOpen.SetActive(true);
			
			// The cap opens over one second; RubbishCheck waits 1.1 seconds before moving the
			// piece, and later adds +90 degrees to close it again.
			iTween.MoveTo(recycle_bin_cap, iTween.Hash("position",binCapPos[0].position,"time",1.0f,"easetype",iTween.EaseType.linear));
			iTween.RotateAdd(recycle_bin_cap, iTween.Hash("x",-90.0f,"time",1.0f,"easetype",iTween.EaseType.linear));
			
			successDelayAction = true;
		
			// Restarting RubbishCheck by name also stops a spawn sequence that is still waiting
			// between its 3-second gaps.
			StopCoroutine("RubbishCheck");
			StartCoroutine("RubbishCheck");
		}else{
			RubbishDestory(Index);
		}
		
	}
	
	void RubbishDestory(int Index){
		if(rubbishCreateTemp[Index] != null){
			Destroy(rubbishCreateTemp[Index]);
		}
		
		isCheckRubbishBool[Index] = false;	
	}
	
	void CreateRubbish(int Index){
		
		// Occupied slots are skipped, and nothing spawns after the round ends.
		if(isCheckRubbishBool[Index]){return;}
		if(bEndAction){return;}
		
		// The integer Random.Range excludes its upper bound, so prefabs 0 to 6 are picked and
		// rubbish needs at least seven entries.
		int ran = Random.Range(0,7);
		
		if(guideDuringBool){
			if(Index == 0){
				ran = 5;
			}	
		}

		GameObject piece = Instantiate(rubbish[ran], rubbish[ran].transform.position, rubbish[ran].transform.rotation) as GameObject;	
		piece.SetActive(true);
		
		if(guideDuringBool){
			if(Index == 0){
				// Only the first slot-0 piece gets the guided entrance, gliding from guideStartPos
				// to guidePos over two seconds and receiving GuideAction; gameCount then sends
				// RubbishAction to later slot-0 pieces.
				if(gameCount == 0){
					piece.transform.position = guideStartPos.position;
					iTween.MoveTo(piece, iTween.Hash("position",guidePos.position,"time",2.0f,"easetype",iTween.EaseType.linear));
					piece.SendMessage("GuideAction",Index,SendMessageOptions.DontRequireReceiver);
					
					gameCount ++;
				}else{
					gameCount ++;
					piece.SendMessage("RubbishAction",Index,SendMessageOptions.DontRequireReceiver);
				}
				
			}else{
				piece.SendMessage("RubbishAction",Index,SendMessageOptions.DontRequireReceiver);
			}
		}else{
			piece.SendMessage("RubbishAction",Index,SendMessageOptions.DontRequireReceiver);
		}
		
		rubbishCreateTemp[Index] = piece;
		
		isCheckRubbishBool[Index] = true;
	}
	
	/// <summary>
	/// Each GuideAction call plays the demonstration once: dialog, 1 s, hand and line, 3 s, dustpan
	/// guide move, 1.6 s, hint hidden and dustpan stopped, 1 s, second dialog, about 6.6 s in all.
	/// </summary>
	IEnumerator GuideCheck() {

    	while(true){
			
			if(guideCheckBool){
				guideCheckBool = false;
				
				guideDialog[0].SetActive(true);
				
				yield return new WaitForSeconds(1.0f);
		        
				uiEffHand.SetActive(true);
				guideLine.SetActive(true);
				
				yield return new WaitForSeconds(3.0f);
				
		        dustPanObj.SendMessage("GuideActionMove",SendMessageOptions.DontRequireReceiver);
				
				yield return new WaitForSeconds(1.6f);
		        guideLine.SetActive(false);
				uiEffHand.SetActive(false);
				
				dustPanObj.SendMessage("StopLeftRight",SendMessageOptions.DontRequireReceiver);
				
				yield return new WaitForSeconds(1.0f);
				
				guideDialog[1].SetActive(true);
			}
        
        	yield return null;
    	}
    }
	
	/// <summary>
	/// Slots are spawned in the order 0, 3, 1, 2 with 3-second gaps, so the fourth piece appears 9
	/// seconds after the request; because occupied slots are skipped, the same call after a recycle
	/// refills only the freed slot.
	/// </summary>
	IEnumerator RubbishCheck() {

    	while(true){
			
			if(rubbishCreateDelay){
				rubbishCreateDelay = false;
				
				CreateRubbish(0);
				yield return new WaitForSeconds(3.0f);
				CreateRubbish(3);
				yield return new WaitForSeconds(3.0f);
				CreateRubbish(1);
				yield return new WaitForSeconds(3.0f);
				CreateRubbish(2);
				
			}else if(successDelayAction){
				successDelayAction = false;
				
				// Success timing: 1.1 s while the cap opens, 1.1 s shrink and slide to
				// recycleRubbishEndPos, destroy, 0.3 s, a 0.5 s cap close covered by a 0.6 s wait,
				// then refill and touch re-enabled.
				yield return new WaitForSeconds(1.1f);
				iTween.ScaleTo(rubbishCreateTemp[successIndex], iTween.Hash("scale",recycleRubbishEndPos.localScale,"time",0.7f));
				iTween.MoveTo(rubbishCreateTemp[successIndex], iTween.Hash("position",recycleRubbishEndPos.position,"time",1.0f,"easetype",iTween.EaseType.linear));
				yield return new WaitForSeconds(1.1f);
				
				recycleIn.SetActive(true);
				
				RubbishDestory(successIndex);
				
				yield return new WaitForSeconds(0.3f);
				
				iTween.MoveTo(recycle_bin_cap, iTween.Hash("position",binCapPos[1].position,"time",0.5f,"easetype",iTween.EaseType.linear));
				iTween.RotateAdd(recycle_bin_cap, iTween.Hash("x",90.0f,"time",0.5f,"easetype",iTween.EaseType.linear));
		        
				yield return new WaitForSeconds(0.6f);
				
				CreatDelayRubbish();
				
				successDuring = false;
				
				isTouchEnable = true;
			}
        
        	yield return null;
    	}
    }
	
	/// <summary>
	/// The idle branch shows wait dialog 0 or 1 with the hand hint; the ending branch clears the
	/// pieces, waits ten seconds in all, then tells the dustpan to end and shows the completion
	/// dialog.
	/// </summary>
	IEnumerator WaitCheck() {

    	while(true){
			
			if(bWaitAction){
				bWaitAction = false;
				
				int ran = Random.Range(0,2);
				waitDialog[ran].SetActive(true);
				uiEffHand.SetActive(true);
				guideLine.SetActive(true);
				
				yield return new WaitForSeconds(1.0f);

				SetCheckTimeNow();
				
			}else if(bEndAction){
				EndRubbishDestory();
				uiEffHand.SetActive(false);
				guideLine.SetActive(false);
				
				SetCheckTimeNow();
				
				yield return new WaitForSeconds(7.0f);
				isTouchEnable = false;
				
				yield return new WaitForSeconds(3.0f);
				
				isTouchEnable = false;
				
				dustPanObj.SendMessage("EndAction",SendMessageOptions.DontRequireReceiver);
				completeDialog.SetActive(true);
			}
        
        	yield return null;
    	}
    }
}

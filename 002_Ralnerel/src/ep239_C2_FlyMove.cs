/*
 * Moves a fly along a fixed chain of path points with iTween and sometimes pauses to show a
 * failed-bite effect and dialog. StartAction sends FlyTrue to the main controller, rolls biteCount
 * and restarts MoveCheck, which steps the path on delayTime timers. CrashTouchCube sets
 * stopMoveBool, which turns MovePathFly and BiteEffCreate into no-ops, and OutAction restarts
 * MoveCheck into its exit branch. That branch flies the six flyObj pieces off, resets them and
 * starts a new round. EndMoveFly sets endMessageBool so no further round follows.
 */
using UnityEngine;
using System.Collections;

public class ep239_C2_FlyMove : MonoBehaviour {
	
	public GameObject[] flyPathMove;
	public GameObject[] flyHitPath;
	public GameObject[] flyEndPath;
	
	public GameObject mainController;
	
	public GameObject[] flyObj;
	
	public GameObject rigidyCheckObj;
	
	public GameObject biteFailEff;
	
	/// <summary>
	/// Start snapshots the six flyObj pieces here, so flyObj and flyEndPath need at least six
	/// entries.
	/// </summary>
	private Vector3[] originalPos = new Vector3[6];
	private Quaternion[] originalRotation = new Quaternion[6];
	
	public GameObject[] flyDialog;
	
	private bool moveAndHit;
	
	private bool flyMoveBool;
	private bool stopMoveBool;
	private bool outActionDelayBool;
	
	private bool biteStartEndBool;
	private bool crashCallBackBool;
	
	private bool endMessageBool;
	
	private Vector3 originalMainPos;
	
	public float delayTime;
	
	private int posIndex;
	
	private int biteCount;
	
	private GameObject tempObjEff;

	// Use this for initialization
	void Start () {
		
		for (int i = 0; i < 6; i++) {
			originalPos[i] = flyObj[i].transform.position;
			originalRotation[i] = flyObj[i].transform.rotation;
		}
		
		originalMainPos = gameObject.transform.position;
		
		StartAction();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// biteCount is 1 only when both rolls give 1, since integer Random.Range excludes its upper
	/// bound, so the chance is 1/4; this alone decides whether the first bite pause happens.
	/// </summary>
	void StartAction(){
		if (endMessageBool) return;
		
		mainController.SendMessage("FlyTrue", SendMessageOptions.DontRequireReceiver);
		
		int rand = Random.Range(0, 2);
		if (rand == 0) {
			biteCount = 0;
		} else {
			biteCount = Random.Range(0, 2);
		}
		
		crashCallBackBool = false;
		
		stopMoveBool = false;
		MovePathFly(0);
		flyMoveBool = true;
		
		StopCoroutine("MoveCheck");
		StartCoroutine("MoveCheck");
	}
	
	void EndMoveFly(){
		if (tempObjEff != null) {
			Destroy(tempObjEff);
		}
		
		stopMoveBool = true;
		flyMoveBool = false;
		
		endMessageBool = true;
		
		for (int i = 0; i < 6; i++) {
			flyObj[i].transform.LookAt(flyEndPath[i].transform);
			iTween.MoveTo(flyObj[i],  iTween.Hash("position", flyEndPath[i].transform.position, "time", 5f));
		}
	}
	
	/// <summary>
	/// Runs once per round until StartAction clears crashCallBackBool; the check collider stays off
	/// until the next RigidyCheck turns it on.
	/// </summary>
	void CrashTouchCube(){
		if (crashCallBackBool) {
			return;
		}
		
		crashCallBackBool = true;
		
		if (tempObjEff != null) {
			Destroy(tempObjEff);
		}
		
		rigidyCheckObj.GetComponent<Collider>().enabled = false;
		
		Debug.Log("CrashTouchCube");
		
		stopMoveBool = true;
		flyMoveBool = false;
		
		OutAction();
		
		mainController.SendMessage("CallBackSuccess", SendMessageOptions.DontRequireReceiver);
	}
	
	void StopAction(){
		stopMoveBool = true;
		flyMoveBool = false;
	}
	
	/// <summary>
	/// Acts only once movement is stopped; restarting MoveCheck drops the current path pass and,
	/// with flyMoveBool false, enters the exit branch.
	/// </summary>
	void OutAction(){
		if (!stopMoveBool) return;
		
		iTween.Stop(gameObject);
		outActionDelayBool = true;
		
		StopCoroutine("MoveCheck");
		StartCoroutine("MoveCheck");
	}
	
	/// <summary>
	/// Both branches enable the collider; only the odd path indices 1, 3 and 5 also raise
	/// biteCount.
	/// </summary>
	void RigidyCheck(){
		if (posIndex == 0 || posIndex == 2 || posIndex == 4 || posIndex == 6) {
			rigidyCheckObj.GetComponent<Collider>().enabled = true;
		} else {
			rigidyCheckObj.GetComponent<Collider>().enabled = true;
			biteCount++;
		}
	}
	
	/// <summary>
	/// Latches biteStartEndBool from biteCount for MoveCheck to read. The tween time of delayTime *
	/// 2 matches the two waits before the next MovePathFly stops it, so the fly reaches the point
	/// just as the next leg starts.
	/// </summary>
	void MovePathFly(int Index){
		if (stopMoveBool) return;
		
		posIndex = Index;
		
		iTween.Stop(gameObject);
		
		if (biteCount >= 1) {
			Debug.Log("FlyAction");
			biteStartEndBool = true;
		} else {
			biteStartEndBool = false;
		}
		
		iTween.MoveTo(gameObject,  iTween.Hash("position", flyPathMove[Index].transform.position, "time", delayTime * 2f
			, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Resets biteCount, so later legs see no bite until an odd-index RigidyCheck raises it;
	/// flyDialog needs at least two entries.
	/// </summary>
	void BiteEffCreate(int Index){
		if (stopMoveBool) return;
		
		if (tempObjEff != null) {
			Destroy(tempObjEff);
		}
		
		GameObject failEff = Instantiate(biteFailEff, flyPathMove[Index].transform.position, biteFailEff.transform.rotation) as GameObject;
		tempObjEff = failEff;
		tempObjEff.SetActive(true);
		
		biteCount = 0;
		
		int rand = Random.Range(0, 2);
		flyDialog[rand].SetActive(true);
	}
	
	/// <summary>
	/// One pass visits points 0,1,2,3,4,5,6,5,4,3,2. flyMoveBool is read only at the top of the
	/// loop, so a stop mid-pass depends on the stopMoveBool no-ops or on OutAction restarting this
	/// coroutine.
	/// </summary>
	IEnumerator MoveCheck(){
		while (true) {
			if (flyMoveBool) {
				
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				
				yield return new WaitForSeconds(delayTime);
				MovePathFly(1);
				
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				
				// Example: a starting biteCount of 1 latches true at MovePathFly(1), so the fly
				// halts after 1s, waits 3s and shows the effect at point 1. A start of 0 skips the
				// pause, because the raise comes only in the RigidyCheck after that move.
				if (biteStartEndBool) {
					rigidyCheckObj.GetComponent<Collider>().enabled = true;
					yield return new WaitForSeconds(1f);
					iTween.Stop(gameObject);
					yield return new WaitForSeconds(3f);
					BiteEffCreate(1);
					yield return new WaitForSeconds(0.5f);
					MovePathFly(2);
				
					yield return new WaitForSeconds(delayTime);
					RigidyCheck();
				} else {
					yield return new WaitForSeconds(delayTime);
					MovePathFly(2);
				
					yield return new WaitForSeconds(delayTime);
					RigidyCheck();
				}
				
				
				yield return new WaitForSeconds(delayTime);
				MovePathFly(3);
				
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				
				yield return new WaitForSeconds(delayTime);
				MovePathFly(4);
				
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				
				yield return new WaitForSeconds(delayTime);
				MovePathFly(5);
				
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				
				yield return new WaitForSeconds(delayTime);
				MovePathFly(6);
				
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				
				yield return new WaitForSeconds(delayTime);
				MovePathFly(5);
				
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				
				yield return new WaitForSeconds(delayTime);
				MovePathFly(4);
				
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				
				yield return new WaitForSeconds(delayTime);
				MovePathFly(3);
				
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				
				// The odd-index checks at 3 and 5 raise biteCount before the return
				// MovePathFly(3), so an uninterrupted pass always takes this pause at point 3,
				// even after the first bite reset biteCount.
				if (biteStartEndBool) {
					
					rigidyCheckObj.GetComponent<Collider>().enabled = true;
					yield return new WaitForSeconds(1f);
					iTween.Stop(gameObject);
					yield return new WaitForSeconds(3f);
					BiteEffCreate(3);
					yield return new WaitForSeconds(0.5f);
					MovePathFly(2);
				
					yield return new WaitForSeconds(delayTime);
					RigidyCheck();
				} else {
					yield return new WaitForSeconds(delayTime);
					MovePathFly(2);
				
					yield return new WaitForSeconds(delayTime);
					RigidyCheck();
				}
				
			} else if (outActionDelayBool) {
				// Cleared first so the exit runs once per OutAction; the 3.1s wait outlasts the 3s
				// tweens to the end points.
				outActionDelayBool = false;
				mainController.SendMessage("FlyFalse", SendMessageOptions.DontRequireReceiver);
				
				yield return new WaitForSeconds(0.5f);
				for (int i = 0; i < 6; i++) {
					flyObj[i].transform.LookAt(flyEndPath[i].transform);
					iTween.MoveTo(flyObj[i],  iTween.Hash("position", flyEndPath[i].transform.position, "time", 3f));
				}
				
				yield return new WaitForSeconds(3.1f);
				
				if (!endMessageBool) {
					for (int i = 0; i < 6; i++) {
						flyObj[i].transform.rotation = originalRotation[i];
						iTween.MoveTo(flyObj[i],  iTween.Hash("position", originalPos[i], "time", 0.1f));
						gameObject.transform.position = originalMainPos;
					}
					// The integer overload gives 0 to 3, so the next round starts 0.1 to 3.1
					// seconds later.
					float ran = Random.Range(0, 4);
					yield return new WaitForSeconds(0.1f + ran);
					StartAction();
				}
				
			}
			yield return null;
		}
	}	//End Loop
}

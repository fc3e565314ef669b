/*
 * Drives a looping mosquito swarm: the object this script sits on tweens back and forth along a
 * row of path points while a coroutine times each leg, arms a collider, and sometimes pauses to
 * spawn a bite effect and dialog. StartAction begins a cycle and MoveCheck runs it. CrashTouchCube
 * ends a cycle by flying the five mosquitoes out, after which MoveCheck restores them and calls
 * StartAction again, while EndMoveMosquito ends the swarm for good. The methods share the boolean
 * flags below, and MovePathMosquito and BiteEffCreate do nothing once stopMoveBool is set.
 */
using UnityEngine;
using System.Collections;

public class ep239_C2_MosquitoMove : MonoBehaviour {
	/// <summary>
	/// MoveCheck uses indices 0 through 6, so at least seven entries are needed.
	/// </summary>
	public GameObject[] mosPathMove;
	public GameObject[] mosquitoHitPath;
	public GameObject[] mosquitoEndPath;
	public GameObject mainController;
	/// <summary>
	/// Start, both exit loops and the restore loop index 0 to 4, so this and mosquitoEndPath need
	/// at least five entries, matching the five-slot caches below.
	/// </summary>
	public GameObject[] mosquitoObj;
	public GameObject rigidyCheckObj;
	public GameObject biteFailEff;
	/// <summary>
	/// BiteEffCreate picks index 0 or 1 at random, so at least two entries are needed.
	/// </summary>
	public GameObject[] mosquitoDialog; 

	private bool moveAndHit = false;
	private bool mosquitoMoveBool = false;
	private bool stopMoveBool = false;
	/// <summary>
	/// Set by OutAction so the restarted MoveCheck runs the exit branch instead of idling.
	/// </summary>
	private bool outActionDelayBool = false;
	/// <summary>
	/// Latched by MovePathMosquito from biteCount before the following RigidyCheck adds to it, then
	/// read by MoveCheck after points 1 and 3 to decide whether to pause for a bite.
	/// </summary>
	private bool biteStartEndBool = false;
	/// <summary>
	/// Lets CrashTouchCube act once per cycle; StartAction clears it.
	/// </summary>
	private bool crashCallBackBool = false;
	/// <summary>
	/// Once EndMoveMosquito sets it, StartAction returns at once and MoveCheck skips the restore,
	/// so the swarm does not come back.
	/// </summary>
	private bool endMessageBool = false;
	
	private Vector3[] originalPos = new Vector3[5];
	private Quaternion[] originalRotation = new Quaternion[5];
	private Vector3 originalMainPos;
	
	public float delayTime;
	private int posIndex = 0;
	private int biteCount = 0;
	private GameObject tempObjEff;
	
                              void Start () {
		for(int i=0; i<5; i++)
		{
			originalPos[i] = mosquitoObj[i].transform.position;
			originalRotation[i] = mosquitoObj[i].transform.rotation;	
		}
		
		originalMainPos = this.gameObject.transform.position;;
		
		StartAction();
	}
	
	void OnEnable(){
	}
	
	void StartAction()
	{
		if(endMessageBool)
		{
			return;
		}
		mainController.SendMessage("MosquitoTrue", SendMessageOptions.DontRequireReceiver);
		// Half the time biteCount starts at 0, otherwise at 0, 1 or 2. From 0: the check at point
		// 1 raises it to 1, the move to 2 latches a bite, and point 3 bites. From 1 or 2 the move
		// to point 1 latches it and point 1 bites.
		int randomBite = Random.Range(0, 2);
		if(randomBite == 0)
		{
			biteCount = 0; 
		}
		else
		{		
			biteCount = Random.Range(0, 3);
		}
		crashCallBackBool = false;
		stopMoveBool = false;
		MovePathMosquito(0); 
		mosquitoMoveBool = true;
		// Restarting by name keeps only one MoveCheck loop running.
		StopCoroutine("MoveCheck");
		StartCoroutine("MoveCheck");
	}
	
	void DisEnable(){
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate () {
		
	}
	
	void EndMoveMosquito()
	{
		if(tempObjEff != null)
		{
			Destroy(tempObjEff);
		}
		stopMoveBool = true;
		mosquitoMoveBool = false;
		endMessageBool = true;
		for(int i=0; i<5;i++)
		{
			// Nothing moves these back afterwards, because endMessageBool stops the restore in
			// MoveCheck.
			mosquitoObj[i].transform.LookAt(mosquitoEndPath[i].transform);
			iTween.MoveTo(mosquitoObj[i], iTween.Hash("position", mosquitoEndPath[i].transform.position, "time", 5f));
		}
	}
	
	void CrashTouchCube()
	{
		// Keeps repeated hits in one cycle from running the exit and sending CallBackSuccess
		// twice.
		if(crashCallBackBool)
		{
			return;
		}
		crashCallBackBool = true;
		if(tempObjEff != null)
		{
			Destroy(tempObjEff);
		}
		rigidyCheckObj.collider.enabled = false;
		Debug.Log("CrashTouchCube");
		// Must be set before OutAction, which acts only when it is true.
		stopMoveBool = true;
		mosquitoMoveBool = false;
		OutAction();

		mainController.SendMessage("CallBackSuccess", SendMessageOptions.DontRequireReceiver);
	}
	
	void StopAction()
	{
		// Halts without the exit: a pass under way keeps waiting but its moves and bites do
		// nothing, and MoveCheck then yields once a frame.
		stopMoveBool = true;
		mosquitoMoveBool = false;
	}

	void OutAction()
	{
		if(stopMoveBool)
		{
			{
				// Restarting MoveCheck drops the running pass; with mosquitoMoveBool now false the
				// new loop takes the outActionDelayBool branch.
				iTween.Stop(this.gameObject);
				outActionDelayBool = true;
				StopCoroutine("MoveCheck");
				StartCoroutine("MoveCheck");
			}
		}
	}
	
	void RigidyCheck()
	{
		// Even indices only arm the collider; odd indices 1, 3 and 5 also count toward a bite.
		if(posIndex == 0 || posIndex == 2 || posIndex == 4 || posIndex == 6)
		{
			rigidyCheckObj.collider.enabled = true;
		}
		else
		{
			rigidyCheckObj.collider.enabled = true;
			biteCount++;
		}
	}
	
	void MovePathMosquito(int Index)
	{
		if(stopMoveBool)
		{
			return;
		}
		posIndex = Index;
		// Stops the previous ping-pong tween so only one MoveTo drives this object.
		iTween.Stop(this.gameObject);
		if(biteCount >= 1)
		{
			biteStartEndBool = true;
		}
		else
		{
			biteStartEndBool = false;
		}
		// pingPong keeps the object swinging between its current spot and the target, each way
		// taking delayTime*2, until the next call or iTween.Stop.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", mosPathMove[Index].transform.position, "time", delayTime*2, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	void BiteEffCreate(int Index)
	{
		if(stopMoveBool)
		{
			return;
		}
		if(tempObjEff != null)
		{
			Destroy(tempObjEff);
		}
		// Any earlier effect was destroyed above, so tempObjEff tracks the only one for later
		// cleanup.
		GameObject go = (GameObject)Instantiate(biteFailEff, mosPathMove[Index].transform.position, biteFailEff.transform.rotation);
		tempObjEff = go;
		tempObjEff.SetActive(true);
		int randomDialog = Random.Range(0, 2);
		mosquitoDialog[randomDialog].SetActive(true);
		// After this reset, another bite waits until an odd-index check raises the count to 1 and
		// a later move latches it.
		biteCount = 0;
	}
	
	IEnumerator MoveCheck()
	{ 
		// Each pass visits points 0 to 6 and back to 2, one leg per two delayTime waits; points 1
		// and 3 going out and 3 coming back can stop for a bite.
		while(true)
		{
			if(mosquitoMoveBool)
			{
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				yield return new WaitForSeconds(delayTime);
				MovePathMosquito(1);
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				if(biteStartEndBool)
				{
					// Bite: hold 1 s with the collider armed, freeze the tween for 3 s, then spawn
					// the effect and carry on.
					rigidyCheckObj.collider.enabled = true;
					yield return new WaitForSeconds(1f);
					iTween.Stop(this.gameObject);
					yield return new WaitForSeconds(3f);
					BiteEffCreate(1);
					yield return new WaitForSeconds(0.5f);
					MovePathMosquito(2);
					yield return new WaitForSeconds(delayTime);
					RigidyCheck();
				}
				else
				{
					yield return new WaitForSeconds(delayTime);
					MovePathMosquito(2);
					yield return new WaitForSeconds(delayTime);
					RigidyCheck();
				}
				
				yield return new WaitForSeconds(delayTime);
				MovePathMosquito(3);
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				if(biteStartEndBool)
				{
					rigidyCheckObj.collider.enabled = true;
					yield return new WaitForSeconds(1f);
					iTween.Stop(this.gameObject);
					yield return new WaitForSeconds(3f);
					BiteEffCreate(3);
					yield return new WaitForSeconds(0.5f);
					MovePathMosquito(4);
					yield return new WaitForSeconds(delayTime);
					RigidyCheck();
				}
				else
				{
					yield return new WaitForSeconds(delayTime);
					MovePathMosquito(4);
					yield return new WaitForSeconds(delayTime);
					RigidyCheck();
				}
				yield return new WaitForSeconds(delayTime);
				MovePathMosquito(5);
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				yield return new WaitForSeconds(delayTime);
				MovePathMosquito(6);
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				yield return new WaitForSeconds(delayTime);
				MovePathMosquito(5);
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				yield return new WaitForSeconds(delayTime);
				MovePathMosquito(4);
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				yield return new WaitForSeconds(delayTime);
				MovePathMosquito(3);
				yield return new WaitForSeconds(delayTime);
				RigidyCheck();
				if(biteStartEndBool)
				{
					rigidyCheckObj.collider.enabled = true;
					yield return new WaitForSeconds(1f);
					iTween.Stop(this.gameObject);
					yield return new WaitForSeconds(3f);
					BiteEffCreate(3);
					yield return new WaitForSeconds(0.5f);
					MovePathMosquito(2);
					yield return new WaitForSeconds(delayTime);
					RigidyCheck();
				}
				else
				{
					yield return new WaitForSeconds(delayTime);
					MovePathMosquito(2);
					yield return new WaitForSeconds(delayTime);
					RigidyCheck();
				}
			}
			else if(outActionDelayBool)
			{
				// Cleared first so the exit runs once per OutAction.
				outActionDelayBool = false; 
				mainController.SendMessage("MosquitoFalse", SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(0.5f);
				
				for(int i=0; i<5; i++)
				{
					mosquitoObj[i].transform.LookAt(mosquitoEndPath[i].transform);
					iTween.MoveTo(mosquitoObj[i], iTween.Hash("position", mosquitoEndPath[i].transform.position, "time", 3f));
				}
				
				// Waits 0.1 s past the 3 s tween so the mosquitoes reach their exit points before
				// being moved back.
				yield return new WaitForSeconds(3.1f);
				
				if(!endMessageBool)
				{
					for(int i=0; i<5; i++)
					{
						// Returns each mosquito to the pose cached in Start, ready for the next
						// cycle.
						mosquitoObj[i].transform.rotation = originalRotation[i];
						iTween.MoveTo(mosquitoObj[i], iTween.Hash("position", originalPos[i], "time", 0.1f));
						this.gameObject.transform.position = originalMainPos;
					}
					
					// Adds a random 0.1 to 1.1 s gap before the next cycle.
					float ran = Random.Range(0f, 1f);
					yield return new WaitForSeconds(0.1f+ran);
					 
					StartAction();
				}
			}
			
			
			
			// Yields one frame when neither branch ran, so an idle loop does not stall the frame.
			yield return null;
		}
	}
}

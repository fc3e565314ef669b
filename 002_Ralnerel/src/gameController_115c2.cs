/*
 * Runs a drag-and-drop choice. While bStart is set, pressing on a Player-tagged object grabs it
 * and scales it up by 1.35, and after 0.2 s it follows the pointer. On release, the right object
 * starts successAction. A wrong object starts failAction, is tweened to puzzleMovePos, shaken for
 * a second, returned to its slot and disabled, and then play resumes. While bTime is set, an idle
 * countdown of waitTime seconds makes all three objects twinkle and starts waitAction.
 */
using UnityEngine;
using System.Collections;

public class gameController_115c2 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	private float dragTime;
	private float limitTime;

	private GameObject hitObj;
	private Vector3 hitOriginPos;
	private Quaternion hitOriginRot;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Vector3 hitOriginScale;

	public ActorChar pritevio;
	public Camera cam;
	public bool bStart;
	public bool bTime;
	public bool bDrag;
	public bool bClick;
	public float waitTime;

	public GameObject rightObj;
	public GameObject[] wrongObj;
	public GameObject[] wrongReturnPos;

	public GameObject puzzleMovePos;
	public GameObject startAction;
	public GameObject successAction;
	public GameObject failAction;
	public GameObject waitAction;
	public GameObject twinkleAction;

	public GameObject guideHand;

	public AudioSource clickSE;
	public AudioSource releaseSE;
	// Use this for initialization
	void Start () {
		limitTime = waitTime;
		// DontRequireReceiver lets the message pass silently when no component handles it.
		startAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update () {
	    if(bStart){
			ClickCheck();
		}

		if(bTime){
			TimeCheck();
		}
	}

	void ClickCheck(){
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit, 100))
		{
			if(hit.transform.gameObject.tag == "Player"){

				// A grab cuts off Pritevio's current speech and stops the idle hint.
				pritevio.audio.Stop();
				bClick = true;
				bTime = false;
				guideHand.SetActive(false);
				dragTime = Time.time;
				clickSE.Play();
			
				hitObj = hit.transform.gameObject;

				hitOriginScale = hitObj.transform.localScale;
				hitOriginPos = hitObj.transform.position;
				hitOriginRot = hitObj.transform.rotation;
				// The object's screen depth is kept so dragging stays in that plane, and the
				// offset keeps the grab point under the pointer instead of jumping the object's
				// centre to it.
				targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
				targetOffset = hitOriginPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,targetScreenPos.z));

				twinkleAction.SetActive(false);
				rightObj.SendMessage("TwinkleStop",SendMessageOptions.DontRequireReceiver);
				wrongObj[0].SendMessage("TwinkleStop",SendMessageOptions.DontRequireReceiver);
				wrongObj[1].SendMessage("TwinkleStop",SendMessageOptions.DontRequireReceiver);

				// Scaling is per axis, so an original scale of (1, 2, 1) becomes (1.35, 2.7,
				// 1.35).
				hitObj.transform.localScale = Vector3.Scale(new Vector3(1.35f,1.35f,1.35f),hitOriginScale);
			}
		}


		// Release is handled only after a grab stored hitObj. Clearing bStart blocks new grabs
		// while the outcome plays.
		if(Input.GetMouseButtonUp(0) && hitObj != null){
			bDrag = false;
			bClick = false;
			bStart = false;

			releaseSE.Play();
			hitObj.SendMessage("PlayDisable",SendMessageOptions.DontRequireReceiver);
			if(hitObj == rightObj){
				bTime = false;
				successAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			}
			else{
				// The idle countdown restarts but stays paused until ReStart sets bTime again.
				limitTime = waitTime;
 				failAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				iTween.MoveTo(hitObj,iTween.Hash("position",puzzleMovePos.transform.position,"time",1f,"easetype",iTween.EaseType.easeInOutCubic,
				                                 "oncomplete","ShakeObject",
				                                 "oncompletetarget",this.gameObject));
			}
		}

		// After release, bDrag is false, so this call no longer moves the object.
		if(hitObj != null)
			DragMove();
	}

	IEnumerator ShakeObject(){
		
		hitObj.SendMessage("SetEnable",SendMessageOptions.DontRequireReceiver);
		
		yield return new WaitForSeconds(1);
		
		hitObj.SendMessage("SetDisable",SendMessageOptions.DontRequireReceiver);
		hitObj.transform.rotation = hitOriginRot;

		MoveReturn();
	}

	void MoveReturn(){
		
		hitObj.transform.localScale = hitOriginScale;
		// Any object other than wrongObj[0] returns to the second slot.
		if(hitObj == wrongObj[0]){	
			iTween.MoveTo(hitObj,iTween.Hash("position",wrongReturnPos[0].transform.position,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                 "oncomplete","ReStart",
			                                 "oncompletetarget",this.gameObject));
		}else{
			iTween.MoveTo(hitObj,iTween.Hash("position",wrongReturnPos[1].transform.position,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                 "oncomplete","ReStart",
			                                 "oncompletetarget",this.gameObject));
		}
	}

	void ReStart(){
		hitObj.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		// With its collider off, the rejected object can't be hit by later raycasts.
		hitObj.collider.enabled = false;
		
		bTime = true;
		bStart = true;
		// Clearing hitObj ends the release and drag handling in ClickCheck.
		hitObj = null;

		TwinkleStart();
	}

	void DragMove(){
		if(bClick){
			// A press becomes a drag only after 0.2 s, so a quick tap doesn't move the object.
			if(Time.time - dragTime > 0.2f){
				bDrag = true;
			}
		}
		if(bDrag)
		{	
			Vector3 targetPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,targetScreenPos.z);
			Vector3 targetPos = cam.ScreenToWorldPoint(targetPoint)+targetOffset;
			hitObj.gameObject.transform.position = targetPos;
			// z is shifted again by targetPos.z minus 5, so the final z is 2 × targetPos.z − 5.
			// For example, a targetPos.z of 8 gives 8 + 3 = 11.
			hitObj.gameObject.transform.position += new Vector3(0,0,targetPos.z-5);
		}
	}

	void Reset()
	{
		// Unity calls Reset in the editor; here it restores the last grabbed object's position and
		// scale.
		if(hitObj != null){
			hitObj.transform.position = hitOriginPos;
			hitObj.transform.localScale = hitOriginScale;
		}
	}
	
	void TimeCheck(){
		
		// For example, with waitTime 4 the twinkle and waitAction start after 4 s idle and repeat
		// every 4 s.
		limitTime -= Time.deltaTime;
		
		if(bTime){
			if(limitTime < 0){	
				limitTime = waitTime;
				TwinkleStart();
				waitAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			}
		}
		
	}

	void TwinkleStart(){
		rightObj.SendMessage("TwinkleStart",SendMessageOptions.DontRequireReceiver);
		wrongObj[0].SendMessage("TwinkleStart",SendMessageOptions.DontRequireReceiver);
		wrongObj[1].SendMessage("TwinkleStart",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// These are private and are reached by message.
	/// </summary>
	void ClickEnable(){
		bStart = true;
	}

	void TimeEnable(){
		bTime = true;
	}

}

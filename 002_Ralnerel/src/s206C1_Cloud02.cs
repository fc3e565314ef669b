/*
 * A draggable cloud that drifts across the screen. Create sizes it, small one time in three, and
 * starts a 20-second linear iTween toward the far side; arriving calls GetOutScreen, which reports
 * CatchCloud to the controller. The drag manager sends MouseDown to pause the drift and MouseUp to
 * either attach the cloud to an overlapped CollisionBox object or resume the drift.
 * StartAnimation, which the drag manager sends for small clouds, shows the animation, reports to
 * the controller and destroys the cloud after sCloudDestroyTime.
 */
using UnityEngine;
using System.Collections;

public class s206C1_Cloud02 : MonoBehaviour
{
	public static int BIG = 0;
	public static int SMALL = 1;
	
	public Camera cam;
	public GameObject controller;
	
	public GameObject target;
	public GameObject animation;
	
	public float lifeTime = 2f;
	public float alphaSpeed = 1f;
	
	public float maxScale;
	public float minScale;
	
	bool bCreate = false;
	bool bEnd = false;
	
	bool bMousePress = false;
	
	public float limitTime = 0;
	
	public int state;
	
	public GameObject effectGuideHand;
	
	public GameObject cloudCore;
	
	public AudioSource soundPress;
	public AudioSource soundRelease;
	public AudioSource soundTrigger;
	
	Vector3 tempTransform;
	float movePos;
	
	void Start ()
	{
		limitTime = lifeTime;
	}
	
	void Update ()
	{

	}
	
	void Create()
	{
		bCreate = true;
		collider.enabled = true;
		
		int index = Random.Range(0, 3);
		if(index == 0) {
			target.transform.localScale = new Vector3(minScale, minScale, minScale);
			state = SMALL;
		} else {
			target.transform.localScale = new Vector3(maxScale, maxScale, maxScale);
			state = BIG;
		}


		
		// The destination x is twice the distance on the opposite side of the target's x. A target
		// at x = 4 goes to -8 and one at x = -3 goes to 6, so the cloud always crosses x = 0.
		movePos = Mathf.Abs(target.transform.position.x) * 2;
		
		if (target.transform.position.x > 0) 
			movePos *=-1;
		
		// The start position is kept so MouseUp can recompute the drift speed.
		tempTransform = gameObject.transform.position;
		
		
		iTween.MoveTo(gameObject, iTween.Hash(	"x", movePos, 
		                                      "time", 20f, 
		                                      "easetype", iTween.EaseType.linear, 
		                                      "oncomplete", "GetOutScreen", 
		                                      "oncompletetarget", gameObject)
			);
	}
	
	  

	public float sCloudDestroyTime = 1.5f;



	void GetOutScreen()
	{
		controller.SendMessage("CatchCloud", SendMessageOptions.DontRequireReceiver);
	}
	  

	
	bool bTriggerEnter = false;
	GameObject triggerObj;
	
	void OnTriggerEnter(Collider other) {
		
		if (other.gameObject.tag == "CollisionBox") {
			bTriggerEnter = true;
			triggerObj = other.gameObject;
			// Tells the box it is hovered; the rain maker responds by showing its select colour.
			other.gameObject.SendMessage("TriggerEnter", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnTriggerExit(Collider other) {
		
		if (other.gameObject.tag == "CollisionBox") {
			bTriggerEnter = false;
			other.gameObject.SendMessage("TriggerExit", SendMessageOptions.DontRequireReceiver);
		}
	}
	

	void StartAnimation()
	{
		bEnd = false;
		bCreate = false;
		
		target.SetActive(false);
		
		animation.SetActive(true);
		
		StartCoroutine("DestroyTimeCheck");
		controller.SendMessage("CatchCloud", SendMessageOptions.DontRequireReceiver);
	}
	
	IEnumerator DestroyTimeCheck()
	{
		yield return new WaitForSeconds(sCloudDestroyTime);
		Destroy (gameObject);
	}
	
	void MouseDown()
	{
		soundPress.Play();
		// Pausing keeps the tween alive while the drag manager moves the object freely.
		iTween.Pause(gameObject);
	}
	
	// 마우스 업일 때 HintBox와 충돌할 경우 Attach 했는지 판별 해서 Attach 한 경우 날아간다.
	void MouseUp()
	{
		if ( bTriggerEnter ) {

			soundTrigger.Play();
			// The drift tween is stopped before the move to the box, which then receives
			// AttachCloud with this cloud.
			iTween.Stop(gameObject);
			collider.enabled = false;
			target.SendMessage("StopEffect", SendMessageOptions.DontRequireReceiver);

			iTween.MoveTo(gameObject, iTween.Hash("position", triggerObj.transform));
			triggerObj.gameObject.SendMessage("AttachCloud", gameObject, SendMessageOptions.DontRequireReceiver);
		
			controller.SendMessage("CatchCloud", SendMessageOptions.DontRequireReceiver);
		} else {
			soundRelease.Play();
			iTween.Stop(gameObject);
			// Resumes at the original pace, the full start-to-end distance over 20 seconds. For
			// example, start x = 4 and end x = -8 gives 12 / 20 = 0.6 units per second, measured
			// from wherever the cloud was dropped.
			iTween.MoveTo(gameObject, iTween.Hash(	"x", movePos, 
			                                      "speed", Mathf.Abs(movePos - tempTransform.x) / 20f, 
			                                      "easetype", iTween.EaseType.linear, 
			                                      "oncomplete", "GetOutScreen", 
			                                      "oncompletetarget", gameObject)
				);
		}
	}
	
	public int GetState()
	{
		return state;
	}
}

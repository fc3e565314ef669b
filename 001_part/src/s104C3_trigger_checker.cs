/*
 * Drives a snowmobile round. Tapping an ice cube steers the snowmobile sideways toward it. Cubes
 * the snowmobile runs into burst into an effect. Reaching the stop item sends it back to its
 * starting x and asks manager for the next step. An idle timer runs only between TimerStart and
 * TimerStop, and it fires waitActionItem whenever delayWait seconds pass without an ice tap or ice
 * contact.
 */
using UnityEngine;
using System;

[Serializable]
public class s104C3_trigger_checker : MonoBehaviour
{
	public Camera cam;
	public GameObject snowmobile, manager, waitActionItem;
	public string stopCheckItemName;
	public string iceCheckItemName;
	public float delayWait = 10;
	
	public GameObject eff_touch, eff_touch_parent;
	public AudioSource iceCubeSuccessSound, iceCubeFailSound;
	
	private Ray ray;
	private RaycastHit hit;
	private Vector3 originPos;
	private GameObject particleClone;
	
	public float limitTime;
	
	private bool bTimerStart;
	
	private Vector3 originScale;
	private GameObject hitTarget;
	
	virtual public void Start(){
		// The starting position is kept so that OnTriggerEnter can return the snowmobile to the
		// same x after each step.
		originPos = this.snowmobile.transform.position;
		limitTime = delayWait;
	}
	
	virtual public void Update(){
		if(!bTimerStart)
			return;
		limitTime -= Time.deltaTime;
		
		// On expiry the countdown starts over, so waitActionItem repeats every delayWait seconds
		// until a tap or contact resets it.
		if(limitTime < 0)
		{
			limitTime = delayWait;
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
		
		// On phones, only the Began phase of the first touch counts; elsewhere, only the left
		// mouse press. While the game is paused, hits are ignored, and a complete miss plays the
		// fail sound only on the mouse path.
		if( Application.platform == RuntimePlatform.Android ||  
		   Application.platform == RuntimePlatform.IPhonePlayer ) {
		    if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began ) {
	            ray = cam.ScreenPointToRay (Input.touches[0].position);
	            if (Physics.Raycast(ray, out hit, 100)){
					if(Time.timeScale == 0)
						return;
					CheckProcess(hit);
				}
	        }
		}else{
			if (Input.GetMouseButtonDown(0)){
				ray = cam.ScreenPointToRay (Input.mousePosition);
				if(Physics.Raycast(ray, out hit, 100)){
					if(Time.timeScale == 0)
						return;
					CheckProcess(hit);
				}else{
					iceCubeFailSound.Play();
				}
			}
		}
	}
	
	virtual public bool CheckProcess(RaycastHit hit)
	{
		if(hit.transform.gameObject.name == iceCheckItemName)
		{
			limitTime = delayWait;
			iceCubeSuccessSound.Play();
			// The success sound and timer reset still happen, but a second tap on a cube that is
			// still pulsing changes nothing else. hitTarget clears only when the shrink back ends
			// in CompleteSizeOrigin.
			if(hit.transform.gameObject == hitTarget)
				return false;
			hitTarget = hit.transform.gameObject;
			originScale = hit.transform.localScale;
			// Stopping earlier tweens first lets a new tap replace an unfinished slide or pulse.
			// Only x is tweened, so the snowmobile reaches the cube's lane in 2 seconds.
			iTween.Stop(this.snowmobile);
			iTween.Stop(hitTarget);
			iTween.MoveTo(this.snowmobile, iTween.Hash("x", hit.transform.position.x, "time", 2.0f));
			// The cube grows to 1.1 times the scale saved just above in 0.1 seconds.
			// CompleteSizeUp then shrinks it back to that saved scale in another 0.1 seconds.
			iTween.ScaleTo(hitTarget, iTween.Hash("scale", originScale * 1.1f, "time", 0.1f, "oncomplete", "CompleteSizeUp", "oncompletetarget", this.gameObject));
			
			return true;
		}
		return false;
	}
	
	virtual public void CompleteSizeUp()
	{
		iTween.ScaleTo(hitTarget, iTween.Hash("scale", originScale, "time", 0.1f, "oncomplete", "CompleteSizeOrigin", "oncompletetarget", this.gameObject));
	}
	
	virtual public void CompleteSizeOrigin(){
		hitTarget = null;
	}
	
	virtual public void OnTriggerEnter (Collider other){
		var quat = new Quaternion(0, 0, 0, 0);
		if(other.gameObject.name == stopCheckItemName)
		{
			// The stop item is destroyed so it cannot trigger again. The snowmobile slides back to
			// its starting x over 1 second, and manager, if set, moves to the next step.
			Destroy(other.gameObject);
			
			iTween.MoveTo(this.snowmobile, iTween.Hash("x", originPos.x, "time", 1.0f));
			
			if(manager != null)
				manager.SendMessage("PlayNextStep", SendMessageOptions.DontRequireReceiver);
		}else if(other.gameObject.name == iceCheckItemName)
		{
			limitTime = delayWait;
			// The effect copy appears 0.5 above the cube, turned 90 degrees about x and parented
			// under eff_touch_parent. The cube itself is then destroyed.
			particleClone = (GameObject)Instantiate(eff_touch, other.transform.position, quat); 
			Vector3 clonePosition = particleClone.transform.position;
			clonePosition.y += 0.5f;
			particleClone.transform.position = clonePosition;
			Vector3 cloneAngles = particleClone.transform.eulerAngles;
			cloneAngles.x = 90;
			particleClone.transform.eulerAngles = cloneAngles;
			particleClone.SetActive(true);
			
			particleClone.gameObject.transform.parent = eff_touch_parent.gameObject.transform;
			
			Destroy(other.gameObject);
		}
	}
	
	virtual public void TimerStop()
	{
		bTimerStart = false;
	}
	
	virtual public void TimerStart()
	{
		bTimerStart = true;
		limitTime = delayWait;
	}
	
	virtual public void Main (){
	}
}

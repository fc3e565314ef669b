/*
 * Runs a tap game in which a giraffe's tail swats at a mosquito or fly. A tap on the mosquito, fly
 * or touch target swings the tail toward the tap, disables touch and starts TimeCheck, which shows
 * the hit effect, resets the tail and then shows a success or fail dialog. A creature tap also
 * sends that creature CrashTouchCube. Update triggers idle prompts through WaitCheck and, after
 * endActionTimeDelay and at least one tap, ends the game by telling both creatures to leave and
 * showing completeDialog.
 */
using UnityEngine;
using System.Collections;

public class ep239_C2_Game02Controller : MonoBehaviour {
	
	public GameObject giraffeTailBody;
	
	public GameObject tailAction;
	public GameObject tailLookAt;
	public GameObject copyTouchObj;
	public GameObject touchObj;
	
	public GameObject mosquitoMoveObj;
	public GameObject mosquitoConObj;
	public GameObject flyMoveObj;
	public GameObject flyConObj;
	
	public GameObject[] waitDialog;
	public GameObject[] successDialog;
	public GameObject[] failTouchDialog;
	public GameObject completeDialog;
	
	public GameObject effHit;
	
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	
	public Camera cam;
	
	public bool isTouchEnable;
	public bool isTouchMove;
	
	private Plane objPlane;
	private GameObject target;
	private float distance;
	
	public GameObject hitSound;
	public GameObject touchSound;
	public GameObject waitSound;
	public GameObject failSound;
	
	private bool touchObjCreate;
	
	private bool tailActionDelayBool;
	
	private bool successFailCheckBool;
	
	private bool firstCheckBool;
	
	public GameObject uiHandEffGiraffe;
	private bool guideActionBool;
	
	private float checkTime = float.MaxValue;
	
	public float waitActionDelay;
	
	private bool bEndAction;
	private bool bEndBool;
	private bool bWaitAction;
	
	private float endTime = float.MaxValue;
	public float endActionTimeDelay;
	
	private bool bWaiting;
	
	private Vector3 originalTouchCubePos;
	
	private bool mosquitoBool;
	private bool flyBool;
	
	private GameObject tempHitObj;
	
	private void MosquitoTrue(){
		mosquitoBool = true;
	}
	
	private void MosquitoFalse(){
		mosquitoBool = false;
	}
	
	private void FlyTrue(){
		flyBool = true;
	}
	
	private void FlyFalse(){
		flyBool = false;
	}
	
	private void SetCheckTimeNow(){
		checkTime = Time.time;
	}
	
	private void SetCheckTimeMax(){
		checkTime = float.MaxValue;
	}
	
	/// <summary>
	/// Simulates a tap from the hand guide: guideActionBool makes HitAction skip aiming the tail,
	/// places the hit effect at the guide and suppresses the fail dialog in TimeCheck.
	/// </summary>
	private void GuideAction(){
		guideActionBool = true;
		uiHandEffGiraffe.SetActive(false);
		hitObj = uiHandEffGiraffe;
		HitAction();
	}
	
	// Use this for initialization
	void Start () {
		SetCheckTimeNow();
		originalTouchCubePos = copyTouchObj.transform.position;
		endTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		// bEndBool is never cleared, so once the end starts Update does nothing more.
		if (bEndBool) return;
		
		// The end is postponed until a tap has landed: with endActionTimeDelay 60 and no tap by
		// second 60, the delay grows to 70, then 80, until firstCheckBool is set.
		if (!bEndAction  && Time.time > endTime + endActionTimeDelay) {
			if (firstCheckBool) {
				Debug.Log("bEndAction bEndAction");
				bEndBool = true;
				bEndAction = true;
				isTouchEnable = false;
				endTime = Time.time;
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			} else {
				endActionTimeDelay += 10f;
			}
		}
		
		// While touch is enabled and no tap has come for waitActionDelay seconds, WaitCheck shows
		// a wait prompt; resetting checkTime here spaces prompts at least that far apart.
		if (isTouchEnable) {
			if (Time.time > checkTime + waitActionDelay) {
				bWaitAction = true;
				SetCheckTimeNow();
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		} else {
			// Holding checkTime at the current time while touch is off makes the idle timer count
			// from the moment touch is re-enabled.
			SetCheckTimeNow();
		}
		
		if (Input.touchCount > 0) {
			
			for (int i = 0; i < Input.touchCount; i++) {
				
				Touch touch = Input.GetTouch(i);
				
				// Only new touches count, and a hit clears isTouchEnable, so later touches in the
				// same frame are ignored.
				if (touch.phase == TouchPhase.Began && isTouchEnable) {
					
					Ray castRay = cam.ScreenPointToRay(touch.position);
					
					if (Physics.Raycast(castRay, out hit)) {
						
						hitObj = hit.transform.gameObject;
						
						// Objects are matched by name, so any collider sharing one of these names
						// counts.
						if(mosquitoMoveObj.name == hitObj.name || touchObj.name == hitObj.name || flyMoveObj.name == hitObj.name) {
							
							touchSound.SetActive(true);
							
							if (!guideActionBool) {
								
								target = hitObj;
								
								// Intersects the tap ray with a plane facing along Z through the
								// hit object, moves copyTouchObj to that point, and turns the tail
								// toward it using tailLookAt's local Y angle as the Z rotation.
								objPlane = new Plane(Vector3.back, target.transform.position);
								
								objPlane.Raycast(castRay, out distance);
								Vector3 mousePosition = castRay.GetPoint(distance);
								Vector3 targetPosition = new Vector3(mousePosition.x, mousePosition.y, mousePosition.z);
								copyTouchObj.transform.position = targetPosition;
					
								tailLookAt.transform.LookAt(copyTouchObj.transform);
								
								iTween.RotateTo(giraffeTailBody,  iTween.Hash("z", tailLookAt.transform.localEulerAngles.y, "time", 0.3f, "easeType", iTween.EaseType.linear));
							}
							
							firstCheckBool = true;
							
							tailAction.SetActive(true);
							touchObjCreate = true;
							tailActionDelayBool = true;
							
							isTouchEnable = false;
							
							StopCoroutine("TimeCheck");
							StartCoroutine("TimeCheck");
							
							// A creature hit counts as success at once and tells its controller to
							// crash; a touchObj hit is a fail unless CallBackSuccess arrives
							// before TimeCheck reads the flag.
							if (mosquitoMoveObj.name == hitObj.name || flyMoveObj.name == hitObj.name) {
								successFailCheckBool = true;
								
								if (mosquitoMoveObj.name == hitObj.name) {
									SendMosQuitoMove();
								} else if (flyMoveObj.name == hitObj.name) {
									SendFlyMove();
								}
							} else if (touchObj.name == hitObj.name) {
								successFailCheckBool = false;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Keeps a single hit effect alive by destroying the previous one; in the guide case it spawns
	/// at the hand guide.
	/// </summary>
	void EffHitCreate(){
		if (tempHitObj != null) {
			Destroy(tempHitObj);
		}
		
		GameObject newHitEff;
		
		if (!guideActionBool) {
			newHitEff = Instantiate(effHit, copyTouchObj.transform.position, effHit.transform.rotation) as GameObject;
		} else {
			newHitEff = Instantiate(effHit, uiHandEffGiraffe.transform.position, effHit.transform.rotation) as GameObject;
		}
		
		tempHitObj = newHitEff;
		tempHitObj.SetActive(true);
		
		hitSound.SetActive(true);
	}
	
	void CallBackSuccess(){
		successFailCheckBool = true;
	}
	
	void SendMosQuitoMove(){
		mosquitoConObj.SendMessage("CrashTouchCube", SendMessageOptions.DontRequireReceiver);
	}
	
	void SendFlyMove(){
		flyConObj.SendMessage("CrashTouchCube", SendMessageOptions.DontRequireReceiver);
	}
	
	void EndActionMethod(){
		mosquitoConObj.SendMessage("EndMoveMosquito", SendMessageOptions.DontRequireReceiver);
		flyConObj.SendMessage("EndMoveFly", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// When entered from GuideAction, guideActionBool is already set, so the aiming block is
	/// skipped and only the tail action and TimeCheck start.
	/// </summary>
	void HitAction(){
		touchSound.SetActive(true);
		
		if (!guideActionBool) {
			
			target = hitObj;
			
			objPlane = new Plane(Vector3.back, target.transform.position);
			
			objPlane.Raycast(ray, out distance);
			Vector3 mousePosition = ray.GetPoint(distance);
			Vector3 targetPosition = new Vector3(mousePosition.x, mousePosition.y, mousePosition.z);
			copyTouchObj.transform.position = targetPosition;

			tailLookAt.transform.LookAt(copyTouchObj.transform);
			
			iTween.RotateTo(giraffeTailBody,  iTween.Hash("z", tailLookAt.transform.localEulerAngles.y, "time", 0.3f, "easeType", iTween.EaseType.linear));
		}
		
		tailAction.SetActive(true);
		touchObjCreate = true;
		tailActionDelayBool = true;
		
		isTouchEnable = false;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Timeline after a tap: 0.5s, then the hit effect and tail return; 0.3s, then copyTouchObj
	/// goes home; 0.2s, then touch is re-enabled, about 1s in all. Both flags are cleared
	/// afterwards for the next tap.
	/// </summary>
	IEnumerator TimeCheck(){
		while (true) {
			if (tailActionDelayBool) {
				tailActionDelayBool = false;
				
				yield return new WaitForSeconds(0.5f);
				EffHitCreate();
				
				iTween.RotateTo(giraffeTailBody,  iTween.Hash("z", 0f, "time", 0.3f, "easeType", iTween.EaseType.linear));
				
				yield return new WaitForSeconds(0.3f);
				copyTouchObj.transform.position = originalTouchCubePos;
				
				yield return new WaitForSeconds(0.2f);
				isTouchEnable = true;
				
				if (!bEndBool) {
					if (successFailCheckBool) {
						int ran = Random.Range(0, 3);
						successDialog[ran].SetActive(true);
					} else if (!guideActionBool) {
						int ran = Random.Range(0, 3);
						failTouchDialog[ran].SetActive(true);
						failSound.SetActive(true);
					}
				}
				guideActionBool = false;
				successFailCheckBool = false;
			}
			
			yield return null;
		}
	}
	
	/// <summary>
	/// The idle branch shows one of two wait dialogs unless the game has ended, then restarts the
	/// idle timer after 1.3s. The end branch tells both creatures to leave, shows completeDialog
	/// after 1s and clears bEndAction so it runs once.
	/// </summary>
	IEnumerator WaitCheck(){
		while (true) {
			if (bWaitAction) {
				bWaitAction = false;
				
				if (!bEndBool) {
					int ran = Random.Range(0, 2);
					waitDialog[ran].SetActive(true);
					waitSound.SetActive(true);
				}
				
				yield return new WaitForSeconds(1.3f);
				SetCheckTimeNow();
			} else if(bEndAction) {
				
				isTouchEnable = false;
				EndActionMethod();
				yield return new WaitForSeconds(1f);
				
				completeDialog.SetActive(true);
				
				bEndAction = false;
			}
			
			yield return null;
		}
	}	//End Loop
}

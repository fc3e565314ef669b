/*
 * Runs a pick-one touch choice. While waiting, OnGUI draws texTouchInput through Global; for half
 * a second after a tap it is tinted yellow and scaled up by 10%. Each mouse press casts a ray from
 * the main camera. Hitting the target whose name equals CurrectTouch's hides CurrectTouch and
 * every FailTouch and shows Dialog_CurrectTouch. Hitting any other target hides only that one and
 * shows Dialog_FailTouch.
 */
using UnityEngine;
using System.Collections;

public class OXTouchController : MonoBehaviour {
	
	public Texture2D texTouchInput;
	
	private float screenScale;
	
	private bool isWaitTouch;
	
	private bool isTouch;
	private OXTouchTarget touchTarget;
	
	public OXTouchTarget CurrectTouch;
	public	OXTouchTarget[] FailTouch;
	
	public GameObject Dialog_CurrectTouch;
	public GameObject Dialog_FailTouch;
	
	// Use this for initialization
	void Start () {
		WaitStart();
	}
	
	void WaitStart () {
		isWaitTouch = true;
	}
	
	void WaitStop () {
		isWaitTouch = false;
	}
	
	void OnGUI(){
		if(isWaitTouch){
			screenScale = Global.GetScreenScaleUI();
			if(isTouch){
				GUI.color = Color.yellow;
				Global.DrawInputIcon(texTouchInput, screenScale * 1.1f);
			}else{
				Global.DrawInputIcon(texTouchInput, screenScale);
			}
			
						
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			touchTarget = GetTouchObject();
			// isTouch blocks new taps during the 0.5 s delayAfterReleaseAnim window.
			if(touchTarget != null && !isTouch){
				StartCoroutine("delayAfterReleaseAnim");
				
				
				// Compared by GameObject name, so any target sharing CurrectTouch's name also
				// counts as correct.
				if(touchTarget.gameObject.name.Equals(CurrectTouch.gameObject.name)){
					CurrectTouch.gameObject.SetActive(false);
					for(int i =0; i < FailTouch.Length; i++){
						FailTouch[i].gameObject.SetActive(false);
					}
					
					if(Dialog_CurrectTouch != null){
						Dialog_CurrectTouch.SetActive(true);
					}
				}else{
					touchTarget.gameObject.SetActive(false);
					Dialog_FailTouch.SetActive(true);
				}
			}
			
			
		}
	}
	
	IEnumerator delayAfterReleaseAnim(){
		isTouch = true;
		yield return new WaitForSeconds(0.5f);
		isTouch = false;
	}
	
	private OXTouchTarget GetTouchObject() {
        RaycastHit hit;
		
		OXTouchTarget result = null;
		Ray ray = Camera.main.camera.ScreenPointToRay(Input.mousePosition);
		
		
		// Multiplying the direction does not limit the range; this Raycast overload has no maximum
		// distance.
		if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)){
			result = hit.collider.gameObject.GetComponent<OXTouchTarget>();
		}
		
		return result;
	}
}

/*
 * One trigger with two modes. With isLight set, it shows effLight for playTime seconds, counted
 * down in Update. Otherwise it swings the shaker back and forth around one axis, starting from its
 * current angle. Each iTween completion only raises a flag, and Update starts the next swing from
 * that flag, so left and right swings alternate until the count runs out.
 */
using UnityEngine;

public class Shaker_Lighter_231_c1 : MonoBehaviour {

	public GameObject shaker;
	public int shakeCount = 3;

	public AudioSource sndShaker;
	public float rotateValue;
	public float cycleTime;
	public string Axis;

	public bool isLight = false;
	public GameObject effLight;
	public float playTime = 0f;

	/// <summary>
	/// All shake tweens share this name.
	/// </summary>
	private string ITWEEN_NAME = "shakeAnimation";
	private Vector3 originRotate;
	private bool bActionStartShaker = false;	
	private bool bRightActionPlay = false;
	private bool bLeftActionPlay = false;

	private int count = 0;
	private float shakeAngle = 0f;

	// 전구 
	private bool bActionStartLighter = false;
	private float lighterTime = 0f;

	// Use this for initialization
	void Start () {
		originRotate = shaker.transform.eulerAngles;
		count = 0;
		shakeAngle = 0f;

		lighterTime = 0f;
	}
	
	// Update is called once per frame
	void Update () {

		//전구 
		if(lighterTime > 0){
			// A lighterTime of 0 means the light is idle. The effect is hidden on the frame the
			// countdown crosses zero.
			lighterTime -= Time.deltaTime;
			if(lighterTime <= 0){
				lighterTime = 0f;
				effLight.SetActive(false);
			}
		}

		// 흔들기 
		if(bActionStartShaker == false)	return;

		if(bRightActionPlay == true){
			bRightActionPlay = false;
			iTween.RotateTo(shaker, iTween.Hash("name", ITWEEN_NAME, Axis, shakeAngle+rotateValue, "time", cycleTime, "oncomplete", "OnCompleteRight", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.easeOutCubic));
		}
		if(bLeftActionPlay == true){		
			bLeftActionPlay = false;
			iTween.RotateTo(shaker, iTween.Hash("name", ITWEEN_NAME, Axis, shakeAngle-rotateValue, "time", cycleTime, "oncomplete", "OnCompleteLeft", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.easeOutCubic));
		}
	}

	private void ActionStartShakerAndLight(){
		if(isLight == true){
			ActionStartLighter();
		}else{
			ActionStartShaker();
		}
	}

	private void ActionStartShaker(){
		// Prevents a second trigger from restarting a shake already in progress.
		if(bActionStartShaker == true)	return;
		bActionStartShaker = true;
		count = shakeCount;
		// Axis doubles as the iTween property key. An unknown value leaves shakeAngle at its
		// previous value.
		switch(Axis){
		case "x":
			shakeAngle = shaker.transform.eulerAngles.x;
			break;
		case "y":
			shakeAngle = shaker.transform.eulerAngles.y;
			break;
		case "z":
			shakeAngle = shaker.transform.eulerAngles.z;
			break;
		}		
		if(sndShaker != null){
			sndShaker.Play();
		}		
		// The first swing takes half of cycleTime because it starts from the centre.
		iTween.RotateTo(shaker, iTween.Hash("name", ITWEEN_NAME, Axis, shakeAngle+rotateValue, "time", cycleTime/2f, "oncomplete", "OnCompleteRight", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.easeOutCubic));
	}
	
	private void OnCompleteRight(){
		bLeftActionPlay = true;
	}
	private void OnCompleteLeft(){
		// Each left swing uses up one count. With shakeCount 3 the sequence is: half right, then
		// left, right, left, right, left, then a half swing back to centre.
		count--;
		if(count == 0){
			iTween.RotateTo(shaker, iTween.Hash("name", ITWEEN_NAME, Axis, shakeAngle, "time", cycleTime/2f, "oncomplete", "ActionStop", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.easeOutCubic));
		}else{
			bRightActionPlay = true;
		}
	}
	
	private void ActionStop(){
		bActionStartShaker = false;
		// The shaker snaps to the rotation captured in Start, not to shakeAngle.
		shaker.transform.eulerAngles = originRotate;
		iTween.Stop (shaker);
	}

	private void ActionStartLighter(){
		// While the light is already on, triggers are ignored, so playTime is not extended.
		if(effLight != null && !effLight.activeSelf){
			effLight.SetActive(true);
			lighterTime = playTime;
		}
	}
}

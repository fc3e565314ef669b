/*
 * Drives a step-by-step touch game along a path of leaves. For the current step, touching
 * BigLeaf_N moves progress forward, touching SmallLeaf_N counts as a miss, and older small leaves
 * and decorative objects only react and vanish. curStep indexes the parallel arrays of target
 * cameras, unicorn steps, leaves and yellow lines, and it rises only in EffAfterAction after a
 * correct touch. A follow camera glides to each step's target camera and is restored afterwards.
 * An idle timer advanced in update plays a nudge dialog when nobody touches. touchEnable,
 * inherited from myTouchController, is off during reactions and coroutines turn it back on.
 */
using UnityEngine;
using System.Collections;

public class TouchController_e103w2 : myTouchController
{
	
	/// <summary>
	/// Holds one camera per step. Only their local transforms are read as camera goals, and each is
	/// deactivated once its step is done.
	/// </summary>
	public Camera[] targetCameras;
	public GameObject follow_Camera;
	
	private Quaternion originRot;
	private Vector3 _originPos;
	
	/// <summary>
	/// UnicornSteps, BigLeafs, SmaillLeafs and Yellowlines are indexed by curStep, so each needs an
	/// entry for every step that is reached.
	/// </summary>
	public GameObject[] UnicornSteps;
	
	public GameObject[] BigLeafs;
	public GameObject[] SmaillLeafs;
	
	public GameObject[] Yellowlines;
	
	public float waitTime = 10f;
	/// <summary>
	/// isStop and stime form the idle timer, which counts only while isStop is false.
	/// </summary>
	private bool isStop = true;
	private float stime;
	/// <summary>
	/// Set once the step-2 middle scene has played. After that, dialogs switch to the Next variants
	/// and camera moves also re-enable touch.
	/// </summary>
	private bool isCalledMiddleStep;
	
	public GameObject Eff_WaitTouch_small;
	public GameObject Eff_WaitTouch_big;
	
	public GameObject Eff_ClickEff;
	public GameObject Eff_ClickEff_2;
	public GameObject Eff_ClickEff_3;
	
	
	public GameObject Dialog_MiddleScene;
	
	public GameObject Dialog_StepStart;
	
	public GameObject Dialog_FirstFail1;
	public GameObject Dialog_FirstFail2;
	
	public GameObject Dialog_FirstSuccess1;
	public GameObject Dialog_FirstSuccess2;
	
	public GameObject Dialog_FirstWait;
	
	
	public GameObject Dialog_NextFail1;
	public GameObject Dialog_NextFail2;
	
	public GameObject Dialog_NextSuccess1;
	public GameObject Dialog_NextSuccess2;
	
	public GameObject Dialog_NextWait1;
	public GameObject Dialog_NextWait2;
	
	
	
	
	public AudioSource Snd_Fail;
	public AudioSource Snd_Gimick;
	public AudioSource Snd_Success;
	
	
	//camera move : initStep
	private void StartFirstStep(){
		
		YellowLinesAllDeactive ();
		
		// The position before the move is kept so that EffAfterAction can put the camera back
		// after a correct touch.
		_originPos = follow_Camera.transform.localPosition;
		
		// Rotation snaps to the target camera at once, while position eases over 2.3 s.
		follow_Camera.transform.localRotation = targetCameras [curStep].transform.localRotation;
		
		iTween.MoveTo(follow_Camera
		              ,iTween.Hash ("x"
		              		,targetCameras[curStep].transform.localPosition.x
		              ,"y"
		              		,targetCameras[curStep].transform.localPosition.y
		              ,"z"
		              		,targetCameras[curStep].transform.localPosition.z
		              ,"time",2.3f
		              ,"looptype",iTween.LoopType.none
		              ,"easetype",iTween.EaseType.easeOutExpo
		              ,"onupdate","moveUpdate"
		                        ,"onupdatetarget",gameObject
		              
		              ));
		
		Dialog_StepStart.SetActive (true);

	}
	
	private void moveUpdate(){
		
	}
	
	int curStep;
	
	private void GotoNextStep(){
		
		if (curStep == 2 && !isCalledMiddleStep) {
			
			YellowLinesAllDeactive ();
			YellowLinesRangeActive (curStep+1);
			
			Dialog_MiddleScene.SetActive (true);
			isCalledMiddleStep = true;
			
			isStop = true;
			stime = 0;
			
			
		} else {
	
			// After the middle scene, this branch redraws the lines for completed steps 0 to
			// curStep-1 and enables touch. Before the middle scene, Dialog_StepStart is shown
			// instead.
			if(isCalledMiddleStep){
				
				YellowLinesAllDeactive ();
				YellowLinesRangeActive (curStep);
				
				touchEnableDialog ();
				
			}else{
				
				Dialog_StepStart.SetActive (true);
				
			}
			
			_originPos = follow_Camera.transform.localPosition;
			
			follow_Camera.transform.localRotation = targetCameras [curStep].transform.localRotation;
			
			iTween.MoveTo (follow_Camera
			               , iTween.Hash ("x"
			               		, targetCameras [curStep].transform.localPosition.x
			               		, "y"
			               		, targetCameras [curStep].transform.localPosition.y
			               		, "z"
			               		, targetCameras [curStep].transform.localPosition.z
			               		, "time", 0.5f
			               		, "looptype", iTween.LoopType.none
			               		, "easetype", iTween.EaseType.easeOutExpo
			               		));
			
		}
		
	}
	
	/// <summary>
	/// Opens input for the current step: it enables touch, restarts the idle timer from 0 and shows
	/// the wait effects on the current leaves.
	/// </summary>
	public void touchEnableDialog(){
		
		touchEnable = true;
		timerStart ();
		ActiveWaitTouch ();
		
	}
	
	string splitHaed;
	int splitTail;
	
	public override void touchRelease(GameObject touchTarget){
		
		splitHaed = null;
		// Names of the form Head_N yield a head and a number; SmallLeaf_1 gives SmallLeaf and 1.
		// splitHaed is cleared first so a name without an underscore cannot reuse the previous
		// head. Any touched name with an underscore must have an integer after it, or int.Parse
		// throws.
		string[] split = touchTarget.name.Split('_');
		
		if(split.Length >= 2){
			
			splitHaed = split[0];
			splitTail = int.Parse(split[1]);
			
		}
		
		
		// A correct touch is the current step's big leaf. Touch stays off, and the step advance
		// happens one second later in EffAfterAction.
		if (touchTarget.name.Equals ("BigLeaf_"+curStep)) {
			
			//stop Timer
			timerStop();
			
			Snd_Success.Play();
			
			YellowLineActive();
			
			GameObject clikEff =  Instantiate(Eff_ClickEff, BigLeafs[curStep].transform.position , Quaternion.identity) as GameObject;
			clikEff.SetActive(true);
			
			//deActive WaitAction
			DeActiveWaitTouch();

			//EFf delay
			StartCoroutine (EffAfterAction (1));
			touchEnable = false;
			StopCoroutine("waitAndTouchEnalbe");
			
		} else if (touchTarget.name.Equals ("SmallLeaf_"+curStep)) {
			
			touchEnable = false;
			timerStop();

			Snd_Fail.Play();
			Dialog_RndFail();
			
			Debug.Log ("fail it's small leaf");	

			DropAction(touchTarget);
			Eff_WaitTouch_small.SetActive(false);

			GameObject clikEff =  Instantiate(Eff_ClickEff, SmaillLeafs[curStep].transform.position , Quaternion.identity) as GameObject;
			clikEff.SetActive(true);
						
			touchEnable = false;
						
			StartCoroutine (waitAndTouchEnalbe (3));
			
			
		}else if(splitHaed!=null && splitHaed.Equals("SmallLeaf") && splitTail < curStep){
			
			Snd_Gimick.Play();
			
			Debug.Log("Reaction past SmallLeaf");
			DropAction(touchTarget);
			
			touchEnable = false;
			StartCoroutine (waitAndTouchEnalbe (1.5f));

			GameObject clikEff =  Instantiate(Eff_ClickEff_2, touchTarget.transform.position , Quaternion.identity) as GameObject;
			clikEff.SetActive(true);
			
		}
		
		
		// These are exact names without an underscore, so they never match the step checks above.
		// This block is a separate if and runs after them.
		if (touchTarget.name.Equals ("SmallLeaf") ||  touchTarget.name.Equals("whiteFlower")) {
			
			if(touchTarget.name.Equals("SmallLeaf")){

				GameObject clikEff =  Instantiate(Eff_ClickEff_2, touchTarget.transform.position , Quaternion.identity) as GameObject;
				clikEff.SetActive(true);

			} else if(touchTarget.name.Equals("whiteFlower")){

				GameObject clikEff =  Instantiate(Eff_ClickEff_3, touchTarget.transform.position , Quaternion.identity) as GameObject;
				clikEff.SetActive(true);
			
			}
			
			Snd_Gimick.Play();
			
			Debug.Log("Reaction SmallLeaf and white_flower");
			DropAction(touchTarget);
			
			touchEnable = false;
			StartCoroutine (waitAndTouchEnalbe (1.5f));
			
		}
		
		
	}
	
	private void timerStart(){
		
		stime = 0;
		isStop = false;
	}
	
	private void timerStop(){
		
		isStop = true;
		stime = 0;
	}
	
	IEnumerator waitDialogStart(float delay){
		
		yield return new WaitForSeconds (delay);
		isStop = false;
		
	}
	
	//wait and enable Touch
	IEnumerator waitAndTouchEnalbe(float delay){
		
		yield return new WaitForSeconds (delay);
		touchEnable = true;
	}
	
	/// <summary>
	/// Runs one second after a correct touch. It returns the follow camera to the rotation saved in
	/// Start and the position saved before its last move, shows this step's unicorn step and hides
	/// the step's target camera. It then advances curStep, so later touches and lookups refer to
	/// the next leaf. The success dialog follows 0.7 s later.
	/// </summary>
	IEnumerator EffAfterAction(float delay){
		
		yield return new WaitForSeconds (delay);
		follow_Camera.transform.localRotation = originRot;
		follow_Camera.transform.localPosition = _originPos;
		
		Debug.Log ("BigLeafTouch");
		touchEnable = false;
		follow_Camera.SetActive(true);
		
		UnicornSteps [curStep].SetActive (true);
		
		targetCameras [curStep].gameObject.SetActive (false);
		
		curStep ++;
		
		Debug.Log ("Sucsess it's Big leaf");
		
		yield return new WaitForSeconds (0.7f);
		Dialog_RndSuccess ();
		
	}
	
	
	
	//Action
	
	
	
	private void DropAction(GameObject targetObj){
		
		Debug.Log ("Falling");
		
		// The touched object is destroyed rather than animated, and Unity defers the removal to
		// the end of the frame.
		Destroy (targetObj);
		
	}
	
	/// <summary>
	/// 동화 내용 TTS
	/// </summary>
	private void Dialog_RndSuccess()
	{
		// Range(0, 2) gives 0 or 1 and picks one of two lines. isCalledMiddleStep chooses between
		// the First and Next sets.
		int i = Random.Range(0, 2);

		if (i == 0)
		{
			if (!isCalledMiddleStep)
				Dialog_FirstSuccess1.SetActive(true);
			else
				Dialog_NextSuccess1.SetActive(true);
		}
		else
		{
			if (!isCalledMiddleStep)
				Dialog_FirstSuccess2.SetActive(true);
			else
				Dialog_NextSuccess2.SetActive(true);
		}

	}

	/// <summary>
	/// 실패시 톡톡 
	/// </summary>
	private void Dialog_RndFail()
	{
		int i = Random.Range(0, 2);

		if (i == 0)
		{
			if (!isCalledMiddleStep)
				Dialog_FirstFail1.SetActive(true);
			else
				Dialog_NextFail1.SetActive(true);
		}
		else
		{
			if (!isCalledMiddleStep)
				Dialog_FirstFail2.SetActive(true);
			else
				Dialog_NextFail2.SetActive(true);
		}
	}

	/// <summary>
	/// 무이벤트시 돌발 TTS
	/// </summary>
	private void Dialog_RndWait()
	{

		int i = Random.Range(0, 2);
		
		if (i == 0)
		{
			// Before the middle scene both picks show Dialog_FirstWait, so only the Next set
			// varies.
			if (!isCalledMiddleStep)
				Dialog_FirstWait.SetActive(true);
			else
				Dialog_NextWait1.SetActive(true);
		}
		else
		{
			if (!isCalledMiddleStep)
				Dialog_FirstWait.SetActive(true);
			else
				Dialog_NextWait2.SetActive(true);
		}

	}
	
	private void ActiveWaitTouch()
	{
		
		// Guarded by the big effect's state, so repeated calls while it shows do not move the
		// effects. When it runs, both effects are placed on the current step's big and small
		// leaves.
		if (!Eff_WaitTouch_big.activeSelf) {
			//active twice
			Eff_WaitTouch_big.transform.position = BigLeafs[curStep].transform.position;
			Eff_WaitTouch_small.transform.position = SmaillLeafs[curStep].transform.position;
			
			Eff_WaitTouch_big.SetActive(true);
			Eff_WaitTouch_small.SetActive(true);
			
		}
		
	}
	
	private void DeActiveWaitTouch()
	{
		Eff_WaitTouch_big.SetActive(false);
		Eff_WaitTouch_small.SetActive(false);
	}
	
	private void YellowLinesAllActive(){
		
		foreach (var line in Yellowlines) {
			
			line.SetActive(true);
		}
	}
	
	private void YellowLinesRangeActive(int activeStep){
		
		for(int i = 0;i<activeStep;i++){
			
			Yellowlines[i].SetActive(true);
			
		}
	}
	
	private void YellowLinesAllDeactive(){
		
		foreach (var line in Yellowlines) {
			
			line.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Shows the current step's line fully transparent, then fades its alpha to 1 over one second
	/// with iTween.
	/// </summary>
	private void YellowLineActive(){
		Yellowlines [curStep].SetActive (true);
		
		Yellowlines [curStep].transform.renderer.material.color = Color.clear;
		iTween.FadeTo (Yellowlines [curStep], iTween.Hash ("alpha", 1f, "time", 1f));
	}
	
	private void YellowLineActiveCustom(string step){
		
		// Applies the same fade for a step given as text, which must parse as an integer index
		// within Yellowlines.
		int _step = int.Parse(step);
		
		Debug.Log ("int step : " + _step);
		Yellowlines [_step].SetActive (true);
		
		Yellowlines [_step].transform.renderer.material.color = Color.clear;
		iTween.FadeTo (Yellowlines [_step], iTween.Hash ("alpha", 1f, "time", 1f));
	}
	
	private void Ending(){
		timerStop ();
		// The timer is stopped before the ending scene is loaded by name.
		Application.LoadLevel ("episode_e103_w1_ending");
	}
	
	private void randGimicAction(GameObject gimic){
		
		
		
	}

	// Use this for initialization
	void Start () {

		curStep = 0;
		// This is the rotation EffAfterAction restores after every correct touch.
		originRot = follow_Camera.transform.localRotation;
	}
	
	public override void update(){
	
		if (!isStop) {
		
			stime += Time.deltaTime;
			
			// With waitTime 10, the nudge dialog plays after 20 seconds without a timer stop. The
			// count then starts over, so the dialog repeats every 20 seconds while nobody touches.
			if(stime >= waitTime*2){
				Dialog_RndWait();
				
				stime = 0;
			}
		
		}
		
	}
	
	
	
}

/*
 * Runs a four-step box-loading game on a conveyor belt. moveBox slides the box for the current
 * mode (Cap_Box in mode 0, Cloth_Boxs in mode 1) to StepPos[step] while the belt animation and
 * sound run, and conveyorBeltStop ends the motion. dragAndDropAction places a held piece into the
 * box; a correct drop calls nextStep, which after step 3 calls endingStep. When mode 0 ends, the
 * camera returns to StepPos[0] and mode 1 starts. When mode 1 ends, the finish effect plays and
 * the end dialog appears.
 */
using UnityEngine;
using System.Collections;

public class RobotGameController : myTouchController {
	public GameObject curTarget;
	public Vector3 curTargetOriginPos;
	Vector3 curTargetOriginScale;
	public float touchReactionScale;
	
	public float BoxSpeed;
	public Animation conveyorBelt;
	
	public GameObject Cap_Box;
	public GameObject Cloth_Boxs;
	
	public Transform[] StepPos;
	
	public Transform[] HatPos;
	public Transform[] UpperPos;
	public Transform[] LowerPos;
	
	public GameObject eff_starstamp_prefab;
	
	/// <summary>
	/// step indexes StepPos and the Hat, Upper and Lower position arrays: 0 to 3 during play and 4
	/// while a mode ends. mode is 0 for the hat and 1 for clothes. checker counts correct clothes
	/// drops in the current step.
	/// </summary>
	int step, mode, checker;
	bool isChangeMode;

	public AudioSource Snd_conveyorBelt;
	public AudioSource Snd_FailTouch;
	public AudioSource Snd_Click;
	public AudioSource Snd_Success;
	public AudioSource Snd_Finish;
	
	public GameObject[] Dialog_Collects;
	public GameObject[] Dialog_inCollects;
	public GameObject Dialog_Guide_Cap;
	public GameObject Dialog_Guide_Upper;
	public GameObject Dialog_Guide_Lower;
	public GameObject Dialog_endScene;
	public GameObject Eff_GuideHand;
	public GameObject Eff_Finish;
	
	public inAreaReaction Reaction_Hat;
	public inAreaReaction Reaction_Upper;
	public inAreaReaction Reaction_Lower;
	
	// Use this for initialization
	void Start () {
		touchEnable = false;
		step = 0;
		mode = 0;
		checker = 0;
		isChangeMode = false;
		
		// Every clip of the belt animation plays at 2.8 times normal speed.
		foreach(AnimationState state in conveyorBelt)
		{
			state.speed = 2.8f;
			Debug.Log(conveyorBelt.name + " it's my name");
		}
		
		initGame();
	}
	
	void initGame()
	{	
		StartStep();
		
	}
	
	void StartStep()
	{
		isChangeMode = false;
		moveBox(false);
	}
	
	/// <summary>
	/// Moves the box along x only. The 1-second tween delay matches the 1-second delay passed to
	/// conveyorBeltStart, so the box and belt start together. At step 0 this also schedules the
	/// guide dialog.
	/// </summary>
	void moveBox(bool followCamera)
	{
		touchEnable = false;
		Debug.Log("!!!!!!   Step : " + step);
		
		if(mode == 0)
		{
			if(step == 0)
			{
				touchEnable = false;
				Debug.Log("?????????");
				StartCoroutine(Dialog_Start(3.0f));
			}
			
			StartCoroutine("conveyorBeltStart", 1);
			iTween.MoveTo(Cap_Box,iTween.Hash("x",StepPos[step].position.x, "speed", BoxSpeed, "delay", 1, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear, "oncomplete", "conveyorBeltStop", "oncompletetarget", gameObject));
			
		}else if(mode == 1)
		{
			if(step == 0)
			{
				touchEnable = false;
				Debug.Log("?????????");
				StartCoroutine(Dialog_Start(3.2f));
			}
			
			StartCoroutine("conveyorBeltStart", 1);
			iTween.MoveTo(Cloth_Boxs, iTween.Hash("x",StepPos[step].position.x, "speed", BoxSpeed, "delay", 1, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear, "oncomplete", "conveyorBeltStop", "oncompletetarget", gameObject));
		}
		
		// When the camera also moves, both tweens name conveyorBeltStop as oncomplete, so it runs
		// once for each finished tween.
		if(followCamera)
		{
			iTween.MoveTo(targetCamera.gameObject, iTween.Hash("x",StepPos[step].position.x, "speed", BoxSpeed, "delay", 1, "looptype", iTween.LoopType.none, "easetype",  iTween.EaseType.linear, "oncomplete","conveyorBeltStop", "oncompletetarget", gameObject));
		}
	}
	
	IEnumerator Dialog_Start(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		
		if(mode == 0)
		{
			Dialog_Guide_Cap.SetActive(true);
			Eff_GuideHand.SetActive(true);
			touchEnable = true;
		}
		else if(mode == 1)
		{
			Dialog_Guide_Upper.SetActive(true);
			touchEnable = true;
		}
		
	}
	
	/// <summary>
	/// Each mode has four steps. Steps 1 to 3 move the box and camera on, and step 4 ends the mode.
	/// </summary>
	void nextStep()
	{
		step++;
		
		if(step < 4)
		{
			moveBox(true);
		}
		else
		{
			endingStep();
		}
	}
	
	/// <summary>
	/// moveBox runs while mode and step still hold their old values. In mode 0 the Cap_Box is sent
	/// to StepPos[4] before mode becomes 1, so StepPos needs five entries.
	/// </summary>
	void endingStep()
	{
		if(mode == 0)
		{
			isChangeMode = true;
			moveBox(false);
			mode = 1;
			StartCoroutine(delayAfterEff(3f, false));
		}else if(mode == 1)
		{
			moveBox(false);
			StartCoroutine(delayAfterEff(3f, true));
		}
		
		// Reset after moveBox has read StepPos[step], so the next mode starts at the first
		// position.
		step = 0;
	}

	/// <summary>
	/// Waits delayTime seconds, then spawns a copy of Eff_Finish. When isEnding is true, the end
	/// dialog follows 2 seconds later. Nothing happens if Eff_Finish is null.
	/// </summary>
	IEnumerator delayAfterEff(float delayTime, bool isEnding)
	{
		yield return new WaitForSeconds(delayTime);

		if(Eff_Finish != null)
		{				
			touchEnable = false;
			GameObject eff = Instantiate(Eff_Finish) as GameObject;
			eff.SetActive(true);
			Snd_Finish.Play();
			
			if(isEnding)
			{
				yield return new WaitForSeconds(2.0f);
				
				Dialog_endScene.SetActive(true);
			}
			
			
		}
		
		
	}
	
	void conveyorBeltStop()
	{
		touchEnable = true;
		Snd_conveyorBelt.Stop();
		conveyorBelt.Stop();
		
		// isChangeMode is set true only when mode 0 ends. The camera then returns to StepPos[0]
		// after 2.5 seconds at speed 10, and its oncomplete calls StartStep, which clears the flag
		// and brings in the clothes box.
		if(isChangeMode == true)
		{
			iTween.MoveTo(targetCamera.gameObject, iTween.Hash("x", StepPos[0].position.x, "speed", 10, "delay", 2.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear, "oncomplete", "StartStep", "oncompletetarget", gameObject));
		}
	}
	
	IEnumerator conveyorBeltStart(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		conveyorBelt.Play();
		Snd_conveyorBelt.Play();
	}
	
	public override void touchBegan(GameObject touchTarget)
	{
		if(touchTarget != null)
		{
			// The touched object must carry a BlockNotifier, or this line has no component to set.
			touchTarget.GetComponent<BlockNotifier>().isTarget = true;
			curTarget = touchTarget;
			curTargetOriginPos = touchTarget.transform.position;
			curTargetOriginScale = new Vector3(1,1,1);
			Snd_Click.Play();
			
			if(Eff_GuideHand.activeSelf)
			{
				Eff_GuideHand.SetActive(false);
			}
			
			// The original scale is taken as 1 on every axis, so a touchReactionScale of 1.2 grows
			// the piece to 1.2 in 0.3 seconds. The tween is named beganScale so that
			// delayAfterResize can stop it.
			iTween.ScaleTo(curTarget, iTween.Hash("name", "beganScale", "x", curTargetOriginScale.x * touchReactionScale, "y", curTargetOriginScale.y * touchReactionScale, "z", curTargetOriginScale.z * touchReactionScale, "time", .3f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));
		}
	}
	
	public override void touchRelease(GameObject touchTarget)
	{
		Debug.Log ("touchrelease");
		
		StartCoroutine(delayAfterResize(touchTarget));
		touchTarget.GetComponent<BlockNotifier>().isTarget = false;
		curTargetOriginPos = Vector3.zero;
	}
	
	/// <summary>
	/// Stops the beganScale tween before writing scale 1; otherwise a still-running scale-up would
	/// overwrite the reset.
	/// </summary>
	IEnumerator delayAfterResize(GameObject touchTarget)
	{
		yield return new WaitForSeconds(.1f);
		
		iTween.StopByName(touchTarget,"beganScale");
		touchTarget.transform.localScale = new Vector3(1,1,1);
	}
	
	
	public override void dragAndDropAction(GameObject selectedTarget)
	{
		if(selectedTarget != null)
		{
			Debug.Log ("DragAndDrop");
			StartCoroutine(delayAfterResize(curTarget));
			
			Debug.Log("selected target name : " + selectedTarget.name);
			if(mode == 0)
			{
				// A drop counts only when both the box name and the held piece's name match. The
				// piece is then parented to the box and moved to the slot for the current step, so
				// it rides along with later box moves.
				if(selectedTarget.name.Equals("Hat_Box") && curTarget.name == "hat")
				{	
					targetColliderDisabler();
					
					curTarget.transform.parent = selectedTarget.transform;
					
					moveCurTarget(curTarget, HatPos[step].position, 0.0f);
					curTarget.transform.rotation = HatPos[step].rotation;

					Instantiate(eff_starstamp_prefab, curTarget.transform.parent.position, Quaternion.identity);
					Debug.Log ("collect!!");

					randomDialog(true);
					Snd_Success.Play();
					
					nextStep();
					Reaction_Hat.StopReaction(0.3f);
				}
				else
				{
					Debug.Log ("miss");
					Snd_FailTouch.Play();
					randomDialog(false);
					returnObj();
					Reaction_Hat.StopReaction();
				}
				
			}else if(mode == 1)
			{
				if(selectedTarget.name.Equals("UpperCloth_Box") && curTarget.name == "clothe_upper")
				{
					targetColliderDisabler();
					
					curTarget.transform.parent = selectedTarget.transform;
					
					moveCurTarget(curTarget, UpperPos[step].position, 0.0f);
					curTarget.transform.rotation = UpperPos[step].rotation;

					Instantiate(eff_starstamp_prefab, curTarget.transform.parent.position, Quaternion.identity);
					Debug.Log ("collect!!");
					
					randomDialog(true);
					Snd_Success.Play();
					
					checker++;
					
					Reaction_Upper.StopReaction(0.3f);
					Reaction_Lower.StopReaction(0.3f);
					
				}else if(selectedTarget.name.Equals("LowerCloth_Box") && curTarget.name == "clothe_lower")
				{
					targetColliderDisabler();
					
					Snd_Success.Play();
					curTarget.transform.parent = selectedTarget.transform;
					
					moveCurTarget(curTarget, LowerPos[step].position, 0.0f);
					curTarget.transform.rotation = LowerPos[step].rotation;
					
					Instantiate(eff_starstamp_prefab, curTarget.transform.parent.position, Quaternion.identity);
					Debug.Log ("collect!!");
					
					randomDialog(true);
					checker++;
					
					Reaction_Upper.StopReaction(0.3f);
					Reaction_Lower.StopReaction(0.3f);
				}
				else
				{
					Debug.Log("miss");
					returnObj();
					Snd_FailTouch.Play();
					randomDialog(false);
					
					Reaction_Lower.StopReaction();
					Reaction_Upper.StopReaction();
				}
				
				// Upper and lower clothes each add one to checker, and the step advances only when
				// checker reaches 2.
				if(checker == 2)
				{
					checker = 0;
					nextStep();
				}
			}else
			{
				Reaction_Hat.StopReaction();
				Reaction_Lower.StopReaction();
				Reaction_Upper.StopReaction();
			}
		}
		else
		{
			Debug.Log ("DragAndDrop null var");
			returnObj();
			Snd_FailTouch.Play();
			randomDialog(false);
			Reaction_Hat.StopReaction();
			Reaction_Lower.StopReaction();
			Reaction_Upper.StopReaction();
		}
		
		// returnObj's tween already holds the object, so clearing curTarget here does not stop the
		// piece's return.
		if(curTarget != null)
		{
			curTarget = null;
		}
	}
	
	void moveCurTarget(GameObject curTarget, Vector3 pos, float delay)
	{
		iTween.MoveTo(curTarget, iTween.Hash("position", pos, "time", .5f, "delay", delay, "easeType", iTween.EaseType.easeOutSine));
	}
	
	/// <summary>
	/// Sends the held piece back to where it was touched at 3 units per second. touchEnable and
	/// ObjDragMode stay off until moveEnding sets them again on arrival.
	/// </summary>
	void returnObj ()
	{
		touchEnable = false;
		ObjDragMode = false;
		iTween.MoveTo(curTarget, iTween.Hash("x", curTargetOriginPos.x, "y", curTargetOriginPos.y, "z", curTargetOriginPos.z, "speed", 3, "delay", 0, "easeType", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "moveEnding"));
	}

	void moveEnding()
	{
		ObjDragMode = true;
		touchEnable = true;
	}
	
	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
	/// Length-1. An empty array leaves index 0 out of range.
	/// </summary>
	void randomDialog(bool isCollect)
	{
		if(isCollect)
		{
			int i = Random.Range(0, Dialog_Collects.Length);
			Dialog_Collects[i].SetActive(true);
		}else
		{
			int i = Random.Range(0, Dialog_inCollects.Length);
			Dialog_inCollects[i].SetActive(true);
		}
	}
}

/*
 * Drives a claw-style game: a scripted tutorial demonstrates the grab and left/right buttons, then
 * touches on buttons hit through UICam slide the Grabber sideways or lower it. This object's
 * trigger callbacks record what it currently overlaps in targetObj. Releasing the grab button
 * while targetObj is set runs a sequence: the camera and grabber move to that target, success is
 * shown, and the target is detached, hidden and counted, with the game ending after four.
 * Releasing grab over nothing plays a short grab and a random fail dialog. An idle timer in Update
 * shows a random wait dialog and shakes the remaining targets whenever no button has been held for
 * waitTime seconds.
 */
using UnityEngine;
using System.Collections;

public class GameController_e210w1g2 : MonoBehaviour
{
	/// <summary>
	/// Gates all touch handling in Update; it stays false until the left/right tutorial coroutine
	/// finishes.
	/// </summary>
	bool isTouchable = false;
	public GameObject targetObj;
	private GameObject curTarget;
	public Camera UICam;
	public Camera GameCam;

	public Animator Grabber;
	public Transform Grabber_Origin;
	public Transform Grabber_Action;
	public float GrabberMoveSpeed;
	/// <summary>
	/// Tracks whether a held button is moving the grabber, so Snd_MovedGaget starts or stops once
	/// per change rather than every frame; every touch release clears it.
	/// </summary>
	private bool isGrabberMoving = false;
	/// <summary>
	/// True while a missed grab's lower-and-lift animation runs; it blocks another grab until
	/// releaseGrabber clears it.
	/// </summary>
	private bool isGraping = false;
	/// <summary>
	/// True from touch begin to touch release; DragObject loops only while it holds, and touchBegan
	/// checks it, so a second drag coroutine is not started during a press.
	/// </summary>
	private bool isTouch = false;

	public float grabSpeed;

	/// <summary>
	/// The button under the finger as last seen by DragObject, so touchRelease knows which button
	/// to raise and whether it was the grab button.
	/// </summary>
	private GameObject curButton;
	/// <summary>
	/// Whether the held button is shown pressed down; it keeps the press and raise tweens and
	/// sounds from repeating each frame.
	/// </summary>
	private bool isPush = false;

	/// <summary>
	/// Scheduler_currectAction uses the same index for this array, Pos_targetCam, Pos_Gaget and
	/// Dialog_Success: 0 Onion, 1 Carrot, 2 Cucumber, 3 Potato.
	/// </summary>
	public Transform[] Obj_Target;

	public Transform Pos_OriginCam;
	public Transform Pos_OriginGaget;
	public Transform Pos_ExitGaget;
	public Transform[] Pos_targetCam;
	public Transform[] Pos_Gaget;
	public GameObject Obj_ButtonGroup;
	public Transform Pos_ButtonOrigin;
	public Transform Pos_ButtonExit;
	public GameObject[] Buttons;
	public GameObject[] GuideHand;

	public GameObject[] Dialog_Success;
	public GameObject[] Dialog_Fail;

	public GameObject Eff_Currect;
	
	public AudioSource Snd_Grab;
	public AudioSource Snd_Appear;
	public AudioSource Snd_Disappear;
	public AudioSource Snd_ButtonOn;
	public AudioSource Snd_ButtonOff;
	public AudioSource Snd_MovedGaget;
	public AudioSource Snd_Clear;
	public GameObject Eff_Grap;

	/// <summary>
	/// Idle timer: stime counts up in Update only while isStop is false, and both timerStart and
	/// timerStop reset it to zero.
	/// </summary>
	private float stime;
	private bool isStop = true;
	public float waitTime;
	public GameObject[] Dialog_Wait;

	/// <summary>
	/// Number of targets collected; reaching 4 shows Dialog_GameEnd instead of resetting the
	/// grabber and buttons for another round.
	/// </summary>
	private int gameCount;
	public GameObject Dialog_GameEnd;
	
	void Start ()
	{
		isTouchable = false;
	}

	void timerStart()
	{
		stime = 0;
		isStop = false;
	}
	
	void timerStop()
	{
		isStop = true;
		stime = 0;
	}
	
	#region Tutorial
	
	void TutorialGrab()
	{
		StartCoroutine("Scheduler_GrabT");
	}
	
	/// <summary>
	/// Scripted demo: shows the first guide hand, presses button 0 down 0.07 in local y, runs the
	/// grab animation, then raises the button; releaseGrabber lifts the grabber again after 0.5 s.
	/// </summary>
	IEnumerator Scheduler_GrabT()
	{
		yield return new WaitForSeconds(0.1f);
		GuideHand[0].SetActive(true);
		
		yield return new WaitForSeconds(0.4f);
		Snd_ButtonOn.Play();
		iTween.MoveTo(Buttons[0], iTween.Hash("y",-0.07f, "time",0.3f,"isLocal",true));
		
		Grabber.speed = 1.0f;
		Snd_Grab.Play();
		Grabber.SetFloat("LoopActionType",1);
		Grabber.SetBool("LoopAction",true);
		StartCoroutine("releaseGrabber");
		
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(Buttons[0], iTween.Hash("y",0, "time",0.3f,"isLocal",true));
		Snd_ButtonOff.Play();
		yield return new WaitForSeconds(0.1f);
		GuideHand[0].SetActive(false);
	}
	
	void TutorialLeftRight()
	{
		StartCoroutine("Scheduler_LeftRightT");
	}
	
	/// <summary>
	/// Demo of the side buttons: moves the grabber 0.5 left and then 0.5 right in local x. After a
	/// further 1.9 s it enables touch, shows the last guide hand and starts the idle timer, so
	/// input stays off until this coroutine ends.
	/// </summary>
	IEnumerator Scheduler_LeftRightT()
	{
		yield return new WaitForSeconds(0.2f);		
		GuideHand[1].SetActive(true);
		
		yield return new WaitForSeconds(0.3f);
		Snd_ButtonOn.Play();
		iTween.MoveTo(Buttons[1], iTween.Hash("y",-0.07f, "time",0.3f,"isLocal",true));
		iTween.MoveBy(Grabber.gameObject, iTween.Hash("x",-0.5f,"time",1.0f, "isLocal",true));
		
		
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(Buttons[1], iTween.Hash("y",0, "time",0.3f,"isLocal",true));	
		Snd_ButtonOff.Play();
		yield return new WaitForSeconds(0.3f);
		
		GuideHand[1].SetActive(false);
		
		GuideHand[2].SetActive(true);
		
		yield return new WaitForSeconds(0.3f);
		Snd_ButtonOn.Play();
		iTween.MoveTo(Buttons[2], iTween.Hash("y",-0.07f, "time",0.3f,"isLocal",true));
		iTween.MoveBy(Grabber.gameObject, iTween.Hash("x",0.5f,"time",1.0f, "isLocal",true));
		
		
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(Buttons[2], iTween.Hash("y",0, "time",0.3f,"isLocal",true));
		Snd_ButtonOff.Play();
		yield return new WaitForSeconds(0.3f);
		GuideHand[2].SetActive(false);
		yield return new WaitForSeconds(0.2f);
		
		yield return new WaitForSeconds(1.7f);
		isTouchable = true;
		GuideHand[3].SetActive(true);
		
		timerStart();
		
		Eff_Grap.SetActive(true);
	}
	#endregion

	// Update is called once per frame
	void Update ()
	{
		// Idle hint example: with waitTime 5 and frames of 0.02 s, the hint fires after 250
		// frames, then stime restarts at 0; the parent of each still-active target is shaken, not
		// the target itself.
		if(!isStop)
		{
			stime += Time.deltaTime;
			
			if(stime >= waitTime)
			{
				int rndCount = Random.Range(0,Dialog_Wait.Length);
				
				Dialog_Wait[rndCount].SetActive(true);
				
				for(int i=0 ; i<Obj_Target.Length ; i++)
				{
					if(Obj_Target[i].gameObject.activeSelf)
					{
						iTween.PunchRotation(Obj_Target[i].parent.gameObject,new Vector3(0,0,60), 1.5f);
					}
					
				}
				stime = 0;
			}
		}
	
		if(!isTouchable)
		{
			return;
		}
		
		// Only the first touch found in the Began or Ended phase is handled each frame; touches in
		// any other phase are passed over.
		if(UnityEngine.Input.touchCount > 0)
		{
			for(int i=0 ; i<UnityEngine.Input.touchCount ; i++)
			{
				Touch touch = UnityEngine.Input.GetTouch(i);
				
				if(touch.phase == TouchPhase.Began)
				{
					touchBegan(touch.position);
					break;
				}
				else if(touch.phase == TouchPhase.Ended)
				{
					touchRelease(touch.position);
					break;
				}
			}
		} 
	}

	/// <summary>
	/// The position argument is not used; DragObject samples the pointer itself every frame.
	/// </summary>
	void touchBegan(Vector3 position)
	{
		if(!isTouch)
		{
			isTouch = true;
			GuideHand[3].SetActive(false);
			StartCoroutine("DragObject");
		}
	}

	void touchRelease(Vector3 position)
	{
		// Raises a button left pressed and restarts the idle timer that DragObject stopped on
		// press.
		if(curButton != null)
		{
			if(isPush)
			{
				iTween.MoveTo(curButton, iTween.Hash("y",0, "time",0.3f,"isLocal",true));
				isPush = false;
				Snd_MovedGaget.Stop();
				
				timerStart();				
			}
			
			// A grab acts only on release, and not while a missed grab is still animating.
			if(curButton.name.Equals("button_Grab") && !isGraping)
			{
				// A non-null targetObj means the trigger overlaps something; its collider is
				// disabled so it cannot trigger again during the collect sequence, and the idle
				// timer stays stopped until that sequence restarts it.
				if(targetObj != null)
				{
					timerStop();
					targetObj.collider.enabled = false;
					currectAction(targetObj.name);
					Snd_MovedGaget.Stop();
				}
				else
				{
					// Missed grab: drops the grabber to Grabber_Action's height, releaseGrabber
					// lifts it after 0.5 s, and one of Dialog_Fail[0] to [3] is shown, so that
					// array needs at least four entries.
					isGraping = true;
					iTween.MoveTo(Grabber.gameObject,iTween.Hash("y",Grabber_Action.position.y , "speed",grabSpeed, "easeType", iTween.EaseType.easeOutExpo));
					
					Snd_Grab.Play();
					Grabber.speed = 1.0f;
					Grabber.SetFloat("LoopActionType",1);
					Grabber.SetBool("LoopAction",true);
					StartCoroutine("releaseGrabber");
					
					int rndCount = Random.Range(0,4);
					Dialog_Fail[rndCount].SetActive(true);
					
					Snd_MovedGaget.Stop();
					timerStart();
				}
			}
		}
		// Every release clears the drag state, which also ends the DragObject loop on its next
		// frame.
		curButton = null;
		isGrabberMoving = false;
		isTouch = false;
		curTarget = null;
	}
	
	void currectAction(string targetName)
	{
		StartCoroutine("Scheduler_currectAction",targetName);
	}
	
	IEnumerator Scheduler_currectAction(string targetName)
	{
		// 4 marks an unknown name; any name outside the four cases keeps it, and the coroutine
		// then ends without doing anything.
		int currentIndex =4;
		
		switch(targetName)
		{
		case "T_Onion":
			currentIndex =0;
			break;
			
		case "T_Carrot":
			currentIndex =1;
			break;
			
		case "T_Cucumber":
			currentIndex =2;
			break;
			
		case "T_Potato":
			currentIndex =3;
			break;
		}
		
		if(currentIndex != 4)
		{
			// Cleared so a later release cannot start a second sequence for the same target; the
			// button group slides off while the camera moves to this target's view.
			targetObj = null;
			iTween.MoveTo(Obj_ButtonGroup, iTween.Hash("position",Pos_ButtonExit, "time",0.3f, "easeType", iTween.EaseType.easeInExpo));
			iTween.MoveTo(GameCam.gameObject,iTween.Hash("position",Pos_targetCam[currentIndex].position, "time",0.5f, "easeType", iTween.EaseType.easeInExpo));
			yield return new WaitForSeconds(0.3f);
			
			iTween.MoveTo(Grabber.gameObject ,iTween.Hash("position",Pos_Gaget[currentIndex].position, "time",0.5f, "easeType", iTween.EaseType.easeOutExpo));
			
			yield return new WaitForSeconds(0.5f);
			Snd_Grab.Play();
			Grabber.speed = 1.0f;
			Grabber.SetFloat("LoopActionType",1);
			Grabber.SetBool("LoopAction",true);
			
			yield return new WaitForSeconds(0.5f);
			
			GameObject EffClone = (GameObject)Instantiate(Eff_Currect);
			EffClone.transform.position = Eff_Currect.transform.position;
			EffClone.SetActive(true);
						
			yield return new WaitForSeconds(0.5f);
			
			Dialog_Success[currentIndex].SetActive(true);
			
			yield return new WaitForSeconds(1f);
			
			// Moves the target under this object's parent while keeping its world position, so it
			// leaves its old parent's hierarchy before it is hidden.
			Vector3 temppos = Obj_Target[currentIndex].transform.position;
			Obj_Target[currentIndex].transform.parent =  this.gameObject.transform.parent;
			Obj_Target[currentIndex].transform.position = temppos;
			
			yield return new WaitForSeconds(1f);
			
			iTween.MoveTo(GameCam.gameObject,iTween.Hash("position",Pos_OriginCam, "time",0.5f, "easeType", iTween.EaseType.easeInExpo));
			
			yield return new WaitForSeconds(0.3f);
			Snd_Disappear.Play();
			iTween.MoveTo(Grabber.gameObject ,iTween.Hash("position",Pos_ExitGaget, "time",0.7f, "easeType", iTween.EaseType.easeOutExpo));
			
			yield return new WaitForSeconds(0.7f);
			
			// Only x is returned to the origin here; the full origin position is restored below,
			// and only when the game has not ended.
			iTween.MoveTo(Grabber.gameObject ,iTween.Hash("x",Pos_OriginGaget.transform.position.x, "time",0.5f, "easeType", iTween.EaseType.easeOutExpo));
			Grabber.SetBool("LoopAction",false);
			
			Obj_Target[currentIndex].gameObject.SetActive(false);			
			yield return new WaitForSeconds(0.4f);
			
			// Example: after the fourth collected target gameCount is 4, so the end dialog shows
			// and the grabber, buttons and idle timer are left as they are.
			gameCount ++;
			
			if(gameCount == 4)
			{
				Dialog_GameEnd.SetActive(true);				
			}
			else
			{
				iTween.MoveTo(Grabber.gameObject ,iTween.Hash("position",Pos_OriginGaget.transform.position, "time",0.8f, "easeType", iTween.EaseType.easeOutExpo));
				
				yield return new WaitForSeconds(0.3f);
				iTween.MoveTo(Obj_ButtonGroup, iTween.Hash("position",Pos_ButtonOrigin, "time",0.3f, "easeType", iTween.EaseType.easeInExpo));
				
				Snd_Appear.Play();
				
				timerStart();
			}
		}
	}
	
	/// <summary>
	/// Shared by the tutorial and the missed grab: after 0.5 s it lifts the grabber back to
	/// Grabber_Origin's height, ends the loop animation and allows grabbing again.
	/// </summary>
	IEnumerator releaseGrabber()
	{
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo(Grabber.gameObject,iTween.Hash("y", Grabber_Origin.position.y , "speed",grabSpeed, "easeType", iTween.EaseType.easeOutExpo));
		Grabber.SetBool("LoopAction",false);
		isGraping = false;
	}
	
	/// <summary>
	/// Casts a ray from UICam through the screen point and returns the hit object only if it is
	/// tagged TouchAble, otherwise null.
	/// </summary>
	GameObject GetTouchObject(Vector3 position)
	{
		RaycastHit hit;
		GameObject returnObj= null;
		
		Ray ray = UICam.ScreenPointToRay(position);
		
		if(Physics.Raycast(ray.origin, ray.direction *10, out hit))
		{
			if(hit.collider.gameObject.tag.Equals("TouchAble"))
			{
				returnObj = hit.collider.gameObject;
			}			
		}
		
		return returnObj;
	}
	
	/// <summary>
	/// Runs once per frame while the finger is down, re-reading which button lies under
	/// Input.mousePosition. The first frame on any button presses it and stops the idle timer. Left
	/// and right move the grabber at grabSpeed units per second within fixed x limits. Moving off
	/// all buttons raises the held one and restarts the timer.
	/// </summary>
	IEnumerator DragObject()
	{
		while(isTouch)
		{
			curTarget = CheckArea(Input.mousePosition);
		
			if(curTarget != null)
			{
				if(!isPush)
				{
					Snd_ButtonOn.Play();
					iTween.MoveTo(curTarget, iTween.Hash("y",-0.07f, "time",0.3f,"isLocal",true));
					isPush = true;
					timerStop();
				}
				
				if(curTarget.name.Equals("button_Grab"))
				{
					curButton = curTarget;
					
					if(!isGrabberMoving)
					{
						isGrabberMoving = true;
					}
				}
				else if(curTarget.name.Equals("button_Left"))
				{
					curButton = curTarget;
					
					// The grabber moves left only while its world x is greater than -3.241185; at
					// that limit the move sound is stopped once.
					if(Grabber.transform.position.x > -3.241185f)
					{
						if(!isGrabberMoving)
						{
							isGrabberMoving = true;
							Snd_MovedGaget.Play();
						}
						
						Grabber.transform.Translate(Vector3.left*Time.deltaTime *grabSpeed);
					}
					else
					{
						if(isGrabberMoving)
						{
							isGrabberMoving = false;		
							Snd_MovedGaget.Stop();
						}
					}
				}
				else if(curTarget.name.Equals("button_Right"))
				{
					curButton = curTarget;
					// The grabber moves right only while its world x is below 0.007930234; past it
					// the move sound is stopped once.
					if(Grabber.transform.position.x < 0.007930234f)
					{
						if(!isGrabberMoving)
						{
							isGrabberMoving = true;
				Debug.Log("Push_Right");
							
							Snd_MovedGaget.Play();
						}
						
						Grabber.transform.Translate(Vector3.right *Time.deltaTime *grabSpeed);	
					}
					else
					{
						if(isGrabberMoving)
						{
							Snd_MovedGaget.Stop();
						
							isGrabberMoving = false;
				Debug.Log("Release_Right");
			
						}
					}
					
				}
				else
				{
					// Any other button_ object is pressed but does not move the grabber.
					isGrabberMoving = false;
					Snd_MovedGaget.Stop();
				}
			}
			else
			{
				if(curButton != null)
				{
					if(isPush)
					{
						iTween.MoveTo(curButton, iTween.Hash("y",0, "time",0.3f,"isLocal",true));
						Snd_ButtonOff.Play();
						isPush = false;
						Snd_MovedGaget.Stop();
						timerStart();
					}
				}
				
				isGrabberMoving = false;
				curButton = null;
			}
			yield return 0;
		}
	}
	
	/// <summary>
	/// Like GetTouchObject, but it accepts any hit whose name before the first underscore is
	/// "button", such as button_Left; a name without an underscore is compared whole.
	/// </summary>
	GameObject CheckArea(Vector3 position)
	{
		RaycastHit hit;
		GameObject returnObj= null;
		
		Ray ray = UICam.ScreenPointToRay(position);
		
		if(Physics.Raycast(ray.origin, ray.direction *10, out hit))
		{
			if(hit.collider.gameObject.name.Split('_')[0].Equals("button"))
			{
				returnObj = hit.collider.gameObject;
			}			
		}
		
		return returnObj;
	}
	
	/// <summary>
	/// Keeps the most recent overlapping object. Any exit clears it, so if two objects overlap and
	/// either one leaves, targetObj becomes null.
	/// </summary>
	void OnTriggerEnter(Collider coll)
	{
		if(coll != null)
		{
			targetObj = coll.gameObject;
		}

		
	}
	
	void OnTriggerExit(Collider coll)
	{
		 targetObj =null;
	}
}

/*
 * Runs a find-the-object round. ReciveMessage, which is ignored while a question is open, freezes
 * the agents and the camera controller. QuistionSchaduler then reads the question number from the
 * touched object's name, flies the camera in, hides the agents and shows that question's dialog.
 * SelectMode enables touch, and touchBegan compares the picked object's name number with
 * gameSetter.quiastion_index. A correct pick plays either a ring reveal or a no-ring reveal,
 * depending on gameSetter.ringIndex; a wrong pick shows a fail dialog. selectDone ends the game
 * once two rings are won, and otherwise restores the agents, camera and touch hints.
 */
using System.Collections;
using System;
using UnityEngine;

public class iSpyController_229C2 : myTouchController
{
	public SimpleAgent_DLA mainAgent;
	public SimpleAgent_DLA[] subAgent;

	public GameSetter_229C2 gameSetter;

	public SecondStepArray[] Rings;
	public SecondStepArray[] innerEff;
	public SecondStepArray[] ActionObjects;

	public Camera ActionCam;
	public Transform[] Cam_Quistion;
	public Transform Pos_OriginCam;

	public CameraController camController;

	public Transform completeRingPos;
	public Transform endRingPos;

	public GameObject EndingRing;

	public GameObject Dialog_Ending;
	public SecondStepArray[] Dialog_Question;

	/// <summary>
	/// The question index parsed from the touched object's name. It selects the row in innerEff,
	/// Rings, ActionObjects, Cam_ActionPos and the question dialogs.
	/// </summary>
	private int currentIndex;

	/// <summary>
	/// Read from ringIndex before each pick, so it is decided per find rather than per question.
	/// </summary>
	private bool isOwnRing = false;
	private bool isSelectMode = false;

	public GameObject[] Dialog_Fail;
	public GameObject Dialog_ButFail;
	public GameObject[] Dialog_Sucssess;

	public GameObject[] Eff_Touch;

	public GameObject Eff_Ending;

	/// <summary>
	/// getRingCount counts rings won. findCount counts correct picks of any kind and is the index
	/// into gameSetter.ringIndex.
	/// </summary>
	private int getRingCount = 0;
	private int findCount = 0;

	public AudioSource Snd_Fail;
	public AudioSource Snd_Success;
	public AudioSource Snd_PopEff;

	public Transform Pos_FinalSpawn;


	/// <summary>
	/// Both values are kept for RingAction and currentTargetReturn, which run without the pick
	/// being passed to them.
	/// </summary>
	private int tempSelectIndex = 0;
	private int tempType = 0;

	public SecondStepArray[] Cam_ActionPos;

	public GameObject Eff_FindRing;

	public AudioSource Snd_Appear;
	public AudioSource Snd_Zoom;

	// Use this for initialization
	void Start () 
	{
		subAgent[0].gameObject.GetComponent<Animator>().SetBool("Jump",false);

		// Drag and touch both start off, and touch opens only in SelectMode.
		isDragAble = false;
		touchEnable = false;
	}


	public override void touchBegan(GameObject touchTarget)
	{
		if ( touchTarget != null  )
		{
			if ( isSelectMode == true )
			{
				// The number before the first underscore is the pick, so a name like 1_Box gives
				// 1, and int.Parse throws if that prefix is not a number. The collider is then
				// turned off so the same object cannot be picked twice.
				int selectedIndex = int.Parse(touchTarget.name.Split('_')[0]);
				touchTarget.collider.enabled = false;

				tempSelectIndex = selectedIndex;

				// Answers are only 0 or 1, so only picks 0 and 1 can ever be correct.
				if ( gameSetter.quiastion_index[currentIndex] == selectedIndex )
				{
					findCount++;
					touchEnable = false;

					innerEff[currentIndex].Obj[0].SetActive(false);
					innerEff[currentIndex].Obj[1].SetActive(false);

					// ringIndex has one true among its first four entries and a true fifth entry,
					// so two rings are won by the fifth correct pick at the latest. For
					// {false,true,false,false,true}, the second find gives the first ring and the
					// fifth gives the second.
					if ( isOwnRing == false )
					{
						// Question 1 gets the tilt, question 2 the squash and every other question
						// the hop; waitAfterReturn uses the same mapping.
						if ( currentIndex == 1 )
							StartCoroutine(waitAfterSuccess(selectedIndex,1));
						else if ( currentIndex == 2 )
							StartCoroutine(waitAfterSuccess(selectedIndex,2));
						else
							StartCoroutine(waitAfterSuccess(selectedIndex,0));

						// Shown at once, while waitAfterSuccess runs its 3 s animation.
						Dialog_ButFail.SetActive(true);
					}
					else
					{
						getRingCount++;

						GameObject ring = Rings[currentIndex].Obj[selectedIndex];
						ring.SetActive(true);

						StartCoroutine(RingAction(ring));

						if ( currentIndex == 1 )
							StartCoroutine(waitAfterReturn(selectedIndex,1));
						else if ( currentIndex == 2 )
							StartCoroutine(waitAfterReturn(selectedIndex,2));
						else
							StartCoroutine(waitAfterReturn(selectedIndex,0));
					}

					Snd_Success.Play();

					Debug.Log("Currect");
				}
				else
				{
					Debug.Log("Fail");

					// Hides only the wrong pick's hint, leaving the other one for another try.
					innerEff[currentIndex].Obj[selectedIndex].SetActive(false);

					// Range with ints excludes its max, so this picks one of three fail dialogs.
					int rnd = UnityEngine.Random.Range(0,3);

					Dialog_Fail[rnd].SetActive(true);
					
					Snd_Fail.Play();

					if ( currentIndex == 1 )
						StartCoroutine(waitAfterReturn(selectedIndex,1));
					else if ( currentIndex == 2 )
						StartCoroutine(waitAfterReturn(selectedIndex,2));
					else
						StartCoroutine(waitAfterReturn(selectedIndex,0));
				}
			}
		}
	}

	private IEnumerator RingAction(GameObject targetRing)
	{
		Snd_Zoom.Play();

		// Moves the camera to the close-up for the picked object before the ring flies out.
		iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position",Cam_ActionPos[currentIndex].Obj[tempSelectIndex].transform,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo( targetRing, iTween.Hash("position",completeRingPos,"time",1.5f,"easetype",iTween.EaseType.easeOutSine));
		
		iTween.RotateTo( targetRing, iTween.Hash("rotation",completeRingPos,"time",0.5f,"easetype",iTween.EaseType.linear));
		
		Snd_Appear.Play();
		
		// The two waits add up to 2 s, so the ring's 1.5 s flight has already ended.
		yield return new WaitForSeconds(1.3f);
	
		yield return new WaitForSeconds(0.7f);
		
		// Makes a fresh copy for each find, placed at the template's position, so the template
		// stays reusable.
		GameObject clone = Instantiate(Eff_FindRing) as GameObject;
		clone.transform.position = Eff_FindRing.transform.position;
		clone.SetActive(true);

		// Picks one of two success dialogs.
		int rnd = UnityEngine.Random.Range(0,2);
		Dialog_Sucssess[rnd].SetActive(true);
		
		yield return new WaitForSeconds(2.5f);
		
		Snd_Appear.Play();
		
		iTween.MoveTo( targetRing, iTween.Hash("position",endRingPos,"time",0.5f,"easetype",iTween.EaseType.linear));
		
		yield return new WaitForSeconds(0.5f);
		
		targetRing.SetActive(false);
	}	

	/// <summary>
	/// Plays an out-and-back animation. Type 0 hops up 0.1 and bounces down, type 1 tilts x to 20
	/// degrees and back to 0, and type 2 only squashes x to 0.2, with no return step.
	/// </summary>
	private IEnumerator waitAfterReturn(int selectedIndex, int type)
	{
		GameObject target = ActionObjects[currentIndex].Obj[selectedIndex];
		
		if ( type == 0 )
		{
			iTween.MoveTo(target, iTween.Hash("y",target.transform.position.y + 0.1f,"time",0.3f,"easetype",iTween.EaseType.easeOutSine));
			
			yield return new WaitForSeconds(0.5f);
			
			// y is read after the 0.5 s wait, when the object is already 0.1 higher, so it lands
			// back near where it started.
			iTween.MoveTo(target, iTween.Hash("y",target.transform.position.y - 0.1f,"time",0.5f,"delay",0.3f,"easetype",iTween.EaseType.easeOutBounce));
			
			yield return new WaitForSeconds(0.5f);
		}
		else if ( type == 1 )
		{
			iTween.RotateTo(target, iTween.Hash("x",20,"time",0.3f,"easetype",iTween.EaseType.easeOutSine));
			
			yield return new WaitForSeconds(0.5f);
			
			iTween.RotateTo(target, iTween.Hash("x",0,"time",0.5f,"delay",0.3f,"easetype",iTween.EaseType.easeOutBounce));
			
			yield return new WaitForSeconds(0.5f);
		}
		else if ( type == 2 )
		{
			iTween.ScaleTo(target, iTween.Hash("x",0.2f,"time",0.3f,"easetype",iTween.EaseType.easeOutSine));
		}
	}


	/// <summary>
	/// Plays only the outgoing half of the same animations and keeps tempType so
	/// currentTargetReturn can undo it later. After about 3 s it zooms the camera onto the object.
	/// </summary>
	private IEnumerator waitAfterSuccess(int selectedIndex, int type)
	{
		GameObject target = ActionObjects[currentIndex].Obj[selectedIndex];

		tempType = type;
		
		if ( type == 0 )
		{
			iTween.MoveTo(target, iTween.Hash("y",target.transform.position.y + 0.1f,"time",0.3f,"easetype",iTween.EaseType.easeOutSine));
			
		    yield return new WaitForSeconds(0.5f);
		}
		else if ( type == 1 )
		{
			iTween.RotateTo(target, iTween.Hash("x",20,"time",0.3f,"easetype",iTween.EaseType.easeOutSine));
			
		    yield return new WaitForSeconds(0.5f);
		}
		else if ( type == 2 )
		{
			iTween.ScaleTo(target, iTween.Hash("x",0.2f,"time",0.3f,"easetype",iTween.EaseType.easeOutSine));

		    yield return new WaitForSeconds(0.5f);
		}

		yield return new WaitForSeconds(2.5f);

		Snd_Zoom.Play();

		iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position",Cam_ActionPos[currentIndex].Obj[selectedIndex].transform,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
	}

	/// <summary>
	/// Undoes types 0 and 1 from the object's current pose, and leaves a type 2 squash as it is.
	/// </summary>
	private void currentTargetReturn()
	{
		GameObject target = ActionObjects[currentIndex].Obj[tempSelectIndex];

		if ( tempType == 0 )
		{
			iTween.MoveTo(target, iTween.Hash("y",target.transform.position.y - 0.1f,"time",0.5f,"delay",0.3f,"easetype",iTween.EaseType.easeOutBounce));
		}
		else if ( tempType == 1 )
		{
			iTween.RotateTo(target, iTween.Hash("x",0,"time",0.5f,"delay",0.3f,"easetype",iTween.EaseType.easeOutBounce));
		}
	}


	private void findRing()
	{
		StartCoroutine(findRingAction());
	}

	/// <summary>
	/// Pauses 1 s before the question closes.
	/// </summary>
	private IEnumerator findRingAction()
	{
		yield return new WaitForSeconds(1f);

		selectDone();
	}

	private void selectedComplete()
	{
		selectDone();
	}

	/// <summary>
	/// Shows both hint effects for the current question and opens touch for a pick.
	/// </summary>
	private void SelectMode()
	{
		touchEnable = true;
		
		innerEff[currentIndex].Obj[0].SetActive(true);
		innerEff[currentIndex].Obj[1].SetActive(true);

		Snd_PopEff.Play();
	}

	/// <summary>
	/// The isSelectMode check drops messages while a question is open, and selectDone clears it.
	/// </summary>
	private void ReciveMessage(GameObject target)
	{
		if ( isSelectMode == true )
			return;

		isSelectMode = true;

		Debug.Log("name : " + target.name);

		holdAgents();
		camController.SetMove(false);

		StartCoroutine(QuistionSchaduler(target));
		
	}

	private IEnumerator QuistionSchaduler(GameObject target)
	{
		if ( target != null )
		{
			// Uses the same name rule as the picks: the leading number before the underscore.
			currentIndex = int.Parse(target.name.Split('_')[0]);

			Eff_Touch[currentIndex].SetActive(false);
			Eff_Touch[currentIndex].transform.parent.gameObject.SetActive(false);

			// findCount has not yet been incremented for this question, so it indexes the ring
			// flag for the coming find.
			isOwnRing = gameSetter.ringIndex[findCount];

			target.collider.enabled = false;

			iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position",Cam_Quistion[currentIndex],"time",0.5f,"easetype",iTween.EaseType.easeOutSine));

			iTween.RotateTo(ActionCam.gameObject, iTween.Hash("rotation",Cam_Quistion[currentIndex],"time",0.5f,"easetype",iTween.EaseType.linear));

			yield return new WaitForSeconds(0.5f);

			// Questions 0 and 4 push the camera in by 0.7 along its local z, and all others by
			// 1.8.
			float zVal = 1.8f;
			if ( currentIndex == 0 || currentIndex == 4 )
				zVal = 0.7f;

			iTween.MoveBy(ActionCam.gameObject,iTween.Hash("z",zVal,"time",1f,"easetype",iTween.EaseType.easeOutSine,"isLocal",true));

			yield return new WaitForSeconds(1f);

			AgentUnVisibleMode();

			// Returns to the question pose with an overshoot after the agents are hidden.
			iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position",Cam_Quistion[currentIndex],"time",0.5f,"easetype",iTween.EaseType.easeOutBack));

			yield return new WaitForSeconds(1f);

			// Shows the dialog variant that matches this question's correct answer.
			Dialog_Question[currentIndex].Obj[gameSetter.quiastion_index[currentIndex]].SetActive(true);
		}
		else
		{
			yield return new WaitForSeconds(0f);
		}
	}

	private void selectDone()
	{
		// Two rings end the game; any other count reopens play.
		if ( getRingCount == 2 )
		{
			touchEnable = false;
			StartCoroutine(endingScheduler());
		}
		else
		{
			AgentVisibleMode();

			// Stops any camera tween still running from the question or the close-up.
			iTween.Stop(ActionCam.gameObject);

			isSelectMode = false;
			camController.SetMove(true);

			// Reactivates the parent of Eff_Touch[0], which is the object that gameInit and
			// gameStart also toggle.
			Eff_Touch[0].transform.parent.gameObject.SetActive(true);

			Snd_PopEff.Play();

			releaseAgents();
		}
	}

	private IEnumerator endingScheduler()
	{
		yield return new WaitForSeconds(1f);

		Dialog_Ending.SetActive(true);

		yield return new WaitForSeconds(0.7f);
	}

	private void Granmom_endnig()
	{
		StartCoroutine(Granmon_endingScheduler());
	}

	private IEnumerator Granmon_endingScheduler()
	{
		iTween.MoveTo( EndingRing, iTween.Hash("position",Pos_FinalSpawn,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.5f);

		Eff_Ending.SetActive(true);
	}

	/// <summary>
	/// These agent helpers need subAgent to have at least two entries.
	/// </summary>
	private void AgentUnVisibleMode()
	{
		mainAgent.gameObject.SetActive(false);
		subAgent[0].gameObject.SetActive(false);
		subAgent[1].gameObject.SetActive(false);
	}

	private void AgentVisibleMode()
	{
		mainAgent.gameObject.SetActive(true);
		subAgent[0].gameObject.SetActive(true);
		subAgent[1].gameObject.SetActive(true);
	}

	private void holdAgents()
	{
		mainAgent.isTouchEnable = false;
		subAgent[0].isTouchEnable = false;
		subAgent[1].isTouchEnable = false;
	}

	private void releaseAgents()
	{
		mainAgent.isTouchEnable = true;
		subAgent[0].isTouchEnable = true;
		subAgent[1].isTouchEnable = true;
	}

	private void gameInit()
	{
		Eff_Touch[0].transform.parent.gameObject.SetActive(false);
		holdAgents();
	}
	 

	private void gameStart()
	{
		Eff_Touch[0].transform.parent.gameObject.SetActive(true);
		Snd_PopEff.Play();
		releaseAgents();
	}

	private void AgentArriveAtTargetPos()
	{
	}

}

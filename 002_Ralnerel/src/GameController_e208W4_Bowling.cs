/*
 * Runs the bowling game loop. A row of lettered balls rolls into slots, a question starts on the
 * screen viewer, and the player taps the ball whose letter matches the answer. A correct tap
 * removes that ball, shifts the rest left, clones a replacement into the last slot, and brings a
 * playable ball to the start point. The player then drags from that ball onto a Left, Center or
 * Right target to throw it along a named path at newly spawned pins. isBowlingMode splits touch
 * handling into a tap phase and a throw phase, and isTouchAble gates all input and the idle timer.
 * Each slot index is stored in the ball's name ("letter_Ball_index"), so the cloneSelectBalls
 * array and the names must always be updated together.
 */
using UnityEngine;
using System.Collections;

public class GameController_e208W4_Bowling : MonoBehaviour {


	public Camera touchCam;
	public Camera DragCame;
	/// <summary>
	/// Source balls that are decorated and then cloned; each name needs a fourth '_'-separated
	/// part, which becomes the letter of its clones.
	/// </summary>
	public GameObject[] SelectBalls;
	/// <summary>
	/// Slot positions the clones roll to; slot i of cloneSelectBalls uses Pos_BallEnd[i], so this
	/// needs at least as many entries as SelectBalls.
	/// </summary>
	public Transform[] Pos_BallEnd;
	/// <summary>
	/// On-screen row of clones, indexed by slot; FillEmptyPos keeps this order in step with the
	/// index written into each clone's name.
	/// </summary>
	public GameObject[] cloneSelectBalls;
	/// <summary>
	/// Templates for the thrown ball; touchBegan picks entries 0 to 3 by the answer letter e to h.
	/// </summary>
	public GameObject[] PlayAbleBalls;
	public Transform PlayStartPos;
	/// <summary>
	/// isTouchAble gates all of Update, the idle timer included; isBowlingMode is false while
	/// picking a ball and true while throwing.
	/// </summary>
	bool isTouchAble = false;
	bool isBowlingMode = false;
	public ScreenViewer_e208W4 ScreenViwer;
	/// <summary>
	/// Letter read from ScreenViwer after each question starts, compared with the first part of a
	/// tapped ball's name.
	/// </summary>
	string currentAnswer = null;
	public GameObject Obj_Pins;
	public Transform Pos_Pins;

	/// <summary>
	/// Ball grabbed by a press in the throw phase; touchRelease clears it and isBallControll after
	/// every release.
	/// </summary>
	public GameObject target = null;
	bool isBallControll = false;

	public GameObject[] Dialog_Fail;
	public GameObject[] Dialog_Success;
	public GameObject[] Dialog_Wait;
	public GameObject Dilaog_End;
	public StateSender_e208W4 stateSender;
	public GameObject[] Obj_Char;

	public GameObject[] Obj_ColorBall;
	/// <summary>
	/// Idle timer: while isStop is false, stime accumulates and a wait dialog appears each time it
	/// reaches waitTime.
	/// </summary>
	float stime = 0f;
	bool isStop = true;
	public float waitTime;
	public GameObject Eff_Currect;
	public GameObject Guide_Hand;
	public GameObject Guide_Drag;

	/// <summary>
	/// Rounds started by ChargeBall; 0 during the first question.
	/// </summary>
	int gameCount = 0;

	public AudioSource Snd_rolling_Machnic_first;
	// Use this for initialization
	void Start () {
		StartBallSelect();
	}
	
	void StartBallSelect()
	{
		// With a StateSender, ball colours come from its AnswerIndexs; without one, ball i simply
		// gets colour i.
		stateSender = FindObjectOfType<StateSender_e208W4>();

		isBowlingMode = false;

		cloneSelectBalls = new GameObject[SelectBalls.Length];

		if(stateSender == null)
		{
			// Obj_Char and Obj_ColorBall need at least as many entries as SelectBalls and
			// PlayAbleBalls.
			for(int i =0;i<SelectBalls.Length;i++)
			{
				
				GameObject Char = Instantiate(Obj_Char[i])as GameObject;
				GameObject Ball = Instantiate(Obj_ColorBall[i])as GameObject;
				
				Char.transform.parent = SelectBalls[i].transform ;
				Char.transform.localPosition = Vector3.zero;
				
				Ball.transform.parent = SelectBalls[i].transform ;
				Ball.transform.localPosition = Vector3.zero;
			}
			
			for(int i =0;i<SelectBalls.Length;i++)
			{
				// The clone copies the decorated ball, children included, and is named
				// '<letter>_Ball' from the source's fourth name part.
				cloneSelectBalls[i] = Instantiate(SelectBalls[i])as GameObject;
				cloneSelectBalls[i].transform.parent = SelectBalls[i].transform.parent;
				cloneSelectBalls[i].transform.position = SelectBalls[i].transform.position;
				cloneSelectBalls[i].name = SelectBalls[i].name.Split('_')[3] + "_Ball";

			}	

			for(int i =0;i<PlayAbleBalls.Length;i++)
			{
				
				GameObject Char = Instantiate(Obj_Char[i])as GameObject;
				GameObject Ball = Instantiate(Obj_ColorBall[i])as GameObject;
				
				Char.transform.parent = PlayAbleBalls[i].transform ;
				Char.transform.localPosition = Vector3.zero;
				
				Ball.transform.parent = PlayAbleBalls[i].transform ;
				Ball.transform.localPosition = Vector3.zero;
			}
		}
		else
		{
			for(int i =0;i<SelectBalls.Length;i++)
			{
				// Children are removed immediately and last to first, so the index stays valid as
				// the list shrinks and the clones made below copy only the new decoration.
				for( int c = SelectBalls[i].transform.childCount - 1; c >= 0; c-- )
					DestroyImmediate(SelectBalls[i].transform.GetChild(c).gameObject);

				GameObject Char = Instantiate(Obj_Char[i])as GameObject;
				GameObject Ball = Instantiate(Obj_ColorBall[stateSender.AnswerIndexs[i].color_val])as GameObject;
				
				Char.transform.parent = SelectBalls[i].transform ;
				Char.transform.localPosition = Vector3.zero;
				
				Ball.transform.parent = SelectBalls[i].transform ;
				Ball.transform.localPosition = Vector3.zero;
			}
			
			for(int i =0;i<SelectBalls.Length;i++)
			{
				cloneSelectBalls[i] = Instantiate(SelectBalls[i])as GameObject;
				cloneSelectBalls[i].transform.parent = SelectBalls[i].transform.parent;
				cloneSelectBalls[i].transform.position = SelectBalls[i].transform.position;
				cloneSelectBalls[i].name = SelectBalls[i].name.Split('_')[3] + "_Ball";

			}	

			for(int i =0;i<PlayAbleBalls.Length;i++)
			{
				// PlayAbleBalls are not cloned in this method, so a deferred Destroy is enough
				// here; the old children go at the end of the frame.
				foreach( Transform child in PlayAbleBalls[i].transform )
					Destroy(child.gameObject);

				GameObject Char = Instantiate(Obj_Char[i])as GameObject;
				GameObject Ball = Instantiate(Obj_ColorBall[stateSender.AnswerIndexs[i].color_val])as GameObject;
				
				Char.transform.parent = PlayAbleBalls[i].transform ;
				Char.transform.localPosition = Vector3.zero;
				
				Ball.transform.parent = PlayAbleBalls[i].transform ;
				Ball.transform.localPosition = Vector3.zero;
			}
		}
		
		
		// Shuffling before renaming gives each clone a random slot, and the rename writes that
		// slot into its name as '<letter>_Ball_<slot>'.
		RandomSorting (cloneSelectBalls);
		reNamingByIndex(cloneSelectBalls);
		
		StartCoroutine(MachnicSoundModule(4f));

		// Each clone rolls to its slot over 2.5 s, starting 0.5 s after the previous one, so slot
		// 3 waits 1.5 s; MoveEnd runs as each one arrives.
		for(int i =0;i<cloneSelectBalls.Length;i++)
		{
			iTween.MoveTo(cloneSelectBalls[i],iTween.Hash("position",Pos_BallEnd[i],"time",2.5f,"delay",i*0.5f,"easetype",iTween.EaseType.linear,"oncomplete","MoveEnd","oncompletetarget",this.gameObject,"oncompleteparams",cloneSelectBalls[i]));
			iTween.RotateBy(cloneSelectBalls[i],iTween.Hash("x",-2,"time",2.5f,"easetype",iTween.EaseType.linear,"delay",i*0.5f));
		}
		
		// The first question starts at 2 s and the pins start moving at 1 s, while balls are still
		// rolling in.
		StartScreenAction(2f);
		pinsSpawn(1f);
		
		
	}
	
	/// <summary>
	/// Starts the next round: the clone FillEmptyPos put in the last slot rolls into place, pins
	/// respawn and a new question follows. gameCount 1 to 3 continue; from 4 on, the ball still
	/// rolls in but the end dialog is shown instead.
	/// </summary>
	public void ChargeBall()
	{
		gameCount++;

		if(gameCount < 4)
		{
			pinsSpawn(1.5f);		
			
			// This does not re-enable touch; isTouchAble is still false from the throw.
			isBowlingMode = false;
			
			Snd_rolling_Machnic.Play();
			
			iTween.MoveTo(cloneSelectBalls[SelectBalls.Length-1],iTween.Hash("position",Pos_BallEnd[SelectBalls.Length-1],"time",1.5f,"easetype",iTween.EaseType.linear,"oncomplete","MoveEnd","oncompletetarget",this.gameObject,"oncompleteparams",cloneSelectBalls[SelectBalls.Length-1]));

			iTween.RotateBy(cloneSelectBalls[(SelectBalls.Length-1)],iTween.Hash("x",-2,"time",1.5f,"easetype",iTween.EaseType.linear));
			StartScreenAction(0.5f);
				
		}
		else
		{
			

			iTween.MoveTo(cloneSelectBalls[SelectBalls.Length-1],iTween.Hash("position",Pos_BallEnd[SelectBalls.Length-1],"time",1.5f,"easetype",iTween.EaseType.linear,"oncomplete","MoveEnd","oncompletetarget",this.gameObject,"oncompleteparams",cloneSelectBalls[SelectBalls.Length-1]));
			iTween.RotateBy(cloneSelectBalls[(SelectBalls.Length-1)],iTween.Hash("x",-2,"time",1.5f,"easetype",iTween.EaseType.linear));
			
			
			
			Dilaog_End.SetActive(true);
			
		}

	}
	
	
	void StartScreenAction(float delay)
	{
		
		StartCoroutine(ScreenActionSchedueler(delay));
		
	}
	
	/// <summary>
	/// The answer is copied right after StartQA, so it reflects the question that call set up.
	/// </summary>
	IEnumerator ScreenActionSchedueler(float delay)
	{
		
		yield return new WaitForSeconds(delay);
		ScreenViwer.StartQA();
		currentAnswer = ScreenViwer.currentAnswer;
		
	}
	
	
	/// <summary>
	/// Rebuilds each name from its first part plus its array index, e.g. 'f_Ball_3' at index 2
	/// becomes 'f_Ball_2'; every entry must be non-null.
	/// </summary>
	void reNamingByIndex(GameObject[] objs)
	{
		
		for(int i=0; i<objs.Length;i++)
			objs[i].name = objs[i].name.Split('_')[0] + "_Ball_" + i;
		
	}
	
	
	
	/// <summary>
	/// Called by iTween when a ball reaches its slot; stops the machine sound and plays the contact
	/// sound.
	/// </summary>
	void MoveEnd(GameObject ball)
	{
		Snd_rolling_Machnic.Stop();
		Snd_contecBall.Play();

		// Throws if the name has no numeric third part. The balls moved in FillEmptyPos pass
		// their own clone, named by reNamingByIndex, as this parameter.
		int index = int.Parse(ball.name.Split('_')[2]);
		
	}
	
	/// <summary>
	/// Raycasts from touchCam through the screen point and returns the hit only if it is tagged
	/// TouchAble; a miss or any other tag gives null.
	/// </summary>
	GameObject GetTouchObject( Vector3 position ) 
	{
		GameObject returnVal = null;
		
		RaycastHit hit;
		Ray ray = touchCam.ScreenPointToRay(position);
		
		if( Physics.Raycast(ray.origin, ray.direction * 10, out hit)) 
		{
			if(hit.collider.gameObject.tag.Equals("TouchAble"))
			{
				returnVal = hit.collider.gameObject;
			}
			
			
		}
		return returnVal;
	}
	
	/// <summary>
	/// Same as GetTouchObject but through DragCame, used in the throw phase for the ball and the
	/// aim targets.
	/// </summary>
	GameObject GetDragObject( Vector3 position ) 
	{
		GameObject returnVal = null;
		
		RaycastHit hit;
		Ray ray = DragCame.ScreenPointToRay(position);
		
		if( Physics.Raycast(ray.origin, ray.direction * 10, out hit)) 
		{
			if(hit.collider.gameObject.tag.Equals("TouchAble"))
			{
				returnVal = hit.collider.gameObject;
			}
			
			
		}
		return returnVal;
	}
	
	

	void Update()
	{	
		if( !isTouchAble )
			return;
		
		// At most one touch is handled per frame: the first one in Began or Ended phase, after
		// which the break skips the rest.
		if(Input.touchCount > 0)
		{
			for( int count = 0; count < Input.touchCount; count++ ) 
			{
				Touch touch = Input.GetTouch( count );
				if( touch.phase == TouchPhase.Began )
				{
					touchBegan( touch.position );
					break;
				}
				else if( touch.phase == TouchPhase.Ended )
				{
					touchRelease( touch.position );
					break;

				}
			}
		}
		
		if(!isStop)
		{
			stime += Time.deltaTime;
			if(stime >= waitTime)
			{
				// Random.Range with ints excludes 2, so the tap phase shows Dialog_Wait[0] or [1];
				// the throw phase always uses [2].
				if(!isBowlingMode)
				{
					int i = Random.Range (0,2);
					Dialog_Wait[i].SetActive(true);

					

				}
				else
				{
					Dialog_Wait[2].SetActive(true);

				}
					
				// Resetting stime repeats the dialog every waitTime seconds until the timer stops.
				stime = 0f;
			
			}
		
		
		}
		
		
	}
	
	

	void timerStart()
	{
		stime = 0f;
		isStop = false;
	}
	
	void timerStop()
	{
		isStop = true;
		stime = 0f;
	}

	public GameObject Dialog_FirstQA;
	/// <summary>
	/// The first round shows Dialog_FirstQA instead of enabling touch; later rounds enable it
	/// directly.
	/// </summary>
	void QAConnector()
	{
		if(gameCount == 0)
		{
			Dialog_FirstQA.SetActive(true);
		}
		else
		{
			TouchEnable();
		}

		
	}

	void TouchEnable()
	{		
		timerStart();
		isTouchAble = true;
		Guide_Hand.SetActive(true);
	}
	
	/// <summary>
	/// Tap phase: judges the tapped ball against currentAnswer. Throw phase: grabs the play ball if
	/// the press lands on it.
	/// </summary>
	void touchBegan( Vector3 position )
	{

		if(!isBowlingMode)
		{
			Debug.Log ("----> 1");

			GameObject temp = GetTouchObject(position);
			if(temp != null)
			{
				Debug.Log ("----> 2 : " + temp.name);
				if(Guide_Hand.activeSelf)
				{
					Guide_Hand.SetActive(false);
					
				}
				if(temp.name.Split('_')[0].Equals(currentAnswer))
				{

					// Touch is disabled before the shift so no tap lands on a moving ball;
					// emptyIndex is the slot number in the name, e.g. 'g_Ball_2' gives 2.
					isTouchAble = false;
					int emptyIndex = int.Parse (temp.name.Split('_')[2]);
					Destroy(temp);
					FillEmptyPos (emptyIndex);
					
					
					isBowlingMode = true;
					
					int i = Random.Range(0,Dialog_Success.Length);
					Dialog_Success[i].SetActive(true);
					
					GameObject effect = Instantiate(Eff_Currect)as GameObject;
					// temp was destroyed above, but Unity only destroys it at the end of
					// the frame, so its position can still be read here.
					effect.transform.position = new Vector3(temp.transform.position.x,temp.transform.position.y,Eff_Currect.transform.position.z);
					
					effect.SetActive(true);
					
					int index = 0;
				
					
					// Maps the answer to a PlayAbleBalls index; any other letter keeps index 0.
					switch (currentAnswer)
					{
					case "e":index = 0;break;
					case "f":index = 1;break;
					case "g":index = 2;break;	
					case "h":index = 3;break;
					
					}
					
					// The play ball reaches PlayStartPos 1.5 s after the tap, and EndAim then
					// opens the throw phase; the idle timer stops now and waitAfterAppearSE
					// restarts it at 0.6 s.
					GameObject playBall = Instantiate(PlayAbleBalls[index])as GameObject;
					playBall.transform.position = PlayAbleBalls[index].transform.position;

					iTween.MoveTo(playBall,iTween.Hash("position",PlayStartPos,"time",1f,"delay",0.5f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","EndAim","oncompletetarget",this.gameObject));
					StartCoroutine(waitAfterAppearSE ());
					timerStop();
					

				}
				else
				{
					// A wrong tap leaves touch disabled; nothing in this method turns it back on.
					timerStop();

					isTouchAble = false;
					Debug.Log ("----> 3-2");
					int i = Random.Range(0,Dialog_Fail.Length);
					Dialog_Fail[i].SetActive(true);
					Snd_Fail.Play();
					
					iTween.PunchRotation(temp,iTween.Hash("z",70,"time",1f,"easetype",iTween.EaseType.linear));
			
					
					
				}
				
			}
		}
		else
		{
			Debug.Log ("???????????????????");
			// Pressing in the throw phase keeps touch on, so the release still reaches
			// touchRelease.
			isTouchAble = true;
			GameObject temp = GetDragObject(position);
			if(temp != null)
			{
				// Only an object whose name begins with 'bowling' can be grabbed; the press also
				// stops the idle timer.
				if(temp.name.Split('_')[0].Equals("bowling"))
				{

					isBallControll = true;
					target = temp;
					Guide_Drag.SetActive(false);
							
					timerStop();

				}
			
				
			}
		}
	
		
	}


	public AudioSource Snd_rolling_Machnic;
	public AudioSource Snd_RollingBall;
	public AudioSource Snd_contecBall;
	public AudioSource Snd_Fail;

	public AudioSource Snd_BallAppear;
	IEnumerator waitAfterAppearSE()
	{
		yield return new WaitForSeconds(0.6f);
		Snd_BallAppear.Play();

		timerStart();
	}

	/// <summary>
	/// Throws only if a ball was grabbed on the press and the release lands on Left, Center or
	/// Right, which choose ThorwPath_0, 1 or 2. Any other tagged object shows the drag guide again
	/// and restarts the idle timer; a release over nothing only clears the grab.
	/// </summary>
	void touchRelease( Vector3 position )
	{
		Debug.Log ("release");

		GameObject temp = GetDragObject(position);
		if(temp != null)
		{
			if(isBallControll)
			{
				switch (temp.name)
				{
					case "Left":
						Snd_RollingBall.Play();
						StopCoroutine(Scheduler_EndAim());
						Guide_Drag.SetActive(false);
						isTouchAble = false;
						// The ball follows the path over 3 s with a random spin on each axis.
						iTween.MoveTo(target,iTween.Hash("path",iTweenPath.GetPath ("ThorwPath_0"),"time",3f,"easetype",iTween.EaseType.linear)); 
						iTween.RotateBy(target,iTween.Hash("x",Random.Range (0.5f,3f),"y",Random.Range (0.5f,3f),"z",Random.Range (0.5f,3f),"time",3f,"easetype",iTween.EaseType.linear));
						break;
				
					case "Center":
						Snd_RollingBall.Play();
						StopCoroutine(Scheduler_EndAim());
						Guide_Drag.SetActive(false);
						isTouchAble = false;
						iTween.MoveTo(target,iTween.Hash("path",iTweenPath.GetPath ("ThorwPath_1"),"time",3f,"easetype",iTween.EaseType.linear)); 
						iTween.RotateBy(target,iTween.Hash("x",Random.Range (0.5f,3f),"y",Random.Range (0.5f,3f),"z",Random.Range (0.5f,3f),"time",3f,"easetype",iTween.EaseType.linear));
						break;
				
					case "Right":
						Snd_RollingBall.Play();
						StopCoroutine(Scheduler_EndAim());
						Guide_Drag.SetActive(false);
						isTouchAble = false;
						iTween.MoveTo(target,iTween.Hash("path",iTweenPath.GetPath ("ThorwPath_2"),"time",3f,"easetype",iTween.EaseType.linear)); 
						iTween.RotateBy(target,iTween.Hash("x",Random.Range (0.5f,3f),"y",Random.Range (0.5f,3f),"z",Random.Range (0.5f,3f),"time",3f,"easetype",iTween.EaseType.linear));
						break;
					
					default:
					Guide_Drag.SetActive(true);
						timerStart();
						break;
			
				}
			



			}
			
			
			
		}
		
		
		
		// Clearing the grab after every release means each throw attempt needs a new press on the
		// ball.
		temp = null;
		
		target = null;
		isBallControll = false;
	}
	
	/// <summary>
	/// Called by iTween when the play ball reaches PlayStartPos; the drag guide appears 0.5 s
	/// later.
	/// </summary>
	void EndAim()
	{
		isTouchAble = true;

		StartCoroutine(Scheduler_EndAim());
		
				
	}
	
	IEnumerator Scheduler_EndAim()
	{
		yield return new WaitForSeconds(0.5f);
		Guide_Drag.SetActive(true);
	}
	
	
	/// <summary>
	/// Closes the gap left by the tapped ball. Each later clone moves one slot left in the array
	/// and rolls to the matching position. A new clone of the SelectBall whose letter equals
	/// currentAnswer then fills the last slot at its source position, and ChargeBall later rolls it
	/// in. With 5 slots and emptyIndex 1, clones 2 to 4 become 1 to 3 and slot 4 gets the new one.
	/// </summary>
	void FillEmptyPos(int emptyIndex)
	{

		
		cloneSelectBalls[emptyIndex]= null;
		
		
		for(int i = (emptyIndex+1); i<SelectBalls.Length; i++)
		{
			iTween.MoveTo(cloneSelectBalls[i],iTween.Hash("position",Pos_BallEnd[i-1],"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","MoveEnd","oncompletetarget",this.gameObject,"oncompleteparams",cloneSelectBalls[i]));
			iTween.RotateBy(cloneSelectBalls[i],iTween.Hash("x",-1,"time",1f,"easetype",iTween.EaseType.linear));
			cloneSelectBalls[i-1] = cloneSelectBalls[i];
			
		}



		
		// If several SelectBalls share the answer letter, the last match fills the slot.
		for(int j = 0; j<SelectBalls.Length; j ++)
		{
			if(SelectBalls[j].name.Split('_')[3].Equals(currentAnswer))
			{
				cloneSelectBalls[(SelectBalls.Length-1)]= Instantiate(SelectBalls[j])as GameObject;
				cloneSelectBalls[(SelectBalls.Length-1)].transform.parent = SelectBalls[j].transform.parent;
				cloneSelectBalls[(SelectBalls.Length-1)].transform.position = SelectBalls[j].transform.position;
				cloneSelectBalls[(SelectBalls.Length-1)].name = SelectBalls[j].name.Split('_')[3] + "_Ball";
			
			}
		}
		// Renaming last keeps each name's index equal to its new slot, which touchBegan and
		// MoveEnd parse.
		reNamingByIndex(cloneSelectBalls);
		
	}
	
	
	
	/// <summary>
	/// Spawns a pin rack at the prefab's position and moves it to Pos_Pins after the delay; physics
	/// is switched on only when it arrives.
	/// </summary>
	void pinsSpawn(float delay)
	{
		GameObject pins = Instantiate(Obj_Pins)as GameObject;
		pins.transform.position = Obj_Pins.transform.position;
		
		iTween.MoveTo(pins,iTween.Hash("position",Pos_Pins,"delay",delay,"time",1.5f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","PinMoveAfter","oncompletetarget",this.gameObject,"oncompleteparams",pins));
	}
	
	/// <summary>
	/// Each direct child needs a Rigidbody; turning on gravity and turning off kinematic lets the
	/// pins fall and be knocked over.
	/// </summary>
	void PinMoveAfter(GameObject clonePins)
	{
		
		foreach( Transform aTransform in clonePins.transform ) {	
			aTransform.rigidbody.useGravity = true;
			aTransform.rigidbody.isKinematic = false;
		}
		
	}
	
	
	/// <summary>
	/// Shuffles in place by swapping each element with a random slot at or before it.
	/// </summary>
	void RandomSorting( GameObject[] ary ){   
		for( int i  = 0; i < ary.Length; ++i ){
			// The int upper bound is exclusive, so i + 1 lets an element stay in its own slot.
			int x  = Random.Range(0, i+1);
			var tmp = ary[i];
			ary[i] = ary[x];
			ary[x] = tmp;
		}
	}

	/// <summary>
	/// Plays the opening machine sound for the given number of seconds while the first row rolls
	/// in.
	/// </summary>
	IEnumerator MachnicSoundModule(float delay)
	{
		Snd_rolling_Machnic_first.Play();
		yield return new WaitForSeconds(delay);
		Snd_rolling_Machnic_first.Stop();
	}
	
}

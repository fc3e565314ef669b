/*
 * Runs a three-stage voice-driven rescue scene. Each stage opens a Start dialog, and once the
 * player closes it, the microphone sensor on the "Plugin" object is armed and Update polls it
 * until a sound is detected. A detected sound triggers ClearSuccess, which starts a chain of
 * iTween moves. Each move names the next method by string in its oncomplete, and together they
 * walk Tico and the already rescued stars to the current star, free it, pan the camera and advance
 * step. After the third star the GameEnd branch plays the clear effects and the closing dialog,
 * while FixedUpdate counts idle time and shows the Wait dialog with a mic shake whenever it
 * reaches ten seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.veltanix.mainutil;

public class GameController_e104_w2_1 : MonoBehaviour
{
	[SerializeField] public GameObject 				GameCamera;
	[SerializeField] public GameObject 				SceneCamera;
	[SerializeField] public GameObject 				npcTico;
	/// <summary>
	/// Indexed by step: entry step is the star rescued in the current stage, and entries below step
	/// follow Tico through MoveStars. The effect arrays below are indexed the same way.
	/// </summary>
	[SerializeField] public GameObject[] 			babyStars;
	[SerializeField] public GameObject[] 			effTears;
	[SerializeField] public GameObject[] 			effRightAnwers;
	[SerializeField] public GameObject[] 			effRescuedStars;
	[SerializeField] public GameObject[] 			effStarDust;
	[SerializeField] public GameObject[] 			effClearStars;
	/// <summary>
	/// Camera poses tweened to by NextStep with step 0 to 2 and by ActiveClear with step 3, so four
	/// entries are read.
	/// </summary>
	[SerializeField] public Transform[] 			posCamera;

	[SerializeField] public GameObject 				pluginObj;
	[SerializeField] public GameObject 				MicObj;
	[SerializeField] public GameObject 				effectClear;
	[SerializeField] public AudioSource 			sndClear;
	[SerializeField] public AudioSource 			sndSuccess;
	[SerializeField] public AudioSource 			sndFail;
	[SerializeField] public AudioSource 			sndFootWork;

	/// <summary>
	/// Indexed by the integer value of SCENE_TYPE, so its order must match the enum. TheEnd reads
	/// entry 11, while GameEnd and Non never touch it.
	/// </summary>
	[SerializeField] public GameObject[] 			DialogData;

	/// <summary>
	/// Set only by Start dialogs and GameEnd, never by Success, Fail, Wait or TheEnd, so it still
	/// names the current stage when CompleteNextStar adds one to it.
	/// </summary>
	[HideInInspector] public SCENE_TYPE 			sceneType = SCENE_TYPE.Non;
	/// <summary>
	/// Index of the star being rescued. NextStep raises it once per rescue, so it runs 0, 1, 2 and
	/// reaches 3 after the last star.
	/// </summary>
	[HideInInspector] public int					step;
	[HideInInspector] public bool 					isInputUser;
	[HideInInspector] public bool					isWait_ActionObject;
	/// <summary>
	/// Idle seconds counted in FixedUpdate. Update and ActiveDialog zero it, and reaching
	/// NEXT_WAITTIME shows the Wait prompt.
	/// </summary>
	[HideInInspector] public float					waitTime;
	bool											isStart_WaitTime;

	readonly float NEXT_WAITTIME = 10.0f;
	readonly int   SUCCESS_MAX	 = 3;
	int												successCount;
	bool											isActiveStart;
	bool											isVoiceStart;
	bool											bWait = true;
	bool											isActiveWaitObject;
	float											sumTime;
	float											preTime;
	float											curTime;
	float											limitTime;
	bool											bGameEnd;
	bool											bStart;
	float											activeWaitTime;
	int												waitCount;
	int												waitIndex;
	Quaternion										micOriginAngle;
	/// <summary>
	/// Per-step targets for the walk to a star: Tico goes to posMoveStart, climbs to posMoveUp,
	/// then steps sideways to posMoveEnd.
	/// </summary>
	Vector3[]										posMoveStart = new Vector3[]
	{
		new Vector3(16.95f, 4.745f, -15.6f),
		new Vector3(15.35f, 5.45f, -15.82f),
		new Vector3(16.1f, 6.57f, -15.55f),
	};
	
	Vector3[]		                                posMoveUp = new Vector3[]
	{
		new Vector3(16.95f, 5.525f, -15.55f),
		new Vector3(15.35f, 6.43f, -15.99f),
		new Vector3(16.15f, 7.61f, -15.99f),
	};
	
	Vector3[]										posMoveEnd = new Vector3[]
	{
		new Vector3(16.61f, 5.525f, -15.55f),
		new Vector3(15.63f, 6.47f, -15.72f),
		new Vector3(15.77f, 7.55f, -15.767f),
	};
	
	/// <summary>
	/// Read only after NextStep has already raised step, so CompleteMoveCamera uses entries 1 and 2
	/// and does not read entry 0.
	/// </summary>
	Vector3[] posMoveNext = new Vector3[]
	{
		new Vector3(0, 0, 0),
		new Vector3(15.72f, 5.5f, -15.7f),
		new Vector3(15.85f, 6.55f, -15.64f),
		new Vector3(16.18f, 7.61f, -15.8f),
	};
	
	/// <summary>
	/// Mic shake timing for ActiveWaitObject: each cycle tilts at 0.15 s and restores at 0.3 s,
	/// five cycles in all, so one shake lasts about 1.5 s.
	/// </summary>
	readonly float SHAKE_TIME_GAP = 0.15f;
	readonly int SHAKE_MAX = 5;
	readonly float WAIT_ROTATE = 30.0f;

	enum DIRECTION
	{
		LEFT   = 0,
		RIGHT  = 1,
		UP     = 2,
		DOWN   = 3,
	}	
	
	/// <summary>
	/// Order is relied on: values index DialogData, CompleteNextStar steps Start01 to Start02 to
	/// Start03 with sceneType + 1, and ClearSuccess picks Success02 or Success03 by integer range.
	/// </summary>
	public enum SCENE_TYPE
	{
		Start01,
		Start02,
		Start03,
		Success01,
		Success02,
		Success03,
		Fail01,
		Fail02,
		Fail03,
		Wait,
		GameEnd,
		TheEnd,
		Non,
	}
	
	/// <summary>
	/// Opens the first stage. ActiveDialog clears isActiveStart, so Update waits for that dialog to
	/// close before arming the mic.
	/// </summary>
	void Start()
	{	
		limitTime = NEXT_WAITTIME;
		isStart_WaitTime = false;
		
		isInputUser = false;
		isWait_ActionObject = false;	
		
		isActiveStart = true;
		isVoiceStart = false;	
		isActiveWaitObject = false;
		ActiveDialog(SCENE_TYPE.Start01);
	}
	
	void Update()
	{
		// Once the ending has begun nothing else is polled, and the idle timer is kept off so the
		// Wait prompt cannot appear during the ending.
		if ( sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd )
		{			
			isStart_WaitTime = false;
			return;
		}

		switch ( sceneType )
		{	
			case SCENE_TYPE.Start01:
				
				// isActiveStart is false only between a Start dialog opening and this branch
				// running. That makes the camera swap and sensor start happen once per stage,
				// after the dialog object has been deactivated elsewhere.
				if(!isActiveStart
				&& !this.DialogData[(int)sceneType].activeSelf)
				{
					Debug.Log(sceneType + " is Stop!!!");
					// Only the first stage hands over from the scene camera to the game camera,
					// starting the game camera at the scene camera's exact pose so the switch
					// shows no jump.
					GameCamera.transform.position = SceneCamera.transform.position;
					GameCamera.transform.rotation = SceneCamera.transform.rotation;
					SceneCamera.SetActive(false);
					GameCamera.SetActive(true);
					isStart_WaitTime = true;
					AwakeSoundListener();
					
					ResetWaitTime();
					isActiveStart = true;
					isVoiceStart = true;						
				}
				else if ( this.DialogData[(int)sceneType].activeSelf )
				{
					ResetWaitTime();					
				}
				
				break;
				
			case SCENE_TYPE.Start02:
				
				if(!isActiveStart
				&& !this.DialogData[(int)sceneType].activeSelf)
				{
					Debug.Log(sceneType + " is Stop!!!");
					AwakeSoundListener();
					ResetWaitTime();
					isActiveStart = true;
					isVoiceStart = true;						
				}
				else if ( this.DialogData[(int)sceneType].activeSelf )
				{
					ResetWaitTime();					
				}
				
				break;
				
			case SCENE_TYPE.Start03:
				if(!isActiveStart
				&& !this.DialogData[(int)sceneType].activeSelf)
				{
					Debug.Log(sceneType + " is Stop!!!");
					AwakeSoundListener();
					
					ResetWaitTime();
					isActiveStart = true;
					isVoiceStart = true;						
				}
				else if ( this.DialogData[(int)sceneType].activeSelf )
				{
					ResetWaitTime();					
				}
				
				break;
		}
		
		// isVoiceStart is set when a stage's dialog closes and cleared by ClearSuccess, so a
		// detected sound counts once per stage.
		if ( isVoiceStart )
		{			
			if ( pluginObj.GetComponent<MicComponent>().isSounded )
				ClearSuccess();
		}
	}
	
	void FixedUpdate()
	{
		if ( sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd )
		{			
			isStart_WaitTime = false;
			return;
		}

		// Besides the 10 s check, ActiveDialog also zeroes waitTime, so any dialog restarts the
		// idle count.
		if( isStart_WaitTime)
		{
			waitTime += Time.fixedDeltaTime;			
			if (waitTime >= NEXT_WAITTIME)
			{				
				isActiveWaitObject = true;
				ActiveDialog( SCENE_TYPE.Wait );
				waitTime = 0;
			}

			// Called on every fixed step while the timer runs, so a shake already begun keeps
			// advancing after the threshold check.
			ActiveWaitObject();
		}
	}

	/// <summary>
	/// Handles a detected sound: stops the sensor, hides the mic sprite 2 s later, shows a success
	/// line and starts Tico's walk 2 s later. The current star's tears also give way to the
	/// right-answer effect.
	/// </summary>
	void ClearSuccess()
	{
		successCount++;
		Debug.Log("ClearStep :: successCount=" + successCount);
		pluginObj.GetComponent<MicComponent>().EndMic();
		isVoiceStart = false;
		StartCoroutine(StopMic(2));
		// Random.Range with ints excludes the upper bound, hence the + 1: the result is Success02
		// or Success03, never Success01.
		ActiveDialog( (SCENE_TYPE) Random.Range( (int)SCENE_TYPE.Success02, (int)SCENE_TYPE.Success03 + 1 ) );
		StartCoroutine(MoveTico(2));
		
		if ( successCount >= SUCCESS_MAX )
		{
			bGameEnd = true;
		}
		
		effRightAnwers[step].SetActive(true);
		babyStars[step].GetComponent<ActorChar>().Mood(1);
		effTears[step].SetActive(false);
	}
	
	/// <summary>
	/// First leg of the rescue walk. ActorChar on Tico is disabled for the whole chain and
	/// re-enabled in MoveEndToco. The y facing (80 or 240) is chosen per step together with the
	/// side the trailing stars take.
	/// </summary>
	IEnumerator MoveTico ( float delay )
	{
		yield return new WaitForSeconds(delay);
		
		sndFootWork.Play();
		npcTico.GetComponent<ActorChar>().LoopAction((int)JOINTING_LAYER.RUN_LAYER, false);
		npcTico.GetComponent<ActorChar>().enabled = false;
		
		switch ( step )
		{
			case 0:
				iTween.RotateTo(npcTico, iTween.Hash("y", 80.0f, "easeType", iTween.EaseType.linear, "delay", 0.0f, "time", 0.1f));
				MoveStars(posMoveStart[step], 1.0f, DIRECTION.RIGHT);
				break;
			
			case 1:
				iTween.RotateTo(npcTico, iTween.Hash("y", 240.0f, "easeType", iTween.EaseType.linear, "delay", 0.0f, "time", 0.1f));
				MoveStars(posMoveStart[step], 1.0f, DIRECTION.LEFT);
				break;
			case 2:
				iTween.RotateTo(npcTico, iTween.Hash("y", 80.0f, "easeType", iTween.EaseType.linear, "delay", 0.0f, "time", 0.1f));
				MoveStars(posMoveStart[step], 1.0f, DIRECTION.RIGHT);
				break;
		}
		
		// The oncomplete names are resolved by string on this object, so renaming MoveUpTico,
		// MoveSideToco, MoveEndToco, CompleteMoveCamera or CompleteNextStar breaks the chain
		// without a compile error.
		iTween.MoveTo(npcTico, iTween.Hash("position", posMoveStart[step], "speed", 0.7f, "time", 1.0f,
		                                      "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear,
		              "oncomplete", "MoveUpTico",		
		              "oncompletetarget", this.gameObject));
	}
	
	/// <summary>
	/// Second leg: turns Tico to y 0 and lifts it and the followers to posMoveUp over 2 s.
	/// </summary>
	void MoveUpTico ()
	{
		iTween.RotateTo(npcTico, iTween.Hash("y", 0.0f, "easeType", iTween.EaseType.linear, "delay", 0.0f, "time", 0.1f));
		iTween.MoveTo(npcTico, iTween.Hash("position", posMoveUp[step], "speed", 0.7f, "time", 2.0f,
		                                   "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear,
	                  "oncomplete", "MoveSideToco",		
	                  "oncompletetarget", this.gameObject));
		MoveStars(posMoveUp[step], 2.0f, DIRECTION.UP);
	}
	
	/// <summary>
	/// Third leg: sideways to posMoveEnd, with facing and follower side chosen per step.
	/// </summary>
	void MoveSideToco ()
	{
		switch ( step )
		{
			case 0:
				iTween.RotateTo(npcTico, iTween.Hash("y", 240.0f, "easeType", iTween.EaseType.linear, "delay", 0.0f, "time", 0.1f));
				MoveStars(posMoveEnd[step], 1.0f, DIRECTION.RIGHT);
				break;
			
			case 1:
				iTween.RotateTo(npcTico, iTween.Hash("y", 80.0f, "easeType", iTween.EaseType.linear, "delay", 0.0f, "time", 0.1f));
				MoveStars(posMoveEnd[step], 1.0f, DIRECTION.RIGHT);
				break;
				
			case 2:
				iTween.RotateTo(npcTico, iTween.Hash("y", 240.0f, "easeType", iTween.EaseType.linear, "delay", 0.0f, "time", 0.1f));
				MoveStars(posMoveEnd[step], 1.0f, DIRECTION.LEFT);
				break;
		}
		
		iTween.MoveTo(npcTico, iTween.Hash("position", posMoveEnd[step], "speed", 0.7f, "time", 1.0f,
		                                   "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear,
		                                   "oncomplete", "MoveEndToco",		
		                                   "oncompletetarget", this.gameObject));
	}
	
	/// <summary>
	/// End of the walk: Tico turns to y 160 and gets its ActorChar back, the current star plays its
	/// rescued effects, and NextStep follows 1 s later.
	/// </summary>
	void MoveEndToco ()
	{
		iTween.RotateTo(npcTico, iTween.Hash("y", 160.0f, "easeType", iTween.EaseType.linear, "delay", 0.0f, "time", 0.1f));
		npcTico.GetComponent<ActorChar>().enabled = true;
		npcTico.GetComponent<ActorChar>().LoopAction((int)JOINTING_LAYER.NORMAL_LAYER, false);
		sndFootWork.Stop();
		
		effRescuedStars[step].SetActive(true);
		effStarDust[step].SetActive(true);
		babyStars[step].GetComponent<ActorChar>().Mood(0);
		babyStars[step].GetComponent<ActorChar>().Action((int)JOINTING_LAYER.CLEAR_LAYER, false, null);
		
		
		StartCoroutine(NextStep(1));
	}
	
	/// <summary>
	/// Pans the camera to the pose for the star just rescued, then raises step. The increment runs
	/// right after the tweens start, so CompleteMoveCamera, called when the pan ends, already sees
	/// the new value.
	/// </summary>
	IEnumerator NextStep ( float delay )
	{
		yield return new WaitForSeconds(delay);
		iTween.MoveTo(GameCamera, iTween.Hash("position", posCamera[step].position, "time", 1.0f,
		                                      "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear,
		                                      "oncomplete", "CompleteMoveCamera",		
		                                      "oncompletetarget", this.gameObject));
		iTween.RotateTo(GameCamera, iTween.Hash("rotation", posCamera[step].rotation.eulerAngles, "time", 1.0f,
		                                  "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
		step++;
	}
	
	void CompleteMoveCamera ()
	{
		// step here is the new value. Steps 1 and 2 walk Tico to the next star, while 3 means all
		// stars are rescued and goes straight to CompleteNextStar without moving.
		switch ( step )
		{		
			case 1:
				sndFootWork.Play();
				npcTico.GetComponent<ActorChar>().LoopAction((int)JOINTING_LAYER.RUN_LAYER, false);
				npcTico.GetComponent<ActorChar>().enabled = false;				
				iTween.RotateTo(npcTico, iTween.Hash("y", 240.0f, "easeType", iTween.EaseType.linear, "delay", 0.0f, "time", 0.1f));
				MoveStars(posMoveNext[step], 2.0f, DIRECTION.LEFT);
				
				iTween.MoveTo(npcTico, iTween.Hash("position", posMoveNext[step], "speed", 0.7f, "time", 2.0f,
				                                   "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear,
				                                   "oncomplete", "CompleteNextStar",		
				                                   "oncompletetarget", this.gameObject));
				break;
				
			case 2:
				sndFootWork.Play();
				npcTico.GetComponent<ActorChar>().LoopAction((int)JOINTING_LAYER.RUN_LAYER, false);
				npcTico.GetComponent<ActorChar>().enabled = false;
				
				iTween.RotateTo(npcTico, iTween.Hash("y", 80.0f, "easeType", iTween.EaseType.linear, "delay", 0.0f, "time", 0.1f));
				MoveStars(posMoveNext[step], 2.0f, DIRECTION.RIGHT);
				iTween.MoveTo(npcTico, iTween.Hash("position", posMoveNext[step], "speed", 0.7f, "time", 2.0f,
				                                   "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear,
				                                   "oncomplete", "CompleteNextStar",		
				                                   "oncompletetarget", this.gameObject));
				break;
				
			case 3:
				Debug.Log("CompleteMoveCamera :: Not Move....");
				CompleteNextStar();
				break;
		}
	}
	
	void CompleteNextStar ()
	{
		Debug.Log("CompleteNextStar Setp=" + step);
		// On the step 3 path Tico was never disabled, so the animation and footsteps are reset
		// only when a walk actually happened.
		if ( !npcTico.GetComponent<ActorChar>().enabled )
		{
			npcTico.GetComponent<ActorChar>().enabled = true;
			npcTico.GetComponent<ActorChar>().LoopAction((int)JOINTING_LAYER.NORMAL_LAYER, false);
			sndFootWork.Stop();
		}
		
		ResetWaitTime();
		
		// Below 3 the next Start dialog opens (Start01 + 1 = Start02, and so on); at 3 the ending
		// begins.
		if(step < 3)
		{
			ActiveDialog(sceneType + 1);		
		}
		else
		{
			ActiveDialog( SCENE_TYPE.GameEnd );
			Debug.Log("Found Stars~~~~~~~~~~~~~~~~~~~~~");
		}
	}

	/// <summary>
	/// Moves every already rescued star (indices below step) to a slot beside posValue so they
	/// follow Tico. Example: step 2, LEFT, posValue.x 15.35 gives x 15.65 for star 0 and 15.95 for
	/// star 1, each 0.22 higher and 0.07 further on z. UP stacks them below instead, 0.18 and 0.36
	/// lower. With step 0 nothing moves.
	/// </summary>
	void MoveStars ( Vector3 posValue, float playTime, DIRECTION dir )
	{
		for ( int i = 0; i < step; ++i )
		{
			switch ( dir )
			{
				case DIRECTION.LEFT:
					iTween.MoveTo(babyStars[i], iTween.Hash("x", posValue.x + (0.3f * (i + 1) ),
					"y", posValue.y + 0.22f,
					"z", posValue.z + 0.07f,
					"time", playTime,
					"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
					break;
				
				case DIRECTION.RIGHT:
					// Stars at index 2 or above also call CompleteNextStar when their tween ends,
					// which needs step of at least 3.
					if ( i < 2 )
					{
						iTween.MoveTo(babyStars[i], iTween.Hash("x", posValue.x - (0.3f * (i + 1) ),
				                                    "y", posValue.y + 0.22f,
				                                    "z", posValue.z + 0.07f,
				                                    "time", playTime,
				                                    "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
					}
					else
					{
						iTween.MoveTo(babyStars[i], iTween.Hash("x", posValue.x - (0.3f * (i + 1) ),
				                                    "y", posValue.y + 0.22f,
				                                    "z", posValue.z + 0.07f,
				                                    "time", playTime,
				                                    "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear,
						                                   "oncomplete", "CompleteNextStar",		
						                                   "oncompletetarget", this.gameObject));
					}
					break;
				
				case DIRECTION.UP:
					iTween.MoveTo(babyStars[i], iTween.Hash("x", posValue.x,
					"y", posValue.y - (0.18f * (i + 1) ),
					"z", posValue.z - 0.05f,
					"time", playTime,
					"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
					break;
				
				case DIRECTION.DOWN:
					break;
			}
		}
	}
	
	/// <summary>
	/// Hides the mic object held by MicComponent once the delay has passed.
	/// </summary>
	IEnumerator StopMic ( float delay )
	{
		yield return new WaitForSeconds(delay);
		pluginObj.GetComponent<MicComponent>().obj_Mic.SetActive(false);
	}
	
	public void StopSoundListener()
	{
		bStart = false;
	}
	
	public void StartSoundListener()
	{
		bStart = true;
	}
	
	/// <summary>
	/// Looks up the plugin and mic sprite by scene name each time a stage starts, so those objects
	/// must exist under these exact names. The stored local rotation is what the Wait shake returns
	/// the sprite to.
	/// </summary>
	public void AwakeSoundListener()
	{
		bStart = true;
		pluginObj = GameObject.Find("Plugin");
		pluginObj.GetComponent<MicComponent>().StartSoundSenser(MIC_MEDIA.ACTIVE_AIR_BUBBLE, 100.0f);
		
		MicObj = GameObject.Find("Sprite (UI_input_mphone)");
		micOriginAngle = MicObj.transform.localRotation;
		Debug.Log("micOriginAngle = " + micOriginAngle);
	}
	
	/// <summary>
	/// Two-phase shake driven by activeWaitTime. At 0.15 s the sprite is rotated by an extra
	/// WAIT_ROTATE on z; at 0.3 s it snaps back to micOriginAngle and the cycle counter rises.
	/// After SHAKE_MAX cycles the counters reset and the shake stops until the next Wait prompt.
	/// </summary>
	void ActiveWaitObject ()
	{
		if ( isActiveWaitObject )
		{
			activeWaitTime += Time.fixedDeltaTime;
			if ( waitCount < SHAKE_MAX )
			{				
				if ( activeWaitTime >= SHAKE_TIME_GAP && waitIndex == 0 )
				{
					waitIndex = 1;
					MicObj.transform.Rotate(micOriginAngle.x, micOriginAngle.y, micOriginAngle.z + WAIT_ROTATE);
				}
				else if ( activeWaitTime >= (SHAKE_TIME_GAP * 2.0f) && waitIndex == 1 )
				{
					MicObj.transform.localRotation = micOriginAngle;
					activeWaitTime = 0;
					waitIndex = 0;
					waitCount++;
				}
			}
			else
			{
				waitCount = waitIndex = 0;
				isActiveWaitObject = false;
			}
		}
	}

	public void ResetWaitTime()
	{
		waitTime = 0;
	}
	
	/// <summary>
	/// Lights each star's clear effect and plays its state action in turn, delay seconds apart,
	/// after a fixed 0.1 s start. effClearStars must be at least as long as babyStars.
	/// </summary>
	IEnumerator ClearActionStars ( float delay )
	{
		yield return new WaitForSeconds(0.1f);
		for(int i = 0; i < babyStars.Length; ++i)
		{
			effClearStars[i].SetActive(true);
			babyStars[i].GetComponent<ActorChar>().Action((int)JOINTING_LAYER.STATE_LAYER, false, null);
			yield return new WaitForSeconds(delay);
		}
	}
	
	/// <summary>
	/// Runs 2.5 s into the ending: moves the camera to posCamera[3] (step is 3 here), waits out
	/// that 1 s move, plays every star's clear action and shows TheEnd 2 s later.
	/// </summary>
	IEnumerator ActiveClear ( float delay )
	{
		yield return new WaitForSeconds(delay);
		//카메라 Reset하자..
		iTween.MoveTo(GameCamera, iTween.Hash("position", posCamera[step].position, "time", 1.0f,
		                                      "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.0f);	
		
		for(int i = 0; i < babyStars.Length; ++i)
		{
			babyStars[i].GetComponent<ActorChar>().Action((int)JOINTING_LAYER.CLEAR_LAYER, false, null);
		}
		
		effectClear.SetActive(true);
		ActiveDialog ( SCENE_TYPE.TheEnd, 2.0f );
	}

	/// <summary>
	/// Delayed form: a coroutine defers the immediate overload by delayTime.
	/// </summary>
	void ActiveDialog ( SCENE_TYPE type, float delayTime )
	{
		StartCoroutine ( ActiveWaitingDialog (type, delayTime) );
	}

	IEnumerator ActiveWaitingDialog ( SCENE_TYPE type, float delayTime )
	{
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}
	
	/// <summary>
	/// Every call restarts the idle timer from zero: the timer is off while the switch runs and on
	/// again at the end. FixedUpdate turns it back off once GameEnd or TheEnd is set.
	/// </summary>
	public void ActiveDialog ( SCENE_TYPE type )
	{
		Debug.Log("ActiveDialog type=" + type);		

		isStart_WaitTime = false;
		waitTime = 0;

		switch ( type )
		{	
			case SCENE_TYPE.Start01:
			case SCENE_TYPE.Start02:
			case SCENE_TYPE.Start03:
				// Marks the stage as not yet started, so Update's Start branch waits for this
				// dialog to close.
				isActiveStart = false;
				this.DialogData[(int)type].SetActive(true);
				sceneType = type;
				
				break;
				
			case SCENE_TYPE.Success01:
			case SCENE_TYPE.Success02:
			case SCENE_TYPE.Success03:
				
				this.DialogData[(int)type].SetActive(true);
				break;
				
			case SCENE_TYPE.Fail01:
			case SCENE_TYPE.Fail02:
			case SCENE_TYPE.Fail03:
				
				this.DialogData[(int)type].SetActive(true);
				break;
				
			case SCENE_TYPE.Wait:
			
				this.DialogData[(int)type].SetActive(true);
				break;
				
			case SCENE_TYPE.GameEnd:
				
				// Setting GameEnd stops Update and FixedUpdate at once. The two coroutines then
				// overlap, with star effects starting at 0.1 s and the camera move at 2.5 s.
				sceneType = SCENE_TYPE.GameEnd;
				StartCoroutine(ClearActionStars(0.5f));
				StartCoroutine(ActiveClear(2.5f));
				Debug.Log("Game End~~~~~~~~~~~~~~~");
				break;
				
			case SCENE_TYPE.TheEnd:
				this.DialogData[(int)type].SetActive(true);
				break;
				
			case SCENE_TYPE.Non:
				break;
		}
		isStart_WaitTime = true;
	}
}

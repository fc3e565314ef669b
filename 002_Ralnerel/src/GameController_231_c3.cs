/*
 * Runs the scene state machine: it activates the dialog object whose DialogData index equals a
 * SCENE_TYPE value, waits until that object is inactive, then moves to the next state. Start01
 * opens the game; in guide mode each collision shows the next Start dialog, and closing Start03
 * ends the guide and enables input. Success and fail dialogs return to Wait01, and a FixedUpdate
 * idle timer shows a Wait dialog after ten seconds without a reset. Reaching SUCCESS_MAX flies the
 * airplane to its end point and shows GameEnd. The isInputUser and isCollideAirplane flags are
 * read by the NPC spawner and the background mover.
 */
using UnityEngine;
using System.Collections;

public class GameController_231_c3 : MonoBehaviour
{

	/// <summary>
	/// Seconds of idleness before a wait prompt appears.
	/// </summary>
	private const float NEXT_WAITTIME = 10f;
	private const float SCALE_RATE = 1.1f;
	
	/// <summary>
	/// Member order matters: values are used as DialogData indices, Random.Range(3,6), (6,9) and
	/// (9,11) pick Success, Fail and Wait members by position, and Start01 plus guideCount selects
	/// the next Start dialog.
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
		Wait01,
		Wait02,
		GameEnd,
		TheEnd,
		Non,
	}
	
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	
	public GameObject[] DialogData;
	public Camera GameCamera;
	
	public GameObject EffHandTouch;
	public GameObject EffWaitTouch;
	
	public AudioSource sndFail;
	public AudioSource sndSuccess;
	public AudioSource sndClick;
	public AudioSource sndCollision;
	public AudioSource sndAirplaneMove;
	public AudioSource sndAirPlaneSide;
	
	public GameObject bkPlane;
	public Transform airPoint;
	public Transform airSuccessPoint;
	public GameObject airPlane;
	public Transform airPlaneEndPoint;
	public GameObject[] npcs;
	public GameObject effBoosterSmoke;
	public GameObject effCrash;
	
	public CreateNpc_231_c3 scriptCreateNpc;
	public BkPlaneMove_231_c3 scriptPlaneMove;
	
	public bool isGuideMode = true;
	public float collideDelayTime = 2f;
	public float collideDelayTime_Guide = 3f;
	public float collideAngle = 40f;

	public bool isCollideAirplane;

	float waitTime;
	bool isStart_WaitTime;
	
	public bool isInputUser;
	public int SuccessCount;
	public int SUCCESS_MAX = 5;
	
	/// <summary>
	/// False while a dialog is shown and not yet handled; set back to true so each dialog's
	/// transition runs once.
	/// </summary>
	bool isActiveStart;
	RaycastHit hit;
	RaycastHit hit2;
	bool isMove;
	
	float collideActionTime = 1f;

	float collideAngle_Now;
	Vector3 collideAirplaneAvoid_GapPos = Vector3.zero;

	int guideCount;

	// Use this for initialization
	void Start ()
	{
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		
		SuccessCount = 0;
		
		effBoosterSmoke.GetComponent<ParticleSystem>().startSpeed = 5f;
		
		isCollideAirplane = false;
		isGuideMode = true;
		guideCount = 0;

		// The first dialog is shown through a coroutine after 0.1 s.
		ActiveDialog(SCENE_TYPE.Start01, 0.1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		switch(sceneType)
		{
		case SCENE_TYPE.Start01:
			// Start01 and Start02 only mark the dialog as handled; the next Start dialog comes
			// from a guide-mode collision.
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
				isActiveStart = true;
			break;

		case SCENE_TYPE.Start02:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
				isActiveStart = true;
			break;

		case SCENE_TYPE.Start03:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				// Closing Start03 ends the guide: input turns on, the spawner switches to random
				// NPCs, and the hint appears.
				isActiveStart = true;
				isInputUser = true;
				isGuideMode = false;
				
				scriptCreateNpc.SetNpc();

				ResetWaitTime();
				IsActiveWaitTouch(true);

				sceneType = SCENE_TYPE.Wait01;
			}
			break;
		
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				sceneType = SCENE_TYPE.Wait01;
			}
			break;
			
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				sceneType = SCENE_TYPE.Wait01;
			}
			break;

		case SCENE_TYPE.GameEnd:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				sceneType = SCENE_TYPE.TheEnd;
			}
			break;
		}
	}
	
	void FixedUpdate()
	{
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		if (isStart_WaitTime)
		{
			// Accumulates only while isStart_WaitTime is set; the integer Range(9, 11) gives
			// Wait01 or Wait02, and the timer resets each time it reaches the limit, in any state.
			waitTime += Time.fixedDeltaTime;
			if (waitTime >= NEXT_WAITTIME)
			{
				switch(sceneType)
				{
				case SCENE_TYPE.Wait01:
				case SCENE_TYPE.Wait02:
					ActiveDialog((SCENE_TYPE)Random.Range(9, 11));
					break;
				}
				waitTime = 0;
			}
		}
	}
	
	// Called when npc & airPlane collision
	public void CollisionAirplane(GameObject objColl)
	{
		// Locks input, spawns the crash effect at an offset on the airplane, and clears the drag
		// trail before choosing a dodge.
		isCollideAirplane = true;
		isInputUser = false;
		IsActiveWaitTouch(false);
		
		sndCollision.Play();

		Vector3 effPos = airPlane.transform.position;
		effPos.x += 1.4f;
		effPos.y += 2.3f;
		GameObject crashEff = Instantiate(effCrash, effPos, Quaternion.identity) as GameObject;
		crashEff.transform.parent = airPlane.transform;
		crashEff.SetActive(true);
		
		scriptPlaneMove.RemoveAll();
		
		// An airplane at or above the NPC tilts by +collideAngle and dodges 2 up; one below tilts
		// the other way and dodges 2 down; both move 4 in z.
		if (airPlane.transform.position.y >= objColl.transform.position.y)
		{
			collideAngle_Now = collideAngle;
			collideAirplaneAvoid_GapPos = new Vector3(0f, 2f, 4f);
		}
		else
		{
			collideAngle_Now = -collideAngle;
			collideAirplaneAvoid_GapPos = new Vector3(0f, -2f, 4f);
		}
		airPlane.SendMessage("ActionStartShaker", SendMessageOptions.DontRequireReceiver);
		
		// Outside the guide, a fail dialog comes after 0.5 s and the dodge after collideDelayTime;
		// in the guide, the first collision shows Start02 and the second shows Start03.
		if (!isGuideMode)
		{
			IsSucceed(false, 0.5f);
			Invoke("SetWaitCollide", collideDelayTime);
		}
		else
		{
			guideCount++;
			ActiveDialog(SCENE_TYPE.Start01+guideCount, 0.1f);
		}
	}
	
	void EndGuide01()
	{
		SetWaitCollide();
	}
	
	void EndGuide02()
	{
		SetWaitCollide();
	}
	
	void SetWaitCollide()
	{
		// Clears the collision flag, then tilts over half of collideActionTime and moves by the
		// dodge offset over the full time, chaining to OnCompleteCollideMove.
		isCollideAirplane = false;

		sndAirPlaneSide.Play();
		
		iTween.RotateTo(this.airPlane, iTween.Hash("z", airPlane.transform.eulerAngles.z+collideAngle_Now, "time", collideActionTime/2, "easetype", iTween.EaseType.easeOutSine));
		iTween.MoveTo(this.airPlane, iTween.Hash("position", airPlane.transform.position+collideAirplaneAvoid_GapPos, "time", collideActionTime, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "OnCompleteCollideMove", "oncompletetarget", gameObject));
	}
	
	void OnCompleteCollideMove()
	{
		Vector3 posAirPlane = this.airPlane.transform.position;

		if (!this.isGuideMode)
		{
			// Outside the guide, x is snapped back to the airplane's start x before the return
			// move.
			if (posAirPlane.x != scriptPlaneMove.posAirPlaneOrg.x)
			{
				posAirPlane.x = scriptPlaneMove.posAirPlaneOrg.x;
				sndAirplaneMove.Play();
			}
		}
		
		iTween.RotateTo(this.airPlane, iTween.Hash("z", airPlane.transform.eulerAngles.z-collideAngle_Now, "time", collideActionTime/2, "easetype", iTween.EaseType.easeOutSine));
		// The reverse tilt and the subtracted offset undo the dodge.
		iTween.MoveTo(this.airPlane, iTween.Hash("position", posAirPlane-collideAirplaneAvoid_GapPos, "time", collideActionTime, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "OnCompleteCollideMoveEnd", "oncompletetarget", gameObject));
	}
	
	void OnCompleteCollideMoveEnd()
	{
		if (!this.isGuideMode)
		{
			// Clamps the airplane to the screen margin and tweens it home; that tween's completion
			// calls ChangeNpcCreateTime, which restores input.
			scriptPlaneMove.CheckOutSide(this.airPlane.transform.position);
			
			Debug.Log ("OnCompleteCollideMoveEnd :: isInputUser="+ this.isInputUser);
		}
	}
	
	public void ChangeNpcCreateTime(float gapTime)
	{
		scriptCreateNpc.SetNpcCreateTime(gapTime);
		
		// Clears any drag left in BkPlaneMove before input is handed back.
		scriptPlaneMove.isMove = false;
		
		isInputUser = true;
		IsActiveWaitTouch(true);
	}
	
	public void IsSucceed(bool isSucceed, float delay)
	{
		if (isSucceed)
		{
			SuccessCount++;

			sndSuccess.Play();
			
			// Picks one of Success01–03 at random; the fail branch picks one of Fail01–03.
			ActiveDialog((SCENE_TYPE)Random.Range(3, 6),delay);
			if (SuccessCount == SUCCESS_MAX)
			{
				sndAirplaneMove.Play();
				isInputUser = false;
				
				Vector3 pos = airPlane.transform.position;
				pos.x = airPlaneEndPoint.position.x;
				// On the final success, the airplane flies to the end point's x over 1.5 s while
				// GameEnd is scheduled to appear at the same moment.
				iTween.MoveTo(airPlane, iTween.Hash("position", pos, "time", 1.5f, "easetype", iTween.EaseType.easeOutSine));
				
				effBoosterSmoke.GetComponent<ParticleSystem>().startSpeed = 7f;
				
				ActiveDialog(SCENE_TYPE.GameEnd, 1.5f);
				Debug.Log ("IsSucceed :: All~~~~~~~~");
			}
		}
		else
		{
			ActiveDialog((SCENE_TYPE)Random.Range(6, 9), delay);
		}
	}
	
	public void ResetWaitTime()
	{
		waitTime = 0f;
	}
	
	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log ("EffHandTouch Enable");
		if (EffHandTouch != null)
			EffHandTouch.SetActive(true);
	}

	public void DeActiveEffHand_Touch()
	{
		if (EffHandTouch != null)
		{
			if (EffHandTouch.activeSelf)
			{
				Debug.Log ("EffHandTouch Disable");
				EffHandTouch.SetActive(false);
			}
		}
	}
	
	public void IsActiveWaitTouch(bool isActive)
	{
		if (EffWaitTouch != null)
		{
			if (isActive)
			{
				// The sound plays only when the hint goes from hidden to shown; hiding is
				// unconditional.
				if (!EffWaitTouch.activeSelf)
				{
					if (isActive)
						sndClick.Play();

					EffWaitTouch.SetActive(true);
				}
			}
			else
			{
				EffWaitTouch.SetActive(false);
			}
		}
	}
	
	void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}
	
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log ("ActiveDialog type=" + type);
		// The idle timer is paused and reset while the dialog is set up, and turned back on at the
		// end.
		isStart_WaitTime = false;
		waitTime = 0;
		
		switch(type)
		{
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
		case SCENE_TYPE.Start03:
			// DialogData needs an entry at every index shown, up to GameEnd at 11.
			DialogData[(byte)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			DialogData[(byte)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;

			// A success dialog arriving at the maximum also locks input and hides the hint.
			if (SuccessCount == SUCCESS_MAX)
			{
				isInputUser = false;
				IsActiveWaitTouch(false);
			}

			break;

		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
			DialogData[(byte)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
			// Wait dialogs leave sceneType and isActiveStart unchanged; the hand effect appears
			// 0.1 s later.
			DialogData[(byte)type].SetActive(true);
			StartCoroutine(ActiveEffHand_Touch(0.1f));
			break;

		case SCENE_TYPE.GameEnd:
			isInputUser = false;
			DialogData[(byte)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.TheEnd:
			Debug.Log ("The End~~~~~~~~~~~~~~~");
			break;
			
		case SCENE_TYPE.Non:
			break;
		}
		
		isStart_WaitTime = true;
	}

}

/*
 * Runs a one-tap mini game. ActiveDialog(Start), called from TouchStart, turns on touch input and
 * the hand hint, and while the scene idles in Start a Wait01 dialog repeats every NEXT_WAITTIME
 * seconds. Tapping a toy tagged TargetPoint stops the hint and loop sound, then chains three
 * tweened steps, ZoomInToy, EndToy and ClearToy. The chain ends with the GameEnd dialog, which
 * makes Update and FixedUpdate return early. selectIndex carries the tapped toy through the chain.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// e211 w1 game2
/// </summary>
public class MiniGameController_e211_w1_2 : MonoBehaviour {

	/// <summary>
	/// Positions index DialogData, so Wait01 is 1 and GameEnd is 2.
	/// </summary>
	public enum SCENE_TYPE
	{
		Start,
		Wait01,
		GameEnd,

		Non,
	}

	public GameObject[] DialogData;
	public Camera GameCamera;
	public GameObject EffHandTouch;
	public GameObject effSelected;
	public GameObject effectLoopSound;
	public AudioSource sndZoomIn;
	public AudioSource sndEnd;
	public GameObject[] targetToys;
	/// <summary>
	/// pointZoomIn, pointEnd and endToys are indexed the same way as targetToys.
	/// </summary>
	public Transform[] pointZoomIn;
	public Transform[] pointEnd;
	public GameObject[] endToys;

	public SCENE_TYPE sceneType  = SCENE_TYPE.Non;
	public float zoominDelayTime = 0.5f;
	public float zoominMoveTime = 1f;
	public float endDelayTime = 0.5f;
	public float endMoveTime = 1f;

	private bool isSwiperHint = false;
	private float waitTime = 0f;
	public float NEXT_WAITTIME = 10f;
	private bool isStart_WaitTime = false;
	public bool isInputUser = false;
	private bool isActiveStart = false;
	
	public int selectIndex = 0;
	private RaycastHit hit;
	private bool isMove = false;

	// Use this for initialization
	void Start () {
		// sceneType stays Non, so no input or idle counting happens until ActiveDialog(Start).
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		isSwiperHint = false;
		isMove = false;
		selectIndex = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( sceneType == SCENE_TYPE.GameEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		CheckTouchInput();
	}

	void FixedUpdate()
	{
		if( sceneType == SCENE_TYPE.GameEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		// Wait Time Check
		if( isStart_WaitTime)
		{
			if( sceneType == SCENE_TYPE.Start )
			{
				waitTime += Time.fixedDeltaTime;
			}

			// A Wait01 dialog keeps sceneType at Start and ActiveDialog clears waitTime, so with
			// the default of 10 the hint shows at 10 s, then again 10 s later.
			if( isSwiperHint == false && waitTime >= NEXT_WAITTIME)
			{
				switch( sceneType)
				{
				case SCENE_TYPE.Start:
					ActiveDialog(SCENE_TYPE.Wait01);
					break;
				}
				waitTime = 0f;
			}
		}
	}

	void CheckTouchInput()
	{			
		if(isInputUser == false)
			return;

		Ray ray;
		if (SHGameBase.GetTouch( GameCamera, out ray))
		{
			if (Physics.Raycast (ray, out hit))
			{
				if (Time.timeScale == 0)
				{
					return;
				}
				Debug.Log ("CheckTouchDown :: Ray hit object=" + hit.transform.gameObject);
				if (hit.transform.gameObject.CompareTag ("TargetPoint"))
				{
					isInputUser = false;

					for(int i=0; i<targetToys.Length; i++)
					{
						if(targetToys[i] == hit.transform.gameObject)
						{
							DisableTouch();

							selectIndex = i;
							isMove = true;
							ZoomInToy();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows the toy's child eff_starstamp_small. After zoominDelayTime it turns and moves the toy
	/// to its zoom point over zoominMoveTime, and the sound is delayed by the same amount so it
	/// starts with the tween. EndToy runs when the move finishes.
	/// </summary>
	private void ZoomInToy()
	{
		targetToys[selectIndex].transform.FindChild ("eff_starstamp_small").gameObject.SetActive (true);
		sndZoomIn.PlayDelayed( zoominDelayTime);
		iTween.RotateTo( targetToys[selectIndex], 
		                iTween.Hash("rotation", pointZoomIn[selectIndex].eulerAngles, 
		            "time", zoominMoveTime,
		            "delay", zoominDelayTime));

		iTween.MoveTo( targetToys[selectIndex],
		              iTween.Hash("position", pointZoomIn[selectIndex].position,
		            "time", zoominMoveTime, 
		            "delay", zoominDelayTime,
		            "easetype", iTween.EaseType.linear,
		            "oncomplete", "EndToy",  "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Second leg: after endDelayTime, moves the toy on to pointEnd without turning it, then calls
	/// ClearToy.
	/// </summary>
	private void EndToy()
	{
		sndEnd.PlayDelayed( endDelayTime);
		iTween.MoveTo( targetToys[selectIndex],
		              iTween.Hash("position", pointEnd[selectIndex].position,
		            "time", endMoveTime, "delay", endDelayTime,
		            "easetype", iTween.EaseType.linear,
		            "oncomplete", "ClearToy",  "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Shows the toy's end object and then the GameEnd dialog 0.01 s later.
	/// </summary>
	private void ClearToy()
	{
		endToys[selectIndex].SetActive (true);
		ActiveDialog(SCENE_TYPE.GameEnd, 0.01f);
	}

	private void TouchStart()
	{
		ActiveDialog(SCENE_TYPE.Start);
	}

	/// <summary>
	/// Ends the game immediately by showing the GameEnd dialog.
	/// </summary>
	private void SwiperHintStart()
	{
		ActiveDialog(SCENE_TYPE.GameEnd);
	}

	private void ResetWaitTime()
	{
		waitTime = 0f;
	}

	private IEnumerator ActiveEffHand_Touch( float delay)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log ("EffHandTouch Enable");
		if( EffHandTouch != null)
		{
			EffHandTouch.SetActive( true);
		}
	}

	public void DeActiveEffHand_Touch()
	{
		if( EffHandTouch != null && EffHandTouch.activeSelf == true)
		{
			Debug.Log ("EffHandTouch Disable");
			EffHandTouch.SetActive( false);
		}
	}

	/// <summary>
	/// Asks the loop sound object by message to end its sound, with no error if nothing receives
	/// it. It also hides the hand hint and blocks input, and is used both on a tap and at GameEnd.
	/// </summary>
	private void DisableTouch()
	{
		if( effectLoopSound != null)
		{
			effectLoopSound.SendMessage( "DelaySoundEnd", SendMessageOptions.DontRequireReceiver);
		}
		DeActiveEffHand_Touch();
		isInputUser = false;
	}

	#region DIALOG MGR

	/// <summary>
	/// Active dialog call from mini game manager 
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="delayTime">Delay time.</param>
	private void ActiveDialog( SCENE_TYPE type, float delayTime)
	{
		StartCoroutine( ActiveWaitingDialog( type, delayTime));
	}

	IEnumerator ActiveWaitingDialog( SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds( delayTime);
		ActiveDialog( type);
	}

	/// <summary>
	/// Active dialog from this script 
	/// </summary>
	/// <param name="type">Type.</param>
	public void ActiveDialog( SCENE_TYPE type)
	{
		// Start enables input and the hand hint after 0.01 s. Wait01 only shows its dialog and
		// keeps sceneType. GameEnd disables touch and stops the per-frame methods. The idle timer
		// is restarted after every call.
		Debug.Log ("ActiveDialog type=" + type);
		isStart_WaitTime = false;
		waitTime = 0f;

		switch( type)
		{
		case SCENE_TYPE.Start:
			Debug.Log ("Game Start~~~~~~~~~~~~~~~");
			sceneType = type;
			StartCoroutine( ActiveEffHand_Touch( 0.01f));
			isInputUser = true;
			break;

		case SCENE_TYPE.Wait01:
			DialogData[(int)type].SetActive( true);
			break;

		case SCENE_TYPE.GameEnd:
			Debug.Log ("Game End~~~~~~~~~~~~~~~");
			DisableTouch();
			DialogData[(int)type].SetActive( true);
			sceneType = type;
			break;

		case SCENE_TYPE.Non:
			break;
		}

		isStart_WaitTime = true;
	}		
	#endregion
}

/*
 * Runs a tap-a-toy mini game. Start shows the Start01 dialog, and once a Start dialog closes,
 * Update opens touch input with a waiting effect on every toy not yet completed. Tapping a toy
 * tagged TargetPoint counts it, switches to that toy's camera and shows its Success dialog.
 * StartPath then moves the toy along waypoints through the NextPath chain, or along an LcPath, and
 * EndSuccess and EndPass return to the first camera and show a Clear dialog. When that dialog
 * closes, another Start02 round opens until four different toys are done, and then the game ends.
 * sceneType, selectIndex and the idle timer are shared by all these steps, and ActiveDialog is the
 * only method that assigns sceneType.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// e211 w1 game2
/// </summary>
public class GameController_e211_w1_game2 : MonoBehaviour {

	/// <summary>
	/// Values double as DialogData indexes, so that array follows this order: Start01 is 0,
	/// Success01 is 2, Clear01 is 6, Wait01 is 10 and GameEnd is 12. The Random.Range casts below
	/// rely on these positions too.
	/// </summary>
	public enum SCENE_TYPE
	{
		Start01,
		Start02,
		Success01,

		Success02,
		Success03,
		Success04,

		Clear01,

		Clear02,
		Clear03,
		Clear04,

		Wait01,
		Wait02,

		GameEnd,
		TheEnd,
		Non,
	}

	/// <summary>
	/// Number of distinct toys that must be completed before a closed Clear dialog leads to GameEnd
	/// instead of Start02.
	/// </summary>
	private const int SUCCESS_MAX = 4;					

	public GameObject[] DialogData;
	public Camera GameCamera;
	public GameObject EffHandTouch;
	public AudioSource sndFail;
	public AudioSource sndClick;
	/// <summary>
	/// Index 0 is the overview camera, and toy i uses cameraToys[i + 1], so this array needs one
	/// more entry than targetToys.
	/// </summary>
	public GameObject[] cameraToys;
	public GameObject[] targetToys;
	/// <summary>
	/// Rebuilt in Start. It is true while toy i is not yet completed, and only those toys show the
	/// touch-wait effect and add to SuccessCount.
	/// </summary>
	public bool[] isWaitTargetToys;
	public int[] loopIndexToys;
	public AudioSource[] sndActionToys;
	/// <summary>
	/// Toys 0 and 1 walk every Obj entry in order. Toys 2 and 3 only use Obj[0]'s parent, whose
	/// LcPath supplies the path.
	/// </summary>
	public SecondStepArray_Transform[] targetPass;
	/// <summary>
	/// Total travel time per toy. For waypoint walks it is split evenly, so 8 seconds over 4
	/// waypoints gives 2 seconds per segment.
	/// </summary>
	public float[] moveTimeToys;
	public GameObject[] effSuccess;

	public SCENE_TYPE sceneType = SCENE_TYPE.Non;

	private Vector3[] posOrg_TargetToys;
	private float waitTime = 0f;
	public float NEXT_WAITTIME = 10f;
	public float HINT2_WAITTIME = 5f;
	private bool isStart_WaitTime = false;
	private bool isInputUser = false;
	private int SuccessCount = 0;
	/// <summary>
	/// False while a Start or Clear dialog waits to be closed. Update sets it back to true as soon
	/// as it reacts, so that reaction runs once per dialog.
	/// </summary>
	private bool isActiveStart = false;
	/// <summary>
	/// While true, Update keeps the selected toy's camera level with the toy on x.
	/// </summary>
	private bool isMoveCamera = false;

	public float SCALE_RATE = 1.2f;
	public float scaleMovingTime = 0.5f;
	public float cameraChangeTime = 1f;
	private Vector3 posCamera = Vector3.zero;
	/// <summary>
	/// Index of the toy being played, -1 until the first tap. The path, camera and effect methods
	/// all read it, and input stays off from a tap until the next Start dialog closes.
	/// </summary>
	private int selectIndex = -1;

	private RaycastHit hit;
	private RaycastHit hit2;
	private Vector3 lastMousePosition = Vector3.zero;
	private Vector3 currentMousePosition = Vector3.zero;
	private bool isMove = false;

	// Use this for initialization
	void Start () {
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		SuccessCount = 0;
		isMove = false;
		selectIndex = -1;

		isMoveCamera = false;

		posOrg_TargetToys = new Vector3[targetToys.Length];
		isWaitTargetToys = new bool[targetToys.Length];

		for(int i = 0; i < targetToys.Length; i++)
		{
			posOrg_TargetToys[i] = targetToys[i].transform.position;
			isWaitTargetToys[i] = true;
		}

		// Goes through the coroutine overload, so the first dialog appears 0.1 s after Start.
		ActiveDialog( SCENE_TYPE.Start01, 0.1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// ActiveDialog(GameEnd) sets sceneType to TheEnd, so this branch is what halts the loop
		// once the end dialog is shown.
		if( sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		switch( sceneType)
		{
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
			// The dialog object is closed elsewhere. On the first frame it is found inactive,
			// input opens and the touch-wait effects appear.
			if( isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
				isActiveStart = true;
				isInputUser = true;
				IsActiveTouchWait( true);
			}
			break;

		case SCENE_TYPE.Clear01:
		case SCENE_TYPE.Clear02:
		case SCENE_TYPE.Clear03:
		case SCENE_TYPE.Clear04:
			if( isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
				isActiveStart = true;
				// With SuccessCount 3 another round starts, and with 4 the game ends 0.01 s later.
				if( SuccessCount < SUCCESS_MAX)
				{
					ActiveDialog( SCENE_TYPE.Start02);
				}
				else
				{
					ActiveDialog( SCENE_TYPE.GameEnd, 0.01f);
				}
			}
			break;
		}

		CheckTouchInput();

		// Only x follows the toy. The camera keeps the y and z stored in posCamera by StartPath.
		if(isMoveCamera == true)
		{
			posCamera.x = targetToys[selectIndex].transform.position.x;
			cameraToys[selectIndex + 1].transform.position = posCamera;
		}
	}

	void FixedUpdate()
	{
		if( sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		// Wait Time Check
		if( isStart_WaitTime)
		{
			// Idle time is only counted on the first Start screen, so Start02 rounds give no hint.
			if( sceneType == SCENE_TYPE.Start01)
			{
				waitTime += Time.fixedDeltaTime;
			}

			// A Wait dialog leaves sceneType at Start01, and ActiveDialog clears waitTime, so the
			// hint comes back every NEXT_WAITTIME seconds.
			if( waitTime >= NEXT_WAITTIME)
			{
				switch( sceneType)
				{
				case SCENE_TYPE.Start01:
					// Random.Range with ints excludes the upper bound, so this gives 10 or 11,
					// which is Wait01 or Wait02.
					ActiveDialog( (SCENE_TYPE)Random.Range(10, 12));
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
					// Effects and input are switched off before the toy is looked up, so further
					// taps are ignored while the toy moves.
					IsActiveTouchWait(false);
					isInputUser = false;

					for(int i=0; i<targetToys.Length; i++)
					{
						// Compares against the hit object itself, so the tagged collider must
						// belong to the object listed in targetToys.
						if(targetToys[i] == hit.transform.gameObject)
						{
							selectIndex = i;
							IsSuccessTarget();
							isMove = true;
						}
					}
				}
			}
		}
		else if (SHGameBase.GetTouchRelease( Camera.main, out ray))
		{
			isMove = false;		
		}
	}

	/// <summary>
	/// Clones the selected toy's success effect and counts the toy only the first time it is
	/// completed. It then swaps to the toy's camera, shows its Success dialog and starts the move
	/// after cameraChangeTime.
	/// </summary>
	private void IsSuccessTarget()
	{
		GameObject successEff = Instantiate(effSuccess[selectIndex], effSuccess[selectIndex].transform.position,
			effSuccess[selectIndex].transform.rotation) as GameObject;
		successEff.SetActive(true);

		if(isWaitTargetToys[selectIndex] == true)
		{
			isWaitTargetToys[selectIndex] = false;
			SuccessCount+=1;
		}

		cameraToys[0].SetActive(false);
		cameraToys[selectIndex+1].SetActive(true);
		// Enum arithmetic: toy 2 gives Success01 + 2, which is Success03.
		ActiveDialog(SCENE_TYPE.Success01 + selectIndex);
		Invoke( "StartPath", cameraChangeTime);
	}

	/// <summary>
	/// Toys 0 and 1 head for Obj[0] and hand on to NextPath(1). Toys 2 and 3 follow the LcPath
	/// forms in a single tween while Update moves the camera with them. Both routes finish in
	/// EndSuccess.
	/// </summary>
	private void StartPath()
	{
		targetToys[selectIndex].GetComponent<ActorChar>().LoopAction(loopIndexToys[selectIndex], false);

		switch(selectIndex)
		{
		case 0:
			iTween.RotateTo(targetToys[selectIndex],
				iTween.Hash("rotation", targetPass[selectIndex].Obj[0].eulerAngles, "time", moveTimeToys[selectIndex] / targetPass[selectIndex].Obj.Length,
					"easetype", iTween.EaseType.easeInOutExpo));

			iTween.MoveTo(targetToys[selectIndex],
				iTween.Hash("position", targetPass[selectIndex].Obj[0], "time", moveTimeToys[selectIndex] / targetPass[selectIndex].Obj.Length,
					"easetype", iTween.EaseType.linear, "oncomplete", "NextPath", "oncompleteparams", 1, "oncompletetarget", gameObject));
			break;
		case 1:
			iTween.RotateTo(targetToys[selectIndex],
				iTween.Hash("rotation", targetPass[selectIndex].Obj[0].eulerAngles, "time", moveTimeToys[selectIndex] / targetPass[selectIndex].Obj.Length,
					"easetype", iTween.EaseType.easeInOutExpo));

			iTween.MoveTo(targetToys[selectIndex],
				iTween.Hash("position", targetPass[selectIndex].Obj[0], "time", moveTimeToys[selectIndex] / targetPass[selectIndex].Obj.Length,
					"easetype", iTween.EaseType.linear, "oncomplete", "NextPath", "oncompleteparams", 1, "oncompletetarget", gameObject));
			break;
		case 2:
		case 3:
			posCamera = cameraToys[selectIndex + 1].transform.position;
			isMoveCamera = true;

			// The whole path takes moveTimeToys once, not a share per point as in the waypoint
			// walk.
			iTween.MoveTo(targetToys[selectIndex], iTween.Hash("path", targetPass[selectIndex].Obj[0].parent.GetComponent<LcPath>().forms, "time", moveTimeToys[selectIndex],
				"easetype", iTween.EaseType.linear, "oncomplete", "EndSuccess",  "oncompletetarget", gameObject));
			break;
		}

		sndActionToys[selectIndex].Play();
		// Needs a child named eff_move. EndSuccess hides it again.
		targetToys[selectIndex].transform.FindChild ("eff_move").gameObject.SetActive(true);
	}

	/// <summary>
	/// count is the next waypoint to head for. Before the last waypoint it chains to NextPath(count
	/// + 1), and at the last one it calls EndSuccess. With 4 waypoints the calls run StartPath,
	/// NextPath(1), NextPath(2), NextPath(3), and the tween to Obj[3] ends the walk.
	/// </summary>
	private void NextPath(int count)
	{
		if(count < targetPass[selectIndex].Obj.Length-1)
		{
			iTween.RotateTo(targetToys[selectIndex],
				iTween.Hash("rotation", targetPass[selectIndex].Obj[count].eulerAngles, "time", 
					moveTimeToys[selectIndex] / targetPass[selectIndex].Obj.Length,
					"easetype", iTween.EaseType.easeInOutExpo));

			iTween.MoveTo(targetToys[selectIndex],
				iTween.Hash("position", targetPass[selectIndex].Obj[count], "time",
					moveTimeToys[selectIndex] / targetPass[selectIndex].Obj.Length,
					"easetype", iTween.EaseType.linear, "oncomplete", "NextPath",
					"oncompleteparams", count+1, "oncompletetarget", gameObject));
		}
		else
		{
			iTween.RotateTo(targetToys[selectIndex],
				iTween.Hash("rotation", targetPass[selectIndex].Obj[count].eulerAngles, "time", 
					moveTimeToys[selectIndex] / targetPass[selectIndex].Obj.Length,
					"easetype", iTween.EaseType.easeInOutExpo));

			iTween.MoveTo(targetToys[selectIndex],
				iTween.Hash("position", targetPass[selectIndex].Obj[count], "time",
					moveTimeToys[selectIndex] / targetPass[selectIndex].Obj.Length,
					"easetype", iTween.EaseType.linear, "oncomplete", "EndSuccess",
					 "oncompletetarget", gameObject));
		}
	}

	/// <summary>
	/// Stops the camera follow, hides the move effect and returns the toy to loop 0. The camera
	/// swap back waits cameraChangeTime, while the Clear dialog shows at once.
	/// </summary>
	private void EndSuccess()
	{
		isMoveCamera = false;
		targetToys[selectIndex].transform.FindChild ("eff_move").gameObject.SetActive(false);
		targetToys[selectIndex].GetComponent<ActorChar>().LoopAction(0, false);
		Invoke("EndPass", cameraChangeTime);
		// Range(6, 9) yields 6, 7 or 8, so Clear01, Clear02 or Clear03 is chosen.
		ActiveDialog((SCENE_TYPE)(UnityEngine.Random.Range( 6, 9)));
	}

	private void EndPass()
	{
		cameraToys[selectIndex + 1].SetActive(false);
		cameraToys[0].SetActive(true);
	}

	/// <summary>
	/// Is the active touch wait.
	/// </summary>
	/// <param name="isAcitve">If set to <c>true</c> is acitve.</param>
	public void IsActiveTouchWait( bool isAcitve)
	{
		// Turning the cue on or off both clear the idle timer.
		ResetWaitTime();
		if( isAcitve == true)
		{
			// Only toys still waiting get their child Pritevio_Touch_Wait_eff shown. Turning off
			// hides it on every toy.
			for(int i=0; i<targetToys.Length; i++)
			{
				if(isWaitTargetToys[i] == true)
				{
					targetToys[i].transform.FindChild ("Pritevio_Touch_Wait_eff").gameObject.SetActive(true);
				}
			}
			StartCoroutine( ActiveEffHand_Touch( 0.01f));
		}
		else
		{
			for(int i=0; i<targetToys.Length; i++)
			{
				targetToys[i].transform.FindChild ("Pritevio_Touch_Wait_eff").gameObject.SetActive(false);
			}
			DeActiveEffHand_Touch();
		}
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

	#region DIALOG MGR

	/// <summary>
	/// Active dialog call from mini game manager 
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="delayTime">Delay time.</param>
	private void ActiveDialog( SCENE_TYPE type, float delayTime)
	{
		// Wraps the immediate overload in a coroutine so it runs after delayTime seconds.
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
		// Start, Success and Clear types become the new sceneType, GameEnd sets TheEnd, and Wait,
		// TheEnd and Non leave it unchanged. Start and Clear also clear isActiveStart, so Update
		// waits for that dialog to close.
		Debug.Log ("ActiveDialog type=" + type);
		isStart_WaitTime = false;
		waitTime = 0f;

		switch( type)
		{
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
			DialogData[(int)type].SetActive( true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
		case SCENE_TYPE.Success04:
			sceneType = type;
			DialogData[(int)type].SetActive( true);			
			break;

		case SCENE_TYPE.Clear01:
		case SCENE_TYPE.Clear02:
		case SCENE_TYPE.Clear03:
		case SCENE_TYPE.Clear04:
			DialogData[(int)type].SetActive( true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
			DialogData[(int)type].SetActive( true);
			break;

		case SCENE_TYPE.GameEnd:
			sceneType = SCENE_TYPE.TheEnd;
			Debug.Log ("Game End~~~~~~~~~~~~~~~");
			DialogData[(int)type].SetActive( true);
			break;

		case SCENE_TYPE.TheEnd:
			Debug.Log ("The End~~~~~~~~~~~~~~~");
			break;

		case SCENE_TYPE.Non:
			break;
		}

		isStart_WaitTime = true;
	 }		
	#endregion


}

/// <summary>
/// Wrapper that lets a per-toy array of transform arrays be edited in the Unity inspector.
/// </summary>
[System.Serializable]
public class SecondStepArray_Transform
{
	public Transform[] Obj;
}

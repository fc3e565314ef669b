/*
 * Runs a two-round stamping game. Game1Start and Game2Start pick round 0 or 1 through selectIndex
 * and enable touch. A touch on Papers[selectIndex] runs SuccessStamp, which blocks input and
 * tweens the stamp down. EndStamped then spawns the impact effect and a heart mark under the card
 * and sends the stamp away. EndHeartMark hides the stamp and re-enables touch. FixedUpdate counts
 * idle time in the Start scenes and opens the Wait01 and then AutoWait dialogs through
 * ActiveDialog.
 */
using System.Collections;
using UnityEngine;

public class GameController_011_c3_game : MonoBehaviour 
{
	/// <summary>
	/// Values are also DialogData indexes: Success01=2, Clear01=3, Clear02=4, Wait01=5, AutoWait=6,
	/// GameEnd=7.
	/// </summary>
	public enum SCENE_TYPE
	{
		Start01			=0,
		Start02			,
		Success01		,
		Clear01			,
		Clear02			,
		Wait01			,
		AutoWait		,
		GameEnd			,
		TheEnd			,
		Non				,
	}

	private const int SUCCESS_MAX		= 3;
	private const float SCALE_RATE		= 1.1f;

	////////////////////////////////////////////////////////////////
	/// public values
	////////////////////////////////////////////////////////////////
	public GameObject[] DialogData;
	/// <summary>
	/// Starts at Non, where no idle time accumulates until a Start scene is set.
	/// </summary>
	public SCENE_TYPE sceneType			= SCENE_TYPE.Non;

	public Camera GameCamera;

	public GameObject EffHandTouch;
	public GameObject EffAppear;

	public GameObject[] Cards;
	public GameObject[] Papers;
	public GameObject[] Stamp;
	public GameObject[] stampHeart;
	public GameObject effstamped;

	public GameObject	cardEndPoint;
	public Transform[]	stampEndPoint;

	/// <summary>
	/// Idle seconds before Wait01 shows; HINT2_WAITTIME counts further idle seconds before
	/// AutoWait.
	/// </summary>
	public float NEXT_WAITTIME			= 10.0f;
	public float HINT2_WAITTIME			= 5f;

	public int swiperCount;
	private bool isSwiperHint			= false; //스와이퍼 블라인드 힌트
	private float waitTime;
	/// <summary>
	/// ActiveDialog clears this while switching and sets it again at its end; the end scenes clear
	/// it every frame.
	/// </summary>
	private bool isStart_WaitTime;

	////////////////////////////////////////////////////////////////
	/// private values
	////////////////////////////////////////////////////////////////
	private bool isInputUser			= false;
	public int SuccessCount				= 0;
	/// <summary>
	/// False while a dialog opened by ActiveDialog is up; Update restores it once that dialog
	/// object is inactive.
	/// </summary>
	private bool isActiveStart			= true;

	private RaycastHit hit;
	private RaycastHit hit2; // 스와이퍼 힌트
	private bool isMove;
	private int selectIndex;


	private void Start()
	{
		isInputUser						= false;
		isActiveStart					= true;

		isStart_WaitTime				= true;

		SuccessCount					= 0;

		isSwiperHint					= false;
		swiperCount						= 0;

		isMove							= false;

		selectIndex						= 0;
	}


	private void Update()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime			= false;
			return;
		}

		switch(sceneType)
		{
			case SCENE_TYPE.Clear01		:
			case SCENE_TYPE.Clear02		:
				// isActiveStart makes this fire once for each dialog shown.
				if(!isActiveStart && !DialogData [(int)sceneType].activeSelf)
				{
					isActiveStart		= true;
				}
				break;

			case SCENE_TYPE.AutoWait		:
				if(!isActiveStart && !DialogData [(int)sceneType].activeSelf)
				{
					isActiveStart		= true;

					SwiperHintStart();
				}
				break;
		}

		CheckTouchInput();
	}


	private void FixedUpdate()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime			= false;
			return;
		}

		if(isStart_WaitTime)
		{
			if(sceneType == SCENE_TYPE.Start01 || sceneType == SCENE_TYPE.Start02)
			{
				// With defaults, Wait01 opens after 10 s idle and sets isSwiperHint. After 5 more
				// seconds AutoWait opens and changes sceneType, which stops this accumulation.
				waitTime			+= Time.fixedDeltaTime;
			}

			if(isSwiperHint == false)
			{
				if(waitTime >= NEXT_WAITTIME)
				{
					switch(sceneType)
					{
						case SCENE_TYPE.Start01		:
						case SCENE_TYPE.Start02		:
							
							ActiveDialog(SCENE_TYPE.Wait01);
							isSwiperHint		= true;

							break;
					}

					// Zeroed whatever the scene, so counting restarts after every check.
					waitTime					= 0f;
				}
			}
			else
			{
				if(waitTime >= HINT2_WAITTIME)
				{
					switch(sceneType)
					{
						case SCENE_TYPE.Start01		:
						case SCENE_TYPE.Start02		:

							ActiveDialog(SCENE_TYPE.AutoWait);
							isSwiperHint		= false;

							break;
					}

					waitTime					= 0f;
				}
			}
		}
	}

	private void CheckTouchInput()
	{
		if(!isInputUser)
		{
			return;
		}

		Ray ray;
		if(SHGameBase.GetTouch(GameCamera, out ray))
		{
			if(Physics.Raycast(ray,out hit))
			{
				// While the game is paused through timeScale 0, hits are ignored.
				if(Time.timeScale == 0)
					return;

				Debug.Log("CheckTouchInput :: Ray hit object="+hit.transform.gameObject);
				// Only the current round's paper counts; SuccessStamp clears isInputUser, so one
				// touch gives one stamp.
				if(hit.transform.gameObject == Papers[selectIndex])
				{
					isMove 					= true;
					SuccessStamp();
				}
			}
		}
		else
		{ 	
			if(isMove && SHGameBase.GetTouchRelease(GameCamera, out ray))
			{
				isMove 					= false;
			}
		}
	}


	private void Game1Start()
	{
		selectIndex						= 0;
		SuccessCount					= 0;
		sceneType						= SCENE_TYPE.Start01;

		ActiveStamp();
	}

	private void Game2Start()
	{
		selectIndex						= 1;
		SuccessCount					= 0;
		sceneType						= SCENE_TYPE.Start02;

		ActiveStamp();
	}

	private void ActiveStamp()
	{
		StartCoroutine(ActiveEffHand_Touch(0.01f));

		isInputUser						= true;
	}

	private	void SuccessStamp()
	{
		//손가락효과 On/Off
		DeActiveEffHand_Touch();

		isInputUser						= false;

		// The stamp starts 0.03 above the hit point and drops onto it over 0.5 s; EndStamped
		// receives this raised position.
		Vector3 pos						= hit.point;
		pos.y							+= 0.03f;

		Stamp[selectIndex].transform.position	= pos;
		Stamp[selectIndex].SetActive(true);

		iTween.MoveTo(Stamp[selectIndex], iTween.Hash("y", pos.y-0.03f, "time", 0.5f, "easetype", iTween.EaseType.linear , "oncomplete", "EndStamped", "oncompleteparams", pos, "oncompletetarget", this.gameObject));
	}

	private	void EndStamped(Vector3 pos)
	{
		(Instantiate(effstamped, Stamp[selectIndex].transform.position, Quaternion.identity) as GameObject).SetActive(true);

		iTween.MoveTo(Stamp[selectIndex], iTween.Hash("position", stampEndPoint[selectIndex].position, "time", 0.5f, "easetype", iTween.EaseType.linear , "oncomplete", "EndHeartMark", "oncompletetarget", this.gameObject));

		
        // The mark sits at hit height + 0.03 + SuccessCount × 0.005; for example, SuccessCount 2
        // lifts it 0.01 more.
        pos.y                           += SuccessCount * 0.005f;
        GameObject mark                 = (Instantiate(stampHeart[selectIndex], pos, Quaternion.identity) as GameObject);

        // Random yaw between 173 and 193 degrees varies each mark; parenting makes it follow the
        // card.
        mark.transform.eulerAngles      = new Vector3(mark.transform.eulerAngles.x, UnityEngine.Random.Range(173f, 193f), mark.transform.eulerAngles.z);
        mark.transform.parent           = Cards[selectIndex].transform;

        mark.SetActive(true);
	}

	private	void EndHeartMark()
	{
		Stamp[selectIndex].SetActive(false);
		
		// Re-enables input, so the round keeps accepting stamps until another call changes the
		// scene.
		ActiveStamp();
	}

	private void SwiperHintStart()
	{
	}

	/// <summary>
	/// Clears the hint state and idle time, then shows or hides the hand effect.
	/// </summary>
	public void IsActiveTouchWait(bool isAcitve)
	{
		isSwiperHint						= false;
		ResetWaitTime();

		if(isAcitve)
		{
			StartCoroutine(ActiveEffHand_Touch(0.01f));
		}
		else
		{
			DeActiveEffHand_Touch();
		}
	}


	void ResetWaitTime()
	{
		waitTime							= 0f;
	}


	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);

		Debug.Log("EffHandTouch Enable");
		if (EffHandTouch != null )
		{
			EffHandTouch.SetActive (true);
			// Input returns only after the delay and only if the effect exists.
			isInputUser						= true;
		}
	}

	public void DeActiveEffHand_Touch()
	{
		if (EffHandTouch != null && EffHandTouch.activeSelf)
		{
			Debug.Log("EffHandTouch Disable");
			EffHandTouch.SetActive (false);
		}
	}

	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}

	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);

		ActiveDialog(type);
	}

	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type="+type);

		// Idle counting is paused and zeroed during the switch and resumed at the end for every
		// type.
		isStart_WaitTime				= false;
		waitTime						= 0;

		switch (type)
		{
			case SCENE_TYPE.Start01				:
			case SCENE_TYPE.Start02				:

				isActiveStart				= false;
				sceneType					= type;

				break;

			case SCENE_TYPE.Success01		:
				DialogData [(int)type].SetActive(true);

				break;

			case SCENE_TYPE.Clear01				:
			case SCENE_TYPE.Clear02				:
				DialogData [(int)type].SetActive(true);

				isActiveStart				= false;
				sceneType					= type;

				break;

			case SCENE_TYPE.Wait01			:
				DialogData [(int)type].SetActive(true);

				break;

			case SCENE_TYPE.AutoWait		:
				DeActiveEffHand_Touch();
				isInputUser					= false;

				// Blocks touch and hides the hand effect while the AutoWait dialog is up.
				IsActiveTouchWait(false);
				DialogData [(int)type].SetActive(true);

				isActiveStart				= false;
				sceneType					= type;

				break;

			case SCENE_TYPE.GameEnd			:
				// Records TheEnd while showing the GameEnd dialog, so Update and FixedUpdate
				// return early from then on.
				sceneType					= SCENE_TYPE.TheEnd;
				DialogData [(int)type].SetActive(true);
				break;

			case SCENE_TYPE.TheEnd			:
				Debug.Log("Game End~~~~~~~~~~~~~~~");
				break;
		}

		isStart_WaitTime				= true;
	}
}

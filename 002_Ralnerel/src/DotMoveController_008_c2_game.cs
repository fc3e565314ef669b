/*
 * Drives a dot-drawing sequence. A brush hops above each MoveObject in turn and reveals it. All
 * objects are then released to wander, and after a set time they are tweened one by one to their
 * end points before a finishing line fades in. Separately, ActiveDialog shows the dialog indexed
 * by a SCENE_TYPE and restarts a 10-second idle timer that FixedUpdate counts, showing the Wait01
 * dialog when Question01 runs out of time. Both the dot sequence and the dialog timer halt once
 * sceneType is GameEnd or TheEnd.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 点移動コントローラー.
/// </summary>
public class DotMoveController_008_c2_game : MonoBehaviour
{
	/// <summary>
	/// Ordinals double as indexes into DialogData, so that array needs an element at the position
	/// of every type passed to ActiveDialog; for example, GameEnd reads element 9.
	/// </summary>
	public enum SCENE_TYPE
	{
		Start01,
		Question01,
		Question02,
		Success01,
		Success02,
		Success03,
		Fail01,
		Fail02,
		Wait01,
		GameEnd,
		TheEnd,
		Non,
	}
	
	/// <summary>
	/// Only ActiveDialog changes this, and only for Start, Question, Success and GameEnd types;
	/// Fail and Wait dialogs leave it as it was.
	/// </summary>
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	
	private const float NEXT_WAITTIME = 10f;			//NEXT待機時間
	private const int SUCCESS_MAX     = 3;				//成功回数MAX.
	private const float SCALE_RATE    = 1.1f;			//画像スケール拡縮レート.
	
	public  GameObject[]    DialogData;					//ダイアログデータ.
	public  Camera          GameCamera;					//カメラ.

	public  GameObject      EffHandTouch;				//指のエフェクト（Touch）.

	public  AudioSource     sndDotAppear;				//オブジェクト時のSE.
	public  AudioSource     sndComplete;				//正解音.

	public  GameObject      Brush;						//筆.
	public  float           brushGapY = 3.5f;			//筆のY軸間隔.

	public  GameObject      completeLine;				//線.

	public  GameObject[]      MoveObjects;				//移動オブジェクト.
	public  Transform[]       MoveObject_EndPoints;		//移動オブジェクトの終了地点.
	public  float             moveObject_CreateTime = 1f;//移動オブジェクト作成時間.
	public  float             moveObject_MoveTime   = 20f;//移動オブジェクト移動時間.
	public  float             moveObject_StopTime        = 1f;//移動オブジェクト停止時間.
	public  bool              isCreateObject;			//オブジェクトの作成開始.
	public  bool              isStopObject;				//オブジェクトの停止開始.
	private float             createTime;				//作成時間.
	private float             stopTime;					//停止時間.
	private int               moveObject_Count;			//移動オブジェクトの個数.

	/// <summary>
	/// Seconds counted in FixedUpdate while isStart_WaitTime is set; counting starts at Start,
	/// because that flag begins true.
	/// </summary>
	private float waitTime;								//作業待機時間.
	private bool  isStart_WaitTime;						//待機時間開始

	private bool isInputUser;

	private int       SuccessCount;						//成功回数.

	/// <summary>
	/// False while a scene dialog is open; Update sets it back once that dialog's GameObject has
	/// been deactivated.
	/// </summary>
	private bool      isActiveStart;						//起動中のフラグ

	private RaycastHit hit;
	private RaycastHit hit2;

	private bool      isMove;							//移動中のフラグ

	//------------------------------------------------------------------.
	void Start ()
	{
		isInputUser     = false;

		isActiveStart     = true;

		isStart_WaitTime  = true;

		SuccessCount      = 0;

		SetMoveObject();
	}

	//------------------------------------------------------------------.
	void Update ()
	{
		// Returning here also skips CreateMoveObject and StopMoveObject, freezing the dot sequence
		// once the game has ended.
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime  = false;
			return;
		}

		switch (sceneType)
		{
		case SCENE_TYPE.Start01:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
			}
			break;
		case SCENE_TYPE.Question01:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				// Touch input is enabled only after the question dialog has been closed.
				isActiveStart = true;
				isInputUser   = true;
			}
			break;
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
			}
			break;
		}

		// These run after the switch for every scene, so the dot sequence keeps going while a
		// dialog is open.
		CreateMoveObject();
		StopMoveObject();
	}

	//------------------------------------------------------------------.
	void FixedUpdate()
	{
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime  = false;
			return;
		}

		if (isStart_WaitTime)
		{
			waitTime += Time.fixedDeltaTime;
			if(waitTime >= NEXT_WAITTIME)
			{
				switch (sceneType)
				{
				// Wait01 leaves sceneType unchanged, so the wait dialog is shown again every 10
				// seconds until another dialog changes the scene.
				case SCENE_TYPE.Question01:		//1問で時間切れ.
					ActiveDialog(SCENE_TYPE.Wait01);
					break;
				}
				waitTime = 0;
			}
		}
	}

	//--------------------------------------------------------------------------------.
	//タッチ入力.
	private void CheckTouchInput()
	{
		if(isInputUser == false)
			return;

		if(Input.GetMouseButtonDown(0))
		{
			Ray ray=GameCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{						
				// Clicks that land while timeScale is 0 are ignored.
				if(Time.timeScale==0)
					return;

				if(hit.transform.gameObject.CompareTag("TargetPoint"))
				{
					// One correct hit turns input off until a Question01 dialog is opened and
					// closed again.
					isInputUser = false;

				}
				else
				{
					//間違いの場合.
				}
			}
		}
	}

	//------------------------------------------------------------------------------.
	//移動オブジェクトのセット.
	private void SetMoveObject()
	{
		// Hides every object and arms the timer, so the first brush hop starts
		// moveObject_CreateTime seconds after Start.
		for(int i = 0; i < MoveObjects.Length; i++)
		{
			MoveObjects[i].SetActive(false);
		}

		moveObject_Count = 0;

		createTime  = moveObject_CreateTime;
		isCreateObject = true;
	}

	//------------------------------------------------------------------------------.
	//移動オブジェクトの生成.
	private void CreateMoveObject()
	{
		if(isCreateObject)
		{
			createTime -= Time.deltaTime;
			// The brush is tweened above the next hidden object. The count only rises in
			// ActvieMoveObject, 0.5 s later (0.3 s tween plus 0.2 s delay), so the interval must
			// exceed that or the same index is targeted twice.
			if(createTime <= 0)
			{
				if(moveObject_Count < MoveObjects.Length)
				{
					Vector3 vec = MoveObjects[moveObject_Count].transform.position;
					vec.y += brushGapY;
					
					iTween.MoveTo(Brush, iTween.Hash(
						"position"		 , vec					       , 
						"time"           , 0.3f        , 
						"easetype"       , iTween.EaseType.easeInOutExpo       ,
						"oncomplete"	 , "MoveEndBrush"		 , 
						"oncompleteparams"	,  moveObject_Count           ,
						"oncompletetarget", gameObject));
				}

				createTime = moveObject_CreateTime;

				// Example with 3 objects and a 1 s interval: hops start at 1, 2 and 3 s, the count
				// reaches 3 near 3.5 s, and the 4 s tick hides the brush and releases every
				// DotMove_008 for moveObject_MoveTime seconds.
				if(moveObject_Count == MoveObjects.Length)
				{
					Brush.SetActive(false);
					isCreateObject = false;

					stopTime   = moveObject_MoveTime;
					isStopObject   = true;

					for(int i = 0; i < MoveObjects.Length; i++)
					{
						MoveObjects[i].GetComponent<DotMove_008>().isProcessBlock = false;
						if(MoveObjects[i].transform.childCount > 0)
						{
							// Child 0 is shown while the dot wanders; DotMove_008.MoveEnd hides it
							// again when the dot reaches its end point.
							MoveObjects[i].transform.GetChild(0).gameObject.SetActive(true);
						}
					}
				}
			}
		}
	}

	// オブジェクト移動後.
	private void MoveEndBrush(int index)
	{
		// iTween calls this when the brush arrives, passing the object index through
		// oncompleteparams.
		Brush.GetComponentInChildren<ActorChar>().Action(0, false, null);
		StartCoroutine(ActvieMoveObject(0.2f, index));
	}

	//--
	IEnumerator ActvieMoveObject(float delay, int index)
	{
		yield return new WaitForSeconds(delay);

		sndDotAppear.Play();
		MoveObjects[index].SetActive(true);
		// Raising the count here lets the next creation tick target the following object and, at
		// the last one, end creation.
		moveObject_Count++;

		Brush.GetComponentInChildren<ActorChar>().Action(1, false, null);
	}

	//------------------------------------------------------------------------------.
	//移動オブジェクトの停止.
	private void StopMoveObject()
	{
		if(isStopObject)
		{
			stopTime -= Time.deltaTime;
			if(stopTime <= 0)
			{
				// Cleared before the coroutine starts, so the return sequence is launched only
				// once.
				isStopObject = false;
				StartCoroutine(ActiveStopObect());
			}
		}
	}

	//--
	IEnumerator ActiveStopObect()
	{
		int i = 0;
		
		while( i < MoveObjects.Length)
		{
			// MoveObject_EndPoints is read by the same index, so it needs at least as many entries
			// as MoveObjects; each dot is sent moveObject_StopTime seconds after the previous one.
			MoveObjects[i].GetComponent<DotMove_008>().MoveOriginalPos(MoveObject_EndPoints[i].position);
			yield return new WaitForSeconds(moveObject_StopTime);
			i++;
		}

		yield return new WaitForSeconds(1);

		sndComplete.Play();

		// The line's alpha is tweened to 1 over one second from whatever alpha it starts with.
		completeLine.SetActive(true);
		iTween.ColorTo(completeLine, iTween.Hash("a", 1f, "time", 1f, "includechildren", false));
	}

	//------------------------------------------------------------------.
	//タッチの指のエフェクトのアクティブ.
	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log("EffHandTouch Enable");

		// The null check lets a scene leave the hand effect unassigned.
		if(EffHandTouch != null)
		{
			EffHandTouch.SetActive(true);
		}
	}

	public void DeActiveEffHand_Touch()
	{
		if(EffHandTouch != null)
		{
			if(EffHandTouch.activeSelf == true)
			{
			    Debug.Log("EffHandTouch Disable");
				EffHandTouch.SetActive(false);
			}
		}
	}

	//--------------------------------------------------------------------------------------------------.
	//ダイアログのアクティブ.
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		// Delayed overload: a coroutine waits delayTime seconds and then calls the immediate
		// ActiveDialog.
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	//--
	IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}

	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type=" + type);

		// The timer is stopped and zeroed here and restarted at the end, so every dialog gets a
		// fresh 10-second window.
		isStart_WaitTime = false;
		waitTime = 0;

		switch(type)
		{
		case SCENE_TYPE.Start01:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			//---
			sceneType = type;
			//---
			break;
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			//---
			sceneType = type;
			//---
			break;
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			//---
			sceneType = type;
			//---
			break;
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.Wait01:
			DialogData[(int)type].SetActive(true);
			break;
		// sceneType becomes TheEnd rather than GameEnd, but both make Update and FixedUpdate
		// return early; the dialog shown is still the one at the GameEnd index.
		case SCENE_TYPE.GameEnd:
			//---
			sceneType = SCENE_TYPE.TheEnd;
			//---
			DialogData[(int)type].SetActive(true);
			break;
		// TheEnd and Non show no dialog, yet the wait timer below is still restarted.
		case SCENE_TYPE.TheEnd:
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
		case SCENE_TYPE.Non:
			break;
		}

		isStart_WaitTime = true;
	}

	//--
	private void ResetWaitTime()
	{
		waitTime = 0;
	}
}

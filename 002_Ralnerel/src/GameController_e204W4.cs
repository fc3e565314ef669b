/*
 * Runs a gear puzzle with four columns, M, N, O and P. Each column has an upper and a lower gear,
 * one of which starts dark, and the matching UI piece must be dropped on the dark one. initState
 * randomly picks which gear of each column is missing. The myTouchController overrides then handle
 * play: touchBegan picks up a UI piece, drag pulses it near any dark gear, and dragAndDropAction
 * either completes the column or sends the piece home through returnObjAction. An idle timer
 * (isStop, stime, waitTime) shows wait dialogs, and after four successful drops
 * delayAfterStopSound plays the finish sequence.
 */
using UnityEngine;
using System.Collections;

public class GameController_e204W4 : myTouchController {
	public GameObject[] Gear_Upper;     //톱니바퀴
	public GameObject[] Gear_Lower;
	public GameObject[] DarkGear_Upper;	//톱니바퀴 어두운거
	public GameObject[] DarkGear_Lower;
	public GameObject[] UIGear_Upper;	//UI에 존재하는 톱니바퀴
	public GameObject[] UIGear_Lower;
	/// <summary>
	/// isSpinAble is true only for gears that are present. When a column is completed, both of its
	/// gears are told to StartSpin.
	/// </summary>
	public GearSpiner[] SpinGear_Upper;
	public GearSpiner[] SpinGear_Lower;
	/// <summary>
	/// Every gear is set to a 360 spin in the finish sequence.
	/// </summary>
	public GearSpiner[] AllSpinGear;
	/// <summary>
	/// Hidden in Start, then revealed at the end sliding to z = 0.
	/// </summary>
	public GameObject[] gimick_Gear;	//완성된 도라에몽

	/// <summary>
	/// Home positions for UI pieces, indexed by the letters M..P as 0..3.
	/// </summary>
	public Transform[] UI_OriginPos;	//UI로 돌아가는 위치
	/// <summary>
	/// A drop onto nothing below this height returns the piece silently. Above it, the drop counts
	/// as a failure.
	/// </summary>
	public Transform Pos_Guide;

	public GameObject Dialog_Start;
	public GameObject[] Dialog_SuccessReaction;
	public GameObject[] Dialog_CorrectUpperCase;
	public GameObject[] Dialog_CorrectLowerCase;
	public GameObject[] Dialog_Fail;
	public GameObject Dialog_End;
	public AudioSource Snd_UiTouch;//비주얼 사운드
	public AudioSource Snd_fail;//비주얼 사운드
	public AudioSource Snd_Success;//비주얼 사운드
	public AudioSource Snd_GearSpin;//비주얼 사운드
	public AudioSource Snd_GearEnd;//비주얼 사운드

	public GameObject[] Eff_Touch;
	public GameObject UI_Panal;
	public GameObject Pos_UIEnd;
	public GameObject GuideHand;

	// Use this for initialization
	void Start () {	
		AutoEnabler = false; //드래그드롭이므로 
		foreach(GameObject Gimick in gimick_Gear)
		{
			Gimick.renderer.enabled = false;
		}
		Dialog_Start.SetActive(true);
		initState();
	}

	/// <summary>
	/// GearMap[i] true means the upper gear of column i is missing: the dark upper gear, real lower
	/// gear and upper UI piece are shown, and only the lower gear may spin. False is the mirror
	/// case, so each column has exactly one missing gear and one matching UI piece.
	/// </summary>
	void initState()
	{
		GearMap = new bool[4];
		for(int i=0;i<GearMap.Length;i++)
		{
			// Range(0,2) yields 0 or 1, and convertBoolToInt maps 0 to true, so each column is
			// upper-missing with even odds.
			GearMap[i] = convertBoolToInt(Random.Range(0,2));
			Debug.Log(GearMap[i]);
		}
				
		for(int i=0;i<GearMap.Length;i++)
		{
			if(GearMap[i])
			{
				DarkGear_Upper[i].SetActive(true);
				Gear_Upper[i].SetActive(false);
				DarkGear_Lower[i].SetActive(false);
				Gear_Lower[i].SetActive(true);
				UIGear_Upper[i].SetActive(true);
				UIGear_Lower[i].SetActive(false);
				SpinGear_Upper[i].isSpinAble = false;
				SpinGear_Lower[i].isSpinAble = true;
				continue;
			}
			
			DarkGear_Upper[i].SetActive(false);
			Gear_Upper[i].SetActive(true);
			DarkGear_Lower[i].SetActive(true);
			Gear_Lower[i].SetActive(false);
			UIGear_Upper[i].SetActive(false);
			UIGear_Lower[i].SetActive(true);
			SpinGear_Upper[i].isSpinAble = true;
			SpinGear_Lower[i].isSpinAble = false;
		}
	}

	/// <summary>
	/// Returns a bool despite its name: true for 0 and false for any other value.
	/// </summary>
	bool convertBoolToInt(int val)
	{
		if(val == 0)
			return true;
		else
			return false;
	}

	// 힌트 처리
	public override void touchBegan(GameObject touchTarget)
	{
		// Any touch stops the idle timer. A non-UI touch restarts it after 1 s, while a picked-up
		// piece restarts it when the drop is handled.
		if(touchTarget != null)
		{
			timerStop();

			// A name starting with UI_ marks a pick-up piece. It is stored in CurTouchTarget and
			// grows to 1.05, and its collider stays off until returnEndAction turns it back on.
			if(touchTarget.name.Split('_')[0].Equals("UI"))
			{
				GuideHand.SetActive(false);
				CurTouchTarget = touchTarget;
				OriginPos = touchTarget.transform.position;
				touchTarget.collider.enabled = false;
				ObjDragMode = true;
				iTween.ScaleTo(CurTouchTarget,iTween.Hash("x",1.05f,
							"y",1.05f,
							"z",1.05f,
							"time",0.5f,
							"delay",0.0f,
							"looptype",iTween.LoopType.none,
							"easeType",iTween.EaseType.easeOutElastic));

			}
			else
			{
				ObjDragMode = false;
				StartCoroutine(delayAfterWaitTouch(1));
			}

			// 소리 재생 및 비주얼 재생
			string[] split = touchTarget.name.Split('_');
			int splitCount = touchTarget.name.Split('_').Length;
			// The last name part is a letter. For example, a name ending in _n gives index 1 and
			// the lower-case dialog, and any other ending also falls to index 0 and the lower-case
			// dialog. This runs for non-UI touches too.
			int splitIndex = ConvertNameToIndex(split[splitCount-1]);
			
			if(IsUpperCase(split[splitCount-1]))
			{
				Dialog_CorrectUpperCase[splitIndex].SetActive(true);
			}
			else
			{
				Dialog_CorrectLowerCase[splitIndex].SetActive(true);
			}
			
			// Hides this column's touch hint. returnEndAction shows it again if the piece comes
			// back.
			Eff_Touch[splitIndex].SetActive(false);
			
			Snd_UiTouch.Play();
		}
	}
	
	/// <summary>
	/// Counts the dark gears still shown whose XY distance to the dragged piece is at most 0.3. Z
	/// is dropped by the Vector2 conversion, and any dark gear counts, matching or not.
	/// </summary>
	public override void drag(GameObject dragTarget)
	{
		// READY 된후 가까운 + 어두운 기어 와 위치 비교하여 다른거 처리 처리
		// 에니메이션 효과
		for(int i=0;i<8;++i)
		{
			if(i < 4)
			{
				if(DarkGear_Upper[i].activeSelf)
				{
					float dis = Vector2.Distance(dragTarget.transform.position,DarkGear_Upper[i].transform.position);
					if(dis <= 0.3f)
					{
						boolieanCount++;
					}
					else
					{
						boolieanCount = boolieanCount;
					}
				}
				else
					boolieanCount = boolieanCount;
			}
			else
			{
				if(DarkGear_Lower[i - 4].activeSelf)
				{
					
					float dis = Vector2.Distance(dragTarget.transform.position,DarkGear_Lower[i - 4].transform.position);
					if(dis <= 0.3f)
					{
						boolieanCount++;
					}
					else
					{
						boolieanCount = boolieanCount;
					}
				}
				else
					boolieanCount = boolieanCount;
			}
		}

		// Near a dark gear, the piece is set to 0.8 and ping-pongs to 1.0 under the tween name
		// myScale. positionAction makes this start once per approach rather than on every drag
		// call.
		if(boolieanCount != 0)
		{
			onAction = true;

			if(!positionAction)
			{
				positionAction=true;
				dragTarget.transform.localScale = new Vector3(0.8f,0.8f,0.8f);  
				iTween.ScaleTo(dragTarget,iTween.Hash("name","myScale",
				                                      "x",1.0f,
				                                      "y",1.0f,
				                                      "z",1.0f,
				                                      "time",0.3f ,
				                                      "looptype",iTween.LoopType.pingPong,
				                                      "easetype",iTween.EaseType.easeOutExpo,
				                                      "onstart","reactionSoundPlay",
				                                      "onstarttarget",this.gameObject));   
			}
		}
		else
		{
			// Moving away clears the latch, stops myScale and eases back to 0.8.
			positionAction = false;
			onAction = false;
			iTween.StopByName(dragTarget, "myScale");
			iTween.ScaleTo(dragTarget,iTween.Hash("x",0.8f,
			                                      "y",0.8f,
			                                      "z",0.8f,
			                                      "time",0.3f ,
			                                      "looptype",iTween.LoopType.none,
			                                      "easetype",iTween.EaseType.easeOutExpo));
			//스케일 축소
		}
		// boolieanCount is a field used as a per-call counter, so it must be zeroed here.
		boolieanCount = 0;
	}
	
	/// <summary>
	/// selectedTarget is the object under the drop. A match needs its third name part to be dark
	/// and its fourth to equal the carried piece's fourth part exactly. Since letter case marks
	/// upper or lower, a piece ending in n fits only the dark gear ending in n. Any other target or
	/// mismatch sends the piece home with a failure.
	/// </summary>
	public override void dragAndDropAction(GameObject selectedTarget)
	{
		// READY
		// 바퀴 위치에 놓았을때 DARK가 활성화 되어 있을경우
		if(selectedTarget != null)
		{
			if(selectedTarget.name.Split('_')[2].Equals("dark"))
			{
				string[] target1 = selectedTarget.name.Split('_');
				string[] target2 = CurTouchTarget.name.Split('_');

				if(target2[3].Equals(target1[3]))
				{
					int curIndex = ConvertNameToIndex(target2[3]);

					if(IsUpperCase(target2[3]))
					{
						// Swaps the dark gear for the real one and spins both gears of the column.
						DarkGear_Upper[curIndex].SetActive(false);
						Gear_Upper[curIndex].SetActive(true);
						SpinGear_Upper[curIndex].isSpinAble = true;
						SpinGear_Upper[curIndex].StartSpin();
						SpinGear_Lower[curIndex].StartSpin();
					}
					else
					{
						DarkGear_Lower[curIndex].SetActive(false);
						Gear_Lower[curIndex].SetActive(true);
						SpinGear_Lower[curIndex].isSpinAble = true;
						SpinGear_Upper[curIndex].StartSpin();
						SpinGear_Lower[curIndex].StartSpin();
					}

					// The piece is used up, and touch stays off until delayAfterStopSound turns it
					// back on 2 s later.
					Destroy(CurTouchTarget);
					touchEnable = false;

					bool up;

					int repeatNum = Random.Range(0,Dialog_SuccessReaction.Length);
					Dialog_SuccessReaction[repeatNum].SetActive(true);
					Snd_Success.Play();
					Snd_GearSpin.Play();
					Snd_GearEnd.Play();

					clearCount++;

					// Four drops, one per column, finish the puzzle, so the idle timer stays
					// stopped instead of restarting.
					if(clearCount >= 4)
					{
						timerStop();
					}
					else
					{
						StartCoroutine(delayAfterWaitTouch(1));
					}

					// The coroutine runs until its first yield right away, so on the fourth clear
					// the UI panel starts sliding off at once.
					StartCoroutine(delayAfterStopSound());
				}
				else
				{
					//returnOriginPos
					Debug.Log("1");
					returnObjAction(0);
				}
			}
			else
			{
				//returnOriginPos
				Debug.Log("2");
				returnObjAction(0);
			}
		}
		else
		{
			// When the drop lands on nothing, below Pos_Guide the piece returns without the
			// failure dialog (type 1).
			if(CurTouchTarget.transform.position.y < Pos_Guide.position.y)
			{
				//returnOriginPos
				Debug.Log("3");
				returnObjAction(1);
			}
			else
				returnObjAction(0);
		}
	}
	//AI
	public override void update()
	{
		// While the timer runs, shows Dialogs_Wait[0] or [1] every waitTime seconds and restarts
		// the count each time.
		if(!isStop)
		{
			stime += Time.deltaTime;
			if(stime >= waitTime)
			{
				int idx = Random.Range(0,2);
				Dialogs_Wait[idx].SetActive(true);
				stime = 0f;
			}
		}
	}


	/// <summary>
	/// Timeline after a success: at 2 s the end sound stops and touch returns. On the final clear,
	/// Dialog_End appears at 2.5 s, every gear is set to a 360 spin at 3 s, and gimick_Gear is
	/// revealed at 3.5 s, sliding to z = 0 over 1.5 s.
	/// </summary>
	IEnumerator delayAfterStopSound(){
		if(clearCount >= 4)
		{
			iTween.MoveTo(UI_Panal, iTween.Hash("position",Pos_UIEnd.transform.position ,
			                                    "time",0.5f ,
			                                    "delay",0f ,
			                                    "looptype",iTween.LoopType.none,
			                                    "easeType",iTween.EaseType.linear));
		}

		yield return new WaitForSeconds(2);
		Snd_GearEnd.Stop();
		touchEnable = true;
		
		if(clearCount >= 4)
		{
			yield return new WaitForSeconds(0.5f);
			Dialog_End.SetActive(true);

			yield return new WaitForSeconds(0.5f);
			SpinGear_Lower[0].amountZVal = 360;

			Snd_GearEnd.loop= true;

			foreach(GearSpiner gear in AllSpinGear)
			{
				gear.amountZVal = 360;
				gear.StartSpin();
			}

			yield return new WaitForSeconds(0.5f);

			foreach(GameObject obj in gimick_Gear)
			{
				obj.renderer.enabled = true;
				iTween.MoveTo(obj, iTween.Hash("z",0 ,
				                               "time",1.5f ,
				                               "delay",0f ,
				                               "looptype",iTween.LoopType.none,
				                               "easeType",iTween.EaseType.easeOutExpo));
			}
		}
	}

	/// <summary>
	/// Only M, N, O and P count as upper. Lower-case letters and any other string give false.
	/// </summary>
	bool IsUpperCase(string _case)
	{
		if(_case == "M" || _case == "N" || _case == "O" || _case == "P")
		{
			return true;
		}
		else if(_case == "m" || _case == "n" || _case == "o" || _case == "p")
		{
			return false;
		}
		
		return false;
	}
	
	/// <summary>
	/// Maps M..P, in either case, to 0..3. Anything else falls back to 0.
	/// </summary>
	int ConvertNameToIndex(string name)
	{
		if(name == "M" || name == "m")
		{
			return 0;
		}
		else if(name == "N" || name == "n")
		{
			return 1;
		}
		else if(name == "O" || name == "o")
		{
			return 2;
		}
		else if(name == "P" || name == "p")
		{
			return 3;
		}
		
		return 0;
	}

	/// <summary>
	/// Type 0 plays a random failure dialog and sound, and any other type returns quietly. In both
	/// cases the idle timer restarts after 1.5 s, and the carried piece, if any, stops its tweens,
	/// resets to 0.8 and moves home.
	/// </summary>
	void returnObjAction(int type)
	{
		StartCoroutine(delayAfterWaitTouch(1.5f));

		if(CurTouchTarget != null)
		{
			// 실패 처리
			int randNum = Random.Range(0,Dialog_Fail.Length);
			if(type == 0)
			{
				Dialog_Fail[randNum].SetActive(true);
				Snd_fail.Play();
			}
			
			iTween.Stop(CurTouchTarget);
			CurTouchTarget.transform.localScale = new Vector3(0.8f,0.8f,0.8f); 

			GameObject returningTarget = CurTouchTarget;
			// The fourth name part picks the home slot, so a fourth part of O returns to
			// UI_OriginPos[2]. Speed is in units per second, so the trip time depends on distance.
			int uiIndex = ConvertNameToIndex(CurTouchTarget.name.Split('_')[3]);
			
			// 원래 자리로 돌아감
			iTween.MoveTo(CurTouchTarget, iTween.Hash("position",UI_OriginPos[uiIndex] ,
			                                          "speed",5.9f,
			                                          "delay",0f ,
			                                          "looptype",iTween.LoopType.none,
			                                          "easeType",iTween.EaseType.linear,
			                                          "oncomplete","returnEndAction",
			                                          "oncompletetarget",this.gameObject,
			                                          "oncompleteParams",returningTarget));
		}
	}

	/// <summary>
	/// Called by the move tween once the piece is home. It makes the piece pickable again and shows
	/// its column's touch hint.
	/// </summary>
	void returnEndAction(GameObject target)
	{
		target.collider.enabled = true;
		int targetIdx = ConvertNameToIndex(CurTouchTarget.name.Split('_')[3]);
		Eff_Touch[targetIdx].SetActive(true);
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

	IEnumerator delayAfterWaitTouch(float delay)
	{
		yield return new WaitForSeconds(delay);
		timerStart();
	}

	// 완성된 기어(MNOP)들 체크
	bool[] GearMap;

	/// <summary>
	/// The UI piece being carried. It is set in touchBegan and read after drops and in
	/// returnEndAction.
	/// </summary>
	GameObject CurTouchTarget;
	Vector3 OriginPos;
	
	/// <summary>
	/// Count of successful drops. Four ends the puzzle.
	/// </summary>
	int clearCount;

	//if stop times and touch time
	bool isStop;
	/// <summary>
	/// Seconds since the idle timer started. update compares this with waitTime.
	/// </summary>
	float stime;
	public float waitTime;
	public GameObject[] Dialogs_Wait;


	// 내부 변수
	bool positionAction;
	bool onAction;
	int boolieanCount;
	public GameObject[] Objs_gimicObj;
}

/*
 * Runs a flower mini-game on a timer. While playing and not paused, Update keeps the flowers shown
 * for WaitTime seconds, hides them, waits ShowDelayTime seconds, then picks a random color pattern
 * and shows them again one by one. A pattern is a number whose digits, minus one, are sent to each
 * flower as a color index. CheckSelect pauses the cycle, finds the flower the selected object
 * belongs to and, on a SuccessCondition match, passes a petal copy to CountManager. GamePlay must
 * then be called for the cycle to go on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;			// List

public class EP233_C1_Controller_Flower : MonoBehaviour
{

	#region Variable

	public GameObject[] FlowerObj;			// 꽃(프리팹)

	public GameObject[] Petals;				// 동그라미
	public string[] CheckConditionArray = new string[]{"blue", "purple", "red", "yellow"};	// Color고정 Array
	/// <summary>
	/// Each digit names a color for the flower at that position. Digit d becomes index d-1, so
	/// "4123" gives flower 0 index 3, flower 1 index 0, and so on. FlowerObj must have no more
	/// entries than a pattern has digits.
	/// </summary>
	public int[]	PatternArray = new int[]{1234, 4123, 3412, 2341, 4321, 1432, 2143, 3214};	// Pattern Array
	public string	strPatternNumber = "0";	// 선택된 Pattern Number String	
	public string 	SuccessCondition = "red";	// 성공하는 색상
	public float		ActionTimeGap = 0.3f;		// 꽃이 하나씩 나타나는 시간 GAP
	public float		WaitTime = 5.0f;		// Flower가 다사라지는 시간
	public float		ShowDelayTime = 2.0f;		// Flower가 다시 나타나기 까지의 시간
	public float 		ShowTouchEffTime = 1.0f;	// Tocuh_Eff가 나오는 시간
	public GameObject	GuideHand;				// 방해 Hand
	public GameObject[]	GuideHands;				// 방해 Hand (숫자 순서대로)
	public int 			SelectIndex;			// 선택된 객체 체크

	public bool			isGuide;				// 가이드 체크
	public bool			isTimeOver;				// 가이드 여부
	public bool			isPlay;					// 게임 플레이 체크
	public bool			isPause;				// 게임 일시정지					
	public bool 		isShow;					// 꽃이 나타나있는지 확인
	public float 		WaitCheckTime;			// 꽃이 사라지는 시간 체크
	public float		ShowDelayTCheckTime;	// 꽃이 나타나는 시간 체크
	public float		fHintWaitTime = 10.0f;	// 힌트가 나오기 까지 대기 시간
	private float 		fWait_Time = 0.1f;		// 대기 시간

	public GameObject	CountManager;			// Count 매니저
	public GameObject 	UIManager;				// Dialog 매니저 변경을 위한 UIManager
	public GameObject	DialogManager;			// Dialog 매니저

	#endregion


	#region 시작

	void Start ()
	{

	}

	#endregion

	#region Update

	/// <summary>
	/// The hint timer runs only while the flowers are shown. In guide mode the flowers are never
	/// hidden automatically.
	/// </summary>
	void Update () {
		if (isPlay && !isPause) {
			if (isShow) {
				if (fWait_Time >= fHintWaitTime) {
					fWait_Time = 0.1f;
					
					DialogManager.SendMessage ("Play_CS_Hints", SendMessageOptions.DontRequireReceiver);
					TimeOver ();
				}
				fWait_Time += Time.deltaTime;

				WaitCheckTime += Time.deltaTime;
				if (WaitCheckTime >= WaitTime && !isGuide) {
					WaitCheckTime = 0f;
					HideFlower ();
				}
			} else {
				ShowDelayTCheckTime += Time.deltaTime;
				if (ShowDelayTCheckTime >= ShowDelayTime) {
					ShowDelayTCheckTime = 0;
					SetFlowerColor ();
					ShowFlower ();
				}
			}
		}
	}

	#endregion

	#region Dialog Manager change

	public void ChangeDialogManager () {
		UIManager.SendMessage("ChangeDialogManager", DialogManager, SendMessageOptions.DontRequireReceiver);
	}

	#endregion

	#region GamePlay
	
	public void PlayGuide () {
		isGuide = true;

		// Guide mode always uses the first pattern, so with 1234 the flowers get indexes 0, 1, 2
		// and 3 in order.
		strPatternNumber = PatternArray[0].ToString();
		for (int i=0; i<FlowerObj.Length; i++) {
			int index = int.Parse(strPatternNumber[i].ToString()) - 1;
			FlowerObj[i].SendMessage ("SetFlowerColor", index.ToString(), SendMessageOptions.DontRequireReceiver);
		}
		ShowFlower();
	}

	public void StopGuide () {
		isGuide = false;
		GameStop();
	}
	
	
	public void GameStart () {
		isPlay = true;
		isPause = false;
		WaitCheckTime = 0;
		// Starting the delay timer at ShowDelayTime makes the first Update show the flowers right
		// away, instead of after one full delay.
		ShowDelayTCheckTime = ShowDelayTime;
	}
	

	public void GameStop () {
		isPlay = false;
		WaitCheckTime = 0;
		ShowDelayTCheckTime = 0;

		StopCoroutine ("ShowFlowerCoroutine");
		HideFlower ();
	}

	public void GamePause () {
		isPause = true;
	}

	public void GamePlay () {
		isPause = false;
	}

	#endregion

	#region 꽃 색상 변경

	public void SetFlowerColor () {
		if (!isShow) {
			int RandNum = Random.Range (0, PatternArray.Length);
			strPatternNumber = PatternArray[RandNum].ToString();
			for (int i=0; i<FlowerObj.Length; i++) {
				int index = int.Parse(strPatternNumber[i].ToString()) - 1;
				FlowerObj [i].SendMessage ("SetFlowerColor", index.ToString(), SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	#endregion
	
	#region 꽃 출현
	
	public void ShowFlower () {
		if (!isShow) {
			isShow = true;
			StartCoroutine ("ShowFlowerCoroutine");
		}
	}
	
	/// <summary>
	/// Reveals the flowers one at a time in random order, ActionTimeGap apart. After a further
	/// ShowTouchEffTime it shows a hand, unless play has been paused by then.
	/// </summary>
	IEnumerator ShowFlowerCoroutine () {
		List<GameObject> FlowerList = new List<GameObject> ();
		FlowerList.AddRange(FlowerObj);

		for (int i=0; i<FlowerObj.Length; i++) {
			int RandFlower = Random.Range (0, FlowerList.Count);
			FlowerList[RandFlower].SendMessage ("ShowFlower", SendMessageOptions.DontRequireReceiver);
			FlowerList.Remove(FlowerList[RandFlower]);

			yield return new WaitForSeconds (ActionTimeGap);
		}
		
		yield return new WaitForSeconds (ShowTouchEffTime);
		if (!isPause) {
			if (isGuide || isTimeOver) {
				ShowGuideHand ();
			} else {
				GuideHand.SetActive(true);
			}
		}
	}

	#endregion

	#region 꽃 숨기기

	public void HideFlower () {
		if (isShow) {
			HideGuideHand();

			for (int i=0; i<FlowerObj.Length; i++) {
				FlowerObj[i].SendMessage ("HideFlower", SendMessageOptions.DontRequireReceiver);
			} 
			isShow = false;
		}
	}

	#endregion

	#region 선택된 Object 검사

	public void CheckSelect (GameObject obj) {
		HideGuideHand();

		if (isShow) {
			// Each selection pauses the show/hide cycle in Update. GamePlay resumes it.
			isPause = true;
			fWait_Time = 0;
			for (int i=0; i<FlowerObj.Length; i++) {
				// The flower is found by checking whether the name of the selected object's
				// grandparent contains the flower's name. The first match wins.
				if (obj.transform.parent.parent.name.Contains (FlowerObj[i].name)) {
					FlowerObj[i].SendMessage ("CheckSelectFlower", SuccessCondition, SendMessageOptions.DontRequireReceiver);
					if (obj.name.Contains(SuccessCondition)) {
						GameObject Obj = Instantiate (Petals[i], Petals[i].transform.position, Petals[i].transform.rotation) as GameObject;
						Obj.SetActive (true);
						
						CountManager.SendMessage ("ShowObject", Obj, SendMessageOptions.DontRequireReceiver);
						isTimeOver = false;
					} else {
						isTimeOver = true;
					}
					break;
				}
			}
		}
	}

	#endregion
	
	#region 선택된 Object Drag 검사
	
	public void CheckDrag (GameObject obj) {
		 fWait_Time = 0;
	}
	
	#endregion

	#region Time Over

	public void TimeOver () {
		isTimeOver = true;
	}

	#endregion


	public void ShowGuideHand () {
		// Activates the numbered hand at the first position whose digit is 3. For pattern 4123
		// that is position 3.
		if (strPatternNumber.Length > 0) {
			for (int i=0; i<strPatternNumber.Length; i++) {
				int index = int.Parse(strPatternNumber[i].ToString()) - 1;
				if (index == 2 && index >= 0) {
					GuideHands[i].SetActive(true);
					break;
				}
			}
		}
	}

	public void HideGuideHand () {
		if (GuideHand.activeSelf) {
			GuideHand.SetActive (false);
		}
		foreach (GameObject hand in GuideHands) {
			hand.SetActive(false);
		}
	}

}

/*
 * Runs a two-area duck hunt. After the guide cut scene and intro tweens, the player taps ducks and
 * uses on-screen buttons to move the camera between the areas. Ducks at indices 0–2 count toward
 * area one and the rest toward area two. A found duck swims along its path, vanishes, and a UI
 * duck appears in the next slot. isTouchEnable gates all input; it is cleared while the camera
 * moves. Ten seconds with no tap show hint effects on active ducks and play a hint voice. Six
 * finds lead through the clear cut scenes to a counting sequence.
 */
using UnityEngine;
using System.Collections;

public class EP221_C2_GameManager : MonoBehaviour
{
	public enum GameState
	{
		Ready,
		Start,
		Stage01,
		Stage02,
		Stage03,
		Clear,
	};
	
	public GameObject TalkPritevio;
	
	public GameObject MainCamera;
	private float fCameraMove_Time = 3;
	
	public Camera UICamera;
	
	public GameObject BackBoard;
	
	public Transform[] Camera_Positions_Array;
	
	public GameObject[] Ducks_Array;
	
	public Transform[] Hide_Ducks_Position;
	public GameObject[] UI_Ducks_Array;
	private int nDuckCountStage01;
	private int nDuckCountStage02;
	
	private bool isTouchEff;
	private bool isTouchEnable;
	
	private GameState GS;
	
	public float fScreenBtnSize=0.4f;
	private float fLeftBtnWidth;
	private float fRightBtnWidth;
	private int nScreenWidth=Screen.width;
	
	private int nFindDuckCount;
	
	public GameObject PritevioObj;
	
	public GameObject BoatWood;
	public Transform BoatLastPosition;
	
	public GameObject LeftBtn;
	public GameObject RightBtn;
	
	public GameObject[] CountNumbers;
	public GameObject Eff_Number;
	
	public EP221_C2_CutSceneManager CutSceneManager;
	private float fAlarm_Time;
	
	public GameObject SE_Duck;
	public GameObject SE_Success;
	public GameObject SE_ShowDuck;
	
	public Transform[] Path_Array;
	
	/// <summary>
	/// Builds a tween path from the x and z of each LcPath form and keeps the duck's current
	/// height, so the duck moves in a flat plane; the path has one point per form.
	/// </summary>
	private Vector3[] GetPath(int nDuckNum, Transform PathParent)
	{
		Vector3[] path = new Vector3[PathParent.gameObject.GetComponent<LcPath>().forms.Length];
		
		if(PathParent.gameObject.GetComponent<LcPath>() != null)
		{
			for(int i=0; i<PathParent.gameObject.GetComponent<LcPath>().forms.Length; i++)
			{
				path[i] = new Vector3(PathParent.gameObject.GetComponent<LcPath>().forms[i].position.x,
				                       Ducks_Array[nDuckNum].gameObject.transform.position.y,
				                       PathParent.gameObject.GetComponent<LcPath>().forms[i].position.z);
			}
		}
		
		return path;
	}

	// Use this for initialization
	void Awake ()
	{
		// Screen edges at mid-height, converted into UI-camera world space; each button is moved
		// in by 0.7 of its collider width so it sits just inside its edge.
		Vector3 screenLeft = UICamera.ScreenToWorldPoint(new Vector3(0, Screen.height*0.5f, 0));
		Vector3 screenRight = UICamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height*0.5f, 0));
		
		LeftBtn.transform.position = new Vector3(screenLeft.x + (LeftBtn.collider.bounds.size.x*0.7f), screenLeft.y, LeftBtn.transform.position.z);
		RightBtn.transform.position = new Vector3(screenRight.x - (RightBtn.collider.bounds.size.x*0.7f), screenRight.y, RightBtn.transform.position.z);
		
		LeftBtn.SetActive(false);
		RightBtn.SetActive(false);
		
		// The board starts 10 units low and ReadyPritevio raises it the same 10 units.
		BackBoard.transform.position = new Vector3(BackBoard.transform.position.x, BackBoard.transform.position.y - 10, BackBoard.transform.position.z);
	}
	
	void Start ()
	{
		BoatWood.GetComponent<EP221_C2_AgentShip>().NavigationOff();
		
		foreach(GameObject duck in Ducks_Array)
		{
			duck.GetComponent<EP221_C2_Duck>().StartDuck();
		}
		
		StartCoroutine("ReadyPritevio");
	}
	
	IEnumerator ReadyPritevio()
	{
		iTween.MoveTo (TalkPritevio, iTween.Hash ("y", TalkPritevio.transform.position.y + 10, "time", 2.0f));
		
		// WaitCoroutine polls until the returned cut scene object deactivates, so this waits for
		// the guide to finish however long it runs.
		yield return StartCoroutine("WaitCoroutine", CutSceneManager.PlayGuide());
		
		yield return new WaitForSeconds(0.5f);
		
		PritevioObj.SetActive(true);
		// The board and the talk object both move 10 units over 2 seconds, and the 2-second wait
		// below lets both finish before play starts.
		iTween.MoveTo (BackBoard, iTween.Hash ("y", BackBoard.transform.position.y + 10, "time", 2.0f));
		iTween.MoveTo (TalkPritevio, iTween.Hash ("y", TalkPritevio.transform.position.y - 10, "time", 2.0f));
		
		yield return new WaitForSeconds(2);
		
		GameStart();
	}
	
	/// <summary>
	/// Play starts in area one, where only the right button, which leads to area two, is offered.
	/// </summary>
	public void GameStart()
	{
		RightBtn.SetActive(true);
		LeftBtn.SetActive(false);
		
		nFindDuckCount = 0;
		
		GS = GameState.Stage01;
		isTouchEnable = true;
		
		PritevioObj.GetComponent<EP221_C2_AgentDLA>().NavigationOn();
	}
	
	/// <summary>
	/// Besides setting the gate, this clears any active hint, so the effects do not linger when
	/// touch is toggled by another caller.
	/// </summary>
	public void SetTouchEnable(bool isTouch)
	{
		// 터치 가능상태의 여부
		isTouchEnable = isTouch;
		
		// 경고효과가 켜져있으면 경고효과 제거
		if(isTouchEff)
		{
			Debug.Log("touch");
			
			isTouchEff = false;
			
			for(int i=0; i<Ducks_Array.Length; i++)
			{
				if(Ducks_Array[i].activeSelf)
				{
					Ducks_Array[i].GetComponent<EP221_C2_Duck>().HideTouchEff();
				}
			}
		}
	}

	void Update ()
	{
		// 씬에서 다른 연출을 보여주지 않고 있으면서, 터치가능 상태일 경우
		if(isTouchEnable)
		{
#region Touch
			if(Input.GetMouseButtonDown(0))
			{
				// 터치 시 경고 시간 초기화
				fAlarm_Time = 0;
				
				// 터치 시 경고 상태 해제
				if(isTouchEff)
				{
					Debug.Log("touch");
					isTouchEff = false;
					
					for(int i=0; i<Ducks_Array.Length; i++)
					{
						if(Ducks_Array[i].activeSelf)
						{
							Ducks_Array[i].GetComponent<EP221_C2_Duck>().HideTouchEff();
						}
					}
				}
			
				Ray rayPoint = UICamera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				GameObject hitObj = null;
				if(Physics.Raycast(rayPoint, out hit, Mathf.Infinity))
				{
					hitObj = hit.collider.gameObject;
					
					// Buttons are recognised by name. A "Right" button acts only in Stage01 and a
					// "Left" one only in Stage02, but any button hit plays the select sound.
					if(hitObj.name.Contains("Button"))
					{
						CutSceneManager.PlaySelectStage();
						
						switch(GS)
						{
						case GameState.Stage01:
							if(hitObj.name.Contains("Right"))
							{
								hitObj.SetActive(false);
								StartCoroutine("MoveCamera", 2);
							}
							break;
							
						case GameState.Stage02:
							if(hitObj.name.Contains("Left"))
							{
								hitObj.SetActive(false);
								StartCoroutine("MoveCamera", 1);
							}
							break;
							
						case GameState.Clear:
							
							break;
						}
					}
				}
			}
#endregion
			
			// The timer only grows while touch is enabled, so cut scenes and camera moves do not
			// count toward the 10-second hint.
			fAlarm_Time += Time.deltaTime;
			
			if(fAlarm_Time >= 10)
			{
				// 경고 시간 초기화
				fAlarm_Time = 0;
				
				// 코치 & 경고효과 보여주기
				isTouchEff = true;
				
				for(int i=0; i<Ducks_Array.Length; i++)
				{
					if(Ducks_Array[i].activeSelf)
					{
						Ducks_Array[i].GetComponent<EP221_C2_Duck>().ShowTouchEff();
					}
				}
				
				// 경고 음성
				switch(GS)
				{
				case GameState.Stage01:
					CutSceneManager.PlayPritevioHint();
					break;
					
				case GameState.Stage02:
					CutSceneManager.PlayBootsHint();
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// nStageNum is 1-based: 1 and 2 use Camera_Positions_Array[0] and [1], and 3 uses [2] and ends
	/// in the clear sequence.
	/// </summary>
	IEnumerator MoveCamera(int nStageNum)
	{
		isTouchEnable = false;
		
		PritevioObj.GetComponent<EP221_C2_AgentDLA>().NavigationOff();
		BoatWood.GetComponent<EP221_C2_AgentShip>().NavigationOff();
		
		// 카메라 위치 이동
		iTween.MoveTo (MainCamera, iTween.Hash ("position", Camera_Positions_Array[nStageNum-1].position, "easetype", iTween.EaseType.easeInOutQuad, "time", fCameraMove_Time));
		iTween.RotateTo (MainCamera, iTween.Hash ("y", Camera_Positions_Array[nStageNum-1].eulerAngles.y, "easetype", iTween.EaseType.easeInOutQuad, "time", fCameraMove_Time));
		
		// 카메라 위치 이동 후 처리
		yield return new WaitForSeconds(fCameraMove_Time+0.5f);
		
		switch(nStageNum)
		{
		case 1:
			GS = GameState.Stage01;
			
			LeftBtn.SetActive(false);
			
			// Input resumes only while fewer than six ducks are found. The way back is offered
			// only if the other area still has ducks left; nDuckCountStage02 at 2 shows RightBtn,
			// at 3 it stays hidden.
			if(nFindDuckCount < 6)
			{
				isTouchEnable = true;
				
				if(nDuckCountStage02 < 3)
				{
					RightBtn.SetActive(true);
				}
				
				PritevioObj.GetComponent<EP221_C2_AgentDLA>().NavigationOn();
			}
			break;
		
		case 2:
			GS = GameState.Stage02;
			
			RightBtn.SetActive(false);
			
			if(nFindDuckCount < 6)
			{
				isTouchEnable = true;
			
				if(nDuckCountStage01 < 3)
				{
					LeftBtn.SetActive(true);
				}
				
				BoatWood.GetComponent<EP221_C2_AgentShip>().NavigationOn();
			}
			else
			{
				// With all six found, arriving in area two waits for the first clear cut scene and
				// then moves on to stage 3.
				yield return StartCoroutine("WaitCoroutine", CutSceneManager.Clear_CutScenes[0]);
				StartCoroutine("MoveCamera", 3);
			}
			break;
			
		case 3:
			GS = GameState.Clear;
			
			RightBtn.SetActive(false);
			LeftBtn.SetActive(false);
			
			yield return StartCoroutine("WaitCoroutine", CutSceneManager.Clear_CutScenes[1]);
			
			StartCoroutine("ClearCoroutine");
			break;
		}
	}
	
	/// <summary>
	/// Matching is by object identity; an object not in Ducks_Array changes nothing. The area count
	/// is raised before the sequence starts, so the area check at its end already includes this
	/// duck.
	/// </summary>
	public void FindTouchDuck(GameObject duck)
	{
		for(int i=0; i<Ducks_Array.Length; i++)
		{
			if(duck == Ducks_Array[i].gameObject)
			{
				// 스테이지 01/02 중 터치한 오리의 숫자를 갯수하기
				if(i < 3)
				{
					nDuckCountStage01++;
				}
				else
				{
					nDuckCountStage02++;
				}
			
				StartCoroutine("FindDuck", i);
				break;
			}
		}
	}
	
	IEnumerator FindDuck(int duckNum)
	{
		// In area one the reaction starts after an extra 1-second delay.
		if(GS == GameState.Stage01)
		{
			yield return new WaitForSeconds(1f);
		}
		
		SE_Success.audio.Play();
		SE_Duck.audio.Play();
		
		Ducks_Array[duckNum].gameObject.GetComponent<EP221_C2_Duck>().FindDuck();
		
		// 오리들이 화면을 벗어날 때까지 쿠션 주기
		yield return new WaitForSeconds(1.2f);
		
		// The duck follows the Path_Array entry with its own index, moving linearly over 2 s,
		// which the 2-second wait below matches.
		iTween.MoveTo (Ducks_Array[duckNum].gameObject, iTween.Hash ("path", GetPath(duckNum, Path_Array[duckNum]), "easetype", iTween.EaseType.linear, "time", 2f));
		
		yield return new WaitForSeconds(2);
		
		// 플레이어 화면(기본 카메라)에서 오리 비활성화
		Ducks_Array[duckNum].gameObject.SetActive(false);
		
		SE_ShowDuck.audio.Play();
		
		// UI 위치에 오리 등장시키기
		UI_Ducks_Array[nFindDuckCount].gameObject.GetComponent<EP221_C2_Duck>().ShowUiDuck();
		
		nFindDuckCount ++;
		
		switch(GS)
		{
		case GameState.Stage01:
			CutSceneManager.PlayPritevioFind(nFindDuckCount);
			break;
			
		case GameState.Stage02:
			CutSceneManager.PlayBootsFind(nFindDuckCount);
			break;
		}
		
		// 최종 미션 성공
		if(nFindDuckCount >= 6)
		{
			yield return new WaitForSeconds(2);
			
			CutSceneManager.PlayClear(0);
			
			if(GS == GameState.Stage01)
			{
				yield return StartCoroutine("MoveCamera", 2);
			
				CutSceneManager.PlayClear(1);

				BoatWood.GetComponent<EP221_C2_AgentShip>().GoPosition(BoatLastPosition);
			}
			else
			{
				yield return StartCoroutine("WaitCoroutine", CutSceneManager.Clear_CutScenes[0]);
			
				CutSceneManager.PlayClear(1);

				BoatWood.GetComponent<EP221_C2_AgentShip>().GoPosition(BoatLastPosition);
				
				GS = GameState.Clear;
				StartCoroutine("MoveCamera", 3);
			}
		}
		// 연출 종료
		else
		{
			isTouchEnable = true;
			
			// Once an area's count reaches 3, the camera moves to the other area on its own;
			// otherwise that area's walker resumes.
			switch(GS)
			{
			case GameState.Stage01:
				if(nDuckCountStage01 >= 3)
				{
					StartCoroutine("MoveCamera", 2);
				}
				else
				{
					PritevioObj.GetComponent<EP221_C2_AgentDLA>().NavigationOn();
				}
				break;
				
			case GameState.Stage02:
				if(nDuckCountStage02 >= 3)
				{
					StartCoroutine("MoveCamera", 1);
				}
				else
				{
					BoatWood.GetComponent<EP221_C2_AgentShip>().NavigationOn();
				}
				break;
				
			case GameState.Clear:
				
				break;
			}
		}
	}
	
	IEnumerator ClearCoroutine()
	{
		// The object returned by PlayClear(2) is waited on, and the count sequence starts half a
		// second after it deactivates.
		yield return StartCoroutine("WaitCoroutine", CutSceneManager.PlayClear(2));
		
		yield return new WaitForSeconds(0.5f);
		
		CutSceneManager.PlayCount();
	}
	
	/// <summary>
	/// strNum is a 1-based number string, so "1" uses CountNumbers[0]. Each call spawns a new
	/// Eff_Number copy there and brings the number in from 0.5 lower while it spins from 90
	/// degrees.
	/// </summary>
	public void ShowCountNumber(string strNum)
	{
		int nNum = int.Parse(strNum);
		
		GameObject eff = Instantiate(Eff_Number, CountNumbers[nNum-1].transform.position, Eff_Number.transform.rotation) as GameObject;
		eff.SetActive(true);
		
		CountNumbers[nNum-1].SetActive(true);
		
		iTween.MoveFrom (CountNumbers[nNum-1], iTween.Hash ("y", CountNumbers[nNum-1].transform.position.y - 0.5f, "time", 0.5f));
		iTween.RotateFrom (CountNumbers[nNum-1], iTween.Hash ("y", 90.0f, "time", 1f));
	}
	
	/// <summary>
	/// Polls once per frame until obj is inactive; if obj is already inactive it returns at once.
	/// </summary>
	IEnumerator WaitCoroutine(GameObject obj)
	{
		while(obj.activeSelf)
		{
			yield return null;
		}
	}
}

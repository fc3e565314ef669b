using UnityEngine;
using System.Collections;

//GoExel Content의 카운트를 셀 수 있는 스크립트
public class CountNumbering : MonoBehaviour {
	//제일 마지막 숫자, 당갈 카운트는 제일 마지막에 이벤트가 일어나니
	public int countMax;
	//카운트가 시작되고 나타내주는 숫자들(Texture나 Mesh가 있는 오브젝트)
	public GameObject[] numberObject;
	//카운트 하면서 실행시켜주는 카운트 사운드
	public GameObject countSound;
	//최댓값
	private int maxCount;
	//현재 카운트
	private int curCount;
	//카운트가 끝나면 실행 시킬 function이 있는 객체
	public GameObject endActionItem;
	//endSceneNum의 변경여부 결정
	public bool isEndSceneMakeIndex = true;
	//카운트 끝나고 action Start를 시킬 Item의 index;
	private int endSceneNum;
	//카운트 사이의 시간
	public float waitTime = 1;
	//감소형인지 증가형인지 결정
	public bool isCountDescending = true;
	
	// Use this for initialization
	void Start () {
		// Rises by one per finished count, so repeated counts send successive indices starting at
		// 0.
		endSceneNum = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//카운트 시작, ActionForContents에서 호출됨
	void ActionStart()
	{
		//감소형이면
		if(isCountDescending)
		{
			//현재 카운트 셋팅
			curCount = countMax - 1;
			// Descending shows numberObject[countMax-1] down to [0], so numberObject needs at
			// least countMax entries. E.g. countMax 3 shows 2, 1, 0; countMax 1 skips the loop and
			// shows only 0.
			maxCount = 0;
			//감소형일때 카운트 실행 coroutine 시작
			StartCoroutine("CountNumberForDescending");
		}
		//증가형
		else
		{
			//가장 큰수 셋팅
			maxCount = countMax - 1;
			//현재 카운트 셋팅
			curCount = 0;
			//증가형일때 카운트 실행 coroutine 시작
			StartCoroutine("CountNumberForAscending");
		}
	}
	
	//감소형일경우의 카운트(countAscending 부분 주석 참고)
	IEnumerator CountNumberForDescending()
	{
		// The loop stops before the last index; the block after it shows that final number, so
		// each index is shown once.
		while(curCount != maxCount)
		{
			for(int i = 0; i < numberObject.Length; i++)
			{
				numberObject[i].SetActive(false);
			}
			numberObject[curCount].SetActive(true);
			countSound.SendMessage("ActionStart");
			curCount--;
			// Each step lasts a fixed one second.
			yield return new WaitForSeconds(1f);
		}
		
		for(int i = 0; i < numberObject.Length; i++)
		{
			numberObject[i].SetActive(false);
		}
		numberObject[curCount].SetActive(true);
		countSound.SendMessage("ActionStart");
		curCount--;
		
		// The final number also stays one second, then every number is hidden before the end
		// action.
		yield return new WaitForSeconds(1.0f);
		
		for(int i = 0; i < numberObject.Length; i++)
		{
			numberObject[i].SetActive(false);
		}
		
		ShowEndScene();
	}
	
	//증가형일 경우의 카운트
	IEnumerator CountNumberForAscending()
	{
		//제일 큰수가 될때까지 반복
		while(curCount != maxCount)
		{
			Debug.Log("curCount : " + curCount);
			//순서 중요, numberObject 들을 비활성화시킨 후
			for(int i = 0; i < numberObject.Length; i++)
			{
				numberObject[i].SetActive(false);
			}
			//현재 카운트의 오브젝트만 활성화 시킴
			numberObject[curCount].SetActive(true);
			//카운트 하면서 실행시키는 sound활성화
			countSound.SendMessage("ActionStart");
			//현재 카운트 증감
			curCount++;
			//1초 기다림
			yield return new WaitForSeconds(1f);
		}
		
		Debug.Log("curCount : " + curCount);
		//마지막 카운트
		for(int i = 0; i < numberObject.Length; i++)
		{
			numberObject[i].SetActive(false);
		}
		// Here curCount equals maxCount, the last ascending index.
		numberObject[curCount].SetActive(true);
		countSound.SendMessage("ActionStart");
		curCount++;
		
		//마지막 카운트에서 1초 기다린 후
		yield return new WaitForSeconds(1.0f);
		
		//numberObject들을 비활성화
		for(int i = 0; i < numberObject.Length; i++)
		{
			numberObject[i].SetActive(false);
		}
		
		//마지막 카운트가 끝나면 실행시키는 함수
		ShowEndScene();
	}
	
	//마지막 카운트가 끝나면 실행
	void ShowEndScene()
	{
		//endSceneNum을 변경하거나
		if(isEndSceneMakeIndex)
		{
			//endActionItem의 SetIndex function에 파라메터로 endSceneNum(int)를 보낸 후 ActionStart 실행
			endActionItem.SendMessage("SetIndex", endSceneNum);
			// SetIndex is sent before ActionStart so the end action already has this run's index.
			endActionItem.SendMessage("ActionStart");
			//endSceneNum 증감
			endSceneNum++;
		}
		//endSceneNum을 변경 안할 시
		else
		{
			//endActionItem의 ActionStart function 실행
			endActionItem.SendMessage("ActionStart");
		}
	}
}

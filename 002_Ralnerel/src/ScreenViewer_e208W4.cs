/*
 * Runs a quiz monitor over four question kinds in a shuffled order. Start shuffles indexTable and
 * slides the monitor to its end pose. Each StartQA resets the screen, sets currentAnswer from the
 * entry at indexCount and starts a coroutine that reveals the screen, that entry's characters and
 * its question dialog. currectAction then shows a pop effect, swaps character 1 for character 2 of
 * the same kind and advances indexCount, so it must follow StartQA for the same question.
 */
using UnityEngine;
using System.Collections;

public class ScreenViewer_e208W4 : MonoBehaviour {
	
	
	public GameController_e208W4_Bowling gameController;
	
	public GameObject Monitor;
	
	public Transform Pos_MonitorOrigin;
	public Transform Pos_MonitorEnd;

	public GameObject[] Obj_EggChar;
	public GameObject[] Obj_FanChar;
	public GameObject[] Obj_GumChar;
	public GameObject[] Obj_HatChar;
	public GameObject Obj_ScreenRoot;
	public GameObject Obj_Screen;
	public GameObject Obj_NoiseScreen;
	

	/// <summary>
	/// Holds a permutation of 0 to 3 after Start, and indexCount picks the current entry, so
	/// StartQA and currectAction need indexCount below 4.
	/// </summary>
	private int[] indexTable;
	private int indexCount;
	
	/// <summary>
	/// True while ActionScheduler reveals the screen, 1.7 seconds in total.
	/// </summary>
	public bool isAction;

	public string currentAnswer;

	public GameObject[] Dialog_Question;

	public GameObject Eff_PopChar;
	
	// Use this for initialization
	void Start () {
		
		indexTable = new int[4]{0,1,2,3};
		RandomSorting(indexTable);
		
		iTween.MoveTo(Monitor, iTween.Hash("position", Pos_MonitorEnd, "time", 1.0f, "easetype", iTween.EaseType.easeOutSine));
		
	}
	
	void initState() {
		// Each character array is read at indexes 0 to 2, so each needs at least three elements.
		for(int i=0; i< 3; i++) {
			Obj_EggChar[i].SetActive(false);
			Obj_FanChar [i].SetActive(false);
			Obj_GumChar[i].SetActive(false);
			Obj_HatChar[i].SetActive(false);
		}
		
		Obj_NoiseScreen.SetActive(true);
		
		Obj_Screen.SetActive(false);
		
		Obj_ScreenRoot.SetActive(false);
	}
	
	void createQA() {
	}
	
	public void StartQA() {
		initState();

		switch(indexTable[indexCount]) {
		case 0:
			currentAnswer = "e";
			break;
			
		case 1:
			currentAnswer = "f";
			break;
			
		case 2:
			currentAnswer = "g";
			break;
			
		case 3:
			currentAnswer = "h";
			break;
		}
		
		StartCoroutine(ActionScheduler());		
	}
	
	IEnumerator ActionScheduler() {
		isAction = true;
		
		yield return new WaitForSeconds(1.2f);
		
		Obj_ScreenRoot.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		Obj_NoiseScreen.SetActive(false);
		
		// This is the same entry StartQA used, because indexCount changes only in currectAction.
		switch(indexTable[indexCount]) {
			case 0: // 달걀 이모티콘
			Obj_EggChar[0].SetActive(true);
			Obj_EggChar[1].SetActive(true);
			Dialog_Question[0].SetActive(true);
			break;
			
		case 1: // 부채 이모티콘
			Obj_FanChar[0].SetActive(true);
			Obj_FanChar[1].SetActive(true);
			Dialog_Question[1].SetActive(true);
			break;
			
		case 2: // 풍선껌 이모티콘
			Obj_GumChar[0].SetActive(true);
			Obj_GumChar[1].SetActive(true);
			Dialog_Question[2].SetActive(true);
			break;
			
		case 3: // 모자 이모티콘
			Obj_HatChar[0].SetActive(true);
			Obj_HatChar[1].SetActive(true);
			Dialog_Question[3].SetActive(true);
			break;
		}
		
		isAction = false;
	}
	
	public void currectAction() {
		GameObject clone_eff_pop = Instantiate(Eff_PopChar) as GameObject;
		clone_eff_pop.transform.position = Eff_PopChar.transform.position;
		clone_eff_pop.SetActive(true);
	
		
		switch(indexTable[indexCount]) {
		case 0: // 달걀 이모티콘
			Obj_EggChar[2].SetActive(true);
			Obj_EggChar[1].SetActive(false);
			break;
			
		case 1: // 부채 이모티콘
			Obj_FanChar[2].SetActive(true);
			Obj_FanChar[1].SetActive(false);
			break;
			
		case 2: // 풍선껌 이모티콘
			Obj_GumChar[2].SetActive(true);
			Obj_GumChar[1].SetActive(false);
			break;
			
		case 3: // 모자 이모티콘
			Obj_HatChar[2].SetActive(true);
			Obj_HatChar[1].SetActive(false);
			break;
		}		
		
		indexCount++;
	}
	
	public void MonitorOff() {
		Obj_NoiseScreen.SetActive(true);
		Obj_Screen.SetActive(true);
		Obj_ScreenRoot.SetActive(false);
		
		for(int i=0; i< 3; i++) {
			Obj_EggChar[i].SetActive(false);
			Obj_FanChar [i].SetActive(false);
			Obj_GumChar[i].SetActive(false);
			Obj_HatChar[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Swaps each element with a random one up to itself. Random.Range(int,int) excludes its upper
	/// bound, so p + 1 lets q equal p.
	/// </summary>
	void RandomSorting(int[] ary) {
		for(int p = 0; p < ary.Length; p ++) {
			int nTemp;
			// For p = 3, q is 0, 1, 2 or 3; for p = 0 it can only be 0, so the first step swaps
			// the element with itself.
			int q = Random.Range(0,p+1);
			nTemp = ary[p];
			ary[p]= ary[q];
			ary[q] = nTemp;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
}

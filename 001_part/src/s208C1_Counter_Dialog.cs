/*
 * Tracks progress for a set of count dialogs and two rows of shell icons. Each Action_Count_Dialog
 * call switches on the next count dialog until all are shown, and each red or blue add call lifts
 * the next icon of that color by 2 local units. The three counters start at zero in Start and only
 * increase, so the n-th add call for a color moves the icon at index n-1.
 */
using UnityEngine;

public class s208C1_Counter_Dialog : MonoBehaviour {
	
	public GameObject[] countDialog;
	
	public GameObject[] ui_Blue_Shell;
	public GameObject[] ui_Red_Shell;
	
	private int count;
	private int blue_Count;
	private int red_Count;
	
	// Use this for initialization
	void Start () {
		count = 0;
		blue_Count = 0;
		red_Count = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/******************************** 함수 시작 ********************************/
	/// <summary>카운트 다이얼로그 액션	</summary>
	public void Action_Count_Dialog()
	{
		// Calls made after the last dialog has been shown do nothing.
		if (count < countDialog.Length)
			countDialog[count++].SetActive(true);
	}
	
	public void UI_Add_Red_Shell()
	{
		Debug.Log("UI_Add_Red_Shell()   red_Count : " + red_Count);
		
		// The raise is relative: an icon at local y -3 moves to -1.
		float tmp_Red_Y = ui_Red_Shell[red_Count].gameObject.transform.localPosition.y + 2.0f;
		
		Vector3 tmp_Red_Position = ui_Red_Shell[red_Count].gameObject.transform.localPosition;
		tmp_Red_Position.y = tmp_Red_Y;
		
		ui_Red_Shell[red_Count].gameObject.transform.localPosition = ui_Red_Shell[red_Count].gameObject.transform.localPosition = tmp_Red_Position;
		
		// Advancing after the move keeps the next call on the following icon.
		red_Count++;
		Debug.Log("UI_Add_Red_Shell()   red_Count++ : " + red_Count);
	}
	
	public void UI_Add_Blue_Shell()
	{
		Debug.Log("UI_Add_Blue_Shell()   blue_Count : " + blue_Count);
		float tmp_Blue_Y = ui_Blue_Shell[blue_Count].gameObject.transform.localPosition.y + 2.0f;
		
		Vector3 tmp_Blue_Position = ui_Blue_Shell[blue_Count].gameObject.transform.localPosition;
		tmp_Blue_Position.y = tmp_Blue_Y;
		
		ui_Blue_Shell[blue_Count].gameObject.transform.localPosition = ui_Blue_Shell[blue_Count].gameObject.transform.localPosition = tmp_Blue_Position;
		
		blue_Count++;
		Debug.Log("UI_Add_Red_Shell()   blue_Count++ : " + blue_Count);
	}
	/******************************** 함수 끝 ********************************/
}

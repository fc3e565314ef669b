using UnityEngine;

/// <summary>
/// Slides question items in to the centre and out of the screen, one per round.
/// </summary>
public class Ep137C1_QuestionItem : MonoBehaviour {

	public GameObject[] 	questionItem;
	public Transform		centerTransform;
	public Transform		screenOutTransform;
	public float			playTime;
	public iTween.EaseType 	easetype;
	
	private int curIndex;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// 화면 중앙으로 배치하는 연출.
	/// </summary>
	void MoveCenter()
	{
		// curIndex is not range-checked; it must stay below questionItem.Length.
		iTween.MoveTo(questionItem[curIndex], 
			          iTween.Hash("position", centerTransform.position,
			          "time", playTime,
			          "easetype", easetype));
	}
	
	/// <summary>
	/// 화면 밖으로 빠지는 퇴장 연출.
	/// </summary>
	void MoveScreenOut()
	{
		iTween.MoveTo(questionItem[curIndex], 
		              iTween.Hash("position", screenOutTransform.position,
		              "time", playTime,
		              "easetype", easetype));
		// Advancing after the exit means the next MoveCenter shows the following question.
		curIndex++;
	}
}

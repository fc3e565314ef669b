/*
 * Lays out a column of right and wrong block clones from two templates, placing each step relative
 * to the last right block. Setting uses a two-way layout with answers 0 or 1, while Setting2 uses
 * a four-way layout with answers 0 to 3 and an extra height_gab up or down. Answers are kept in
 * quizAnswer, and the clones are not stored.
 */
using UnityEngine;

public class QuizMaker_133_c2 : MonoBehaviour {

	public GameObject bgWall;
	public GameObject rightBlock;
	public GameObject wrongBlock;
	int[] quizAnswer;

	/// <summary>
	/// Running position of the last right block. It starts at the origin and is shared by both
	/// layouts, so repeated calls keep stacking upward.
	/// </summary>
	private Vector3 curPos;
	private Vector3 tempPos;

	public float height = 0.6f;
	public float width = 0.7f;
	public float height_gab = 0.1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each answer is 0 or 1, with no constraint between steps.
	/// </summary>
	void SetQuiz(int maxGameNum){
		quizAnswer = new int[maxGameNum];
		for (int i=0; i<maxGameNum; i++){
			quizAnswer[i] = UnityEngine.Random.Range(0,2);
		}
	}
	
	/// <summary>
	/// The wrong block is placed before the right one because only ShowRightBlock moves curPos.
	/// </summary>
	void Setting(int maxGameNum){
		SetQuiz(maxGameNum);
		
		for (int i=0; i<maxGameNum; i++){
			if(quizAnswer[i] == 0)
			{
				ShowWrongBlock(1);
				ShowRightBlock(0);
			}
			else
			{
				ShowWrongBlock(0);
				ShowRightBlock(1);
			}
		}
	}

	/// <summary>
	/// Places a clone one height up and one width left (dir 0) or right (dir 1) of curPos, then
	/// advances curPos to it.
	/// </summary>
	void ShowRightBlock(int dir){
		GameObject item = Instantiate(rightBlock) as GameObject;
		item.transform.parent = rightBlock.transform.parent;
		item.SetActive(true);
		
		Vector3 tempPos = curPos;
		tempPos.y += height;
		
		if(dir == 0)
		{
			tempPos.x -= width;
			item.transform.position = tempPos;
		}
		else if(dir == 1)
		{
			tempPos.x += width;
			item.transform.position = tempPos;
		}
		
		curPos = tempPos;
	}

	/// <summary>
	/// Same placement as ShowRightBlock, without moving curPos.
	/// </summary>
	void ShowWrongBlock(int dir){
		GameObject item = Instantiate(wrongBlock) as GameObject;
		item.transform.parent = wrongBlock.transform.parent;
		item.SetActive(true);
		
		Vector3 tempPos = curPos;
		tempPos.y += height;
		
		if(dir == 0)
		{
			tempPos.x -= width;
			item.transform.position = tempPos;
		}
		else if(dir == 1)
		{
			tempPos.x += width;
			item.transform.position = tempPos;
		}
	}

	/// <summary>
	/// Answers 0 to 3, each drawn on its own.
	/// </summary>
	void SetQuiz2(int maxGameNum){
		quizAnswer = new int[maxGameNum];
		for (int i=0; i<maxGameNum; i++){
			quizAnswer[i] = UnityEngine.Random.Range(0,4);
		}
	}
	
	/// <summary>
	/// Pairs each right block with a wrong one on the opposite side at the opposite offset; for
	/// example, answer 0 puts the right block at dir 0 (left, lower) and the wrong one at dir 3
	/// (right, higher).
	/// </summary>
	void Setting2(int maxGameNum){
		SetQuiz2(maxGameNum);
		
		for (int i=0; i<maxGameNum; i++){
			// Setting2 calls the four-way ShowRightBlock2 and ShowWrongBlock2, whose code handles
			// dir 0 to 3.
			switch (quizAnswer[i]){
				case 0 :
					ShowWrongBlock2(3);
					ShowRightBlock2(0);
					break;
				case 1 :
					ShowWrongBlock2(2);
					ShowRightBlock2(1);
					break;
				case 2 :
					ShowWrongBlock2(1);
					ShowRightBlock2(2);
					break;
				case 3 :
					ShowWrongBlock2(0);
					ShowRightBlock2(3);
					break;
				default :
					break;
			}
		}
	}
	
	/// <summary>
	/// Here dirs 0 and 1 go left and 2 and 3 go right; 0 and 2 drop by height_gab, while 1 and 3
	/// rise. The offset is undone after placing, so curPos advances by exactly height: from (0,0,0)
	/// with the default field values, dir 0 puts the block at (-0.7, 0.5, 0) and leaves curPos at
	/// (-0.7, 0.6, 0).
	/// </summary>
	void ShowRightBlock2(int dir){
		GameObject item = Instantiate(rightBlock) as GameObject;
		item.transform.parent = rightBlock.transform.parent;
		item.SetActive(true);
		
		Vector3 tempPos = curPos;
		tempPos.y += height;
		switch (dir)
		{
			case 0 :
				tempPos.x -= width;
				tempPos.y -= height_gab;
				item.transform.position = tempPos;
				tempPos.y += height_gab;
				break;
			case 1 :
				tempPos.x -= width;
				tempPos.y += height_gab;
				item.transform.position = tempPos;
				tempPos.y -= height_gab;
				break;
			case 2 :
				tempPos.x += width;
				tempPos.y -= height_gab;
				item.transform.position = tempPos;
				tempPos.y += height_gab;
				break;
			case 3 :
				tempPos.x += width;
				tempPos.y += height_gab;
				item.transform.position = tempPos;
				tempPos.y -= height_gab;
				break;
			default :
				break;
		}
		
		curPos = tempPos;
	}
	
	/// <summary>
	/// Same placement as ShowRightBlock2, leaving curPos unchanged.
	/// </summary>
	void ShowWrongBlock2(int dir){
		GameObject item = Instantiate(wrongBlock) as GameObject;
		item.transform.parent = wrongBlock.transform.parent;
		item.SetActive(true);
		
		Vector3 tempPos = curPos;
		tempPos.y += height;
		switch (dir)
		{
			case 0 :
				tempPos.x -= width;
				tempPos.y -= height_gab;
				item.transform.position = tempPos;
				tempPos.y += height_gab;
				break;
			case 1 :
				tempPos.x -= width;
				tempPos.y += height_gab;
				item.transform.position = tempPos;
				tempPos.y -= height_gab;
				break;
			case 2 :
				tempPos.x += width;
				tempPos.y -= height_gab;
				item.transform.position = tempPos;
				tempPos.y += height_gab;
				break;
			case 3 :
				tempPos.x += width;
				tempPos.y += height_gab;
				item.transform.position = tempPos;
				tempPos.y -= height_gab;
				break;
			default :
				break;
		}
	}
}

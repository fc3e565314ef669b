/*
 * Handles one scrolling background segment. On Start it takes character indices from charArry and
 * clones those prefabs into its slots. MovingStart slides Head to ToPos at a linear speed; on
 * arrival the indices are returned, mainController creates the next segment and this one is
 * destroyed.
 */
using UnityEngine;

public class myBackground_e210w4 : MonoBehaviour {

	public float speed;
	public Transform Center;
	public Transform Head;
	public Transform Tail;
	public Transform ToPos;
	public LoopBackground_Edge mainController;
	public CharArray_e210w4 charArry;

	public GameObject[] CloneingChar;
	public GameObject[] charObject;
	int[] myCharIndex;

	void Start () {
		SettingChar ();
	}

	public void MovingStart()
	{
		iTween.MoveTo(Head.gameObject, iTween.Hash("x", ToPos.position.x, "speed" , speed, "easeType", iTween.EaseType.linear, "oncomplete", "moveComplete", "oncompletetarget", gameObject));
	}

	void moveComplete()
	{
		// Returns the indices before clearing them.
		charArry.ReleaseChar ( myCharIndex );

		myCharIndex = null;
		mainController.createNextBg ();
		Destroy (gameObject);
	}

	void SettingChar()
	{
		// Needs at least charObject.Length indices, one per slot.
		myCharIndex = charArry.PresentChar (charObject.Length);


		for (int i = 0; i < charObject.Length; i++) {

			GameObject clone = Instantiate (CloneingChar [myCharIndex[i]]) as GameObject;
			
			clone.transform.parent = charObject [i].transform;
			clone.transform.localPosition = CloneingChar [i].transform.localPosition;
			clone.transform.localScale = CloneingChar [i].transform.localScale;
			clone.transform.localRotation = CloneingChar [i].transform.localRotation;
			// Renames the slot by index, for example 3 gives alphabet_3.
			clone.transform.parent.name = "alphabet_"+myCharIndex[i].ToString();
			clone.SetActive(true);

		}

	}


	void Update () {
	
	}
}

/*
 * Awake fills a 3 by 15 grid and a 4-slot array with new BallArrayIndex_e208W4 entries, each
 * holding an empty string and 0, then marks the object to survive scene loads so that the entries
 * persist.
 */
using UnityEngine;

public class StateSender_e208W4 : MonoBehaviour {

	public BallArrayIndex_e208W4[,] BallArrayIndex;
	public BallArrayIndex_e208W4[] AnswerIndexs;

	void Awake() {
		BallArrayIndex = new BallArrayIndex_e208W4[3,15];
		for(int i=0; i< 3; i ++) {
			for(int j=0; j< 15; j++) {
				BallArrayIndex[i,j] = new BallArrayIndex_e208W4 ();
			}
		}
		
		AnswerIndexs = new BallArrayIndex_e208W4[4];
		for(int i=0; i< AnswerIndexs.Length; i ++) {
			AnswerIndexs[i] = new BallArrayIndex_e208W4 ();
		}

		//DontDestroy 처리
		Debug.Log ("StateSender TEst");
		DontDestroyOnLoad (this.gameObject);
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}

public class BallArrayIndex_e208W4 {
	
	public string char_val;
	public int color_val;
	
	public BallArrayIndex_e208W4() {
		char_val = string.Empty;
		color_val = 0;
	}
}

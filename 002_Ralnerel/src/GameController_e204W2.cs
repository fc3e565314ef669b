/*
 * Runs one character's colour question game, reading the target character and play count from the
 * shared StateSender_e204W2 and incrementing that count. Start enables the chosen character's game
 * and greeting and draws a random question index. From FirstQuestion, a chain of delayed
 * coroutines shows a second question, judges the answer against a fixed pair of indices per
 * character, and shows a reaction. On a wrong answer it substitutes one colour from that pair. The
 * final colour goes to the state sender and the select controller before the load-scene dialog
 * appears.
 */
using UnityEngine;
using System.Collections;

public class GameController_e204W2 : MonoBehaviour {

	public GameObject[] Draw_Games;
	public GameObject[] Dialog_Start_Benny;
	public GameObject[] Dialog_Start_Isa;
	public GameObject[] Dialog_Start_Tico;
	public GameObject[] Dialog_FirstQuestionColors_Benny;
	public GameObject[] Dialog_FirstQuestionColors_Isa;
	public GameObject[] Dialog_FirstQuestionColors_Tico;
	public GameObject[] Dialog_SecondQuestionColors_Benny;
	public GameObject[] Dialog_SecondQuestionColors_Isa;
	public GameObject[] Dialog_SecondQuestionColors_Tico;

	public GameObject[] Dialog_Answer_Benny;
	public GameObject[] Dialog_Answer_Isa;
	public GameObject[] Dialog_Answer_Tico;

	public GameObject[] Dialog_Reaction_Benny;
	public GameObject[] Dialog_Reaction_Isa;
	public GameObject[] Dialog_Reaction_Tico;

	public SelectController_e204W2 selectController;
	public GameObject Dialog_LoadSceneDialog;


	/// <summary>
	/// Selects the Draw_Games entry and every per-character switch case (0, 1 or 2); Start always
	/// overwrites the default.
	/// </summary>
	int selectedCharacter = 1;
	int selectedLikeColorIndex;
	/// <summary>
	/// Play count before this run's increment, so 0 means the first play and picks the first
	/// greeting.
	/// </summary>
	int gameCount;

	StateSender_e204W2 stateSender;
	private int randQuestionIndex;

	// Use this for initialization
	void Start () {


		stateSender = FindObjectOfType<StateSender_e204W2>();
		
		if (stateSender != null) {
			Debug.Log("Current Selected Target Index : " + stateSender.selectedTargetIndex);
			selectedCharacter = stateSender.selectedTargetIndex;
			gameCount = stateSender.playCount;
			
			// Incremented right after being read; once it reaches 3, BridgeController_e204W2 shows
			// the ending instead of a start prompt.
			stateSender.playCount ++;
		} else {
			selectedCharacter = 0;
		}

		// The integer overload of Random.Range excludes the upper bound, giving 0 to 5. This one
		// index drives the first and second question dialogs, the answer check and the first
		// reaction.
		randQuestionIndex = Random.Range (0, 6);

		Draw_Games [selectedCharacter].SetActive (true);
		
		switch (selectedCharacter) {
		case 0:
			if(gameCount == 0){
				Dialog_Start_Benny[0].SetActive(true);
			}else{
				Dialog_Start_Benny[1].SetActive(true);
			}
			
			break;
		case 1:
			if(gameCount == 0){
				Dialog_Start_Isa[0].SetActive(true);
			}else{
				Dialog_Start_Isa[1].SetActive(true);
			}
			
			break;
		case 2:
			if(gameCount == 0){
				Dialog_Start_Tico[0].SetActive(true);
			}else{
				Dialog_Start_Tico[1].SetActive(true);
			}
			
			break;
		}
	}

	/// <summary>
	/// Timing from this call: second question at 6 s, answer at 10 s, reaction at 13.2 s, and the
	/// load dialog at 20.7 s when correct or 23.7 s when wrong.
	/// </summary>
	void FirstQuestion(){
		switch (selectedCharacter) {
		case 0:
			Dialog_FirstQuestionColors_Benny [randQuestionIndex].SetActive (true);
			break;
		case 1:
			Dialog_FirstQuestionColors_Isa [randQuestionIndex].SetActive (true);
			break;
		case 2:
			Dialog_FirstQuestionColors_Tico [randQuestionIndex].SetActive (true);
			break;
		}

		StartCoroutine (SecondeQuestion (6f));
	}

	IEnumerator SecondeQuestion(float delay) {
		yield return new WaitForSeconds(delay);
		switch (selectedCharacter) {
		case 0:
			Dialog_SecondQuestionColors_Benny [randQuestionIndex].SetActive (true);
			break;
		case 1:
			Dialog_SecondQuestionColors_Isa [randQuestionIndex].SetActive (true);
			break;
		case 2:
			Dialog_SecondQuestionColors_Tico [randQuestionIndex].SetActive (true);
			break;
		}


		StartCoroutine (StartAnswer (4f));
	}

	IEnumerator StartAnswer(float delay) {
		yield return new WaitForSeconds(delay);
		bool isCurrect = false;

		switch (selectedCharacter) {
		case 0:
			// Correct indices are Benny 0 or 4, Isa 2 or 3, Tico 1 or 5, the same pairs
			// ReactionCharacter draws from on a wrong answer.
			if(randQuestionIndex == 0 || randQuestionIndex == 4){
				//정답
				isCurrect = true;
				Dialog_Answer_Benny[0].SetActive(true);
			}else{
				//오답
				isCurrect = false;
				Dialog_Answer_Benny[1].SetActive(true);
			}
			break;
		case 1:
			if(randQuestionIndex == 2 || randQuestionIndex == 3){
				//정답
				isCurrect = true;
				Dialog_Answer_Isa[0].SetActive(true);
			}else{
				//오답
				isCurrect = false;
				Dialog_Answer_Isa[1].SetActive(true);
			}
			break;
		case 2:
			if(randQuestionIndex == 1 || randQuestionIndex == 5){
				//정답
				isCurrect = true;
				Dialog_Answer_Tico[0].SetActive(true);
			}else{
				//오답
				isCurrect = false;
				Dialog_Answer_Tico[1].SetActive(true);
			}
			break;
		}


		if (isCurrect) {
			StartCoroutine (ReactionCharacter (3.2f, isCurrect));
		} else {
			StartCoroutine (ReactionCharacter (3.2f, isCurrect));
		}

	}

	IEnumerator ReactionCharacter(float delay, bool isCurrect){
		yield return new WaitForSeconds(delay);
		// rndIndex is 0 or 1 and picks one element of the character's two-entry pair on a wrong
		// answer; Isa with rndIndex 1 gets colour 3.
		int rndIndex = Random.Range(0, 2);
		float modeDelay = 0;

		switch (selectedCharacter) {
		case 0:
			Dialog_Reaction_Benny[randQuestionIndex].SetActive(true);
			
			// A correct answer stores the question index itself as the colour. Every write to
			// stateSender is guarded because it may be missing.
			if(isCurrect){
				selectedLikeColorIndex = randQuestionIndex;
				if (stateSender != null) stateSender.BennySelectColor = selectedLikeColorIndex;
			}else{
				int[] likeColorIndexs = new int[2] {0, 4};
				selectedLikeColorIndex = likeColorIndexs[rndIndex];
				
				// Shows the reaction for the substituted colour 3.5 s later, reading the
				// selectedLikeColorIndex already set above.
				StartCoroutine(RightReaction(3.5f));
				
				if (stateSender != null) stateSender.BennySelectColor = selectedLikeColorIndex;
			}
			break;
		case 1:
			Dialog_Reaction_Isa[randQuestionIndex].SetActive(true);

			if(isCurrect){
				selectedLikeColorIndex = randQuestionIndex;
				if (stateSender != null) stateSender.IsaSelectColor = selectedLikeColorIndex;
			}else{
				int[] likeColorIndexs = new int[2] {2, 3};
				selectedLikeColorIndex = likeColorIndexs[rndIndex];
				
				StartCoroutine(RightReaction(3.5f));
				
				if (stateSender != null) stateSender.IsaSelectColor = selectedLikeColorIndex;
			}
			break;
		case 2:
			Dialog_Reaction_Tico[randQuestionIndex].SetActive(true);
			
			if(isCurrect){
				selectedLikeColorIndex = randQuestionIndex;
				if (stateSender != null) stateSender.TicoSelectColor = selectedLikeColorIndex;
			}else{
				int[] likeColorIndexs = new int[2] {1, 5};
				selectedLikeColorIndex = likeColorIndexs[rndIndex];
				
				StartCoroutine(RightReaction(3.5f));
				
				if (stateSender != null) stateSender.TicoSelectColor = selectedLikeColorIndex;
			}
			break;
		}

		// The wrong-answer delay is 3 s longer, leaving room for the RightReaction that appears at
		// 3.5 s.
		if (isCurrect) {
			modeDelay = 7.5f;
		} else {
			modeDelay = 10.5f;
		}
		StartCoroutine (SelectedMode (modeDelay));
	}

	IEnumerator RightReaction(float delay){
		yield return new WaitForSeconds (delay);
		switch (selectedCharacter) {
		case 0:
			Dialog_Reaction_Benny[selectedLikeColorIndex].SetActive(true);
			break;
		case 1:
			Dialog_Reaction_Isa[selectedLikeColorIndex].SetActive(true);
			break;
		case 2:
			Dialog_Reaction_Tico[selectedLikeColorIndex].SetActive(true);
			break;
		}
	}
	
	IEnumerator SelectedMode(float delay){
		
		yield return new WaitForSeconds (delay);
		// Passes the final colour to the select controller before the load dialog appears.
		selectController.targetColorIndex = selectedLikeColorIndex;
		Dialog_LoadSceneDialog.SetActive (true);
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}

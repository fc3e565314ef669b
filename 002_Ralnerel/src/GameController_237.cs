/*
 * Runs a four-round lever quiz in which each round is either left or right. Gameinit shuffles two
 * tables that fix each round's answer and cave layout. GameStart drives Azzle to the question
 * area, and iTween's completion callback then calls QAStart to show that round's answer.
 * touchRelease judges the touched lever against both tables. A correct pick runs CurrectAction,
 * whose tween callback chains into AnimCompleteAciotn and CurrectRunAzzle, which advances
 * GameCount. A wrong pick shows fail dialogs for that round, and in the last round it stops
 * touchEnable from turning touch back on until it receives "releaseGreen".
 */
using UnityEngine;
using System.Collections;

public class GameController_237 : myTouchController {

	public GameObject[] Left_Cave;
	public GameObject[] Left_Guide;
	public GameObject[] Right_Cave;
	public GameObject[] Right_Guide;
	public GameObject[] Answers;

	public GameObject[] Dialog_Fail;
	public GameObject[] Dialog_Success;
	public GameObject Dialog_CurrectMove;
	public GameObject Dialog_LeftMaxAction;
	public GameObject Dialog_RightMaxAction;
	public GameObject[] Dialog_Success_YellowActions_first;
	public GameObject[] Dialog_Success_YellowActions_second;
	public GameObject[] Dialog_Success_RedActions;
	public GameObject[] Dialog_Fail_YellowActions_first;
	public GameObject[] Dialog_Fail_YellowActions_second;
	public GameObject[] Dialog_Fail_GreenActions;
	public GameObject Dialog_Complete;


	/// <summary>
	/// Holds a 0 or 1 for each round, choosing which Answers entry QAStart shows and which side's
	/// counter and effect a correct pick uses. The shuffle only swaps entries, so the table always
	/// holds two 0s and two 1s.
	/// </summary>
	private int[] gameTable;
	/// <summary>
	/// Holds a 0 or 1 for each round, choosing the cave and guide layouts; together with gameTable
	/// it decides which lever is correct.
	/// </summary>
	private int[] mapTable;
	/// <summary>
	/// Round index into both tables; it starts at 0 and is raised only at the end of
	/// CurrectRunAzzle, and round 3 shows Dialog_Complete instead of Dialog_Success[0].
	/// </summary>
	private int GameCount;
	public Transform ActionCamParent;
	public GameObject ActionCam;
	public Transform CamOrigin;
	public Transform CamQAArea;
	public GameObject EventCam;

	public GameObject Azzle;
	public Transform Pos_AzzleOrigin;
	public Transform Pos_AzzleQAArea;

	public GameObject WaitTouchRoot;

	public AudioSource Snd_Currect;
	public AudioSource Snd_Fail;
	private int left_currect;
	private int right_currect;

	/// <summary>
	/// Set after a wrong pick in round 3, so that touchEnable(string) cannot turn touch back on
	/// until it is called with "releaseGreen".
	/// </summary>
	private bool isSpawnGreen;
	public Transform[] Azzle_Aim;
	public Transform[] Azzle_End;
	public Transform[] Azzle_Last;
	public GameObject Eff_LeftCurrect;
	public GameObject Eff_RightCurrect;
	public AudioSource Run_Sound;
	public AudioSource Stop_Sound;
	public AudioSource Guide_Applear;
	public GameObject GuideHand;



	/// <summary>
	/// Hides the base touchEnable member with an overload that takes a string. The value
	/// "releaseGreen" clears isSpawnGreen first. Whenever the flag is then clear, the method shows
	/// the guide hand and the shared parent of the guide objects and turns touch on; otherwise it
	/// does nothing.
	/// </summary>
	new void touchEnable(string type) {
		if(type.Equals("releaseGreen")){
			isSpawnGreen = false;
		}
		if(!isSpawnGreen){
			if(!GuideHand.activeSelf){
				GuideHand.SetActive(true);
			}
			Left_Guide[0].transform.parent.gameObject.SetActive(true);
			base.touchEnable = true;
		}
	}
	

	new void touchDisable() {

		Left_Guide[0].transform.parent.gameObject.SetActive(false);
		base.touchEnable = false;
	}

	// Use this for initialization
	void Start () {

		Gameinit ();
		GameStart ();
	}


	void Gameinit() {

		//gameTable: 0 is left, 1 is right
		gameTable = new int[]{0,1,0,1};
		RandomSorting (gameTable);

		//mapTable: 0 is left, 1 is right
		mapTable = new int[]{0,1,0,1};
		RandomSorting (mapTable);
	}

	void GameStart() {

		// Stopping Azzle's tweens before snapping it to the origin keeps a leftover move from
		// pulling it off the reset position.
		iTween.Stop (Azzle);

		EventCam.SetActive (false);
		ActionCam.SetActive (true);
		Azzle.transform.position = Pos_AzzleOrigin.position;
		Azzle.transform.rotation = Pos_AzzleOrigin.rotation;
		// Parenting the camera to Azzle makes it ride along during the three-second approach;
		// QAStart moves it back under ActionCamParent.
		ActionCam.transform.parent = Azzle.transform;
		ActionCam.transform.position = CamOrigin.transform.position;
		// On arrival iTween calls QAStart on this object by method name, so the string and the
		// method name must match.
		iTween.MoveTo (Azzle, iTween.Hash("position", Pos_AzzleQAArea, "time", 3, "easeType", iTween.EaseType.linear, "oncomplete", "QAStart", "oncompletetarget", this.gameObject));
		Run_Sound.Play ();


		if (mapTable [GameCount] == 0) {
			Left_Cave [0].SetActive (true);
			Left_Cave [1].SetActive (false);
			
			Right_Cave [0].SetActive (false);
			Right_Cave [1].SetActive (true);
		}
		else{
			
			Left_Cave [0].SetActive (false);
			Left_Cave [1].SetActive (true);
			
			Right_Cave [0].SetActive (true);
			Right_Cave [1].SetActive (false);
		}
	}

	void QAStart() {

		Run_Sound.Stop ();
		Stop_Sound.Play ();
		ActionCam.transform.parent = ActionCamParent;
		iTween.MoveTo (ActionCam, iTween.Hash("position", CamQAArea, "time", 0.5f, "easeType", iTween.EaseType.linear));
		Answers [gameTable [GameCount]].SetActive (true);

	}

	void GuideOn() {
		GuideHand.SetActive (true);
		Guide_Applear.Play ();

		if (mapTable [GameCount] == 0) {
			Left_Guide [0].SetActive (true);
			Left_Guide [1].SetActive (false);
			
			Right_Guide [0].SetActive (false);
			Right_Guide [1].SetActive (true);
			
			
		}
		else{
			
			Left_Guide [0].SetActive (false);
			Left_Guide [1].SetActive (true);
			
			Right_Guide [0].SetActive (true);
			Right_Guide [1].SetActive (false);
			
		}


		WaitTouchRoot.SetActive (true);
		foreach (Transform child in WaitTouchRoot.transform) {
			child.gameObject.SetActive(true);
		}
	}


	/// <summary>
	/// Shuffles in place: step i swaps element i with a random index from 0 to i. For {0,1,0,1}
	/// with r = 0, 0, 1, 2, the array after steps 1, 2 and 3 is {1,0,0,1}, then {1,0,0,1}, then
	/// {1,0,1,0}.
	/// </summary>
	void RandomSorting(int[] ary) {

		for (int i = 0; i < ary.Length; i++){
			// Upper bound is exclusive, so i + 1 lets element i swap with itself.
			int r = Random.Range (0, i+1);
			int tmp = ary [i];
			ary [i] = ary [r];
			ary [r] = tmp;
		}

	}

	
	public override void touchRelease (GameObject touchTarget)
	{

		if(touchTarget != null){

			// The lever number is the text before the first underscore of the touched object's
			// name, so a name such as "1_x" gives 1; int.Parse throws if that text is not a
			// number.
			int tmpTouch = int.Parse(touchTarget.name.Split('_')[0]);
			bool isCurrect = false;
			if(GuideHand.activeSelf){
				GuideHand.SetActive(false);
			}

			// Lever 0 is correct when gameTable and mapTable agree, and lever 1 is correct when
			// they differ. For example, gameTable 1 with mapTable 0 makes only lever 1 correct. A
			// lever number other than 0 or 1 leaves isCurrect false and takes the fail path.
			if(tmpTouch==0){ //left lev
				if(gameTable[GameCount]==0){ //game=left
					if(mapTable[GameCount]==0){ //map=left
						isCurrect = true;
					}
					else{ //map=right
						isCurrect = false;
					}
				}
				else if(gameTable[GameCount]==1){ //game=right
					if(mapTable[GameCount]==1){
						isCurrect = true;
					}
					else{
						isCurrect = false;
					}
				}
			}
			else if(tmpTouch==1){ //right lev
				if(gameTable[GameCount]==0){ //game=left
					if(mapTable[GameCount]==1){ //map=right
						isCurrect = true;
					}
					else{ //map=left
						isCurrect = false;
					}
				}
				else if(gameTable[GameCount]==1){ //game=right
					if(mapTable[GameCount]==0){
						isCurrect = true;
					}
					else{
						isCurrect = false;
					}
				}
			}

			//currect event
			if(isCurrect){
				Left_Guide[0].SetActive(false);
				Left_Guide[1].SetActive(false);
				Right_Guide[0].SetActive(false);
				Right_Guide[1].SetActive(false);
				// Credits the side named by gameTable rather than the lever touched, and clones
				// the matching effect at its template's position.
				if(gameTable[GameCount]==0){
					left_currect++;

					GameObject go = Instantiate(Eff_LeftCurrect) as GameObject;
					go.transform.position = Eff_LeftCurrect.transform.position;
					go.SetActive(true);
				}
				else if(gameTable[GameCount]==1){
					right_currect++;

					GameObject go = Instantiate(Eff_RightCurrect) as GameObject;
					go.transform.position = Eff_RightCurrect.transform.position;
					go.SetActive(true);
				}
				Snd_Currect.Play();
				CurrectAction(tmpTouch);

				touchTarget.transform.parent.gameObject.SetActive(false);
			}
			else{ //fail event
				touchDisable();
				if(tmpTouch==0){
					Left_Guide[0].SetActive(false);
					Left_Guide[1].SetActive(false);
				}
				else{
					Right_Guide[0].SetActive(false);
					Right_Guide[1].SetActive(false);
				}
				Snd_Fail.Play();

				// Round 0 shows only the fail dialog for this round's answer. Rounds 1 and 2 also
				// show the action dialog for the wrongly touched lever, while round 3 schedules
				// the green action dialog instead.
				if(GameCount<1){
					Dialog_Fail[gameTable[GameCount]].SetActive(true);
				}
				else if(GameCount==1){ //노랑
					Dialog_Fail_YellowActions_first[tmpTouch].SetActive(true); 
					Dialog_Fail[gameTable[GameCount]].SetActive(true);
				}
				else if(GameCount==2){ //노랑
					Dialog_Fail_YellowActions_second[tmpTouch].SetActive(true); 
					Dialog_Fail[gameTable[GameCount]].SetActive(true);
				}
				else if(GameCount==3){ //빨강
					Dialog_Fail[gameTable[GameCount]].SetActive(true);

					// Touch stays off, and isSpawnGreen blocks touchEnable(string) until
					// "releaseGreen" arrives; the green action for the touched lever appears five
					// seconds later.
					base.touchEnable = false;
					isSpawnGreen = true;
					StartCoroutine(delayAfterSpawn(5f, tmpTouch));
					
				}
				touchTarget.SetActive(false);
			}
		}
		
	}

	IEnumerator delayAfterSpawn(float delay, int selectIndex) {
		yield return new WaitForSeconds (delay);
		Dialog_Fail_GreenActions [selectIndex].SetActive (true);
	}

	/// <summary>
	/// In rounds 1 to 3 this shows the success dialog at the index opposite the lever, so lever 0
	/// shows entry 1 and lever 1 shows entry 0; round 0 shows none. It then drives and turns Azzle
	/// toward Azzle_Aim[index].
	/// </summary>
	void CurrectAction(int index) {
		if (GameCount == 1) { // yellow first
			int tmpIdx1 = 0;
			if(index==0){
				tmpIdx1=1;
			}
			else{
				tmpIdx1=0;
			}
			Dialog_Success_YellowActions_first [tmpIdx1].SetActive (true);
		}
		if (GameCount == 2) { // yellow second
			int tmpIdx2 = 0;
			if(index==0){
				tmpIdx2=1;
			}
			else{
				tmpIdx2=0;
			}
			
			Dialog_Success_YellowActions_second [tmpIdx2].SetActive (true);    
		}

		if (GameCount == 3) { // red
			int tmpIdx3 = 0; //other direct
			if(index==0){
				tmpIdx3=1;
			}
			else{
				tmpIdx3=0;
			}

			Dialog_Success_RedActions [tmpIdx3].SetActive (true);    
		}

		
		Run_Sound.Play();
		// Moves at a fixed speed, so travel time depends on distance; on arrival iTween calls
		// AnimCompleteAciotn by name and passes the lever number.
		iTween.MoveTo (Azzle, iTween.Hash("position", Azzle_Aim[index], "speed", 10, "easeType", iTween.EaseType.linear, 
		                                  "oncomplete", "AnimCompleteAciotn", "oncompletetarget", this.gameObject, "oncompleteparams", index));
		iTween.RotateTo (Azzle, iTween.Hash ("rotation", Azzle_Aim[index], "speed", 30, "easeType", iTween.EaseType.linear));
		
	}
	
	void AnimCompleteAciotn(int index) {
		StartCoroutine (CurrectRunAzzle (index));
	}
	
	/// <summary>
	/// Starts the move to Azzle_End, then waits 3 s in round 0, 4 s in rounds 1 and 2, and 8.5 s in
	/// round 3, with the run sound silent for the last 4.5 s. The final slow move is not awaited,
	/// so the dialog and GameCount++ happen as it begins.
	/// </summary>
	IEnumerator CurrectRunAzzle(int index) {
		iTween.MoveTo (Azzle, iTween.Hash ("position", Azzle_End [index], "speed", 10, "easeType", iTween.EaseType.linear));
		if (GameCount == 1) {
			yield return new WaitForSeconds(4.0f);
		}
		else if (GameCount == 2) {
			yield return new WaitForSeconds(4.0f);
		}
		else if (GameCount == 3) {
			yield return new WaitForSeconds(4.0f);
			Run_Sound.Stop ();
			yield return new WaitForSeconds(4.5f);
			Run_Sound.Play ();
		}
		else{
			yield return new WaitForSeconds (3.0f);
		}
		iTween.MoveTo (Azzle, iTween.Hash ("position", Azzle_Last [index], "speed", 2, "easeType", iTween.EaseType.linear));
		if (GameCount == 3) {
			Dialog_Complete.SetActive (true);
			
		}
		else
		{
			Dialog_Success[0].SetActive (true);
		}
		GameCount++;
	}
}

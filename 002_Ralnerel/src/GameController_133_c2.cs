/*
 * Runs a two-round stepping quiz in which Init builds four pairs of right and wrong blocks for
 * each round up front, and gameState picks the pair in play. ActionStart arms the current pair for
 * tapping. Update raycasts taps and runs an idle countdown, and ObjectTouch judges the tapped
 * block, sends messages to effect, sound and jaguar objects, and tweens the jaguar and camera.
 * CheckEndGame, started through StartCheckEndGame, then advances gameState and re-arms the next
 * pair in the first round or calls ShowQuiz2 in the second. After the fourth step it either
 * switches to the second round's blocks through GameSet2 or sends the end message, with isGame2end
 * choosing which round's objects every handler uses.
 */
using UnityEngine;
using System.Collections;

public class GameController_133_c2 : MonoBehaviour {
	
	public Camera cam;
    public GameObject camParent;
	Ray ray;
	RaycastHit hit;

	public GameObject startActionItem;
	public GameObject endActionItem;

	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject waitActionItem;

	/// <summary>
	/// Seconds with no tap before Update fires the idle prompt; limitTime counts down from it and
	/// is reset on every arm, stop and accepted tap.
	/// </summary>
	public float waitDelayTime;
	private float limitTime;
	/// <summary>
	/// Gate for Update: while false, both taps and the idle countdown are ignored.
	/// </summary>
	private bool bActionStart = false;

	public GameObject touchSound;

	public GameObject guide;

	/// <summary>
	/// Current step, 0 to MaxGameNum-1, used to index the block arrays and the answer arrays;
	/// CheckEndGame advances it.
	/// </summary>
	int gameState = 0;
	/// <summary>
	/// Set to 4 in Init; it sizes every block array and both answer arrays.
	/// </summary>
	int MaxGameNum;
	public GameObject bgWall;
    public GameObject rightBlock;
    public GameObject wrongBlock;

	public GameObject rightBlock_2;
	public GameObject wrongBlock_2;
	
	/// <summary>
	/// First-round answers, 0 or 1: 0 puts the step's right block to the left (-x) of the previous
	/// right block, 1 to the right.
	/// </summary>
	int[] quizAnswer;
	/// <summary>
	/// Second-round answers, 0 to 3: 0 and 2 put the right block on the left, 1 and 3 on the right;
	/// 2 and 3 also raise it by height_gab, while 0 and 1 lower it.
	/// </summary>
	int[] quizAnswer_2;


	/// <summary>
	/// Step spacing shared by the block builders and JaguarTurn; SettingQuiz2 changes these values,
	/// so Init sets them back afterwards for JaguarTurn to use.
	/// </summary>
	private float height = 0.9f;
	//2
	private float height_gab = 0f;
	private float width = 0.8f;

	/// <summary>
	/// Running position of the last right block placed, in world space. It starts at the origin and
	/// is not reset between the two builds, so the second round starts above the last first-round
	/// right block.
	/// </summary>
	private Vector3 curPos;
	private Vector3 tempPos;

	/// <summary>
	/// Init replaces any inspector values here with new 4-element arrays, which the builders fill
	/// at index tempState.
	/// </summary>
	public GameObject[] rightGameObject;
	public GameObject[] wrongGameObject;

	public GameObject[] rightGameObject_2;
	public GameObject[] wrongGameObject_2;

	/// <summary>
	/// Write index used while building blocks; each build loop advances it once per step, and Init
	/// resets it to 0 before the second build.
	/// </summary>
	int tempState = 0;

	//2
	private bool isGame2end = false;

	private bool isTurn = false;
    private GameObject target;

    public GameObject jaguar;
	public GameObject failAction_game2;
	public GameObject startAction_game2;
	public GameObject waitAction_game2;

	public GameObject successAction_game2;

	/// <summary>
	/// Rotation length for the jaguar in seconds; camMoveDelay is the wait before each 1-second
	/// camera move.
	/// </summary>
	public float jaguarTurnTime = 0.5f;
	public float camMoveDelay = 1f;

	//2
	public float moveCamParentHeight = 0;
	private bool upwalllllll = false;

	public GameObject landingSound;
	// Use this for initialization
	void Start () {
		Init();
	}

	/// <summary>
	/// The order matters: the first round must be built before tempState is reset for the second,
	/// and the layout values must be restored last, since SettingQuiz2 leaves height at 1 and
	/// height_gab at 0.15.
	/// </summary>
	void Init(){
		limitTime = waitDelayTime;
		if (startActionItem != null) {
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}

		isGame2end = false;
		gameState = 0;
		tempState = 0;

		isTurn = false;

		MaxGameNum = 4;
		rightGameObject = new GameObject[MaxGameNum];
		wrongGameObject = new GameObject[MaxGameNum];

		rightGameObject_2 = new GameObject[MaxGameNum];
		wrongGameObject_2 = new GameObject[MaxGameNum];

		SettingQuiz();

		//2
		tempState = 0;
		SettingQuiz2();

		height = 0.9f;
		width = 0.8f;
		height_gab = 0f;

		upwalllllll = false;
	}

	/// <summary>
	/// Arms only the current step's pair. Update accepts only MiniGameItem tags, so blocks for
	/// later steps cannot be hit yet. Both blocks need a child named Pritevio_Touch_Wait_eff, or
	/// the lookup returns null and the call throws.
	/// </summary>
	void ActionStart(){	
		limitTime = waitDelayTime;
		bActionStart = true;
		guide.SetActive(true);

		rightGameObject[gameState].tag = "MiniGameItem";
		wrongGameObject[gameState].tag = "MiniGameItem";

		rightGameObject[gameState].transform.FindChild("Pritevio_Touch_Wait_eff").gameObject.SetActive(true);
		wrongGameObject[gameState].transform.FindChild("Pritevio_Touch_Wait_eff").gameObject.SetActive(true);
	}

	/// <summary>
	/// Runs on every accepted tap before ObjectTouch, so no second tap is taken while the result
	/// plays; the tags stay for ObjectTouch to clear on a right answer.
	/// </summary>
	void ActionStop(){
		limitTime = waitDelayTime;
		Debug.Log("ActionStop");
		bActionStart = false;
		guide.SetActive(false);

		rightGameObject[gameState].transform.FindChild("Pritevio_Touch_Wait_eff").gameObject.SetActive(false);
		wrongGameObject[gameState].transform.FindChild("Pritevio_Touch_Wait_eff").gameObject.SetActive(false);
	}

	/// <summary>
	/// Unlike ActionStart, it leaves the tags alone and turns on only the right block's effect.
	/// </summary>
	void ActionRestart(){
		limitTime = waitDelayTime;
		bActionStart = true;
		guide.SetActive(true);

		rightGameObject[gameState].transform.FindChild("Pritevio_Touch_Wait_eff").gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing runs until a step is armed, including the idle countdown.
		if (bActionStart == false) {
			return;
		}
	
		if (Input.GetMouseButtonDown(0)){
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)){
				// While the game is paused, the frame ends here, before the countdown.
				if (Time.timeScale == 0) {
					return;
				}
				
				// Only the armed pair carries this tag, so hits on any other collider are ignored.
				if(hit.transform.gameObject.tag == "MiniGameItem")
				{
					target = hit.transform.gameObject;
					ActionStop();
					ObjectTouch(hit.transform.gameObject);
					limitTime = waitDelayTime;
				}
			}
		}

		limitTime -= Time.deltaTime;
        
        
        // Idle prompt: with waitDelayTime set to 5, 5 seconds of game time without an accepted tap
        // send ActionStart to the current round's wait object and show the guide. The countdown
        // then restarts, so the prompt repeats every 5 seconds while input stays armed.
        if(limitTime < 0)
		{
			limitTime = waitDelayTime;
			if(!isGame2end)
			{
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				waitAction_game2.SendMessage("ActionStart");
			}//2
			guide.SetActive(true);
		}
	}

	/// <summary>
	/// Starts CheckEndGame as a coroutine by its name.
	/// </summary>
	void StartCheckEndGame(){
		StartCoroutine("CheckEndGame");
	}

	/// <summary>
	/// Runs after each finished step: it advances gameState, locks input and turns the jaguar back
	/// before deciding whether the round is over.
	/// </summary>
	IEnumerator CheckEndGame(){
		gameState ++;
		bActionStart = false;

		JaguarTurnOrigin();

		// Waiting zero seconds defers the rest of the routine to a later frame.
		yield return new WaitForSeconds(0f);
		
		// Reached once gameState hits 4. In the first round this hands over to the second round,
		// and in the second round it ends the game.
		if(gameState - MaxGameNum >= 0)
		{
			if(isGame2end)
			{
				yield return new WaitForSeconds(1f);
				bActionStart = false;

				// The end object gets index 2 after the second round and index 1 after the first.
				endActionItem.SendMessage("SetIndex", 2);
				endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				// GameSet2 runs before the end message, so the block arrays and isGame2end already
				// point at the second round when it fires; with the default jaguarTurnTime of 0.5,
				// the wait below is 2 seconds.
				gameState = 0;
				bActionStart = false;

				GameSet2();

				yield return new WaitForSeconds(jaguarTurnTime + 1.5f);
				endActionItem.SendMessage("SetIndex", 1);
				endActionItem.SendMessage("ActionStart");
			}

			yield break;
		}

		// Mid-round, the second round only prepares the next prompt through ShowQuiz2 and does not
		// re-arm input here; the first round re-arms the next pair after 1 second.
		if(isGame2end)
		{
			ShowQuiz2();//2
			
			yield return new WaitForSeconds(2f);
		}
		else
		{
			yield return new WaitForSeconds(1f);
			ActionStart();
		}
	}

	/// <summary>
	/// Switches rounds by pointing rightGameObject and wrongGameObject at the second-round arrays,
	/// so every later gameState lookup in ActionStart, ActionStop and ObjectTouch reaches the
	/// second round's blocks.
	/// </summary>
	void GameSet2(){
		rightGameObject = new GameObject[rightGameObject_2.Length];
		wrongGameObject = new GameObject[wrongGameObject_2.Length];
		for(int i=0; i<rightGameObject_2.Length;i++)
		{
			rightGameObject = rightGameObject_2;
			wrongGameObject = wrongGameObject_2;
		}
		gameState = 0;
		isGame2end = true;
	}

	/// <summary>
	/// Re-enables input without resetting the countdown, the guide or any tag.
	/// </summary>
	void EnableTouch(){
		bActionStart = true;
	}

	/// <summary>
	/// Its collider is disabled first, so the same block cannot be hit again whichever way the
	/// answer goes.
	/// </summary>
	void ObjectTouch(GameObject obj){
		Debug.Log("ObjectTouch");
		obj.collider.enabled = false;

		// Wrong choice: the round's fail object and the block itself each get a message, and the
		// tags are left as they are.
		if(obj == wrongGameObject[gameState])
		{
			if(!isGame2end)
			{
				failActionItem.SendMessage("ActionStart");
				
				obj.SendMessage("FailAction_Snake");
			}
			else
			{//2
				failAction_game2.SendMessage("ActionStart");
				obj.SendMessage("FailAction_Broken");
			}
		}
		else if(obj == rightGameObject[gameState])
		{
			// Right choice: both blocks of the step are untagged, the jaguar is sent a jump target
			// 0.1 above the block, and the turn follows the side the right block was placed on.
			rightGameObject[gameState].tag = "Untagged";
			wrongGameObject[gameState].tag = "Untagged";
            Vector3 jumpPos = obj.transform.position;
            jumpPos.y += 0.1f;
            jaguar.SendMessage("JumpToBalance", jumpPos);
			if(!isGame2end)
			{
				// First-round answers are only 0 or 1, so answer 0 takes this branch with success
				// index 1, and answer 1 takes the next one with index 2.
				if(quizAnswer[gameState] == 0 || quizAnswer[gameState] == 2)
				{
					successActionItem.SendMessage("SetIndex", 1);
					successActionItem.SendMessage("ActionStart");
					JaguarTurn(0);
				}
				else if(quizAnswer[gameState] == 1 || quizAnswer[gameState] == 3)
				{
					successActionItem.SendMessage("SetIndex", 2);
					successActionItem.SendMessage("ActionStart");
					JaguarTurn(1);
				}
			}
			else
			{//2
				if(quizAnswer_2[gameState] == 0 || quizAnswer_2[gameState] == 2)
				{
					successAction_game2.SendMessage("ActionStart");
					JaguarTurn(0);
				}
				else if(quizAnswer_2[gameState] == 1 || quizAnswer_2[gameState] == 3)
				{
					successAction_game2.SendMessage("ActionStart");
					JaguarTurn(1);
				}
			}
		}
	}

	void SetQuiz(){
		quizAnswer = new int[MaxGameNum];
		for (int i=0; i<MaxGameNum; i++){
			// Random.Range with int bounds excludes the upper bound, so each answer is 0 or 1.
			quizAnswer[i] = UnityEngine.Random.Range(0,2);
		}
		
		// Rerolls the third answer until it differs from the second, so those two steps turn
		// opposite ways; for example, 1,1 becomes 1,0.
		while (quizAnswer[1] == quizAnswer[2])
		{
			quizAnswer[2] = UnityEngine.Random.Range(0, 2); 
		}
	}

	/// <summary>
	/// The wrong block is placed first because both builders read curPos and only ShowRightBlock
	/// moves it. From (0,0,0) with answer 0, the right block lands at (-0.8, 0.9, 0) and the wrong
	/// one at (0.8, 0.9, 0), and the next step starts from (-0.8, 0.9, 0).
	/// </summary>
	void SettingQuiz(){
		height = 0.9f;
		width = 0.8f;
		height_gab = 0f;
		
		SetQuiz();
		
		for (int i=0; i<MaxGameNum; i++){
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
			tempState ++;
		}	
	}

	/// <summary>
	/// Clones the template under its parent and places it one height up and one width left (dir 0)
	/// or right (dir 1) of curPos. It then stores the clone at tempState and makes it the new
	/// curPos.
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
		
		rightGameObject[tempState] = item;
		curPos = tempPos;
	}

	/// <summary>
	/// Same placement as ShowRightBlock, but curPos is left unchanged, so the step's right block is
	/// measured from the same point.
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
		
		wrongGameObject[tempState] = item;
	}

	//2
	void SetQuiz2(){
		// Random.Range(0,4) yields 0 to 3; only the first answer keeps this free draw, because the
		// three after it are overwritten below.
		quizAnswer_2 = new int[MaxGameNum];
		for (int i=0; i<MaxGameNum; i++){
			quizAnswer_2[i] = UnityEngine.Random.Range(0,4);
		}

		// Each later answer is chained to the one before: after 0 or 1 it becomes 0 or 3, and
		// after 2 or 3 it becomes 1 or 2, since Range(1,3) yields 1 or 2.
		int rnd;
		//2
		if(quizAnswer_2[0] < 2)
		{
			rnd = UnityEngine.Random.Range(0,2);
			if(rnd == 0)
			{
				quizAnswer_2[1] = 0;
			}
			else
			{
				quizAnswer_2[1] = 3;
			}
		}
		else
		{
			quizAnswer_2[1] = UnityEngine.Random.Range(1, 3);
		}
		
		if(quizAnswer_2[1] < 2)
		{
			rnd = UnityEngine.Random.Range(0,2);
			if(rnd == 0)
			{
				quizAnswer_2[2] = 0;
			}
			else
			{
				quizAnswer_2[2] = 3;
			}
			
		}
		else
		{
			quizAnswer_2[2] = UnityEngine.Random.Range(1, 3);
		}
		
		if(quizAnswer_2[2] < 2)
		{
			rnd = UnityEngine.Random.Range(0,2);
			if(rnd == 0)
			{
				quizAnswer_2[3] = 0;
			}
			else
			{
				quizAnswer_2[3] = 3;
			}
		}
		else
		{
			quizAnswer_2[3] = UnityEngine.Random.Range(1, 3);
		}
		
		for (int i=0; i<MaxGameNum; i++){
			Debug.Log ("quizAnswer_2[i] : " + quizAnswer_2[i]);
		}
	}
	
	//2
	void SettingQuiz2(){
		// Builds the second round from where the first ended. Each step's right and wrong blocks
		// sit on opposite sides at opposite offsets; for example, answer 0 puts the right block at
		// dir 0 (left, lower) and the wrong one at dir 3 (right, higher).
		height = 1f;
		width = 0.8f;
		height_gab = 0.15f;
		
		SetQuiz2();
		
		for (int i=0; i<MaxGameNum; i++){
			switch (quizAnswer_2[i]){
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

			tempState ++;
		}
	}
	
	/// <summary>
	/// Dirs 0 and 2 go left and 1 and 3 go right; 0 and 1 drop by height_gab, while 2 and 3 rise by
	/// it. The offset stays in curPos: from (0,0,0) with height 1 and gab 0.15, dir 0 gives (-0.8,
	/// 0.85, 0), and the next step starts there.
	/// </summary>
	void ShowRightBlock2(int dir){
		GameObject item = Instantiate(rightBlock_2) as GameObject;
		item.transform.parent = rightBlock_2.transform.parent;
		item.SetActive(true);
		
		Vector3 tempPos = curPos;
		tempPos.y += height;
		switch (dir)
		{
			case 0 :
				tempPos.x -= width;
				tempPos.y -= height_gab;
				item.transform.position = tempPos;
				break;
			case 1 :
				tempPos.x += width;
				tempPos.y -= height_gab;
				item.transform.position = tempPos;
				break;
			case 2 :
				tempPos.x -= width;
				tempPos.y += height_gab;
				item.transform.position = tempPos;
				break;
			case 3 :
				tempPos.x += width;
				tempPos.y += height_gab;
				item.transform.position = tempPos;
				break;
			default :
				break;
		}
		
		rightGameObject_2[tempState] = item;
		curPos = tempPos;
	}
	
	/// <summary>
	/// Same positions as ShowRightBlock2, but it stores into wrongGameObject_2 and leaves curPos
	/// alone.
	/// </summary>
	void ShowWrongBlock2(int dir){
		GameObject item = Instantiate(wrongBlock_2) as GameObject;
		item.transform.parent = wrongBlock_2.transform.parent;
		item.SetActive(true);
		
		Vector3 tempPos = curPos;
		tempPos.y += height;
		switch (dir)
		{
			case 0 :
				tempPos.x -= width;
				tempPos.y -= height_gab;
				item.transform.position = tempPos;
				break;
			case 1 :
				tempPos.x += width;
				tempPos.y -= height_gab;
				item.transform.position = tempPos;
				break;
			case 2 :
				tempPos.x -= width;
				tempPos.y += height_gab;
				item.transform.position = tempPos;
				break;
			case 3 :
				tempPos.x += width;
				tempPos.y += height_gab;
				item.transform.position = tempPos;
				break;
			default :
				break;
		}
		
		wrongGameObject_2[tempState] = item;
	}

	/// <summary>
	/// Faces the jaguar left (y -90, side 0) or right (y 90) and moves the camera parent 0.8 the
	/// same way, matching the block width, over 1 second after camMoveDelay.
	/// </summary>
	void JaguarTurn(int side){

		if(!isGame2end)
		{//1
			if(side == 0)
			{
				Vector3 angle = new Vector3(0, -90, 0);
				ITweenRotate(jaguar, angle, jaguarTurnTime, 0.0f);
				//camParent move
				Vector3 tempPos = camParent.transform.position;
				// In the first round Init has restored height 0.9 and height_gab 0, so the camera
				// rises 0.9 per step, one block row.
				float h = height + height_gab;
				tempPos.y += h;
				tempPos.x -= 0.8f;
				ITweenMoveTo(camParent, tempPos, 1.0f, camMoveDelay);
			}
			else
			{
				Vector3 angle = new Vector3(0, 90, 0);
				ITweenRotate(jaguar, angle, jaguarTurnTime, 0.0f);
				//camParent move
				Vector3 tempPos = camParent.transform.position;
				float h = height + height_gab;
				tempPos.y += h;
				tempPos.x += 0.8f;
				ITweenMoveTo(camParent, tempPos, 1.0f, camMoveDelay);
			}
		}
		else
		{//2
			if(side == 0)
			{
				Vector3 angle = new Vector3(0, -90, 0);
				ITweenRotate(jaguar, angle, jaguarTurnTime, 0.0f);
				//camParent move
				Vector3 tempPos = camParent.transform.position;
				// The second round sets an absolute y from moveCamParentHeight instead of adding a
				// rise.
				tempPos.y = moveCamParentHeight;
				tempPos.x -= 0.8f;
				ITweenMoveTo(camParent, tempPos, 1.0f, camMoveDelay);
			}
			else
			{
				Vector3 angle = new Vector3(0, 90, 0);
				ITweenRotate(jaguar, angle, jaguarTurnTime, 0.0f);
				//camParent move
				Vector3 tempPos = camParent.transform.position;
				tempPos.y = moveCamParentHeight;
				tempPos.x += 0.8f;
				ITweenMoveTo(camParent, tempPos, 1.0f, camMoveDelay);
			}

		}
	}

	/// <summary>
	/// Called by CheckEndGame after every step to turn the jaguar back to rotation zero and play
	/// the landing sound.
	/// </summary>
	public void JaguarTurnOrigin(){
		Vector3 angle = new Vector3(0, 0, 0);
		ITweenRotate(jaguar, angle, jaguarTurnTime, 0.0f);

        landingSound.SendMessage("ActionStart");
	}

	/// <summary>
	/// iTween rotation to absolute Euler angles with linear easing; this overload also names a
	/// method to call on v_fTarget when the tween completes.
	/// </summary>
	public void ITweenRotate(GameObject v_obj , Vector3 v_angle, float v_time , float v_delay , string v_fName, GameObject v_fTarget){
		

		iTween.RotateTo(  v_obj,  iTween.Hash( 	"x", v_angle.x , 	"y",v_angle.y, 	"z", v_angle.z,
		                                	  "easeType" ,iTween.EaseType.linear, 		"time", v_time , 
		                                	 "delay", v_delay , 	"oncomplete", v_fName , 	"oncompletetarget" , v_fTarget));
	}
	
	public void ITweenRotate(GameObject v_obj , Vector3 v_angle, float v_time , float v_delay ){
		
		
		iTween.RotateTo(  v_obj,  iTween.Hash( 	"x", v_angle.x , 	"y",v_angle.y, 	"z", v_angle.z,
		                                      "easeType" ,iTween.EaseType.linear, 		"time", v_time , 
		                                      "delay", v_delay ));
	}
	
	/// <summary>
	/// iTween move to v_pos with linear easing, starting after v_delay seconds.
	/// </summary>
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time , float v_delay){
		iTween.MoveTo(  v_obj,  iTween.Hash( 	"position", v_pos ,  
		                                   	  "time", v_time , 
		                                   	  "delay", v_delay , "easeType" ,iTween.EaseType.linear));
	}

	/// <summary>
	/// Picks prompt indices from the next right block's offset: answers 2 and 3 (raised) give wait
	/// index 1, and answers 0 and 1 (lowered) give wait index 2. The start index is 1 or 3 at
	/// gameState 0, and 2 or 4 later. CheckEndGame calls this only with gameState 1 to 3, so there
	/// it takes the first branch.
	/// </summary>
	public void ShowQuiz2(){
		if(gameState >0)
		{
			if(quizAnswer_2[gameState] == 2 || quizAnswer_2[gameState] == 3)
			{
				waitAction_game2.SendMessage ("SetIndex", 1);
				startAction_game2.SendMessage ("SetIndex", 2);
			}
			else if(quizAnswer_2[gameState] == 0 || quizAnswer_2[gameState] == 1)
			{
				waitAction_game2.SendMessage ("SetIndex", 2);
				startAction_game2.SendMessage ("SetIndex", 4);
			}
		}
		else
		{
			if(quizAnswer_2[gameState] == 2 || quizAnswer_2[gameState] == 3)
			{
				waitAction_game2.SendMessage ("SetIndex", 1);
				startAction_game2.SendMessage ("SetIndex", 1);
			}
			else if(quizAnswer_2[gameState] == 0 || quizAnswer_2[gameState] == 1)
			{
				waitAction_game2.SendMessage ("SetIndex", 2);
				startAction_game2.SendMessage ("SetIndex", 3);
			}
		}

		startAction_game2.SendMessage ("ActionStart");
	}
}

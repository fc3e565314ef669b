/*
 * Runs the round-based dodge game as a state machine driven by dialogs. ActiveDialog shows the
 * DialogData entry indexed by a SCENE_TYPE, stores that type in sceneType and clears
 * isActiveStart. Update waits for the dialog object to go inactive and then advances once:
 * Start01, then Appear, then Question01 to Question03 in the first round (Question03 alone in
 * later rounds), then arrow input. A tap on an arrow checks the round's answer in rightIndexes and
 * moves the balloon, while NPC hits arrive through CollisionNpc. When the spawner clears a round
 * it calls CheckCreateNpcs, which brings the balloon back to the middle and starts the next round
 * or the ending.
 */
using UnityEngine;
using System.Collections;

public class GameController_e108_w2_game1 : MonoBehaviour {
	
	/// <summary>
	/// Values double as indexes into DialogData. Appear01 to Appear03 and Fail01 to Fail03 are
	/// contiguous, so an NPC prefab index from 0 to 2 can be added to the first member of each
	/// group.
	/// </summary>
	public enum SCENE_TYPE {
		Start01 = 0,	Question01,		Question02,		Question03,	
		Appear01,   	Appear02,		Appear03,	
		Success01,		Success02,	
		Fail01,	Fail02,	Fail03,   	
		Wait01,	Wait02,
		GameEnd , TheEnd , Non
	}
	
	private const float NEXT_WAITTIME = 10.0f;
	private const float SCALE_RATE = 1.1f;

	public GameObject[]	DialogData;
	public int		SUCCESS_MAX = 6;
	public Camera		GameCamera;
	public Camera		Camera2D;
	
	public GameObject	EffHandTouch;
	
	public CreateNpc_e108_w2			scriptNpc;
	
	public GameObject					arrowUp;
	public GameObject					arrowDown;
	
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	
	public GameObject HotairBalloon;
	public GameObject				effCollision;
	
	public AudioSource	sndSuccess;
	public AudioSource	sndFail;
	public AudioSource	sndClick;
	public AudioSource	sndCollision;
	public AudioSource	sndMove;
	
	/// <summary>
	/// Set during collisions and Appear dialogs; the spawner freezes clouds and NPCs while it is
	/// true.
	/// </summary>
	public bool			isCollision = false;
	public GameObject	collisionNpc;
	
	public bool		isInputUser = false;
	
	public int		SuccessCount;
	
	/// <summary>
	/// Correct move for each round: 0 up, 1 down.
	/// </summary>
	public int[]	rightIndexes;
	
	private float	waitTime;
	
	private bool	isStart_WaitTime;
	
	private bool	isFirstQuestion = true;
	
	/// <summary>
	/// False while the current dialog is still pending; Update sets it back to true so each
	/// dialog's follow-up runs only once.
	/// </summary>
	private	bool		isActiveStart = false;
	
	public float	StartX_Rate_HotairBalloon = 1.0f;
	public float	StartX_Rate_Arrow = 0.2f;
	public float	QuestionDelayTime = 1.3f;
	public float	MoveY = 1.9f;
	
	/// <summary>
	/// Move chosen this round: 0 up, 1 down, -1 for no move yet; it decides which lane's NPC a
	/// collision is charged to.
	/// </summary>
	private int		MoveUpDown = -1;

	private RaycastHit hit;
	private RaycastHit hit2;
	
	private bool	isMove;
	
	// Use this for initialization
	void Start () {
		
		isInputUser = false;
		// Update does nothing for Start01 until the delayed ActiveDialog(Start01) clears this
		// flag.
		isActiveStart = true;
		isStart_WaitTime = true;
		
		SuccessCount = 0;
		isFirstQuestion = true;
		
		isCollision = false;
		collisionNpc = null;
		
		SetLeftPos();
		
		SetRightAnswer();
		
		ActiveDialog(SCENE_TYPE.Start01, 0.1f);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		switch(sceneType)
		{
		case SCENE_TYPE.Start01:
			// Closing Start01 starts the first round through CheckCreateNpcs.
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				HotairBalloon.transform.GetChild(0).GetComponent<ActorChar>().LoopAction(1, false);
				CheckCreateNpcs();
			}
			break;
		
		case SCENE_TYPE.Appear01:
		case SCENE_TYPE.Appear02:
		case SCENE_TYPE.Appear03:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				// Only the first round goes through all three question dialogs.
				if(isFirstQuestion) {
					isFirstQuestion = false;
					
					ActiveDialog(SCENE_TYPE.Question01, 0.1f);
				}
				else {
					ActiveDialog(SCENE_TYPE.Question03);
				}
			}
			break;
		
		case SCENE_TYPE.Question01:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Question02);
			}
			break;
		
		case SCENE_TYPE.Question02:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Question03);
			}
			break;
		
		case SCENE_TYPE.Question03:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				// Lifts the freeze that the Appear dialog put on the spawner, then shows the
				// arrows and accepts taps.
				isCollision = false;
				SetArrow(true);
				isInputUser = true;
			}
			break;
		
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
			}
			break;
		
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				// NPCs and clouds move again once the fail dialog closes.
				isCollision = false;
			}
			break;
		}

		CheckTouchInput();
	}
	
	void FixedUpdate() {
		
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		// Idle timer, reset by every ActiveDialog. After 10 s on Question01 it shows Wait01, and
		// it repeats every further 10 s because sceneType stays the same.
		if(isStart_WaitTime)
		{
			waitTime += Time.fixedDeltaTime;
			if(waitTime >= NEXT_WAITTIME) {
				switch(sceneType)
				{
				case SCENE_TYPE.Question01:
					ActiveDialog(SCENE_TYPE.Wait01);
					break;
				}
				
				waitTime = 0.0f;
			}
		}
	}
	
	private void CheckTouchInput()
	{
		if(!isInputUser) {
			return;
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera2D.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(Time.timeScale == 0.0f) {
					return;
				}
				Debug.Log("CheckTouchInput :: Ray hit object="+hit.transform.gameObject);
				if(hit.transform.gameObject.CompareTag("TargetPoint"))
				{
					isInputUser = false;
					
					// Any TargetPoint other than arrowUp counts as the down arrow. Input stays off
					// until the next Question03 dialog closes, so each round allows one choice.
					if(hit.transform.gameObject == arrowUp) {
						CheckMoveBalloon(0);
					}
					else {
						CheckMoveBalloon(1);
					}
					
					SetArrow(false);
				}
				else {
					// A hit on a collider that is not a target, or no hit at all, only plays the
					// fail sound.
					sndFail.Play();
				}
			}
			else {
				sndFail.Play();
			}
		}
	}
	
	private void SetLeftPos()
	{
		// The balloon and the arrows are pinned to the left screen edge, then moved right by a
		// fraction of the balloon's collider width.
		HotairBalloon.transform.position = SetPos(HotairBalloon, (int)SetDirection.Left, StartX_Rate_HotairBalloon, true);
		
		arrowUp.transform.position = SetPos(arrowUp, (int)SetDirection.Left, StartX_Rate_Arrow, false);
		arrowDown.transform.position = SetPos(arrowDown, (int)SetDirection.Left, StartX_Rate_Arrow, false);
	}
	
	/// <summary>
	/// Projects obj to screen space with the main camera (isPosWorld) or Camera2D, pins x to the
	/// left or right edge or y to the top or bottom edge, then projects back at the same screen
	/// depth. It then offsets by gap balloon widths or heights; e.g. a balloon 2 units wide and gap
	/// 0.2 put a Left result 0.4 units inside the edge.
	/// </summary>
	public Vector3 SetPos(GameObject obj, int direction, float gap, bool isPosWorld)
	{
		Vector3 pos = Vector3.zero;
		
		if(isPosWorld) {
			pos = Camera.main.WorldToScreenPoint(obj.transform.position);
		}
		else {
			pos = Camera2D.WorldToScreenPoint(obj.transform.position);
		}
		
		switch(direction)
		{
		case (int)SetDirection.Left:
			pos.x = 0;
			
			if(isPosWorld) {
				pos = Camera.main.ScreenToWorldPoint(pos);
			}
			else {
				pos = Camera2D.ScreenToWorldPoint(pos);
			}
			
			pos.x += HotairBalloon.collider.bounds.size.x * gap;
			break;
		case (int)SetDirection.Right:
			pos.x = Screen.width;
			
			if(isPosWorld) {
				pos = Camera.main.ScreenToWorldPoint(pos);
			}
			else {
				pos = Camera2D.ScreenToWorldPoint(pos);
			}
			
			pos.x += HotairBalloon.collider.bounds.size.x * gap;
			break;
		case (int)SetDirection.Up:
			pos.y = Screen.height;
		
			if(isPosWorld) {
				pos = Camera.main.ScreenToWorldPoint(pos);
			}
			else {
				pos = Camera2D.ScreenToWorldPoint(pos);
			}
			
			pos.y += HotairBalloon.collider.bounds.size.y * gap;
			break;
		case (int)SetDirection.Down:
			pos.y = 0;
			
			if(isPosWorld) {
				pos = Camera.main.ScreenToWorldPoint(pos);
			}
			else {
				pos = Camera2D.ScreenToWorldPoint(pos);
			}
			
			pos.y += HotairBalloon.collider.bounds.size.y * gap;
			break;
		}
		
		return pos;
	}

	private void SetRightAnswer()
	{
		// Round 0 expects up and round 1 expects down; later rounds get 0 or 1 at random, since
		// the integer Range excludes 2. SUCCESS_MAX sizes this array, so it must be set before
		// Start.
		rightIndexes = new int[SUCCESS_MAX];
		
		for(int i = 0; i < rightIndexes.Length; i++)
		{
			switch(i)
			{
			case 0:
				rightIndexes[0] = 0;
				break;
			case 1:
				rightIndexes[1] = 1;
				break;
				
			default:
				rightIndexes[i] = UnityEngine.Random.Range(0, 2);
				break;
			}
		}
	}
	
	public void CollisionNpc(GameObject npc)
	{
		// In the spawner, isCollision freezes the clouds and this NPC while the other NPCs keep
		// moving.
		isCollision = true;
		isInputUser = false;
		collisionNpc = npc;
		
		sndCollision.Play();
		
		Vector3 pos = HotairBalloon.transform.position;
		// The hit effect spawns 2.6 units above the balloon and is parented to it so it moves with
		// the balloon.
		pos.y += 2.6f;
		GameObject go = Instantiate(effCollision, pos, Quaternion.identity) as GameObject;
		go.transform.parent = HotairBalloon.transform;
		go.SetActive(true);
		
		SetArrow(false);
		HotairBalloon.SendMessage("ActionStartShaker", SendMessageOptions.DontRequireReceiver);
		
		int npcIndex = -1;
		// The lane charged for the hit follows the move: up gives lane 0, down gives lane 2, no
		// move gives lane 1. E.g. staying put with npcIndexes[1] = 2 shows Fail03.
		switch(MoveUpDown)
		{
		case 0:
			npcIndex = scriptNpc.npcIndexes[0];
			break;
		case 1:
			npcIndex = scriptNpc.npcIndexes[2];
			break;
		case -1:
			npcIndex = scriptNpc.npcIndexes[1];
			break;
		}
		
		// An empty lane (-1) shows no fail dialog.
		if(npcIndex >= 0) {
			DisableNpcCollider();
			ActiveDialog(SCENE_TYPE.Fail01 + npcIndex, 0.1f);
		}
	}
	
	public void CheckCreateNpcs()
	{
		if(SuccessCount < SUCCESS_MAX) {
			// Reverses the round's move so the balloon returns to the middle lane before the next
			// NPCs arrive.
			if(MoveUpDown == 0) {
				MoveBalloon(1);
			}
			else if(MoveUpDown == 1) {
				MoveBalloon(0);
			}
			
			// The spawn coroutine runs before the Appear delay (1.3 s by default) ends, so
			// npcIndexes[1] is already set when ActiveDialog adds it to Appear01.
			scriptNpc.ActiveNpcCreate(0.0f);
			ActiveDialog(SCENE_TYPE.Appear01, QuestionDelayTime);
			
			MoveUpDown = -1;
		}
		else {
			float delayTime = 0.0f;
			if(MoveUpDown == 0) {
				MoveBalloon(1);
				delayTime = 1.0f;
			}
			else if(MoveUpDown == 1) {
				MoveBalloon(0);
				delayTime = 1.0f;
			}
			
			MoveUpDown = -1;
			
			HotairBalloon.transform.GetChild(0).GetComponent<ActorChar>().LoopAction(1, false);
			
			Vector3 pos = HotairBalloon.transform.position;
			// Glides the balloon to the x of the middle NPC prefab over 3 s, starting after 1 s if
			// it first has to return to the middle.
			pos.x = scriptNpc.npcs[1].transform.position.x;
			iTween.MoveTo(HotairBalloon, iTween.Hash("position", pos, "time", 3.0f, "delay", delayTime, "easetype", iTween.EaseType.easeOutSine));
			
			// GameEnd sets sceneType to TheEnd, which stops both Update and FixedUpdate.
			ActiveDialog(SCENE_TYPE.GameEnd, 1.0f);
			
			Debug.Log("Clear :: All~~~~~~~~");
		}
	}
	
	public void IsSucceed(bool isSucceed, float delay) {
		if(isSucceed) {
			SuccessCount++;
			
			sndSuccess.Play();
			
			if(MoveUpDown == 0) {
				ActiveDialog(SCENE_TYPE.Success01, delay);
			}
			else {
				ActiveDialog(SCENE_TYPE.Success02, delay);
			}
			
			// Turns off the round's NPC colliders, so a correct move no longer registers a
			// collision.
			DisableNpcCollider();
		}
		else {
			ActiveDialog(SCENE_TYPE.Fail01 + Random.Range(0, 3), delay);
		}
	}
	
	private void DisableNpcCollider()
	{
		for(int i = 0; i < scriptNpc.nowNpcs.Length; i++)
		{
			if(scriptNpc.nowNpcs[i] != null)
			{
				scriptNpc.nowNpcs[i].GetComponent<BoxCollider>().enabled = false;
			}
		}
	}
	
	private void SetArrow(bool isActive)
	{
		if(isActive)
		{
			if(!arrowUp.activeSelf) {
				arrowUp.SetActive(true);
				arrowDown.SetActive(true);
			}
		}
		else {
			if(arrowUp.activeSelf) {
				arrowUp.SetActive(false);
				arrowDown.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Hint sequence: shows the up arrow for 0.7 s with its first grandchild hidden, then restores
	/// that child and hides the arrow. After a 0.1 s pause it does the same for the down arrow.
	/// </summary>
	IEnumerator ActiveUpDownArrow(){
		if(arrowUp.transform.GetChild(0).GetChild(0).gameObject != null)
		{
			arrowUp.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
			arrowUp.SetActive(true);
		}
		
		yield return new WaitForSeconds (0.7f);
		
		if(arrowUp.transform.GetChild(0).GetChild(0).gameObject != null)
		{
			arrowUp.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			arrowUp.SetActive(false);
		}
		
		yield return new WaitForSeconds (0.1f);
		
		if(arrowDown.transform.GetChild(0).GetChild(0).gameObject != null)
		{
			arrowDown.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
			arrowDown.SetActive(true);
		}
		
		yield return new WaitForSeconds (0.7f);
		
		if(arrowDown.transform.GetChild(0).GetChild(0).gameObject != null)
		{
			arrowDown.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			arrowDown.SetActive(false);
		}
	}
	
	private void CheckMoveBalloon(int UpDown)
	{
		MoveUpDown = UpDown;
		
		// A wrong choice reports nothing here; the balloon still moves, into the lane CreateNpc
		// filled for this round.
		if(rightIndexes[SuccessCount] == UpDown) {
			IsSucceed (true, 0.1f);
		}
		
		MoveBalloon(UpDown);
	}
	
	private void MoveBalloon(int UpDown)
	{
		sndMove.Play();
		
		if(UpDown == 0) {
			// Moves by MoveY from the current height over 1 s; 0 and 1 mean the same moves as in
			// rightIndexes.
			iTween.MoveTo(HotairBalloon, iTween.Hash("y", HotairBalloon.transform.position.y + MoveY , "time", 1.0f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "OnCompleteMoveEnd", "oncompletetarget", this.gameObject));
		}
		else if(UpDown == 1) {
			iTween.MoveTo(HotairBalloon, iTween.Hash("y", HotairBalloon.transform.position.y - MoveY , "time", 1.0f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "OnCompleteMoveEnd", "oncompletetarget", this.gameObject));
		}
	}
	
	private void OnCompleteMoveEnd() {
	}
	
	private void ResetWaitTime()
	{
		waitTime = 0;
	}
	
	IEnumerator ActiveEffHand_Touch(float delay){
		yield return new WaitForSeconds (delay);
		
		Debug.Log("EffHandTouch Enable");
		
		if(EffHandTouch != null)
			EffHandTouch.SetActive(true);
	}
	
	public void DeActiveEffHand_Touch()
	{
		if(EffHandTouch != null && EffHandTouch.activeSelf) {
			Debug.Log("EffHandTouch Disable");
			
			EffHandTouch.SetActive(false);
		}
	}
	
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime){
		yield return new WaitForSeconds (delayTime);
		
		ActiveDialog(type);
	}
	
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type="+type);
		
		// Stops the idle timer during the switch and, for every type, restarts it from zero at the
		// end.
		isStart_WaitTime = false;
		waitTime = 0;
		
		switch(type)
		{
		case SCENE_TYPE.Start01:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		
		case SCENE_TYPE.Question01:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		
		case SCENE_TYPE.Question02:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		
		case SCENE_TYPE.Question03:
			DialogData[(int)type].SetActive(true);
			StartCoroutine(ActiveUpDownArrow());
			isActiveStart = false;
			sceneType = type;
			break;
		
		case SCENE_TYPE.Appear01:
		case SCENE_TYPE.Appear02:
		case SCENE_TYPE.Appear03:
			
			// Freezes the spawner during the Appear dialog; closing Question03 lifts the freeze.
			isCollision = true;
			
			// Picks Appear01, Appear02 or Appear03 from the middle lane's prefab index, e.g. index
			// 2 gives Appear03.
			type += scriptNpc.npcIndexes[1];
			
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		
		// Wait01 is shown without changing sceneType or isActiveStart, so the pending question
		// flow goes on as before.
		case SCENE_TYPE.Wait01:
			DialogData[(int)type].SetActive(true);
			break;
		
		case SCENE_TYPE.Wait02:
			break;
		
		case SCENE_TYPE.GameEnd:
			// sceneType becomes TheEnd instead of GameEnd, so Update never waits on the GameEnd
			// dialog.
			sceneType = SCENE_TYPE.TheEnd;
			
			DialogData[(int)type].SetActive(true);
			break;
		
		case SCENE_TYPE.TheEnd:
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
		
		case SCENE_TYPE.Non:
			break;
		}
		
		isStart_WaitTime = true;
	}
}

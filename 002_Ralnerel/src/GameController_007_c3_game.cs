/*
 * Runs a cutting game over the vegetables in mainVegetables. GameStart slides the first vegetable
 * onto its cutting-board point, reparents it, shows its pieces and opens a dialog. A cut then
 * comes from a touch on cuttingBoard or from the automatic hint. Each cut tweens pieces Obj[1..]
 * to the targets for the current cutCount, and the last piece's completion calls CutEnd. CutEnd
 * brings back the hand gesture for the next touch or, after three cuts, opens a Success dialog.
 * Closing that dialog advances VegetableIndex and brings in the next vegetable or ends the game,
 * while FixedUpdate escalates idle time in the Start scenes from a wait dialog to AutoWait.
 */
using UnityEngine;
using System.Collections;

public class GameController_007_c3_game : MonoBehaviour {

	public enum SCENE_TYPE{Guide01, Start01, Start02, Start03, Success01, Success02, Success03,Wait01, Wait02, AutoWait, GameEnd, TheEnd, Non}
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	/// <summary>
	/// Indexed by the integer value of a SCENE_TYPE, so the entries must follow the enum order,
	/// starting with Guide01 at index 0.
	/// </summary>
	public GameObject[] DialogData;

	public Camera GameCamera;

	public GameObject EffHandTouch;
	public GameObject EffAppear;
	public GameObject EffDishIn;

	public GameObject[] mainVegetables;
	public SecondStepArray[] Vegetables;
	public ThirdStepArray[] pointVegetables;
	public Transform[] pointCuttingBoard;
	public GameObject cuttingBoard;
	public GameObject[] saladDishes;
	public Transform pointDishIn;

	public AudioSource sndCuttingBoardIn;
	public int swiperCount;

	private bool isSwiperHint = false;
	private float waitTime = 0;
	public float NEXT_WAITTIME = 10;
	public float HINT2_WAITTIME = 5;
	private bool isStart_WaitTime = false;

	private bool isInputUser = false;
	private int SuccessCount = 0;
	private const int SUCCESS_MAX = 3;
	/// <summary>
	/// False while a scene dialog opened by ActiveDialog is showing; Update resets it once that
	/// dialog deactivates, so each close is handled once.
	/// </summary>
	private bool isActiveStart = true;

	private const float SCALE_RATE = 1.1f;
	private int cutCount = 0;
	private const int CUTCOUNT_MAX = 3;
	public int VegetableIndex = 0;
	private RaycastHit hit, hit2;
	
	public float CUT_TIME = 0.8f;
	private bool isMove = false;
	
	private void Start () {
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;

		SuccessCount = 0;

		isSwiperHint = false;
		swiperCount = 0;
		isMove = false;
		cutCount = 0;
		VegetableIndex = 0;
	}

	private void Update () {
		if( sceneType==SCENE_TYPE.GameEnd ||  sceneType==SCENE_TYPE.TheEnd ){
			isStart_WaitTime = false;
			return;
		}

		switch(sceneType){
		case SCENE_TYPE.Guide01:
			if( !isActiveStart && DialogData[(int)sceneType].activeSelf==false ){
				isActiveStart = true;
				// Closing the guide performs the first cut of vegetable 0 automatically; its
				// CutEnd then opens Start01.
				SuccessCutting();
			}
			break;
			
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
		case SCENE_TYPE.Start03:
			if( !isActiveStart && DialogData[(int)sceneType].activeSelf==false ){
				isActiveStart = true;
				// The gesture coroutine also enables touch input, so the player can cut only after
				// this runs.
				StartCoroutine( ActiveEffHand_Touch(0.01f) );
			}
			break;
			
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			if( !isActiveStart && DialogData[(int)sceneType].activeSelf==false ){
				isActiveStart = true;

				cutCount=0;
				// Example: after Success01 the index becomes 1 and vegetable 1 slides in after 0.6
				// s. After Success03 it becomes 3, which equals the length for three vegetables,
				// so GameEnd follows.
				VegetableIndex++;
				if( VegetableIndex < mainVegetables.Length ){
					StartCoroutine( MoveMainVagetable(VegetableIndex, 0.6f) );
				}
				else{
					ActiveDialog(SCENE_TYPE.GameEnd, 0.1f);
				}
			}
			break;

		case SCENE_TYPE.AutoWait:
			if( !isActiveStart && DialogData[(int)sceneType].activeSelf==false ){
				isActiveStart = true;
				SwiperHintStart();
			}
			break;
		}

		CheckTouchInput();
	}
	
	private void FixedUpdate() {
		if( sceneType==SCENE_TYPE.GameEnd ||  sceneType==SCENE_TYPE.TheEnd ){
			isStart_WaitTime = false;
			return;
		}

		if( isStart_WaitTime==true ){
			// Idle time grows only in the three Start scenes; in AutoWait or Success scenes it
			// stays put until something zeroes it.
			if( sceneType==SCENE_TYPE.Start01 || sceneType==SCENE_TYPE.Start02 || sceneType==SCENE_TYPE.Start03 ){
				waitTime += Time.fixedDeltaTime;
			}

			// First stage: after NEXT_WAITTIME idle seconds a wait dialog opens. Wait dialogs do
			// not change sceneType, so counting continues.
			if( !isSwiperHint ){
				if( waitTime >= NEXT_WAITTIME ){
					switch(sceneType){
					case SCENE_TYPE.Start01:
					case SCENE_TYPE.Start02:
					case SCENE_TYPE.Start03:
						// Integer Random.Range excludes its upper bound, so Wait01 and Wait02 each
						// have an even chance.
						ActiveDialog((SCENE_TYPE)Random.Range(7,9)); // 7,8
						isSwiperHint = true;
						break;
					}
					waitTime = 0;
				}
			}
			else{
				// Second stage: ActiveDialog zeroed the count when the wait dialog opened, so with
				// the defaults AutoWait follows after 10 + 5 = 15 idle seconds.
				if( waitTime >= HINT2_WAITTIME ){
					switch(sceneType){
					case SCENE_TYPE.Start01:
					case SCENE_TYPE.Start02:
					case SCENE_TYPE.Start03:
						ActiveDialog(SCENE_TYPE.AutoWait);
						isSwiperHint = false;
						break;
					}
					waitTime = 0;
				}
			}
		}
	}

	private void CheckTouchInput () {
		if( !isInputUser )
			return;

		Ray ray;
		// GetTouch reports a touch and gives a ray from GameCamera; a touch while timeScale is 0
		// is ignored.
		if ( SHGameBase.GetTouch( GameCamera, out ray ) ) {
			if (Physics.Raycast(ray, out hit)) {
				if (Time.timeScale == 0)
					return;
				
				Debug.Log( "CheckTouchInput :: Ray hit object="+hit.transform.gameObject );
				
				// Only the cutting board counts. Input stays off until the gesture returns after
				// CutEnd, so one touch makes one cut.
				if( hit.transform.gameObject==cuttingBoard ) {
					DeActiveEffHand_Touch();
					isInputUser = false;
					isMove = true;
					SuccessCutting();
				}
			}
		} else {
			// isMove only records that the touch is still held, and it is cleared when a release
			// is reported.
			if( isMove ){
				if( SHGameBase.GetTouchRelease( GameCamera, out ray ) ) {
					isMove = false;
				}
			}
		}
	}

	// 애니메이션 끝나면 SuccessCutting로 타이밍 맞춰서 채소 자르기 시작한다
	private void GameStart(){
		// Resetting the index restarts the whole sequence from the first vegetable.
		VegetableIndex = 0;
		StartCoroutine( MoveMainVagetable(VegetableIndex, 0.1f) );
	}

	/// <summary>
	/// Waits, plays the board sound, then tweens the vegetable to its board point over 0.5 s;
	/// iTween then calls MoveEndCuttingBoard with the same index.
	/// </summary>
	private IEnumerator MoveMainVagetable(int index, float delay){
		yield return new WaitForSeconds(delay);

		sndCuttingBoardIn.Play();
		iTween.MoveTo(mainVegetables[index], iTween.Hash("position",pointCuttingBoard[index].transform.position, "time",0.5f, "easetype",iTween.EaseType.easeInOutCubic, "oncomplete","MoveEndCuttingBoard", "oncompleteparams",index , "oncompletetarget",gameObject));
	}
	
	private void MoveEndCuttingBoard(int index){
		// From here on the vegetable moves with the board.
		mainVegetables[index].transform.parent = cuttingBoard.transform;
		// Pieces start at index 1; Obj[0] stays as it is until the first cut hides it.
		for(int i=1; i<Vegetables[index].Obj.Length; i++ ){
			Vegetables[index].Obj[i].SetActive(true);
		}

		// Vegetable 0 gets the guide and its automatic first cut, while 1 and 2 go straight to
		// their Start scenes. Any other index opens no dialog.
		switch(index){
		case 0:
			ActiveDialog(SCENE_TYPE.Guide01, 0.5f);
			break;
		case 1:
			ActiveDialog(SCENE_TYPE.Start02, 0.5f);
			break;
		case 2:
			ActiveDialog(SCENE_TYPE.Start03, 0.5f);
			break;
		}
	}

	// 채소 썰기 성공
	private void SuccessCutting(){
		// Each cut restarts the idle count. After three cuts further calls only log, so extra
		// touches or hints never read past the last target set.
		ResetWaitTime();

		if( cutCount < CUTCOUNT_MAX )
			CutVagetable(VegetableIndex, cutCount);
		else
			Debug.Log( "cutCount is Max......................................." );
	}

	private void CutVagetable(int index, int count){
		(Instantiate(EffAppear) as GameObject).SetActive(true);

		// The first cut hides the whole vegetable, leaving only its pieces.
		if( count == 0 )
			Vegetables[index].Obj[0].SetActive(false);
		
		// Piece i moves to target i-1 of step count; for example, with an Obj length of 4, pieces
		// 1 to 3 use targets 0 to 2. Only the last piece's move carries the callback, so CutEnd
		// runs once per cut, and a vegetable with fewer than two Obj entries never reaches it.
		for(int i=1; i<Vegetables[index].Obj.Length; i++ ){
			iTween.RotateTo(Vegetables[index].Obj[i], iTween.Hash("rotation",pointVegetables[index].SecondStep_Obj[count].Obj[i-1].transform.eulerAngles, "time",CUT_TIME, "easetype",iTween.EaseType.easeInOutCubic) );

			if( i<Vegetables[index].Obj.Length-1 ){
				iTween.MoveTo(Vegetables[index].Obj[i], iTween.Hash("position",pointVegetables[index].SecondStep_Obj[count].Obj[i-1].transform.position, "time",CUT_TIME, "easetype",iTween.EaseType.easeInOutCubic) );
			}
			else{
				iTween.MoveTo(Vegetables[index].Obj[i], iTween.Hash("position",pointVegetables[index].SecondStep_Obj[count].Obj[i-1].transform.position, "time",CUT_TIME, "easetype",iTween.EaseType.easeInOutCubic
				                                                    , "oncomplete","CutEnd", "oncompletetarget",gameObject) );
			}
		}
	}

	/// <summary>
	/// Vegetable 0's first cut came from the guide, so it hands over to Start01 instead of the
	/// gesture. Otherwise the third cut opens the matching Success dialog, and earlier cuts bring
	/// back the gesture and with it touch input.
	/// </summary>
	private void CutEnd(){
		if(VegetableIndex == 0 && cutCount == 0) {
			cutCount++;
			ActiveDialog(SCENE_TYPE.Start01, 0.1f);
		}
		else{
			cutCount++;
			if( cutCount == CUTCOUNT_MAX ){
				// Vegetable 0, 1, 2 map to Success01, 02, 03.
				ActiveDialog(SCENE_TYPE.Success01+VegetableIndex, 0.1f);
			}
			else{
				StartCoroutine( ActiveEffHand_Touch(0.5f) );
			}
		}
	}

	/// <summary>
	/// Receives the index as text and parses it, so a non-numeric value throws FormatException. It
	/// then tweens that vegetable to pointDishIn.
	/// </summary>
	private void MoveDishIn(string indexName){
		int index = int.Parse(indexName);

		iTween.MoveTo(mainVegetables[index], iTween.Hash("position",pointDishIn.position, "time",0.5f, "easetype",iTween.EaseType.easeInOutCubic, "oncomplete","MoveEndDishIn", "oncompleteparams",index, "oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Called by iTween when the dish move ends: swaps the vegetable for saladDishes[index] and
	/// spawns the dish effect.
	/// </summary>
	private void MoveEndDishIn(int index){
		(Instantiate(EffDishIn) as GameObject).SetActive(true);
		
		mainVegetables[index].SetActive(false);
		saladDishes[index].SetActive(true);
	}

	/// <summary>
	/// Called when the AutoWait dialog closes and performs one cut for the player. For example,
	/// with VegetableIndex 2 the scene returns to Start03.
	/// </summary>
	private void SwiperHintStart(){
		SuccessCutting();
		// Returns to the Start scene of the current vegetable after the automatic cut.
		sceneType = SCENE_TYPE.Start01+VegetableIndex;
	}

	/// <summary>
	/// Clears the hint stage and zeroes idle time, then shows or hides the gesture.
	/// </summary>
	public void IsActiveTouchWait(bool isAcitve) {
		isSwiperHint = false;
		ResetWaitTime();

		if( isAcitve)
			StartCoroutine( ActiveEffHand_Touch(0.01f) );
		else
			DeActiveEffHand_Touch();
	}

	private void ResetWaitTime() {
		waitTime = 0;
	}

	/// <summary>
	/// 애니메이션 끝날때쯤 제스처 살리기
	/// </summary>
	private IEnumerator ActiveEffHand_Touch(float delay) {
		yield return new WaitForSeconds(delay);

		Debug.Log( "EffHandTouch Enable" );

		if( EffHandTouch!=null ) {
			EffHandTouch.SetActive(true);
			// Touch input is enabled only when EffHandTouch is assigned, so without it the board
			// never accepts touches.
			isInputUser = true;
		}
	}

	public void DeActiveEffHand_Touch() {
		if( EffHandTouch!=null && EffHandTouch.activeSelf ) {
			Debug.Log( "EffHandTouch Disable" );
			EffHandTouch.SetActive(false);
		}
	}

	/// <summary>
	/// Delayed form: a coroutine waits delayTime seconds before calling the immediate overload, so
	/// the scene changes only after the delay.
	/// </summary>
	private void ActiveDialog(SCENE_TYPE type, float delayTime){
		StartCoroutine( ActiveWaitingDialog(type, delayTime) );
	}

	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime){
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}
	
	/// <summary>
	/// Guide, Start, Success and AutoWait dialogs become the current scene and clear isActiveStart,
	/// so Update handles their close. Wait dialogs only appear over the current scene, and the idle
	/// timer is zeroed on entry and switched back on at the end.
	/// </summary>
	public void ActiveDialog(SCENE_TYPE type){
		Debug.Log( "ActiveDialog type="+type );
		isStart_WaitTime = false;
		waitTime = 0;

		switch(type){
		case SCENE_TYPE.Guide01:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
		case SCENE_TYPE.Start03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
			DialogData[(int)type].SetActive(true);
			break;

		case SCENE_TYPE.AutoWait:
			// Input and the gesture are switched off and the hint flag is cleared, so the player
			// cannot cut while the automatic cut is pending.
			DeActiveEffHand_Touch();
			isInputUser = false;

			IsActiveTouchWait(false);

			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.GameEnd:
			// Jumps to TheEnd so both update loops stop at once while the GameEnd dialog is shown.
			sceneType = SCENE_TYPE.TheEnd;
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.TheEnd:
			Debug.Log( "Game End~~~~~~~~~~~~~~~" );
			break;
		}
		
		isStart_WaitTime = true;
	}

}

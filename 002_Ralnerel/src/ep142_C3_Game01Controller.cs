/*
 * Runs a minigame in which four rabbitBaby objects must each be clicked once. Two of them move
 * above ground and two hop between burrows, while rabbitDady walks through a scripted sequence.
 * Start launches TimeCheck for the opening; it ends in RabbitActionStop, which wakes RotateCheck
 * to freeze the babies in a pose and enable touch. Update raycasts each click and passes a hit
 * baby to SuccessAction or SuccessActionBurrow, whose flags wake SuccessCheck to play a
 * celebration and then replay the round, again ending in RabbitActionStop. If touch stays enabled
 * past waitActionDelay, Update wakes WaitCheck to replay the movement the same way. The coroutines
 * share state only through boolean flags and fields such as selectNum and findCount, and the game
 * ends when findCount reaches four.
 */
using UnityEngine;
using System.Collections;

public class ep142_C3_Game01Controller : MonoBehaviour {
	public GameObject[] rabbitBabyPath;
	public GameObject[] rabbitBaby;
	public GameObject rabbitDady;
	public Animator dadyAni;
	public Animator[] babyAni;
	public GameObject effSunShine;
	public GameObject effhandTouch;
	public GameObject effStarStampMap;
	public GameObject[] successSound;
	public GameObject[] dadySuccessSound;
	public GameObject[] babySuccessSound;
	public GameObject[] waitSound;
	public GameObject startSound;  // + 150717 Add  시작시 타이밍
	public GameObject blackWall;
	public GameObject slideobject;
	public GameObject seeSawObject;
	public GameObject UiItemBack;
	public GameObject endObject;
	public GameObject[] pritevioTouchWaitEff;
	public Transform dadyViewPos;
	public Transform dadyOutPos;
	public Transform upSuccessPos;
	public Transform[] babyBurrowPos;
	public Transform[] babyBurrowUpPos;
	public Transform[] babyBurrowSuccessPos;
	public GameObject[] burrowObject;
	public GameObject minigame_shell_sind;
	public GameObject event_appear_001;
	public GameObject char_pritevio_jump_002;
	public GameObject ui_touchinduce_002;
	public GameObject map_star_new;
	public GameObject ui_gameFeedBack01;
	public GameObject[] eff_Startrail;
	public Transform centerBabyPos;
	public Transform centerBabyLefyPos;
	public Transform dadySuccessPos;
	public Transform[] uiBabyPos;
	public Transform[] uiActionPos;
	public Transform[] uiBabyEndPos;
	public GameObject[] starStampEff;
	/// <summary>
	/// Index of each burrow baby this round: randomSelect1 is 0 or 1 and randomSelect2 is 2 or 3,
	/// both set by RandomRabbitPos.
	/// </summary>
	private int randomSelect1;
	private int randomSelect2;
	/// <summary>
	/// The other index of each pair, the above-ground baby; e.g. randomSelect1 = 0 gives upSelect1
	/// = 1, so the four fields always hold the four indices once each.
	/// </summary>
	private int upSelect1;
	private int upSelect2;
	/// <summary>
	/// Index of the last clicked baby, read by the success coroutines long after the click; touch
	/// stays disabled for the whole sequence, so no later click changes it meanwhile.
	/// </summary>
	private int selectNum;
	private int burrowNum;
	/// <summary>
	/// Number of babies found so far, 0 to 4; it is also the next free position in tempSelect and,
	/// minus one, the uiBabyPos slot.
	/// </summary>
	private int findCount;
	/// <summary>
	/// Burrow slots of the two burrow babies, drawn again on every BurrowSetRabbit call.
	/// </summary>
	private int burRan1;
	private int burRan2;
	/// <summary>
	/// Request flags: each is set by one method and cleared by the coroutine loop that polls it
	/// every frame, which then runs its timed sequence.
	/// </summary>
	private bool startDelayBool;
	private bool rabbitRotateBool;
	private bool successDelayBool;
	private bool successBurrowBool;
	/// <summary>
	/// True from a correct click until SuccessCheck finishes its replay; while true, the idle
	/// timeout in Update cannot fire.
	/// </summary>
	private bool successDuringBool;
	/// <summary>
	/// Seconds of idling with touch enabled before WaitCheck replays the movement.
	/// </summary>
	public float waitActionDelay;
	/// <summary>
	/// Length in seconds of each movement phase in the replays.
	/// </summary>
	public float actionDuringTime;
	private bool bWaitAction;
	private bool bWaiting;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	public Camera cam;
	public bool isTouchEnable;
	private Vector3 dadyOriginalPos;
	
	/// <summary>
	/// Rotations of the two above-ground babies, saved by RabbiActionRotateStop before it turns
	/// them and restored by reRabbitAciton.
	/// </summary>
	private Quaternion[] OriginalRotate = new Quaternion[2];
	/// <summary>
	/// Found baby indices in the order they were found; EndMoveAction lines the babies up by this
	/// order.
	/// </summary>
	private int[] tempSelect = new int[4];
	/// <summary>
	/// Per-baby found flag; a found baby is skipped by the resets, stops and hint effects.
	/// </summary>
	private bool[] isCheck = new bool[4];
	
	/// <summary>
	/// Reference time for the idle timeout; at float.MaxValue, Time.time can never pass checkTime +
	/// waitActionDelay, so the timeout cannot fire.
	/// </summary>
	private float checkTime = float.MaxValue;
	private void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	private void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	/// <summary>
	/// Records rabbitDady's home position, which later moves return to, and sets startDelayBool so
	/// TimeCheck runs its opening once; nothing else sets that flag again.
	/// </summary>
	void Start () {
		SetCheckTimeNow();
		for(int i = 0;i<4;i++){
			isCheck[i] = false;
		}
		
		dadyOriginalPos = rabbitDady.transform.position;
		startDelayBool = true;

		// Stopping by name before starting keeps a single copy of a polling loop running; every
		// coroutine here is started this way.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void Update () {
		if(isTouchEnable)
		{
			// Idle timeout: with touch on and no success sequence running, more than
			// waitActionDelay seconds since the last click or reset triggers a replay; e.g. with
			// waitActionDelay 5, a player who waits 5 s sees the rabbits move again.
			if(Time.time > checkTime + waitActionDelay && !successDuringBool)
			{
				bWaitAction = true;
				Debug.Log("bWaitAction bWaitAction");
				isTouchEnable = false;
				TouchWaitEffOff();
				SetCheckTimeNow();
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
        else
        {
			// While touch is off the reference time keeps moving, so idle time is counted only
			// from the moment touch is enabled.
			SetCheckTimeNow();
        }

		if(Input.GetMouseButtonDown(0) && isTouchEnable)
        {
			SetCheckTimeNow();
			effhandTouch.SetActive(false);
			ray = cam.ScreenPointToRay(Input.mousePosition);
			// Only colliders within 100 units are hit, and babies are matched by GameObject name
			// rather than by reference, so their names must differ.
			if(Physics.Raycast(ray, out hit, 100))
			{
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name hitObj.name ::"+ hitObj.name);
				// Each pair splits into one burrow and one above-ground index, so any baby index
				// matches one of the branches: above-ground babies go to SuccessAction, burrow
				// babies to SuccessActionBurrow.
				for(int i = 0;i<4;i++){
					if(rabbitBaby[i].name == hitObj.name)
					{
						selectNum = i;
						if(upSelect1 == selectNum)
						{
							SuccessSound();
							// Touch turns off here and stays off until the next RabbitActionStop
							// reaches RotateCheck.
							isTouchEnable = false;
							TouchWaitEffOff();
							SuccessAction(selectNum);
						}
						else if (upSelect2 == selectNum)
						{
							SuccessSound();
							isTouchEnable = false;
							TouchWaitEffOff();
							SuccessAction(selectNum);
						}
						else if (randomSelect1 == selectNum)
						{
							SuccessSound();
							isTouchEnable = false;
							TouchWaitEffOff();
							SuccessActionBurrow(selectNum);
						}
						else if (randomSelect2 == selectNum)
						{
							SuccessSound();
							isTouchEnable = false;
							TouchWaitEffOff();
							SuccessActionBurrow(selectNum);
						}
						else
						{
							Debug.Log("fail");
						}
					}	
				}
				
				// Records which of the first three burrow objects was clicked, matched by name.
				for(int i = 0;i<3;i++){
					if(burrowObject[i].name == hitObj.name)
					{
						burrowNum = i;
						
					}
				}
			}
			
		}
	}
	
	// 성공음 출력
	private void SuccessSound() {
		// Random.Range with ints excludes the upper bound, so this picks 0 to 2 and successSound
		// needs at least three entries.
		int sound = Random.Range(0, 3);
		successSound[sound].SetActive(true);
	}
	
	// ui앞으로
	private void UIActionFront() {
		UiItemBack.SetActive(true);
		iTween.MoveTo(UiItemBack, iTween.Hash("position", uiActionPos[0].position, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	// ui뒤로
	private void UIActionBack() {        
		// Turning the feedback object off and on makes its enable run again even if it was already
		// active.
		ui_gameFeedBack01.SetActive(false);
		ui_gameFeedBack01.SetActive(true);
		// Parenting the baby to the panel makes it travel back with the panel and stay there.
		rabbitBaby[selectNum].transform.parent = UiItemBack.transform;
		iTween.MoveTo(UiItemBack, iTween.Hash("position", uiActionPos[1].position, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	/// <summary>
	/// Handles a burrow baby: ignores one already found, records it in tempSelect at position
	/// findCount, shows its star effect, disables its collider, moves it to the success point of
	/// its current burrow slot, and wakes the burrow branch of SuccessCheck. Index and selectNum
	/// hold the same value here, because Update passes selectNum.
	/// </summary>
	private void SuccessActionBurrow(int Index) {
		if(!isCheck[Index])
		{
			successDuringBool = true;
			tempSelect[findCount] = Index;
			
			findCount++;
			isCheck[selectNum] = true;
			starStampEff[selectNum].SetActive(true);
			iTween.Stop(rabbitBaby[selectNum]);
			rabbitBaby[selectNum].collider.enabled = false;
			minigame_shell_sind.SetActive(true);
			
			// Picks the slot of whichever burrow baby this is; e.g. Index equal to randomSelect2
			// with burRan2 = 4 uses babyBurrowSuccessPos[4].
			int burrowIndex = 0;
			if(Index == randomSelect1)
			{
				burrowIndex = burRan1;
			}
			else if(Index == randomSelect2)
			{
				burrowIndex = burRan2;
			}
			
			iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", babyBurrowSuccessPos[burrowIndex].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
			// rabbitDady is snapped to its home position before the celebration moves it.
			rabbitDady.transform.position = dadyOriginalPos;
			successBurrowBool = true;
			
			StopCoroutine("SuccessCheck");
			StartCoroutine("SuccessCheck");
		}

	}
	
	// 성공 - 대표 토끼 데려 오기
	private void SuccessMoveBabyRabbit() {
		iTween.Stop(rabbitBaby[selectNum]);
        rabbitBaby[selectNum].collider.enabled = false;
		iTween.RotateTo(rabbitBaby[selectNum], iTween.Hash("y", 540, "time", 1f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", centerBabyPos, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
		rabbitDady.transform.position = dadyOriginalPos;
	}
	
	// 성공 - 
	private void SuccessAction(int Index) {
		if(!isCheck[selectNum]) {
			successDuringBool = true;
			tempSelect[findCount] = Index;
			findCount++;
			isCheck[selectNum] = true;
			starStampEff[selectNum].SetActive(true);
			minigame_shell_sind.SetActive(true);

			successDelayBool = true;
			StopCoroutine("SuccessCheck");
			StartCoroutine("SuccessCheck");
		}

	}
	
	// 성공했을때 토끼 체이지
	private void SuccessMoveRabbit() {
		iTween.Stop(rabbitBaby[selectNum]);
		iTween.Stop(rabbitDady);
		iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", centerBabyLefyPos, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(rabbitDady, iTween.Hash("position", dadySuccessPos, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	// 성공 - 최종
	private void SuccessFinallMove() {
		eff_Startrail[selectNum].SetActive(true);
		map_star_new.SetActive(true);
		iTween.Stop(rabbitBaby[selectNum]);
		iTween.Stop(rabbitDady);
		iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", uiBabyPos[findCount-1], "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(rabbitDady, iTween.Hash("position", dadyOriginalPos, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	// 초반 토끼 초기화
	private void RandomRabbitPos() {
		randomSelect1 = Random.Range(0, 2);
		randomSelect2 = Random.Range(2, 4);
		
        if(randomSelect1 == 0)
        {
			upSelect1 = 1;
        }
		else
		{
			upSelect1 = 0;
		}
		
        if(randomSelect2 == 2)
        {
			upSelect2 = 3;
        }
		else
		{
			upSelect2 = 2;
		}
		
		BurrowSetRabbit();
		rabbitAction();
	}
	
	// 토끼 행동
	private void rabbitAction()
	{
		// DontRequireReceiver lets the message pass without error when no component has the
		// method.
		rabbitBaby[upSelect1].SendMessage("AutoMoveStart", SendMessageOptions.DontRequireReceiver);
		rabbitBaby[upSelect2].SendMessage("AutoMoveStart", SendMessageOptions.DontRequireReceiver);
	}
	
	// 재설정 토끼 행동
	private void reRabbitAciton()
	{
		rabbitBaby[upSelect1].transform.rotation = OriginalRotate[0];
		rabbitBaby[upSelect2].transform.rotation = OriginalRotate[1];
		if(!isCheck[randomSelect1])
		{
			rabbitBaby[randomSelect1].transform.position = babyBurrowPos[burRan1].transform.position;
			rabbitBaby[randomSelect1].SendMessage("LoopJumpAction", SendMessageOptions.DontRequireReceiver);
			
		}
		if(!isCheck[upSelect1])
		{
			rabbitBaby[upSelect1].SendMessage("AutoMoveStart", SendMessageOptions.DontRequireReceiver);
		}	
		
		if(!isCheck[randomSelect2])
		{
			rabbitBaby[randomSelect2].transform.position = babyBurrowPos[burRan2].transform.position;
			rabbitBaby[randomSelect2].SendMessage("LoopJumpAction", SendMessageOptions.DontRequireReceiver);
		}
		
		if(!isCheck[upSelect2])
		{			
			rabbitBaby[upSelect2].SendMessage("AutoMoveStart", SendMessageOptions.DontRequireReceiver);
		}
		
		
	}

	// 랜덤 토끼 설정
	private void BurrowSetRabbit()
	{
		// burRan1 is 0 to 2 and burRan2 is drawn above it up to 4, so the two slots always differ
		// and babyBurrowPos needs five entries; e.g. burRan1 = 2 leaves burRan2 as 3 or 4.
		burRan1 = Random.Range(0,3);
		burRan2 = Random.Range(burRan1+1,5);
		
		if(!isCheck[randomSelect1])
		{
			rabbitBaby[randomSelect1].transform.position = babyBurrowPos[burRan1].transform.position;
			rabbitBaby[randomSelect1].SendMessage("LoopJumpAction", SendMessageOptions.DontRequireReceiver);
		}
		if(!isCheck[randomSelect2])
		{
			rabbitBaby[randomSelect2].transform.position = babyBurrowPos[burRan2].transform.position;
			rabbitBaby[randomSelect2].SendMessage("LoopJumpAction", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// 토끼액션 정지
	private void RabbitBurrowRabbitActionStop()
	{
		if(!isCheck[randomSelect1])
		{
			rabbitBaby[randomSelect1].SendMessage("AutoStop", SendMessageOptions.DontRequireReceiver);
		}
		if(!isCheck[randomSelect2])
		{
			rabbitBaby[randomSelect2].SendMessage("AutoStop", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// 토끼 액션 정지
	private void RabbitActionStop() {
		for(int i=0; i<4; i++){
			rabbitBaby[i].SendMessage("AutoStop", SendMessageOptions.DontRequireReceiver);
		}
		
		rabbitRotateBool = true;
		
		StopCoroutine("RotateCheck");
		StartCoroutine("RotateCheck");
	}

	
	// 토끼 액션 정지 보는행동 yes , no
	private void RabbiActionRotateStop() 
	{
		Debug.Log("RabbiActionRotateStop RabbiActionRotateStop");
		iTween.Stop(rabbitBaby[upSelect1]);
		iTween.Stop(rabbitBaby[upSelect2]);
		
		OriginalRotate[0] = rabbitBaby[upSelect1].transform.rotation; 
		OriginalRotate[1] = rabbitBaby[upSelect2].transform.rotation;
		
		iTween.RotateTo(rabbitBaby[upSelect1], iTween.Hash("y", 180, "time", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.RotateTo(rabbitBaby[upSelect2], iTween.Hash("y", 180, "time", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
		

		if(!isCheck[randomSelect1])
		{
			iTween.MoveTo(rabbitBaby[randomSelect1], iTween.Hash("position", babyBurrowUpPos[burRan1].position, "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		}
		
		if(!isCheck[randomSelect2])
		{
			iTween.MoveTo(rabbitBaby[randomSelect2], iTween.Hash("position", babyBurrowUpPos[burRan2].position, "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		}
		
	}
	
	// 터치 대기시 이펙트 on
	private void TouchWaitEffOn() {
		for(int i = 0;i < 4;i++){
			if(!isCheck[i])
			{
				pritevioTouchWaitEff[i].SetActive(true);
			}
		}
		
		for(int i = 0;i < 5;i++){
			burrowObject[i].collider.enabled = false;
		}
		slideobject.collider.enabled = false;
		seeSawObject.collider.enabled = false;
	}
	
	// 터치 대기시 이펙트 off
	private void TouchWaitEffOff() {
		for(int i = 0; i < 4; i++){
			pritevioTouchWaitEff[i].SetActive(false);
		}
		for(int i = 0;i < 5;i++){
			burrowObject[i].collider.enabled = true;
		}
		slideobject.collider.enabled = true;
		seeSawObject.collider.enabled = true;
	}
	
	// 아빠 토끼 액션 초기화
	private void DadyIDle() {
		dadyAni.SetBool("Action", false);
	}
	
	// 아빠 토끼 이동
	private void DadyMove() {
		// Sets the animator parameters used while rabbitDady walks; DadyIDle clears Action again.
		dadyAni.SetBool("Action", true);
		dadyAni.SetBool("LoopAction", false);
		dadyAni.SetFloat("ActionType", 7);
	}
	
	// 대기시 사운드 출력
	private void WaitSoundFX()
	{
		// Picks 0 or 1, so waitSound needs two entries; the rabbitDady sound below draws the same
		// way.
		int sound = Random.Range(0, 2);
		waitSound[sound].SetActive(true);
	}
	
	// 아빠 토끼 성공시 사운드 출력
	private void DaDySuccessSoundFx()
	{
		int sound = Random.Range(0, 2);
		dadySuccessSound[sound].SetActive(true);
	}
	
	private void BabySuccessSoundFx()
	{
		// Plays the sound belonging to the selected baby, so babySuccessSound needs an entry for
		// each of the four.
		babySuccessSound[selectNum].SetActive(true);
	}
	
	// 종료시 토끼 액션
	private void EndMoveAction() {
		for(int i = 0;i < 4;i++){
			iTween.MoveTo(rabbitBaby[tempSelect[i]], iTween.Hash("position", uiBabyEndPos[i], "time", 0.3f, "easetype", iTween.EaseType.easeOutExpo));
		}
	}
	
	// 종료 액션
	private void EndAction() {
        endObject.SetActive(true);
	}
	
	
	
	// + 150717 Add 시작시나 정답 다 맞기고나서 토끼들 액션을 취하기전에 토끼 무빙을 멈추고 체크하도록
	IEnumerator TimeCheck() {
		while(true)
		{
			if(startDelayBool)
			{	 
				// Touch is held off for the whole sequence; only RotateCheck turns it back on.
				isTouchEnable = false;
				startDelayBool = false;
				yield return new WaitForSeconds(1f);
				
				// Draws the round's pairs, places the burrow babies and starts the above-ground
				// babies moving.
				RandomRabbitPos();
				blackWall.SetActive(true);
				DadyMove();
				iTween.RotateTo(rabbitDady, iTween.Hash("y", -90, "time", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
				iTween.MoveTo(rabbitDady, iTween.Hash("position", dadyViewPos, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
				yield return new WaitForSeconds(1.2f);
				RabbitBurrowRabbitActionStop();
				yield return new WaitForSeconds(0.2f);
				BurrowSetRabbit();
				iTween.RotateTo(rabbitDady, iTween.Hash("y", 0, "time", 0.3f, "easeType", iTween.EaseType.easeOutExpo));
				yield return new WaitForSeconds(.5f);
				iTween.Stop(rabbitDady);
				DadyIDle();
				yield return new WaitForSeconds(0.8f);
			
				// + 150717 Add 시작시 타이밍
				startSound.SetActive(true);
			
				yield return new WaitForSeconds(1.2f);
				RabbitBurrowRabbitActionStop();
				yield return new WaitForSeconds(0.2f);
				BurrowSetRabbit();
			
				yield return new WaitForSeconds(1.3f);
				DadyMove();
				iTween.RotateTo(rabbitDady, iTween.Hash("y", -90, "time", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
				iTween.MoveTo(rabbitDady, iTween.Hash("position", dadyOutPos, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
				event_appear_001.SetActive(true);
				yield return new WaitForSeconds(1.2f);
				event_appear_001.SetActive(false);
				RabbitBurrowRabbitActionStop();
				yield return new WaitForSeconds(0.2f);	
				BurrowSetRabbit();
			
				// At this point no baby has been found yet, so the jump effect always shows.
				if(!isCheck[upSelect1] || !isCheck[upSelect2])
				{
					char_pritevio_jump_002.SetActive(true);
				}
				
				blackWall.SetActive(false);
				yield return new WaitForSeconds(1.3f);
				char_pritevio_jump_002.SetActive(false);
				yield return new WaitForSeconds(1.2f);
				RabbitBurrowRabbitActionStop();
				yield return new WaitForSeconds(0.2f);	
				RabbitActionStop();
			}
			
			yield return null;
		}
	}	
	
	/// <summary>
	/// Plays the celebration for a found baby: the first branch serves above-ground finds, the
	/// second burrow finds. Both end by moving the baby to its UI slot, then either end the game
	/// when findCount is 4 or replay the round and return control through RabbitActionStop.
	/// </summary>
	IEnumerator SuccessCheck() {
		while(true)
		{
			if(successDelayBool)
			{	 
				successDelayBool = false;
				yield return new WaitForSeconds(.5f);
				// Lifts the above-ground baby before SuccessMoveBabyRabbit centers it; the burrow
				// branch moves straight to centerBabyPos instead.
				iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", upSuccessPos, "time", 0.4f, "easetype", iTween.EaseType.easeOutExpo));
				yield return new WaitForSeconds(.5f);
				SuccessMoveBabyRabbit();
				yield return new WaitForSeconds(1f);
				minigame_shell_sind.SetActive(false);
				blackWall.SetActive(true);
				effSunShine.SetActive(true);
				ui_touchinduce_002.SetActive(true);
				yield return new WaitForSeconds(1f);
				ui_touchinduce_002.SetActive(false);
				effSunShine.SetActive(false);
				iTween.RotateTo(rabbitDady, iTween.Hash("y", -90, "time", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
				SuccessMoveRabbit();
				yield return new WaitForSeconds(1f);
				iTween.RotateTo(rabbitDady, iTween.Hash("y", -45, "time", 0.3f, "easeType", iTween.EaseType.easeOutExpo));
				iTween.Stop(rabbitBaby[selectNum]);
				iTween.RotateTo(rabbitBaby[selectNum], iTween.Hash("y", 225, "time", 0.3f, "easeType", iTween.EaseType.easeOutExpo));
				yield return new WaitForSeconds(0.5f);
				// 전진시 사운드 출력
				DaDySuccessSoundFx();
				yield return new WaitForSeconds(1f);
				BabySuccessSoundFx();
				yield return new WaitForSeconds(1f);
				iTween.RotateTo(rabbitBaby[selectNum], iTween.Hash("y", 180, "time", 0.3f, "easeType", iTween.EaseType.easeOutExpo));
				yield return new WaitForSeconds(.5f);
				UIActionFront();
				SuccessFinallMove();
				yield return new WaitForSeconds(2f);
				UIActionBack();
				yield return new WaitForSeconds(1f);
				blackWall.SetActive(false);
				eff_Startrail[selectNum].SetActive(false);
				map_star_new.SetActive(false);
				
				
				// After the fourth find no replay runs; touch stays off and the end object is
				// shown.
				if(findCount == 4)
				{
					isTouchEnable = false;
					blackWall.SetActive(true);
					EndMoveAction();	
					yield return new WaitForSeconds(0.8f);
					EndAction();
				}
				else
				{
					// In the replay, the first two waits add up to actionDuringTime before the
					// burrow babies move, e.g. 3 s gives 1 s plus 2 s; the next phase repeats this
					// split.
					reRabbitAciton();
					if(!isCheck[upSelect1] || !isCheck[upSelect2])
					{
						char_pritevio_jump_002.SetActive(true);
					}
					yield return new WaitForSeconds(1.0f);
					char_pritevio_jump_002.SetActive(false);
					// Turning it off and on again makes its enable run again at the start of each
					// phase.
					char_pritevio_jump_002.SetActive(true);
					yield return new WaitForSeconds(actionDuringTime - 1);
					RabbitBurrowRabbitActionStop();
					char_pritevio_jump_002.SetActive(false);
					char_pritevio_jump_002.SetActive(true);
					yield return new WaitForSeconds(.2f);	
					BurrowSetRabbit();
					yield return new WaitForSeconds(1.0f);
					char_pritevio_jump_002.SetActive(false);
					char_pritevio_jump_002.SetActive(true);
					yield return new WaitForSeconds(actionDuringTime - 1);
					
					char_pritevio_jump_002.SetActive(false);
					char_pritevio_jump_002.SetActive(true);
					RabbitBurrowRabbitActionStop();
					yield return new WaitForSeconds(.2f);	
					BurrowSetRabbit();
					if(!isCheck[upSelect1] || !isCheck[upSelect2])
					{
						char_pritevio_jump_002.SetActive(false);
						char_pritevio_jump_002.SetActive(true);
					}
					yield return new WaitForSeconds(actionDuringTime);
					
					char_pritevio_jump_002.SetActive(false);
					RabbitActionStop();
					// Clearing this lets Update's idle timeout fire again once RotateCheck
					// re-enables touch.
					successDuringBool = false;
				}
			}
			else if(successBurrowBool)
			{
				// The burrow baby was already sent to its burrow success point, so this branch
				// moves it straight to centerBabyPos and then follows the same celebration.
				successBurrowBool = false;
				yield return new WaitForSeconds(.5f);
				iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", centerBabyPos, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
				yield return new WaitForSeconds(.5f);
				minigame_shell_sind.SetActive(false);
				blackWall.SetActive(true);
				effSunShine.SetActive(true);
				ui_touchinduce_002.SetActive(true);
				yield return new WaitForSeconds(1f);
				ui_touchinduce_002.SetActive(false);
				effSunShine.SetActive(false);
				iTween.RotateTo(rabbitDady, iTween.Hash("y", -90, "time", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
				SuccessMoveRabbit();
				yield return new WaitForSeconds(1f);
				iTween.RotateTo(rabbitDady, iTween.Hash("y", -45, "time", 0.3f, "easeType", iTween.EaseType.easeOutExpo));
				iTween.Stop(rabbitBaby[selectNum]);
				iTween.RotateTo(rabbitBaby[selectNum], iTween.Hash("y", 225, "time", 0.3f, "easeType", iTween.EaseType.easeOutExpo));
				yield return new WaitForSeconds(0.5f);
				yield return new WaitForSeconds(0.5f);
				// 전진시 사운드 출력
				DaDySuccessSoundFx();
				yield return new WaitForSeconds(1f);
				BabySuccessSoundFx();
				yield return new WaitForSeconds(1f);
				iTween.RotateTo(rabbitBaby[selectNum], iTween.Hash("y", 180, "time", 0.3f, "easeType", iTween.EaseType.easeOutExpo));
				yield return new WaitForSeconds(.5f);
				UIActionFront();
				SuccessFinallMove();
				yield return new WaitForSeconds(2f);
				UIActionBack();
				yield return new WaitForSeconds(1f);
				blackWall.SetActive(false);
				eff_Startrail[selectNum].SetActive(false);
				map_star_new.SetActive(false);
				
				if(findCount == 4)
				{
					isTouchEnable = false;
					blackWall.SetActive(true);
					EndMoveAction();	
					yield return new WaitForSeconds(0.8f);
					EndAction();
				}
				else
				{
					reRabbitAciton();
					if(!isCheck[upSelect1] || !isCheck[upSelect2])
					{	
						char_pritevio_jump_002.SetActive(false);
						char_pritevio_jump_002.SetActive(true);
					}
					yield return new WaitForSeconds(1f);
					char_pritevio_jump_002.SetActive(false);
					char_pritevio_jump_002.SetActive(true);
					yield return new WaitForSeconds(actionDuringTime - 1);
					RabbitBurrowRabbitActionStop();
					char_pritevio_jump_002.SetActive(false);
					char_pritevio_jump_002.SetActive(true);
					yield return new WaitForSeconds(.2f);	
					BurrowSetRabbit();
					yield return new WaitForSeconds(1f);
					char_pritevio_jump_002.SetActive(false);
					char_pritevio_jump_002.SetActive(true);
					yield return new WaitForSeconds(actionDuringTime - 1);
					RabbitBurrowRabbitActionStop();
					yield return new WaitForSeconds(.2f);	
					BurrowSetRabbit();
					if(!isCheck[upSelect1] || !isCheck[upSelect2])
					{
						char_pritevio_jump_002.SetActive(false);
						char_pritevio_jump_002.SetActive(true);
					}
					yield return new WaitForSeconds(1f);
					char_pritevio_jump_002.SetActive(false);
					char_pritevio_jump_002.SetActive(true);
					yield return new WaitForSeconds(actionDuringTime - 1);
					
					char_pritevio_jump_002.SetActive(false);
					RabbitActionStop();
					successDuringBool = false;
					
				}
			}
			yield return null;
		}
	}	
	
	/// <summary>
	/// Links RabbitActionStop to player input: after 0.5 s the babies take their frozen pose, and
	/// after another 0.5 s touch, the hint effects and the hand pointer come on.
	/// </summary>
	IEnumerator RotateCheck() {
		while(true)
		{
			if(rabbitRotateBool)
			{
				rabbitRotateBool = false;
				yield return new WaitForSeconds(.5f);
				RabbiActionRotateStop();
				yield return new WaitForSeconds(.5f);
				isTouchEnable = true;
				TouchWaitEffOn();
				effhandTouch.SetActive(true);
			}

			yield return null;
		}
		
	}
	
	/// <summary>
	/// Idle replay woken by Update's timeout: three movement phases of actionDuringTime each, with
	/// two burrow reshuffles between them, then a wait sound and RabbitActionStop to ask again;
	/// resetting checkTime restarts the idle count.
	/// </summary>
	IEnumerator WaitCheck(){
		while(true)
		{
			if(bWaitAction) {
				bWaitAction = false;
				// The hand pointer shown by RotateCheck stays hidden until the replay returns
				// control.
				effhandTouch.SetActive(false);
				reRabbitAciton();
				char_pritevio_jump_002.SetActive(true);
				yield return new WaitForSeconds(actionDuringTime);
				char_pritevio_jump_002.SetActive(false);
				RabbitBurrowRabbitActionStop();
				yield return new WaitForSeconds(.2f);	
				BurrowSetRabbit();
				yield return new WaitForSeconds(actionDuringTime);
				RabbitBurrowRabbitActionStop();
				yield return new WaitForSeconds(.2f);	
				BurrowSetRabbit();
				char_pritevio_jump_002.SetActive(true);
				yield return new WaitForSeconds(actionDuringTime);
				
				char_pritevio_jump_002.SetActive(false);
				WaitSoundFX();
				RabbitActionStop();
				SetCheckTimeNow();

			}
			yield return null;
		}
	}

}

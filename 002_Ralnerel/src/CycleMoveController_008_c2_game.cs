/*
 * Runs a timed sequence. Start hides every object in MoveObjects, then Update reveals the next one
 * every moveObject_CreateTime seconds. When all are shown, lineCycle gets three chained rotations
 * through iTween and the movers are released. The third rotation's completion sends the movers one
 * by one to MoveObject_EndPoints, then plays sndComplete and fades completeLine in. Alongside
 * this, ActiveDialog opens the DialogData entry indexed by a SCENE_TYPE value, Update notices when
 * that object is closed, and FixedUpdate shows Wait01 after NEXT_WAITTIME idle seconds in
 * Question01. Reaching GameEnd or TheEnd halts both loops.
 */
using UnityEngine;
using System.Collections;

public class CycleMoveController_008_c2_game : MonoBehaviour {

	public enum SCENE_TYPE{Start01, Question01, Question02, Success01, Success02, Success03, Fail01, Fail02, Wait01, GameEnd, TheEnd, Non}
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	/// <summary>
	/// Indexed by the integer value of a SCENE_TYPE, so the entries must follow the enum order,
	/// starting with Start01 at index 0.
	/// </summary>
	public GameObject[] DialogData;

	public Camera GameCamera;

	public GameObject EffHandTouch;
	public AudioSource sndComplete;
	public GameObject Brush;
	public GameObject completeLine;
	public GameObject lineCycle;
	public GameObject[] MoveObjects;
	public Transform[] MoveObject_EndPoints;

	public float brushGapY = 3.5f;
	public float moveObject_CreateTime = 0.1f;
	public float moveObject_MoveTime = 10f;
	public float moveObject_StopTime = 1f;
	public bool isCreateObject = false;
	public bool isStopObject = false;

	private float oneCycleMoveTime;
	private int cycleCount;
	private float createTime;
	private float stopTime;
	private int moveObject_Count;

	private float waitTime = 0;
	private const float NEXT_WAITTIME = 10;
	private bool isStart_WaitTime = false;

	private bool isInputUser = false;
	private int SuccessCount = 0;
	private const int SUCCESS_MAX = 3;
	/// <summary>
	/// False while a dialog opened by ActiveDialog is still active; Update sets it back to true
	/// once that dialog object deactivates, so each close is handled exactly once.
	/// </summary>
	private bool isActiveStart = true;

	private const float SCALE_RATE = 1.1f;
	private RaycastHit hit, hit2;

	private bool isMove = false;
	
	private void Start () {
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		
		SuccessCount = 0;

		oneCycleMoveTime = moveObject_CreateTime/3;
		cycleCount = 0;
		
		// Hides all movers and arms the creation timer that Update counts down, so movers start
		// appearing one interval after Start.
		SetMoveObject();
	}

	private void Update () {
		// In either end state the idle timer is switched off, and neither the creation countdown
		// nor the stop countdown runs.
		if( sceneType==SCENE_TYPE.GameEnd ||  sceneType==SCENE_TYPE.TheEnd ){
			isStart_WaitTime = false;
			return;
		}

		switch(sceneType){		
		case SCENE_TYPE.Start01:
			if( !isActiveStart && DialogData[(int)sceneType].activeSelf==false ){
				isActiveStart = true;
			}
			break;
			
		case SCENE_TYPE.Question01:
			if( !isActiveStart && DialogData[(int)sceneType].activeSelf==false ){
				isActiveStart = true;
				// Closing Question01 is the only event that turns on input for CheckTouchInput.
				isInputUser = true;
			}
			break;
			
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			if( !isActiveStart && DialogData[(int)sceneType].activeSelf==false ){
				isActiveStart = true;
			}
			break;
		}

		// Runs every frame after the dialog checks; each call does nothing until its own flag,
		// isCreateObject or isStopObject, is set.
		CreateMoveObject();
		StopMoveObject();
	}
	
	private void FixedUpdate() {
		if( sceneType==SCENE_TYPE.GameEnd ||  sceneType==SCENE_TYPE.TheEnd ){
			isStart_WaitTime = false;
			return;
		}

		if( isStart_WaitTime==true ){
			// ActiveDialog zeroes this counter, so any dialog change restarts the 10-second count.
			waitTime += Time.fixedDeltaTime;
			if( waitTime >= NEXT_WAITTIME ){
				switch(sceneType){
				// Only Question01 reacts; in any other scene the counter just returns to zero
				// every 10 seconds.
				case SCENE_TYPE.Question01:
					ActiveDialog(SCENE_TYPE.Wait01);
					break;
				}
				waitTime = 0;
			}
		}
	}

	private void CheckTouchInput () {
		if( !isInputUser )
			return;

		// Reacts only on the frame the left button goes down, not while it is held.
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = GameCamera.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit)) {
				// A hit while the game is paused (timeScale 0) is ignored.
				if (Time.timeScale == 0)
					return;
				
				// Only a hit on an object tagged TargetPoint consumes the input; other hits leave
				// input enabled.
				if( hit.transform.gameObject.CompareTag("TargetPoint") ){
					isInputUser = false;
				}
			}
		} 
	}

	private void SetMoveObject() {
		for(int i=0; i<MoveObjects.Length; i++ ){
			MoveObjects[i].SetActive(false);
		}

		moveObject_Count = 0;
		createTime = moveObject_CreateTime;
		isCreateObject = true;
	}

	/// <summary>
	/// Counts createTime down each frame and, each time it reaches zero, shows the next mover and
	/// restarts the interval. Example: with 4 movers and 0.1 s, they appear near 0.1, 0.2, 0.3 and
	/// 0.4 s, and the fourth tick ends creation.
	/// </summary>
	private void CreateMoveObject() {
		if( isCreateObject==true ) {
			createTime -= Time.deltaTime;
			if( createTime <= 0 ) {
				if( moveObject_Count < MoveObjects.Length ){
					MoveObjects[moveObject_Count].SetActive(true);
				}
				createTime = moveObject_CreateTime;
				moveObject_Count++;

				// Runs once, on the tick that shows the last mover: it starts the rotation chain,
				// clears isProcessBlock on each mover's LineCycleMove_008 component, and shows
				// each mover's first child if it has one.
				if( moveObject_Count == MoveObjects.Length ) {
					isCreateObject = false;
					// Starts the countdown that StopMoveObject decrements while isStopObject is
					// set.
					stopTime = moveObject_MoveTime;

					// 원형 그리기
					iTween.RotateBy(lineCycle, iTween.Hash("z", 1f, "time",moveObject_MoveTime/3, "looptype",iTween.LoopType.none, "oncomplete","CycleEnd", "oncompletetarget",gameObject) );

					isStopObject = true;
					
					for(int i=0; i<MoveObjects.Length; i++ ){
						MoveObjects[i].GetComponent<LineCycleMove_008>().isProcessBlock = false;

						// 첫번째 점 색 알려주기
						if( MoveObjects[i].transform.childCount>0 )
							MoveObjects[i].transform.GetChild(0).gameObject.SetActive(true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Called by iTween each time a lineCycle rotation finishes. Counts 1 and 2 start another
	/// rotation, and count 3 stops lineCycle and begins returning the movers, so three rotations
	/// run in total.
	/// </summary>
	private void CycleEnd(){
		cycleCount++;
		Debug.Log( "CycleEnd :: cycleCount="+cycleCount );
		
		if( cycleCount == 3 ){
			Debug.Log( "CycleEnd :: ............................end" );
			iTween.Stop(lineCycle);

			isStopObject = false;
			StartCoroutine( ActiveStopObect() );
		}
		else if( cycleCount < 3 ){
			iTween.RotateBy(lineCycle, iTween.Hash("z", 1f, "time",5f, "looptype",moveObject_MoveTime/3, "oncomplete","CycleEnd", "oncompletetarget",gameObject) );
		}
	}

	/// <summary>
	/// Plays ActorChar action 0 on the brush. After 0.2 s it shows MoveObjects[index], adds it to
	/// moveObject_Count and plays action 1, so index must lie within MoveObjects.
	/// </summary>
	private void MoveEndBrush(int index){
		Brush.GetComponentInChildren<ActorChar>().Action(0, false, null);

		StartCoroutine( ActvieMoveObject(0.2f, index) );
	}

	private IEnumerator ActvieMoveObject(float delay, int index){
		yield return new WaitForSeconds(delay);
		MoveObjects[index].SetActive(true);
		moveObject_Count++;

		Brush.GetComponentInChildren<ActorChar>().Action(1, false, null);
	}

	private void StopMoveObject() {
		if( isStopObject==true ) {
			stopTime -= Time.deltaTime;
			if( stopTime <= 0 ) {
			}
		}
	}

	/// <summary>
	/// Sends mover i to MoveObject_EndPoints[i] and waits moveObject_StopTime after each one, so
	/// MoveObject_EndPoints needs at least as many entries as MoveObjects. With 5 movers and the
	/// default 1 s the loop takes 5 s; one second later the sound plays and completeLine fades to
	/// full alpha over 1 s.
	/// </summary>
	private IEnumerator ActiveStopObect() {
		for(int i=0; i<MoveObjects.Length; i++ ){
			MoveObjects[i].GetComponent<LineCycleMove_008>().MoveOriginalPos(MoveObject_EndPoints[i].position);
			yield return new WaitForSeconds(moveObject_StopTime);	
		}

		yield return new WaitForSeconds(1f);

		sndComplete.Play();
		completeLine.SetActive(true);
		iTween.ColorTo(completeLine, iTween.Hash("a",1f, "time",1f, "includechildren",false) );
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
		}
	}

	/// <summary>
	/// Hides the gesture only when it is assigned and currently active, so repeated calls do
	/// nothing and log nothing.
	/// </summary>
	public void DeActiveEffHand_Touch() {
		if( EffHandTouch!=null && EffHandTouch.activeSelf ) {
			Debug.Log( "EffHandTouch Disable" );
			EffHandTouch.SetActive(false);
		}
	}

	/// <summary>
	/// Delayed form: a coroutine waits delayTime seconds and then calls the immediate overload, so
	/// sceneType changes only when the delay ends.
	/// </summary>
	private void ActiveDialog(SCENE_TYPE type, float delayTime){
		StartCoroutine( ActiveWaitingDialog(type, delayTime) );
	}

	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime){
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}
	
	/// <summary>
	/// Start, Question and Success types become the current scene and clear isActiveStart, so
	/// Update can detect their close. Fail and Wait dialogs only appear over the current scene. The
	/// idle timer is zeroed on every call and switched back on at the end.
	/// </summary>
	public void ActiveDialog(SCENE_TYPE type){
		Debug.Log( "ActiveDialog type="+type );
		isStart_WaitTime = false;
		waitTime = 0;

		switch(type){
		case SCENE_TYPE.Start01:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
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
			
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
			DialogData[(int)type].SetActive(true);
			break;

		case SCENE_TYPE.Wait01:
			DialogData[(int)type].SetActive(true);
			break;

		case SCENE_TYPE.GameEnd:
			// Moves straight to TheEnd so Update and FixedUpdate stop at once, while the GameEnd
			// dialog is still shown.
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

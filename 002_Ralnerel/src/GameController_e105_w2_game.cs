/*
 * Runs a painting game as a chain of dialogs: Start, then one Question per round, then a Success
 * dialog, repeated until three rounds succeed and the game ends. Each dialog is a GameObject in
 * DialogData, indexed by the enum value. ActiveDialog shows a dialog and clears isActiveStart.
 * Update then waits until that dialog has been deactivated elsewhere before advancing, and sets
 * isActiveStart so it advances only once. During a question, the painter is set up from the
 * round's panel and colour. SuccessTarget, called by the touch handler, moves the game to the
 * Success dialog. FixedUpdate shows the Wait dialog after ten idle seconds, and ResetWaitTime
 * restarts that count.
 */
using UnityEngine;
using System.Collections;

public class GameController_e105_w2_game : MonoBehaviour {
	/// <summary>
	/// The numeric order matters: Start=0, Question01..03=1..3, Success01..03=4..6, Wait=7,
	/// GameEnd=8. These values index DialogData, and code adds SuccessCount or an index to
	/// Question01 and Success01.
	/// </summary>
	public enum SCENE_TYPE {
		Start,
		Question01,
		Question02,
		Question03,
		Success01,
		Success02,
		Success03,
		Wait,
		GameEnd,
		TheEnd,
		Non
	};

	public Camera cam;

	public SCENE_TYPE sceneType = SCENE_TYPE.Non;

	private const float NEXT_WAITTIME = 10.0f;

	private float waitTime = 0;
	private bool isStart_WaitTime = false;
	private bool isInputUser = false;

	private RaycastHit hit;

	private int SuccessCount = 0;
	private const int SUCCESS_MAX = 3;
	/// <summary>
	/// A one-shot latch: ActiveDialog clears it, and Update sets it on the first frame it acts, so
	/// a delayed dialog is not queued again every frame while its coroutine waits.
	/// </summary>
	private bool isActiveStart = false;

	public SanPainter_e105 painter;
	public GameObject[] DialogData;
	public GameObject[] paintPanels;
	public Color[] paintColors;

	public AudioSource sndTouchStar;
	// Use this for initialization
	void Start () {
		isInputUser = false;
		isStart_WaitTime = true;
		isActiveStart = true;
		SuccessCount = 0;
	
		ActiveDialog (SCENE_TYPE.Start , 0.1f);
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
		case SCENE_TYPE.Start:
			// The player has closed the Start dialog, so the next question opens after 0.5 s; for
			// example, SuccessCount 1 gives Question02.
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Question01+SuccessCount , 0.5f);
			}
			break;
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
		case SCENE_TYPE.Question03:

			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				// paintPanels and paintColors are indexed by the round (0..2), so each needs at
				// least three entries.
				painter.objectToBePainted = paintPanels[SuccessCount];
				painter.colour = paintColors[SuccessCount];
				painter.CreatePaintPanel();

				painter.paintable = true;
			}
			break;
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
		
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				SuccessCount++;
				// For example, after Success03 is dismissed SuccessCount goes from 2 to 3, so
				// GameEnd is shown instead of another Start.
				if(SuccessCount == SUCCESS_MAX)
				{
					ActiveDialog(SCENE_TYPE.GameEnd , 0.1f);
				}else
				{
					ActiveDialog(SCENE_TYPE.Start , 1.0f);
				}
			}
		
			break;
		}
	}

	void FixedUpdate() {
		if(sceneType == SCENE_TYPE.GameEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		if (isStart_WaitTime) {
			waitTime += Time.fixedDeltaTime;
			// Only a question scene reacts to the ten-second timeout; other scenes simply reset
			// the counter.
			if(waitTime >= NEXT_WAITTIME) {
				switch(sceneType)
				{
				case SCENE_TYPE.Question01:
				case SCENE_TYPE.Question02:
				case SCENE_TYPE.Question03:
					ActiveDialog(SCENE_TYPE.Wait);
					break;
				}
				waitTime = 0;
			}
		}
	}

	public void ResetWaitTime () {
		waitTime = 0.0f;
	}

	void CheckInput () {
		if (Input.GetMouseButtonDown (0)) {

			Ray ray = cam.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit)) {

				if (Time.timeScale == 0.0f) {
					return;
				}


				if (hit.transform.gameObject.CompareTag ("CollisionBox")) {
					isInputUser = false;
					Debug.Log ("CheckInput :: hit GameObject = " + hit.transform.gameObject);
					hit.transform.gameObject.GetComponent <BoxCollider> ().enabled = false;

					string[] names = hit.transform.gameObject.name.Split ('_');
				}
			}
		}
	}

	public void SuccessTarget(int index) {
		// index 0 selects Success01, so index must be 0..2.
		ActiveDialog(SCENE_TYPE.Success01+index , 1.0f);
	}


	void ActiveDialog (SCENE_TYPE type , float delayTime) {
		StartCoroutine( ActiveWaitingDialog(type , delayTime));
	}

	IEnumerator ActiveWaitingDialog(SCENE_TYPE type , float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		ActiveDialog (type);
	}

	public void ActiveDialog (SCENE_TYPE type) {
		Debug.Log ("ActiveDialog type=" + type);

		isStart_WaitTime = false;
		waitTime = 0;

		switch (type) {
		case SCENE_TYPE.Start:
			DialogData [(int)type].SetActive (true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
		case SCENE_TYPE.Question03:
			DialogData [(int)type].SetActive (true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			DialogData [(int)type].SetActive (true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Wait :
			// Wait only shows its dialog and leaves sceneType on the current question, so the
			// timer keeps running and the Wait dialog reappears every ten idle seconds.
			DialogData [(int)type].SetActive (true);
			break;
		case SCENE_TYPE.GameEnd:
			DialogData [(int)type].SetActive (true);
			// Moving on to TheEnd makes Update return at its top from then on, which stops all
			// further scene handling.
			sceneType = SCENE_TYPE.TheEnd;
			Debug.Log ("Game End~~~~~~~~~~~~~~~");
			break;

		case SCENE_TYPE.TheEnd:
			break;
		case SCENE_TYPE.Non:
			break;
		}
		// Every call re-arms the idle timer, whichever branch ran.
		isStart_WaitTime = true;
	}
}

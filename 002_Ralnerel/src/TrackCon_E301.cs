/*
 * Runs a daily dice-board turn: the characters are placed from saved progress, the dice spins
 * until touched, and they hop along the track by the rolled number before the scene of the landed
 * tile loads. Start restores cleared tiles and replays the saved position without animation, then
 * StartDicePlay either plans today's rolls with SetupDiceNums or reloads the saved plan. Control
 * then passes through a fixed chain: ZoomInDice, a touch in Update, SetDiceNum, ZoomOutDice and
 * MoveCharsAndCam. Rolls are chosen in advance, not by the spin. All progress is kept in
 * PlayerPrefs under keys prefixed with the loaded scene name, so each scene keeps its own board.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TrackCon_E301 : MonoBehaviour {
	
	#region Constants
	private const int diceMinNum = 1;
	private const int diceMaxNum = 6;
	#endregion
	
	#region GameObjects
	/// <summary>
	/// Tiles in board order; each index pairs with the same index of gamesOnTrack and
	/// isTrackGamesCleared, and step counts wrap modulo this length.
	/// </summary>
	public GameObject[] trackPlanes;
	public GameObject pritevio;
	public GameObject boots;
	public GameObject dice;
	public GameObject diceAxisX;
	public GameObject diceAxisY;
	public GameObject diceAxisZ;
	public GameObject blackPlane;
	public GameObject diceTouchInduceEff;
	public GameObject actorCam;
	#endregion
	
	#region Cameras
	public Camera gameCam;
	public Camera uiCam;
	#endregion
	
	#region Trasforms
	public Transform trackCenter;
	public Transform actorCamZoomInTrans;
	public Transform actorCamZoomOutTrans;
	public Transform diceZoomInpos;
	public Transform diceZoomOutPos;
	public Transform blackPlaneUpPos;
	public Transform blackPlaneDownPos;
	#endregion
	
	#region Game Classification Sequence
	//"EP": Episode Game("episode_" + episodeNumber + "_chapter" + chapterNumber), "C": Corrected Game("Catch", "Fruits", "Radio", "Music"), "R": Reward Game("Ball", "Maze", "Care", "Breath", "Exercise"), "S": Station
	public string[] gamesOnTrack;
	#endregion
	
	#region Game Clear Sequence
	/// <summary>
	/// Kind of game wanted for each of the day's rolls, in order; slot i decides diceNums[i], and
	/// an entry equal to "C_Game" asks for a chapter tile.
	/// </summary>
	public string[] gameOrders;
	#endregion
	
	#region Ray and RaycastHit
	private Ray ray;
	private RaycastHit hit;
	#endregion
	
	#region Object hit by ray
	private GameObject hitObj;
	#endregion
	
	#region Moving Time of Objects
	public float diceMoveTime = 1.5f;
	public float diceRotateTime = 1f;
	/// <summary>
	/// Turns per axis for each spin segment; iTween RotateBy takes amounts in full revolutions, so
	/// 3 means 1080 degrees every diceRotateTime.
	/// </summary>
	public float diceRotateVelocity = 3f;
	public float diceShowUpTime = 5f;
	public float blackPlaneMoveTime = 1f;
	public float charMoveTime = 1f;
	public float actorCamZoomTime = 1.5f;
	public float diceFlipTime = 0.75f;
	#endregion
	
	#region Moving Distance of Objects
	public float charJumpHeight = 0.3f;
	#endregion
	
	#region Moving Wait Time of Objects
	public float charJumpWaitTime = 0.4f;
	#endregion
	
	#region Moving Animation Speed of Objects
	public float charJumpAnimSpeed = 0.6f;
	#endregion
	
	#region Detect Time
	/// <summary>
	/// Base local rotation that SetDiceNum applies the face rotation on top of.
	/// </summary>
	private Vector3 diceInitLocalAngle = new Vector3(-90, 0, 0);
	
	private Vector3 rotateAngle = Vector3.zero;
	#endregion
	
	#region TouchEnable
	/// <summary>
	/// Set by ZoomInDice and cleared by SetDiceNum, so the dice reacts to touch only while it spins
	/// in front of the black plane.
	/// </summary>
	private bool isTouchEnable = false;
	#endregion
	
	#region Boolean Arrays
	/// <summary>
	/// Per-tile 0 or 1 read from PlayerPrefs; 1 marks a tile already landed on, whose plane is
	/// shown at start.
	/// </summary>
	public int[] isTrackGamesCleared;
	#endregion
	
	#region Specific Variables at a certain time point
	private int nextTrackIndex = 1;
	/// <summary>
	/// Tile index saved after the last move; SetupCharsAndCams walks that many steps from tile 0 to
	/// rebuild the board.
	/// </summary>
	private int trackIndexAtServer = 0;
	#endregion
	
	#region Current State
	/// <summary>
	/// Tile the characters stand on, kept wrapped into 0 to trackPlanes.Length - 1.
	/// </summary>
	private int trackIndex = 0;
	private int diceNum = 0;
	#endregion
	
	#region Variables related to DB
	/// <summary>
	/// Planned roll for each play of the day, indexed by playDiceCntInToday and saved so later
	/// sessions on the same day reuse it.
	/// </summary>
	public int[] diceNums;
	/// <summary>
	/// Chapter tiles landed on so far; while under 8, the planner steers C_Game slots to chapter
	/// c_gamePlayCnt + 1.
	/// </summary>
	public int c_gamePlayCnt = 0;
	
	/// <summary>
	/// Size given to diceNums when a new day's plan is made.
	/// </summary>
	public int limitPlayCntInOneDay = 5;
	
	/// <summary>
	/// Rolls already made today; reset to 0 when the saved play date is an earlier day.
	/// </summary>
	public int playDiceCntInToday = 0;
	#endregion
	
	#region Camera Rotation Angle
	/// <summary>
	/// Dice rotation with the rolled face applied, captured in SetDiceNum and restored by
	/// ZoomOutDice when the dice returns.
	/// </summary>
	Vector3 diceZoomOutAngle;
	#endregion

	/// <summary>
	/// DeleteAll clears every PlayerPrefs key, not only this scene's, before anything is read.
	/// </summary>
	public bool isPlayerPrefAllDel = false;
	public bool isPlayDiceCntReset = false;
	
	// Use this for initialization
	void Start () {		
		if (isPlayerPrefAllDel) {
			PlayerPrefs.DeleteAll();	
		}
		if (isPlayDiceCntReset) {
			// This only zeroes the count; if the saved date is an earlier day, StartDicePlay
			// resets it anyway.
			PlayerPrefs.SetInt(Application.loadedLevelName + "_PlayDiceCntInToday", 0);
		}
		
		// Order matters: cleared tiles and trackIndex must be restored before StartDicePlay plans
		// rolls starting from trackIndex.
		SetActivateClearedTracks();
		SetupCharsAndCams();	
		
		StartDicePlay();
	}
	
	// Update is called once per frame
	void Update () {
		// A ray is cast only while touch is enabled; SetDiceNum turns touch off before its first
		// yield, so one touch starts at most one coroutine.
		if (isTouchEnable && SHGameBase.GetTouch(gameCam, out ray))
		{			
			if(Physics.Raycast(ray, out hit))
			{
				hitObj = hit.transform.gameObject;
				
				// Only a hit on the dice object itself counts; other colliders are ignored.
				if (hitObj == dice)
				{
					StartCoroutine("SetDiceNum");
				}
			}
		}
	}
	
	#region Track Setting Methods
	
	private void SetActivateClearedTracks() {
		#region Set Already Played Episode Game Cnt
		// GetInt returns 0 for a missing key, so a first run starts with no chapters played and no
		// cleared tiles.
		c_gamePlayCnt = PlayerPrefs.GetInt(Application.loadedLevelName + "_C_GamePlayCnt");
		
		for (int i = 0; i < isTrackGamesCleared.Length; i++) {
			isTrackGamesCleared[i] = PlayerPrefs.GetInt(Application.loadedLevelName + "_IsTrackGamesCleared[" + i + "]");
			
			if (isTrackGamesCleared[i] == 1) {
				trackPlanes[i].SetActive(true);
			}
		}
		#endregion
	}
	
	private void SetupDiceNums() {
		#region Set the first reachable episode among 8 episode cnts
		// Plans every roll of the day up front from trackIndex, simulating the walk in
		// temp_trackIndex so each slot starts where the previous roll would land. The array is
		// sized by limitPlayCntInOneDay, while the loop fills one entry per gameOrders slot.
		diceNums = new int[limitPlayCntInOneDay];
		
		int temp_trackIndex = trackIndex;
		// Chapters already targeted by this plan, so the next C_Game slot aims at the following
		// chapter number.
		int recountC_GamePlayCnt = 0;

		// The slot order is randomised only once 8 chapters were played before this plan; below
		// that, gameOrders is used as set.
		if (c_gamePlayCnt >= 8) {
			ShuffleArray (gameOrders);	
		}
		
		for (int i = 0; i < gameOrders.Length; i++) {
			if (c_gamePlayCnt + recountC_GamePlayCnt < 8) {
				// A C_Game slot takes the shortest roll, 1 to 6, that reaches the next chapter
				// tile. For example, at tile 10 on a 12-tile track with that chapter on tile 1, j
				// is 13, the roll is 3, and the walk continues from 13 % 12 = 1. If no such tile
				// lies within six steps, the slot keeps 0 and the walk does not advance.
				if (gameOrders[i] == "C_Game") {
					for (int j = temp_trackIndex + 1; j <= temp_trackIndex + diceMaxNum; j++) {
						if (gamesOnTrack[j % trackPlanes.Length] == "episode_e301_chapter" + (c_gamePlayCnt + recountC_GamePlayCnt + 1)) {
							recountC_GamePlayCnt += 1;
							diceNums[i] = j - temp_trackIndex;
							temp_trackIndex = j % trackPlanes.Length;
							Debug.Log(temp_trackIndex);
							Debug.Log(gamesOnTrack[temp_trackIndex]);
							break;
						}
					}
				}
				else {
					// For a non-chapter slot the roll stops short of the next chapter tile when it
					// can, so that chapter stays reachable by a later C_Game slot. endTrackCnt ends
					// on that chapter tile, or on the sixth tile if none is in range or the chapter
					// is the very next tile.
					List<int> availDiceNumsList = new List<int>();
					int endTrackCnt = 0;
					
					for (int j = temp_trackIndex + 1; j <= temp_trackIndex + diceMaxNum; j++) {
						endTrackCnt = j;
						
						if (gamesOnTrack[j % trackPlanes.Length] == "episode_e301_chapter" + (c_gamePlayCnt + recountC_GamePlayCnt + 1)) {
							break;
						}
					}
					
					if (endTrackCnt == temp_trackIndex + 1) {
						endTrackCnt = temp_trackIndex + diceMaxNum;
					}
					
					for (int j = temp_trackIndex + 1; j <= endTrackCnt; j++) {
						// Chapter tiles are excluded, so the only candidates are non-chapter tiles
						// up to endTrackCnt. For example, with the chapter 3 tiles ahead, the
						// choices are 1 or 2; with it on the next tile, any non-chapter roll of 2
						// to 6.
						if (!gamesOnTrack[j % trackPlanes.Length].Contains("episode_e301_chapter")) {
							availDiceNumsList.Add(j - temp_trackIndex);
						}
					}
					
					// Random.Range with int bounds excludes the max, so every list entry can be
					// picked; the list must hold at least one entry for the lookup to succeed.
					diceNums[i] = availDiceNumsList[UnityEngine.Random.Range(0, availDiceNumsList.Count)];
					temp_trackIndex = (diceNums[i] + temp_trackIndex) % trackPlanes.Length;
					Debug.Log(temp_trackIndex);
					Debug.Log(gamesOnTrack[temp_trackIndex]);
				}
			}
			else {
				// From 8 chapters on, any chapter tile within six steps may be chosen at random.
				if (gameOrders[i] == "C_Game") {
					List<int> availDiceNumsList = new List<int>();

					for (int j = temp_trackIndex + 1; j <= temp_trackIndex + diceMaxNum; j++) {
						if (gamesOnTrack[j % trackPlanes.Length].Contains("episode_e301_chapter")) {
							availDiceNumsList.Add(j - temp_trackIndex);
						}
					}
					
					diceNums[i] = availDiceNumsList[UnityEngine.Random.Range(0, availDiceNumsList.Count)];
					temp_trackIndex = (diceNums[i] + temp_trackIndex) % trackPlanes.Length;
					Debug.Log(temp_trackIndex);
					Debug.Log(gamesOnTrack[temp_trackIndex]);
				}
				else {
					// A non-chapter slot after 8 chapters may take any tile within six steps that
					// is not a chapter.
					List<int> availDiceNumsList = new List<int>();

					for (int j = temp_trackIndex + 1; j <= temp_trackIndex + diceMaxNum; j++) {
						if (!gamesOnTrack[j % trackPlanes.Length].Contains("episode_e301_chapter")) {
							availDiceNumsList.Add(j - temp_trackIndex);
						}
					}
					
					diceNums[i] = availDiceNumsList[UnityEngine.Random.Range(0, availDiceNumsList.Count)];
					temp_trackIndex = (diceNums[i] + temp_trackIndex) % trackPlanes.Length;
					Debug.Log(temp_trackIndex);
					Debug.Log(gamesOnTrack[temp_trackIndex]);
				}
			}
		}
		
		// Saved so that a later session on the same day reloads this plan instead of drawing a new
		// one.
		for (int i = 0; i < diceNums.Length; i++) {
			PlayerPrefs.SetInt(Application.loadedLevelName + "_DiceNumbers[" + i + "]", diceNums[i]);
		}
		#endregion
	}
	
	private void SetupCharsAndCams() {		
		// Replays the saved position one step at a time with no animation, using the same per-step
		// geometry as MoveCharsAndCam. The characters, trackCenter and both camera anchors
		// therefore end where the last move left them. Steps run from plane i to plane i + 1,
		// starting at tile 0.
		trackIndexAtServer = PlayerPrefs.GetInt(Application.loadedLevelName + "_TrackIndexAtServer");
		
		for (int i = 0; i < trackIndexAtServer; i++) {
			nextTrackIndex = trackIndex + 1;
			
			if (nextTrackIndex == trackPlanes.Length) {
				nextTrackIndex = 0;
			}
			
			// Each character's parent moves by the offset between the two tile planes, keeping its
			// own offset from the tile.
			Vector3 pritevioNextPos = pritevio.transform.parent.position + (trackPlanes[i + 1].transform.position - trackPlanes[i].transform.position);
			Vector3 bootsNextPos = boots.transform.parent.position + (trackPlanes[i + 1].transform.position - trackPlanes[i].transform.position);
			
			// Angle at the centre between the two tiles; turning trackCenter by its negative about
			// Y follows the characters round the track.
			float angleRelTrack = Vector3.Angle(trackPlanes[i].transform.position - trackCenter.position, trackPlanes[i + 1].transform.position - trackCenter.position);
			float distanceZoomInCamPosRelCenter = Vector3.Distance(actorCamZoomInTrans.position, trackCenter.position);
			float distanceZoomOutCamPosRelCenter = Vector3.Distance(actorCamZoomOutTrans.position, trackCenter.position);
			
			trackCenter.Rotate(Vector3.up * -angleRelTrack);
			// Rotation leaves trackCenter.position unchanged, so this is the ratio of the two
			// tiles' distances from the centre. Each anchor is pulled toward the centre by (1 -
			// ratio) of its distance: with a ratio of 0.9 and an anchor 5 units away, it moves 0.5
			// units in, and a ratio above 1 pushes it out.
			float distanceRatio = Vector3.Distance(trackPlanes[i + 1].transform.position, trackCenter.position) / Vector3.Distance(trackPlanes[i].transform.position, trackCenter.position);
			actorCamZoomInTrans.position += (1 - distanceRatio) * distanceZoomInCamPosRelCenter * (trackCenter.position - actorCamZoomInTrans.position).normalized;
			actorCamZoomOutTrans.position += (1 - distanceRatio) * distanceZoomOutCamPosRelCenter * (trackCenter.position - actorCamZoomOutTrans.position).normalized;
			
			// Only the zoom-in anchor is re-aimed at each step; the zoom-out anchor is aimed once,
			// after the last step.
			actorCamZoomInTrans.eulerAngles = Quaternion.LookRotation(trackCenter.position - actorCamZoomInTrans.position).eulerAngles;
			
			pritevio.transform.parent.LookAt(pritevioNextPos);
			boots.transform.parent.LookAt(bootsNextPos);
			
			pritevio.transform.parent.position = pritevioNextPos;
			boots.transform.parent.position = bootsNextPos;
			
			actorCam.transform.position = actorCamZoomInTrans.position;
			actorCam.transform.eulerAngles = actorCamZoomInTrans.eulerAngles;
			
			trackIndex += 1;
			
			if (trackIndex == trackPlanes.Length) {
				trackIndex = 0;
			}
			
			// After the final step the camera sits at the zoom-out anchor, so the scene opens wide
			// and MoveCharsAndCam later zooms in. With a saved index of 0 the loop is skipped and
			// the camera keeps its scene placement.
			if (i == (trackIndexAtServer - 1)) {
				actorCamZoomOutTrans.eulerAngles = Quaternion.LookRotation(trackCenter.position - actorCamZoomOutTrans.position).eulerAngles;
				
				actorCam.transform.position = actorCamZoomOutTrans.position;
				actorCam.transform.eulerAngles = actorCamZoomOutTrans.eulerAngles;
			}
		}
		
		Debug.Log("Current trackIndex is " + trackIndex);
	}
	#endregion
	
	#region Episode5 Replay Test
	private void StartDicePlay() {
		DateTime lastDicePlayDateTime;
		
		#region Compare login date with the last login date for Daily Point, currentDate
		// The date is written with DateTime.ToString and read back with DateTime.Parse, both using
		// the current culture. An empty string (no play yet) counts as today, so the saved count
		// is used, which is 0 if absent.
		string dateTimeStr = PlayerPrefs.GetString(Application.loadedLevelName + "_LastDicePlayDateTime");
		
		if (dateTimeStr == string.Empty) {
			lastDicePlayDateTime = DateTime.Now;
		}
		else {
			lastDicePlayDateTime = DateTime.Parse(dateTimeStr);
		}

		DateTime currentDateTime = DateTime.Now;
		// Only the calendar day is compared, with times dropped, so any play after midnight starts
		// a new day.
		DateTime lastDicePlayDate = new DateTime(lastDicePlayDateTime.Year, lastDicePlayDateTime.Month, lastDicePlayDateTime.Day);
		DateTime currentDateTimeFixed = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day);
		#endregion
		
		if (lastDicePlayDate < currentDateTimeFixed) {
			playDiceCntInToday = 0;
		}
		else {
			playDiceCntInToday = PlayerPrefs.GetInt(Application.loadedLevelName + "_PlayDiceCntInToday");
		}
		
		// With 0 plays today a new set of rolls is planned; with 1 to 4 the saved plan is reused;
		// with 5 or more nothing starts and touch stays off.
		if (playDiceCntInToday == 0) {
			SetupDiceNums();
			StartCoroutine("ZoomInDice");
		}
		else if (playDiceCntInToday < 5) {
			// Reads into the existing diceNums array, one entry for each slot of its current
			// length.
			for (int i = 0; i < diceNums.Length; i++) {
				diceNums[i] = PlayerPrefs.GetInt(Application.loadedLevelName + "_DiceNumbers[" + i + "]");
			}
			
			StartCoroutine("ZoomInDice");
		}
		else {
			Debug.Log("Done");
		}
	}
	#endregion

	/// <summary>
	/// Brings the dice forward and lowers the black plane behind it, then enables touch and starts
	/// the idle spin; each wait matches its tween time, so the steps run in sequence.
	/// </summary>
	private IEnumerator ZoomInDice() {
		iTween.MoveTo (dice, iTween.Hash ("position", diceZoomInpos, "time", diceMoveTime));
		yield return new WaitForSeconds (diceMoveTime);
		
		blackPlane.SetActive (true);
		iTween.MoveTo (blackPlane, iTween.Hash ("position", blackPlaneDownPos, "time", blackPlaneMoveTime));
		yield return new WaitForSeconds (blackPlaneMoveTime);
		
		diceTouchInduceEff.SetActive(true);
		SetIsTouchEnable();
		
		RollDiceLoop();
	}
	
	#region RollDice
	/// <summary>
	/// Spins the three nested axis pivots, each in a random direction, for diceRotateTime. Only the
	/// X tween has an oncomplete, which calls this method again, so all three restart together and
	/// the spin runs until SetDiceNum stops the pivots.
	/// </summary>
	void RollDiceLoop() {
		iTween.RotateBy (diceAxisX, iTween.Hash ("amount", Vector3.right * diceRotateVelocity * GetRandomIntSign(), "time", diceRotateTime, "easetype", iTween.EaseType.linear, "space", Space.Self, "oncomplete", "RollDiceLoop", "oncompletetarget", gameObject));
		iTween.RotateBy (diceAxisY, iTween.Hash ("amount", Vector3.up * diceRotateVelocity * GetRandomIntSign(), "time", diceRotateTime, "easetype", iTween.EaseType.linear, "space", Space.Self));
		iTween.RotateBy (diceAxisZ, iTween.Hash ("amount", Vector3.forward * diceRotateVelocity * GetRandomIntSign(), "time", diceRotateTime, "easetype", iTween.EaseType.linear, "space", Space.Self));
	}
	#endregion

	#region SetDiceNum
	/// <summary>
	/// Stops the spin, sets the dice so the planned face shows, plays a decelerating spin for
	/// effect and then hands on to ZoomOutDice.
	/// </summary>
	private IEnumerator SetDiceNum() {
		diceTouchInduceEff.SetActive(false);
		SetIsTouchDisable();
		
		iTween.Stop (diceAxisX);
		iTween.Stop (diceAxisY);
		iTween.Stop (diceAxisZ);
		
		#region Check the diceNum
		// The n-th roll of the day uses slot n of the plan, where n is playDiceCntInToday before
		// MoveCharsAndCam increases it.
		diceNum = diceNums[playDiceCntInToday];
		#endregion

		#region Calculate Rotation Angle according to the diceNum
		// Each planned number maps to a rotation applied after the base angle; a value outside 1
		// to 6 keeps the previous rotateAngle.
		switch (diceNum) {
		case 1:
			rotateAngle = new Vector3(0, 0, 0);
			break;
		case 2:
			rotateAngle = new Vector3(-90, 0, 0);
			break;
		case 3:
			rotateAngle = new Vector3(0, 90, 0);
			break;
		case 4:
			rotateAngle = new Vector3(0, -90, 0);
			break;
		case 5:
			rotateAngle = new Vector3(90, 0, 0);
			break;
		case 6:
			rotateAngle = new Vector3(180, 0, 0);
			break;
		}
		#endregion
		
		#region Set Dice Rotation
		// The pivots are zeroed so the face depends on the dice's own rotation alone.
		diceAxisX.transform.localEulerAngles = Vector3.zero;
		diceAxisY.transform.localEulerAngles = Vector3.zero;
		diceAxisZ.transform.localEulerAngles = Vector3.zero;
		
		dice.transform.localEulerAngles = diceInitLocalAngle;
		dice.transform.Rotate(rotateAngle);
		
		// Resting orientation with the face applied, kept for the return move.
		diceZoomOutAngle = dice.transform.localEulerAngles;
		
		// For the show, the dice is first aimed at the actor camera and then given the same face
		// rotation.
		Vector3 diceInitShowAngle = Quaternion.LookRotation(actorCam.transform.position - dice.transform.position).eulerAngles;
		dice.transform.localEulerAngles = diceInitShowAngle;
		dice.transform.Rotate(rotateAngle);
		#endregion
		
		#region Rotate Dice
		// Each pivot turns exactly two full revolutions, so when the easing ends the pivots are
		// back at zero and the chosen face is unchanged.
		iTween.RotateBy (diceAxisX, iTween.Hash ("amount", Vector3.right * 2 * GetRandomIntSign(), "time", diceShowUpTime, "space", Space.Self, "easetype", iTween.EaseType.easeOutExpo));
		iTween.RotateBy (diceAxisY, iTween.Hash ("amount", Vector3.up * 2 * GetRandomIntSign(), "time", diceShowUpTime, "space", Space.Self, "easetype", iTween.EaseType.easeOutExpo));
		iTween.RotateBy (diceAxisZ, iTween.Hash ("amount", Vector3.forward * 2 * GetRandomIntSign(), "time", diceShowUpTime, "space", Space.Self, "easetype", iTween.EaseType.easeOutExpo));
		yield return new WaitForSeconds(diceShowUpTime);
		#endregion
		
		StartCoroutine("ZoomOutDice");
	}
	#endregion

	/// <summary>
	/// Raises and hides the black plane, returns the dice to its outer spot and resting angle, then
	/// starts the move.
	/// </summary>
	private IEnumerator ZoomOutDice() {
		iTween.MoveTo (blackPlane, iTween.Hash ("position", blackPlaneUpPos, "time", blackPlaneMoveTime));
		yield return new WaitForSeconds (blackPlaneMoveTime);
		
		blackPlane.SetActive (false);
		iTween.MoveTo (dice, iTween.Hash ("position", diceZoomOutPos, "time", diceMoveTime));
		iTween.RotateTo(dice, iTween.Hash("rotation", diceZoomOutAngle, "time", diceMoveTime));
		yield return new WaitForSeconds (diceMoveTime);
		
		StartCoroutine("MoveCharsAndCam");
	}
	
	#region MoveCharsAndCam
	IEnumerator MoveCharsAndCam() {		
		// Zooms the camera in to the zoom-in anchor, aimed at trackCenter, before the steps begin.
		actorCamZoomInTrans.eulerAngles = Quaternion.LookRotation(trackCenter.position - actorCamZoomInTrans.position).eulerAngles;
		
		iTween.MoveTo(actorCam, iTween.Hash("position", actorCamZoomInTrans, "time", actorCamZoomTime, "easetype", iTween.EaseType.easeOutQuad));
		iTween.RotateTo(actorCam, iTween.Hash("rotation", actorCamZoomInTrans.eulerAngles, "time", charMoveTime, "easetype", iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(actorCamZoomTime);
		yield return null;
		
		#region Speed Change of Character Jump Animation
		// The animators are slowed for the hops and divided back after the loop, so the multiply
		// and the divide must stay paired.
		pritevio.GetComponent<Animator>().speed *= charJumpAnimSpeed;
		boots.GetComponent<Animator>().speed *= charJumpAnimSpeed;
		#endregion
		
		// One hop per rolled number, each taking about charJumpWaitTime * 2 + charMoveTime: with
		// the defaults, 0.4 + 1 + 0.4 = 1.8 seconds, so a roll of 4 lasts about 7.2 seconds.
		for (int i = 0; i < diceNum; i++) {
			nextTrackIndex = trackIndex + 1;
			
			if (nextTrackIndex == trackPlanes.Length) {
				nextTrackIndex = 0;
			}
			
			// Same per-step geometry as SetupCharsAndCams, except that the index wraps from the
			// last tile back to tile 0.
			Vector3 pritevioNextPos = pritevio.transform.parent.position + (trackPlanes[nextTrackIndex].transform.position - trackPlanes[trackIndex].transform.position);
			Vector3 bootsNextPos = boots.transform.parent.position + (trackPlanes[nextTrackIndex].transform.position - trackPlanes[trackIndex].transform.position);
			
			float angleRelTrack = Vector3.Angle(trackPlanes[trackIndex].transform.position - trackCenter.position, trackPlanes[nextTrackIndex].transform.position - trackCenter.position);
			float distanceZoomInCamPosRelCenter = Vector3.Distance(actorCamZoomInTrans.position, trackCenter.position);
			float distanceZoomOutCamPosRelCenter = Vector3.Distance(actorCamZoomOutTrans.position, trackCenter.position);

			trackCenter.Rotate(Vector3.up * -angleRelTrack);
			float distanceRatio = Vector3.Distance(trackPlanes[nextTrackIndex].transform.position, trackCenter.position) / Vector3.Distance(trackPlanes[trackIndex].transform.position, trackCenter.position);
			actorCamZoomInTrans.position += (1 - distanceRatio) * distanceZoomInCamPosRelCenter * (trackCenter.position - actorCamZoomInTrans.position).normalized;
			actorCamZoomOutTrans.position += (1 - distanceRatio) * distanceZoomOutCamPosRelCenter * (trackCenter.position - actorCamZoomOutTrans.position).normalized;
			
			actorCamZoomInTrans.eulerAngles = Quaternion.LookRotation(trackCenter.position - actorCamZoomInTrans.position).eulerAngles;
			
			pritevio.transform.parent.LookAt(pritevioNextPos);
			boots.transform.parent.LookAt(bootsNextPos);
			
			#region Jump Char 1 Step Additional Jump for the animation(325: NP_Jump, 324: BP_Jump)
			pritevio.GetComponent<ActorChar>().Action(325, false, null);
			boots.GetComponent<ActorChar>().Action(324, false, null);
			#endregion

			yield return new WaitForSeconds(charJumpWaitTime);
			
			// Horizontal travel is tweened on the parents while the hop moves the characters
			// themselves on Y, so the two tweens do not compete for one transform.
			iTween.MoveTo(pritevio.transform.parent.gameObject, iTween.Hash("position", pritevioNextPos, "time", charMoveTime, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(boots.transform.parent.gameObject, iTween.Hash("position", bootsNextPos, "time", charMoveTime, "easetype", iTween.EaseType.linear));

			iTween.MoveTo(actorCam, iTween.Hash("position", actorCamZoomInTrans.position, "time", charMoveTime, "easetype", iTween.EaseType.easeInCubic));
			iTween.RotateTo(actorCam, iTween.Hash("rotation", actorCamZoomInTrans.eulerAngles, "time", charMoveTime, "easetype", iTween.EaseType.easeInCubic));
			
			#region Jump Char 1 Step
			// The characters rise for half of charMoveTime, then drop by the same height, ending
			// at their starting height above the tile.
			iTween.MoveBy(pritevio, iTween.Hash ("y", charJumpHeight, "time", charMoveTime * 0.5f, "easetype", iTween.EaseType.easeOutCubic));
			iTween.MoveBy(boots, iTween.Hash ("y", charJumpHeight, "time", charMoveTime * 0.5f, "easetype", iTween.EaseType.easeOutCubic));
			yield return new WaitForSeconds(charMoveTime * 0.5f);
			yield return null;
			
			iTween.MoveBy (pritevio, iTween.Hash ("y", -charJumpHeight, "time", charMoveTime * 0.5f, "easetype", iTween.EaseType.easeInCubic)); 
			iTween.MoveBy (boots, iTween.Hash ("y", -charJumpHeight, "time", charMoveTime * 0.5f, "easetype", iTween.EaseType.easeInCubic)); 
			yield return new WaitForSeconds(charMoveTime * 0.5f);
			yield return null;
			#endregion

			yield return new WaitForSeconds(charJumpWaitTime);
			
			trackIndex += 1;
			
			if (trackIndex == trackPlanes.Length) {
				trackIndex = 0;
			}
		}
		
		#region Speed Reset of Character Jump Animation
		pritevio.GetComponent<Animator>().speed /= charJumpAnimSpeed;
		boots.GetComponent<Animator>().speed /= charJumpAnimSpeed;
		#endregion
		
		// The landed tile's plane is shown and, below, recorded as cleared, so Start shows it
		// again on the next load.
		trackPlanes[trackIndex].SetActive(true);
		
		#region Count Play Game
		// Any chapter tile counts, which keeps this in step with the chapter number the planner
		// targets next.
		if (gamesOnTrack[trackIndex].Contains("episode_e301_chapter")) {
			c_gamePlayCnt += 1;
		}
		#endregion
		
		
		#region Save Play Time, Prior to Change Scene
		// All progress is saved before the scene changes; StartDicePlay and SetupCharsAndCams read
		// these keys on the next load.
		playDiceCntInToday += 1;
		
		DateTime lastDicePlayDateTime = DateTime.Now;
		
		PlayerPrefs.SetInt(Application.loadedLevelName + "_TrackIndexAtServer", trackIndex);
		PlayerPrefs.SetInt(Application.loadedLevelName + "_C_GamePlayCnt", c_gamePlayCnt);
		PlayerPrefs.SetInt(Application.loadedLevelName + "_PlayDiceCntInToday", playDiceCntInToday);
		PlayerPrefs.SetInt(Application.loadedLevelName + "_IsTrackGamesCleared[" + trackIndex + "]", 1);
		PlayerPrefs.SetString(Application.loadedLevelName + "_LastDicePlayDateTime", lastDicePlayDateTime.ToString());
		#endregion

		Debug.Log(gamesOnTrack[trackIndex]);
		
		// Each gamesOnTrack entry is used as the name of the scene to load.
		Global.LoadScene(gamesOnTrack[trackIndex], 0);
	}
	#endregion
	
	/// <summary>
	/// Random.Range(0, 2) gives 0 or 1, so +1 and -1 are equally likely.
	/// </summary>
	private int GetRandomIntSign() {
		int randomInt = UnityEngine.Random.Range(0, 2);
		
		if (randomInt % 2 == 0) {
			return 1;
		}
		else {
			return -1;
		}
	}
	
	private void SetIsTouchEnable() {
		isTouchEnable = true;	
	}
	
	private void SetIsTouchDisable() {
		isTouchEnable = false;	
	}
	
	#region Array Customized Shuffle Method
	/// <summary>
	/// Shuffles in place with array.Length swaps between two random indices, which may coincide.
	/// Because gameOrders is a field, its new order stays for the rest of this component's life.
	/// </summary>
	private void ShuffleArray<T>(T[] array) {
		for (int i = 0; i < array.Length; i++) {
			int swapper = UnityEngine.Random.Range(0, array.Length);
			int position = UnityEngine.Random.Range(0, array.Length);
			
			T temp = array[swapper];
			array[swapper] = array[position];
			array[position] = temp;
		}	
	}
	#endregion
}

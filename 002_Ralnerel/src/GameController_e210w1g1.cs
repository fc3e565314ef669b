/*
 * Runs a touch-driven bingo round on two 3x3 boards, BingoBoard_Troll and BingoBoard_Pritevio,
 * whose cells are indexed 0 to 8 row by row. Start shuffles the question order and both board
 * layouts, then spawns a card prefab on each cell transform. Each turn the player presses and
 * releases the box, which pops a question card taken from a troll cell. The player drags that card
 * onto a Pritevio cell holding the same card type, which marks that cell red and the source troll
 * cell yellow, then opens the box again. A completed Pritevio line starts the looping bingo
 * animation instead, while the timer in Update shows prompt dialogs whenever the player is idle
 * for waitTime seconds.
 */
using UnityEngine;
using System.Collections;

public class GameController_e210w1g1 : MonoBehaviour {

	/// <summary>
	/// Mark objects of matched Pritevio cells, stored by cell index in touchRelease and read by
	/// clearAction for the winning line.
	/// </summary>
	GameObject[] StoredMark = new GameObject[9];
	GameObject[] StackMark = new GameObject[3];
	GameObject curTarget;

	public Camera UICam;
	public Camera GameCam;

	bool isTouch = false;
	
	public GameObject[] BingoCards;
	public GameObject[] BingoCards_Highlight;
	public Transform[] BingoBoard_Troll;
	public Transform[] BingoBoard_Pritevio;

	/// <summary>
	/// Index into BingoCards for each of the nine cells; the troll layout also decides which card
	/// type each question shows.
	/// </summary>
	int[] BingoBoardLayout_troll;
	int[] BingoBoardLayout_Pritevio;
	
	
	/// <summary>
	/// Marked state per cell, row by row: 0-2 top row, 3-5 middle, 6-8 bottom, the layout isBingo
	/// tests.
	/// </summary>
	bool[] CheckBoard_troll;
	bool[] CheckBoard_Pritevio;

	Transform Pos_TrollCard;
	public GameObject QuestionCard;
	public Transform Pos_QuestionCardOrigin;

	/// <summary>
	/// Order in which troll cells are offered as questions; QuestionCheckCount is the cursor into
	/// it and wraps to 0.
	/// </summary>
	int[] QuestionIndex;

	GameObject CurrentQuestionCard;
	int QuestionCheckCount;

	public Material Mat_redMark;
	public Material Mat_yellowMark;

	/// <summary>
	/// Box rotation captured at Start so touchRelease can undo the shake rotation.
	/// </summary>
	Vector3 BoxOriginRot;

	public GameObject bingo_Box;

	public GameObject[] Dialog_Success;
	public GameObject[] Dialog_Vagit;
	public GameObject[] Dialog_Fails;
	public GameObject[] Dialog_PushBoxWait;
	public GameObject[] Dialog_CardDropWait;
	public GameObject Dialog_Bingo;
	public GameObject Dialog_GameEnd;

	public GameObject GuideHand_Push;
	public GameObject GuideHand_Drag;

	public GameObject Eff_Currect;
	public ParticleEmitter Eff_CardPop;
	public GameObject Eff_Bingo;

	public AudioSource Snd_Touch;
	public AudioSource Snd_Fail;
	public AudioSource Snd_BoxShake;
	public AudioSource Snd_BoxFail;
	public AudioSource Snd_BoxAppear;
	public AudioSource Snd_CardPop;
	public AudioSource Snd_Appear;
	public AudioSource Snd_MarkAppear;
	public AudioSource Snd_CompletBingo;
	
	void Start () {
		BoxOriginRot = bingo_Box.transform.eulerAngles;
		// Cells 0 to 8 once each; the order is shuffled right after, so only the set of cells
		// matters here.
		QuestionIndex = new int[]{ 1, 3, 5, 7, 8, 0, 2, 6, 4 };
		CheckBoard_troll = new bool[9];
		CheckBoard_Pritevio = new bool[9];
		RandomIndexSorting(QuestionIndex);
		FoorBingoSorting ();
		initBingoBoards ();
	}

	/// <summary>
	/// Opens a turn: enables the box collider so the box can be pressed, shows the push guide and
	/// starts the idle timer.
	/// </summary>
	void GameStart()
	{
		bingo_Box.collider.enabled = true;
		GuideHand_Push.SetActive (true);

		timerStart ();
	}
	/// <summary>
	/// Puts two opposite cells first. If the centre (4) came first, it is moved to the end; then
	/// the cell whose index sums with the first to 8, its mirror through the centre, is moved to
	/// position 1. Example: order 3,0,6,5,... finds 3 + 5 = 8 at i = 3 and swaps it into slot 1,
	/// giving 3,5,6,0,...
	/// </summary>
	void FoorBingoSorting()
	{
		// With 4 first, no other cell sums with it to 8, so the search below would find no
		// partner.
		if(QuestionIndex[0] == 4)
		{
			int temp = QuestionIndex[0];
			QuestionIndex[0] = QuestionIndex[QuestionIndex.Length -1];
			QuestionIndex[QuestionIndex.Length -1] = temp;
		}

		for(int i = 1; i < QuestionIndex.Length; ++i)
		{
			if(QuestionIndex[0] + QuestionIndex[i] == 8)
			{
				// Partner is already in slot 1.
				if(i == 1) break;
				int temp = QuestionIndex[1]; 
				QuestionIndex[1] = QuestionIndex[i];
				QuestionIndex[i] = temp;
				break;
			}
		}
	}
	/// <summary>
	/// Builds both boards from the layouts chosen by BingoBoardSorting, which must run first.
	/// Clones are named "cell_prefabName"; touchRelease splits these names on '_' to recover the
	/// cell index and the card type.
	/// </summary>
	void initBingoBoards()
	{
		BingoBoardSorting();

		for(int i =0 ; i < BingoBoard_Troll.Length; ++i)
		{
			GameObject cardClone = Instantiate(BingoCards[BingoBoardLayout_troll[i]]) as GameObject;
			cardClone.name = i.ToString() + "_" +  BingoCards[BingoBoardLayout_troll[i]].name.ToString();
			cardClone.transform.parent = BingoBoard_Troll[i].transform;
			cardClone.transform.localPosition = new Vector3(0, 0.1f, 0);
			// Troll cards are display only and cannot be hit by the touch raycast.
			cardClone.collider.enabled = false;
		}

		for(int i =0 ; i < BingoBoard_Pritevio.Length; ++i)
		{
			GameObject cardClone = Instantiate(BingoCards[BingoBoardLayout_Pritevio[i]]) as GameObject;
			cardClone.name = i.ToString() + "_" +  BingoCards[BingoBoardLayout_Pritevio[i]].name.ToString();
			cardClone.transform.parent = BingoBoard_Pritevio[i].transform;
			cardClone.transform.localPosition = new Vector3(0, 0.1f, 0);
			// The tag lets CheckArea accept this card as a drop target.
			cardClone.tag = "TargetPoint";
		}
	}

	/// <summary>
	/// Both layouts hold card types 0 to 3 twice each plus one extra type drawn from 0 to 3
	/// (Random.Range on ints excludes the maximum 4). The same extra type goes into both layouts,
	/// so the two boards hold the same cards. They are reshuffled until at least one cell differs,
	/// so the two boards are never laid out identically.
	/// </summary>
	void BingoBoardSorting()
	{
		int randomNonInedx = Random.Range (0, 4);

		BingoBoardLayout_troll = new int[]{
			0,0,1,
			1,2,2,
			3,3,randomNonInedx};

		BingoBoardLayout_Pritevio = new int[]{
			0,0,1,
			1,2,2,
			3,3,randomNonInedx};

		bool isShuffle = true;
		int matchCount = 0;

		do
		{
			matchCount = 0;

			RandomIndexSorting(BingoBoardLayout_Pritevio);
			RandomIndexSorting(BingoBoardLayout_troll);

			for(int i = 0; i < BingoBoardLayout_troll.Length; ++i)
			{
				if(BingoBoardLayout_troll[i] == BingoBoardLayout_Pritevio[i])
				{
					++matchCount;
				}
			}

			if(matchCount == BingoBoardLayout_troll.Length)
			{
				isShuffle = true;
			}
			else
			{
				isShuffle = false;
			}
		}
		while(isShuffle);
	}

	void QuestionCardPop()
	{
		StartCoroutine ("Schedueler_CardPop");
	}

	/// <summary>
	/// Chooses the next question from the troll board. Starting at QuestionCheckCount it walks
	/// QuestionIndex cyclically, tentatively marks each candidate cell and keeps the first one
	/// whose mark does not complete a troll line; rejected candidates are set back to unmarked.
	/// Example: with troll cells 0 and 1 marked, candidate 2 would finish the top row, so it is
	/// cleared and the next index is tried.
	/// </summary>
	IEnumerator Schedueler_CardPop()
	{
		yield return new WaitForSeconds (0.0f);

		// Once the Pritevio board has a line, no further card is issued.
		if(!isBingo(CheckBoard_Pritevio))
		{

			int CardIndex = 0;
			while(true)
			{
				CardIndex = QuestionIndex[QuestionCheckCount];
				
				++QuestionCheckCount;

				if(QuestionCheckCount >= QuestionIndex.Length)
				{
					QuestionCheckCount = 0;
				}

				
				CheckBoard_troll[CardIndex] = true;

				if(!isBingo(CheckBoard_troll))
				{
					Debug.Log("Troll 0 : " + CheckBoard_troll[0].ToString()+ " " + CheckBoard_troll[1].ToString()+ " " + CheckBoard_troll[2].ToString());
					Debug.Log("Troll 1 : " + CheckBoard_troll[3].ToString()+ " " + CheckBoard_troll[4].ToString()+ " " + CheckBoard_troll[5].ToString());
					Debug.Log("Troll 2 : " + CheckBoard_troll[6].ToString()+ " " + CheckBoard_troll[7].ToString()+ " " + CheckBoard_troll[8].ToString());
					Debug.Log("==============> break point 2");
					break;
				}
				CheckBoard_troll[CardIndex] = false;

				Debug.Log("QuestionCheckCount : " + QuestionCheckCount);
			}


			// CardIndex is a troll cell; its layout entry is the card type the player must find on
			// the Pritevio board.
			int QuistionCard = BingoBoardLayout_troll[CardIndex];

			GameObject baseCardClone = Instantiate (QuestionCard) as GameObject;
			baseCardClone.transform.parent = QuestionCard.transform.parent;
			baseCardClone.transform.position = QuestionCard.transform.position;
			baseCardClone.SetActive (true);

			CurrentQuestionCard = Instantiate (BingoCards [QuistionCard]) as GameObject;
			// The part before '_' is the troll cell index, which touchRelease later parses as
			// CurrIndex to place the yellow mark.
			CurrentQuestionCard.name = CardIndex.ToString () + "_" + BingoCards [QuistionCard].name.ToString ();
			CurrentQuestionCard.transform.parent = baseCardClone.transform.parent;

			// Offset 0.01 on z from the backing clone so the two do not overlap in depth; the
			// backing is then parented to the card so both move together.
			CurrentQuestionCard.transform.position = new Vector3 (baseCardClone.transform.position.x, baseCardClone.transform.position.y, baseCardClone.transform.position.z - 0.01f);
			baseCardClone.transform.parent = CurrentQuestionCard.transform;

			// GetTouchObject returns only TouchAble objects, so this tag is what makes the card
			// draggable.
			CurrentQuestionCard.tag = "TouchAble";
			Transform cardRoot = baseCardClone.transform;
			cardRoot.parent = CurrentQuestionCard.transform;
			// Starts at half width and is tweened to x scale 0.18 while it flies to
			// Pos_QuestionCardOrigin, giving a pop-out look.
			CurrentQuestionCard.transform.localScale = new Vector3 (CurrentQuestionCard.transform.localScale.x / 2, CurrentQuestionCard.transform.localScale.y, CurrentQuestionCard.transform.localScale.z );
			iTween.MoveTo (CurrentQuestionCard, iTween.Hash ("position", Pos_QuestionCardOrigin, "delay", 0.3f, "time", 0.7f, "easeType", iTween.EaseType.easeOutBack));
			iTween.ScaleTo (CurrentQuestionCard, iTween.Hash ("x", 0.18f, "delay", 0.5f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));

			StartCoroutine (WaitAfterEffting ());
		}
		else if(isBingo(CheckBoard_troll))
		{
			Debug.Log("Lose");
		}
	}

	/// <summary>
	/// Timing after the card pop: sound at 0.2 s, particle burst at 0.4 s, then at 0.9 s the drag
	/// guide and idle timer.
	/// </summary>
	IEnumerator WaitAfterEffting()
	{
		yield return new WaitForSeconds (0.2f);
		Snd_Appear.Play ();
		yield return new WaitForSeconds (0.2f);
		ParticleEmitter EffClone = Instantiate (Eff_CardPop) as ParticleEmitter;
		EffClone.transform.position = Eff_CardPop.transform.position;
		EffClone.emit = true;
		Snd_CardPop.Play ();
		yield return new WaitForSeconds (0.5f);
		GuideHand_Drag.SetActive (true);
		timerStart ();
	}

	/// <summary>
	/// After a 2.5 s pause, runs clearAction on the first complete line found, in the same order
	/// isBingo checks them, then shows Dialog_Bingo one second later.
	/// </summary>
	IEnumerator CheckBingoMark(bool[] CheckBoard, int first, int second)
	{
		yield return new WaitForSeconds (2.5f);

		Snd_CompletBingo.Play ();

		if(CheckBoard[0] && CheckBoard[1] && CheckBoard[2])
		{
			StartCoroutine(clearAction(0,1,2));
		}
		else if(CheckBoard[0] && CheckBoard[3] && CheckBoard[6])
		{
			StartCoroutine(clearAction(0,3,6));
		}
		else if(CheckBoard[6] && CheckBoard[7] && CheckBoard[8])
		{
			StartCoroutine(clearAction(6,7,8));
		}
		else if(CheckBoard[0] && CheckBoard[4] && CheckBoard[8])
		{
			StartCoroutine(clearAction(0,4,8));
		}
		else if(CheckBoard[2] && CheckBoard[4] && CheckBoard[6])
		{
			StartCoroutine(clearAction(2,4,6));
		}
		else if(CheckBoard[1] && CheckBoard[4] && CheckBoard[7])
		{
			StartCoroutine(clearAction(1,4,7));
		}
		else if(CheckBoard[2] && CheckBoard[5] && CheckBoard[8])
		{
			StartCoroutine(clearAction(2,5,8));
		}
		else if(CheckBoard[3] && CheckBoard[4] && CheckBoard[5])
		{
			StartCoroutine(clearAction(3,4,5));
		}
		else if(CheckBoard[6] && CheckBoard[7] && CheckBoard[8])
		{
			StartCoroutine(clearAction(6,7,8));
		}

		yield return new WaitForSeconds (1);
		Dialog_Bingo.SetActive (true);
	}

	/// <summary>
	/// Pulses the three marks of a line. Each mark grows to 1.5 times its scale at 0.2 s intervals
	/// (t = 0, 0.2, 0.4), then each returns to the scale captured on entry (t = 0.6, 0.8, 1.0). At
	/// t = 1.5 the coroutine starts itself again, so the pulse repeats for as long as this
	/// component runs.
	/// </summary>
	IEnumerator clearAction(int first, int second, int third)
	{
		// Captured before any tween starts; each restart begins 0.5 s after the last 0.3 s restore
		// tween, so these are the resting scales.
		Vector3 firstOrigin = StoredMark [first].transform.localScale;
		Vector3 secondOrigin = StoredMark [second].transform.localScale;
		Vector3 thirdOrigin = StoredMark [third].transform.localScale;


		iTween.ScaleTo (StoredMark[first].gameObject, 
		                iTween.Hash (
			"x", StoredMark [first].gameObject.transform.localScale.x * 1.5f,
			"y", StoredMark [first].gameObject.transform.localScale.y * 1.5f,
			"z", StoredMark [first].gameObject.transform.localScale.z * 1.5f,
			"time", 0.3f,
			"easeType", iTween.EaseType.easeOutSine, 
			"loopType", iTween.LoopType.none));


		yield return new WaitForSeconds (0.2f);

		// The bingo effect uses the middle mark's x and y but keeps the prefab's own z depth.
		GameObject EffClone = Instantiate (Eff_Bingo) as GameObject;
		EffClone.transform.position = new Vector3 (StoredMark [second].gameObject.transform.position.x,StoredMark [second].gameObject.transform.position.y, Eff_Bingo.transform.position.z);
		EffClone.SetActive (true);

		iTween.ScaleTo (StoredMark[second].gameObject, 
		                iTween.Hash (
			"x", StoredMark [second].gameObject.transform.localScale.x * 1.5f,
			"y", StoredMark [second].gameObject.transform.localScale.y * 1.5f,
			"z", StoredMark [second].gameObject.transform.localScale.z * 1.5f,
			"time", 0.3f,
			"easeType", iTween.EaseType.easeOutSine, 
			"loopType", iTween.LoopType.none));
		

		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (StoredMark[third].gameObject, 
		                iTween.Hash (
			"x", StoredMark [third].gameObject.transform.localScale.x * 1.5f,
			"y", StoredMark [third].gameObject.transform.localScale.y * 1.5f,
			"z", StoredMark [third].gameObject.transform.localScale.z * 1.5f,
			"time", 0.3f,
			"easeType", iTween.EaseType.easeOutSine, 
			"loopType", iTween.LoopType.none));
		

		yield return new WaitForSeconds (0.2f);

		iTween.ScaleTo (StoredMark[first].gameObject, 
		                iTween.Hash (
			"scale", firstOrigin,
			"time", 0.3f,
			"easeType", iTween.EaseType.easeOutSine, 
			"loopType", iTween.LoopType.none));
		

		yield return new WaitForSeconds (0.2f);
		
		iTween.ScaleTo (StoredMark[second].gameObject, 
		                iTween.Hash (
			"scale", secondOrigin,
			"time", 0.3f,
			"easeType", iTween.EaseType.easeOutSine, 
			"loopType", iTween.LoopType.none));
		

		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (StoredMark[third].gameObject, 
		                iTween.Hash (
			"scale", thirdOrigin,
			"time", 0.3f,
			"easeType", iTween.EaseType.easeOutSine, 
			"loopType", iTween.LoopType.none));
		

		yield return new WaitForSeconds (0.5f);
		StartCoroutine(clearAction(first,second,third));
	}

	/// <summary>
	/// True when any row, column or diagonal of the 3x3 board is fully marked; cells are numbered
	/// row by row.
	/// </summary>
	bool isBingo(bool[] CheckBoard)
	{
		if(CheckBoard[0] && CheckBoard[1] && CheckBoard[2])
		{
			return true;
		}
		else if(CheckBoard[0] && CheckBoard[3] && CheckBoard[6])
		{
			return true;
		}
		else if(CheckBoard[6] && CheckBoard[7] && CheckBoard[8])
		{
			return true;
		}
		else if(CheckBoard[0] && CheckBoard[4] && CheckBoard[8])
		{
			return true;
		}
		else if(CheckBoard[2] && CheckBoard[4] && CheckBoard[6])
		{
			return true;
		}
		else if(CheckBoard[1] && CheckBoard[4] && CheckBoard[7])
		{
			return true;
		}
		else if(CheckBoard[2] && CheckBoard[5] && CheckBoard[8])
		{
			return true;
		}
		else if(CheckBoard[3] && CheckBoard[4] && CheckBoard[5])
		{
			return true;
		}
		else if(CheckBoard[6] && CheckBoard[7] && CheckBoard[8])
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Idle timer state: Update counts stime up only while isStop is false.
	/// </summary>
	bool isStop = true;
	float stime = 0.0f;
	public float waitTime;

	/// <summary>
	/// Counts idle time, then forwards at most one touch event per frame: the first touch found in
	/// Began or Ended phase.
	/// </summary>
	void Update () {

		if(!isStop)
		{
			stime += Time.deltaTime;
			if(stime >= waitTime)
			{
				// Random.Range(0,2) yields 0 or 1, so each wait dialog array needs two entries.
				int rndIndex = Random.Range(0,2);
				// The box collider is enabled only while the player is expected to press the box,
				// so it tells which prompt fits.
				if(bingo_Box.collider.enabled)
					Dialog_PushBoxWait[rndIndex].SetActive(true);
				else
					Dialog_CardDropWait[rndIndex].SetActive(true);
				// Reset so the prompt repeats every waitTime seconds until timerStop.
				stime = 0.0f;
			}
		}

		if (Input.touchCount > 0) {
			for(int i = 0; i < Input.touchCount; ++i) {
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began) {
					touchBegan(touch.position);
					break;
				}
				else if(touch.phase == TouchPhase.Ended) {
					touchRelease(touch.position);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Grabs one object per touch cycle; isTouch blocks further grabs until touchRelease clears it.
	/// Pressing the box starts a looping shake. Pressing a question card lifts it by 0.5 on local z
	/// and starts DragObject.
	/// </summary>
	void touchBegan(Vector3 position) {
		
		if (!isTouch) {
			isTouch = true;
			curTarget = GetTouchObject(position);
			
			if (curTarget != null) {
				timerStop();

				Snd_Touch.Play();

				if (curTarget.name.Equals("bingo_cardbox")) {
					GuideHand_Push.SetActive(false);
					iTween.ShakeRotation(curTarget, iTween.Hash ("amount", new Vector3 (2, 2, 2), "time", 2.5f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
					Snd_BoxShake.Play();
					
				} else {
					GuideHand_Drag.SetActive(false);
					curTarget.transform.localPosition = new Vector3(curTarget.transform.localPosition.x,curTarget.transform.localPosition.y,curTarget.transform.localPosition.z+0.5f);
					StartCoroutine("DragObject");
				}
			} 
			else {
				// Nothing touchable was hit, so the next touch may try again.
				isTouch = false;
			}
		}
	}
	
	/// <summary>
	/// For the box, the release opens it only if the finger is still over a touchable object;
	/// otherwise the press fails and the box is offered again. For a question card, the card's own
	/// screen position, not the finger, is tested against the Pritevio board. The card is accepted
	/// only if its type matches the cell's type.
	/// </summary>
	void touchRelease(Vector3 position) {
		if (curTarget == null) {
			return;
		}

		if (curTarget.name.Equals("bingo_cardbox")) {
			iTween.Stop(curTarget);
			// iTween.Stop leaves the rotation where the shake ended, so the stored rotation is put
			// back.
			curTarget.transform.eulerAngles = BoxOriginRot;

			GameObject targetArea = GetTouchObject(position);
			if(targetArea != null)
			{
				Snd_BoxShake.Stop();
				curTarget.collider.enabled = false;
				// Two tweens: grow to 0.4 over 0.4 s, then after that delay settle elastically to
				// a uniform scale of 0.3318413.
				iTween.ScaleTo (curTarget, iTween.Hash ("scale", new Vector3 (0.4f,0.4f,0.4f), "time", 0.4f, "easeType", iTween.EaseType.easeOutSine));
				iTween.ScaleTo (curTarget, iTween.Hash ("scale", new Vector3 (0.3318413f,0.3318413f,0.3318413f), "delay", 0.4, "time", 1f, "easeType", iTween.EaseType.easeOutElastic));

				Snd_BoxAppear.Play();

				QuestionCardPop();
				targetArea = null;
			}else{
				timerStart();
				Snd_BoxShake.Stop();
				Snd_BoxFail.Play();
				curTarget.collider.enabled = true;
				GuideHand_Push.SetActive(true);
			}
		}
		else{
			// The card is projected to screen with UICam and cast from GameCam, because the board
			// is seen through GameCam.
			GameObject targetArea = CheckArea (UICam.WorldToScreenPoint (curTarget.transform.position));
			if(curTarget != null && targetArea!= null)
			{
				// Both names have the form "cell_prefabName", so index 1 compares card types, not
				// cells.
				string curCardIndex = curTarget.name.Split ('_')[1];
				string TargetAreaIndex = targetArea.name.Split('_')[1];
				
				if(curCardIndex.Equals(TargetAreaIndex))
				{
					
					// Disabling the cell collider stops CheckArea from hitting it, so each cell
					// can be filled once.
					targetArea.collider.enabled = false;
					targetArea.transform.GetChild (0).gameObject.SetActive (true);
					// The mark is the cell's first child; it starts 1 unit off on z and slides
					// back over 0.3 s.
					targetArea.transform.GetChild (0).gameObject.renderer.material = Mat_redMark;
					
					Vector3 temp = targetArea.transform.GetChild (0).gameObject.transform.position;
					targetArea.transform.GetChild (0).gameObject.transform.position
						= new Vector3(targetArea.transform.GetChild (0).gameObject.transform.position.x, targetArea.transform.GetChild (0).gameObject.transform.position.y, targetArea.transform.GetChild (0).gameObject.transform.position.z - 1.0f);
					iTween.MoveTo(targetArea.transform.GetChild (0).gameObject, iTween.Hash ("z", temp.z, "time", 0.3f, "easeType", iTween.EaseType.linear));
					
					Snd_MarkAppear.Play();
					
					StartCoroutine(Scheduler_markingEff(targetArea.transform.GetChild (0).transform));
					
					// TargetIndex is the Pritevio cell; CurrIndex is the troll cell the question
					// came from, parsed from the card name set in Schedueler_CardPop.
					int TargetIndex = int.Parse(targetArea.name.Split('_')[0]);
					int CurrIndex = int.Parse(curTarget.name.Split('_')[0]);
					CheckBoard_Pritevio[TargetIndex] = true;
					StoredMark[TargetIndex] = targetArea.transform.GetChild (0).gameObject;
					
					// Without a line the troll board gets its yellow mark and the next turn opens;
					// with a line the bingo sequence runs instead and the box stays disabled.
					if(!isBingo(CheckBoard_Pritevio))
					{
						StartCoroutine(Scheduler_marking(CurrIndex));
					}
					else
					{
						StartCoroutine(CheckBingoMark(CheckBoard_Pritevio, 1 ,2));
					}
					// The card is removed only on a correct drop; wrong drops fly back in
					// returnQuestionCard.
					Destroy(curTarget);
				}
				else if(curTarget != null)
				{
					returnQuestionCard(curTarget);
				}
			}
			else if(curTarget != null)
			{
				returnQuestionCard(curTarget);
			}	
		}
		

		// Reset in every branch, which also ends the DragObject loop.
		isTouch = false;
		curTarget = null;
	}

	/// <summary>
	/// Feedback for a correct drop: effect at 0.3 s, a random success dialog at 0.8 s, then at 1.8
	/// s the dialog picked by ConvertToNameByIndex from the first '_' segment of the mark's name.
	/// </summary>
	IEnumerator Scheduler_markingEff(Transform target)
	{
		yield return new WaitForSeconds(0.3f);

		GameObject EffClone = Instantiate(Eff_Currect) as GameObject;
		EffClone.transform.position = target.transform.position;
		EffClone.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		int rndIndex = Random.Range(0,Dialog_Success.Length);
		Dialog_Success[rndIndex].SetActive(true);

		yield return new WaitForSeconds(1f);
		int index = ConvertToNameByIndex(target.gameObject.name.Split ('_')[0]);
		Dialog_Vagit[index].SetActive(true);
	}

	/// <summary>
	/// Marks troll cell curIndex yellow: the mark is its card's first child, moved 1 unit on z,
	/// shown 0.4 s later and slid back. After 3 more seconds the box collider, push guide and idle
	/// timer are restored for the next turn.
	/// </summary>
	IEnumerator Scheduler_marking(int curIndex)
	{
		BingoBoard_Troll[curIndex].GetChild (0).transform.GetChild (0).renderer.material = Mat_yellowMark;
		Vector3 temptrollPos = BingoBoard_Troll[curIndex].GetChild (0).transform.GetChild (0).gameObject.transform.position;
		BingoBoard_Troll[curIndex].GetChild (0).transform.GetChild (0).gameObject.transform.position
			= new Vector3(BingoBoard_Troll[curIndex].GetChild (0).transform.GetChild (0).gameObject.transform.position.x, BingoBoard_Troll[curIndex].GetChild (0).transform.GetChild (0).gameObject.transform.position.y, BingoBoard_Troll[curIndex].GetChild (0).transform.GetChild (0).gameObject.transform.position.z - 1.0f);

		yield return new WaitForSeconds (0.4f);
		BingoBoard_Troll[curIndex].GetChild (0).transform.GetChild (0).gameObject.SetActive (true);
		iTween.MoveTo (BingoBoard_Troll[curIndex].GetChild (0).transform.GetChild (0).gameObject, iTween.Hash ("z", temptrollPos.z, "time", 0.3f, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (3);

		bingo_Box.collider.enabled = true;
		GuideHand_Push.SetActive (true);
		timerStart ();
	}
	/// <summary>
	/// Wrong drop: restarts the idle timer, shows one of three fail dialogs (Random.Range(0,3)
	/// gives 0 to 2) and flies the card back to its start point.
	/// </summary>
	void returnQuestionCard(GameObject card)
	{
		timerStart();
		// The collider is off during the 0.3 s return so the card cannot be grabbed mid-flight;
		// waitAfterActiveHand turns it back on after the same 0.3 s.
		card.collider.enabled = false;
		int rndIndex = Random.Range(0,3);
		Snd_Fail.Play();
		Dialog_Fails[rndIndex].SetActive(true);

		iTween.MoveTo(card, iTween.Hash("position", Pos_QuestionCardOrigin, "time", 0.3f, "easeType", iTween.EaseType.easeOutSine ));
		
		StartCoroutine(waitAfterActiveHand(card));
	}

	IEnumerator waitAfterActiveHand(GameObject card)
	{
		
		yield return new WaitForSeconds(0.3f);
		card.collider.enabled = true;
		GuideHand_Drag.SetActive(true);
	}

	/// <summary>
	/// Raycasts from UICam through the screen point and returns the hit object only if it is tagged
	/// TouchAble; otherwise null.
	/// </summary>
	GameObject GetTouchObject(Vector3 position) {
		RaycastHit hit;
		GameObject retObj = null;
		
		Ray ray = UICam.ScreenPointToRay (position);
		
		if(Physics.Raycast(ray.origin, ray.direction*10, out hit) &&  hit.collider.gameObject.tag.Equals("TouchAble")) {
			retObj = hit.collider.gameObject;
		}
		
		return retObj;
	}

	/// <summary>
	/// Keeps the card under the pointer while isTouch is set. offset holds the grab point so the
	/// card does not snap its centre to the pointer, and depth stays at the card's screen depth
	/// from the start of the drag.
	/// </summary>
	IEnumerator DragObject() {
		
		Vector3 scrSpace = UICam.WorldToScreenPoint(curTarget.transform.position);
		Vector3 offset = curTarget.transform.position - UICam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z));
		while (isTouch) {
			Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
			
			curTarget.transform.position = UICam.ScreenToWorldPoint(curScreenSpace) + offset;
			yield return 0;
		}
	}
	
	
	/// <summary>
	/// Like GetTouchObject but casts from GameCam and accepts only TargetPoint-tagged objects,
	/// which initBingoBoards assigns to Pritevio board cards.
	/// </summary>
	GameObject CheckArea (Vector3 position) {
		
		RaycastHit hit;
		GameObject retObj = null;

		Ray ray = GameCam.ScreenPointToRay (position);

		if(Physics.Raycast(ray.origin, ray.direction*10 , out hit)) {
			
			Debug.DrawLine(ray.origin, ray.direction*10, Color.red);
			if(hit.collider.gameObject.tag.Equals("TargetPoint")) {
				retObj = hit.collider.gameObject;
			}
		}
		return retObj;
	}

	/// <summary>
	/// Maps a name to a Dialog_Vagit index from 0 to 3; any other name falls back to 0.
	/// </summary>
	int ConvertToNameByIndex(string name)
	{
		switch(name)
		{
		case "carrot":
			return 0;
		case "cucumber":
			return 1;
		case "onion":
			return 2;
		case "potato":
			return 3;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Swaps each element with a random index up to its own. Random.Range excludes its upper bound,
	/// hence i + 1.
	/// </summary>
	void RandomIndexSorting(int[] ary)
	{
		for (var i = 0; i < ary.Length; i++)
		{
			// For i = 0 the range holds only 0, so the first step never moves anything.
			int tmp = Random.Range(0,i+1);
			int k = ary[i];
			ary[i] = ary[tmp];
			ary[tmp] = k;
		}
	}

	/// <summary>
	/// Restarting resets stime, so a prompt appears a full waitTime after each restart.
	/// </summary>
	void timerStart()
	{
		stime = 0;
		isStop = false;
	}
	
	void timerStop()
	{
		isStop= true;
		stime = 0;
	}
}

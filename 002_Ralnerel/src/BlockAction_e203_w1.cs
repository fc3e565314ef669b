/*
 * Drives one board of twelve child blocks that a character jumps across, handing each landing to
 * GameController_e203_w1 through JumpMouse. Start picks a row of UpDownBlocks by matching the
 * object's name against Names, and records bob limits for the four fork blocks that row lists.
 * Update first uses the controller's isActiveAutoMove flag to land on blocks 0–3, one per flag. It
 * then takes mouse clicks for blocks 4–10, and at 11 it schedules the final GameEnd landing.
 * blockCount is the shared cursor: each click path that accepts a hit advances or rewrites it, and
 * the seven touch-wait marks on blocks 4–10 follow it.
 */
using UnityEngine;
using System.Collections;

public class BlockAction_e203_w1 : MonoBehaviour
{

	public GameController_e203_w1 GameController;

	public GameObject hitObject;
	public GameObject effTouch;

	/// <summary>
	/// Number of child blocks read in Start; index 11 is the end block, which is reached through
	/// ActiveEndBlock rather than by a click.
	/// </summary>
	private const int MAX_COUNT = 12;
	/// <summary>
	/// Blocks 0–3 are landed on automatically, one per isActiveAutoMove signal; clicking starts at
	/// index 4.
	/// </summary>
	public const int MOVE_BLOCK_COUNT = 4;
	private const int UPDOWN_BLOCK_COUNT = 4;

	//選択マーク
	private bool[] isActiveTouchWaitEff = new bool[] { true, true, false, false, false, false, false };

	/// <summary>
	/// nameIndex chooses the row. Each row lists the child indices of the four bobbing blocks as
	/// two fork pairs: columns 0–1 are the pair clicked at blockCount 4, and columns 2–3 are the
	/// pair at blockCount 8. The even column is the correct choice; row 0, for example, makes child
	/// 5 right and child 4 wrong at the first fork.
	/// </summary>
	private readonly int[,] UpDownBlocks = new int[,]
	{
		{5,4,9,8},
		{5,4,8,9},
		{5,4,9,8},
	};
	/// <summary>
	/// The index of the entry equal to this object's name becomes nameIndex.
	/// </summary>
	private readonly string[] Names = new string[]
	{
		"06.Circle&Triangle",
		"06.Square&Circle",
		"06.Triangle&Square",
	};
	/// <summary>
	/// Latches so MoveUpDownBlock runs once, on the first frame in which the controller's
	/// isMoveUpDownBlock is set.
	/// </summary>
	private bool isUpDown = false;
	/// <summary>
	/// Incremented before every JumpMouse call from both auto and click landings, so the controller
	/// receives 1 for the first jump, 2 for the second, and so on.
	/// </summary>
	private int JumpCount = 0;

	public GameObject[] Blocks = new GameObject[MAX_COUNT];
	public int nameIndex = -1;

	/// <summary>
	/// Indexed by UpDownBlocks column, not by child index; upYs is the peak height that
	/// MoveUpDownBlock bobs toward.
	/// </summary>
	float[] upYs = new float[UPDOWN_BLOCK_COUNT];
	float[] downYs = new float[UPDOWN_BLOCK_COUNT];

	Vector3 mousePos = Vector3.zero;
	//test
	public string hitname = string.Empty;
	RaycastHit hit;
	/// <summary>
	/// Cursor into Blocks for the next expected landing: 0–3 are auto-moved, 4–10 are clicked, 11
	/// triggers the end, and 12 stops all input handling in Update.
	/// </summary>
	public int blockCount = 0;
	Vector3 inputPos = Vector3.zero;

	// Use this for initialization
	void Start()
	{
		GameController = GameObject.Find("GameController").GetComponent<GameController_e203_w1>();

		for (int i = 0; i < Names.Length; i++)
		{
			if (transform.name.Equals(Names[i]))
			{
				nameIndex = i;
				break;
			}
		}

		//初期位置登録
		int index = 0;
		// Blocks[i] is child i, so every index into Blocks relies on the children being in board
		// order.
		for (int i = 0; i < MAX_COUNT; i++)
		{
			Blocks[i] = transform.GetChild(i).gameObject;

			// Bob limits are recorded in the UpDownBlocks column whose entry matches this child,
			// so the row entries may appear in any order.
			if (index < UPDOWN_BLOCK_COUNT)
			{
				for (int j = 0; j < UPDOWN_BLOCK_COUNT; j++)
				{
					if (i == UpDownBlocks[nameIndex, j])
					{
						// Limits sit 0.6 above and below the starting height; once four are found,
						// index stops further column scans.
						downYs[j] = Blocks[i].transform.position.y - 0.6f;
						upYs[j] = Blocks[i].transform.position.y + 0.6f;
						index++;
					}
				}
			}

		}

		isUpDown = false;
	}

	// Update is called once per frame
	void Update()
	{
		if (GameController.isMoveUpDownBlock && !isUpDown)
		{
			isUpDown = true;
			MoveUpDownBlock();
		}


		// Clearing the flag means each controller signal moves exactly one block; blockCount rises
		// even if the raycast finds nothing.
		if (GameController.isActiveAutoMove && blockCount < MOVE_BLOCK_COUNT)
		{
			//o オート移動
			GameController.isActiveAutoMove = false;

			Vector3 blockScreenPosition = Camera.main.WorldToScreenPoint(Blocks[blockCount].transform.localPosition);
			// Only logged; the raycast uses the unmodified screen point.
			Vector3 blockScreenPosition_change = new Vector3(blockScreenPosition.x, blockScreenPosition.y * blockScreenPosition.z, 0);
			Debug.Log("blockScreenPos[" + blockCount + "]=" + blockScreenPosition + " blockScreenPos_change=" + blockScreenPosition_change + " blockWorldPos=" + Blocks[blockCount].transform.localPosition);
			CheckCollider_AutoMove(blockScreenPosition, blockCount);
			blockCount++;
		}
		else if (blockCount >= MOVE_BLOCK_COUNT && blockCount < MAX_COUNT)
		{
			// Block 11 is never clicked: the end landing is scheduled, blockCount jumps to 12 so
			// this branch runs once, and all marks are cleared.
			if (blockCount == (MAX_COUNT - 1))
			{
				StartCoroutine(ActiveEndBlock());
				blockCount = MAX_COUNT;
				for (int i = 0; i < (MAX_COUNT - MOVE_BLOCK_COUNT) - 1; i++)
				{
					isActiveTouchWaitEff[i] = false;
				}
			}
			else
			{
				//マウス
				if (Input.GetMouseButtonDown(0))
				{
					Debug.Log("Input Mouse Position=" + Input.mousePosition);

					CheckCollider_Move(Input.mousePosition, blockCount);
				}
			}

			// Copies the seven entries of isActiveTouchWaitEff onto child 1 of blocks 4–10 (mark i
			// belongs to Blocks[i + 4]), calling SetActive only when the state differs. Marks 0
			// and 1 start on, which lights the first fork pair.
			for (int i = 0; i < (MAX_COUNT - MOVE_BLOCK_COUNT) - 1; i++)
			{
				if (Blocks[i + 4].transform.GetChild(1).transform.gameObject.activeSelf != isActiveTouchWaitEff[i])
				{
					Blocks[i + 4].transform.GetChild(1).transform.gameObject.SetActive(isActiveTouchWaitEff[i]);
				}
			}
		}

	}
	/// <summary>
	/// Casts through the block's screen point and lands on the first hit whose parent name contains
	/// that block's name, skipping other hits on the ray. The second '_'-separated part of the
	/// parent name picks the offset and state: a parent named "x_triangle" yields +0.65 y, +0.1 z
	/// and SuccessTriangle. An unlisted shape keeps Non with no offset.
	/// </summary>
	void CheckCollider_AutoMove(Vector3 blockScreenPos, int block)
	{
		Ray ray = Camera.main.ScreenPointToRay(blockScreenPos);
		RaycastHit[] hits = Physics.RaycastAll(ray, 100.0f);

		for (int i = 0; i < hits.Length; i++)
		{
			Debug.Log("CheckCollider_AutoMove : hits name[" + i + "]=" + hits[i].transform.parent.name);

			if (hits[i].transform.parent.name.Contains(Blocks[block].name))
			{
				hitname = hits[i].transform.parent.name;
				hitObject = hits[i].transform.parent.gameObject;

				Debug.Log("CheckCollider_AutoMove : Parent hit name=" + hits[i].transform.parent.name + " hitPos=" + hits[i].point + " ParentPos=" + hits[i].transform.parent.transform.localPosition);
				//ドラッグ終了
				Vector3 hitPos = hits[i].point;
				string[] split = hits[i].transform.parent.name.Split('_');
				GameController_e203_w1.SCENE_TYPE changeState = GameController_e203_w1.SCENE_TYPE.Non;
				switch (split[1])
				{
					case "circle":
						hitPos.y += 0.4f;
						hitPos.z += 0.2f;
						changeState = GameController_e203_w1.SCENE_TYPE.SuccessCircle;
						break;
					case "triangle":
						hitPos.y += 0.65f;
						hitPos.z += 0.1f;
						changeState = GameController_e203_w1.SCENE_TYPE.SuccessTriangle;
						break;
					case "square":
						hitPos.y += 0.7f;
						hitPos.z += 0.3f;
						changeState = GameController_e203_w1.SCENE_TYPE.SuccessSquare;
						break;
				}

				JumpCount++;
				GameController.JumpMouse(hitPos, changeState, block, JumpCount);

				// With its collider disabled, later rays can no longer land on this block.
				Blocks[block].GetComponentInChildren<BoxCollider>().enabled = false;
				break;
			}
		}
	}

	/// <summary>
	/// Handles one click against the expected block. At the forks (4 and 8), either block of the
	/// pair is accepted; elsewhere only a hit on Blocks[block] counts. SelectBlock always returns
	/// true, so the first accepted hit ends the loop.
	/// </summary>
	void CheckCollider_Move(Vector3 blockScreenPos, int block)
	{
		bool isSelected = false;

		//ドラッグ終了
		Ray ray = Camera.main.ScreenPointToRay(blockScreenPos);
		RaycastHit[] hits = Physics.RaycastAll(ray, 100.0f);

		for (int i = 0; i < hits.Length; i++)
		{
			isSelected = false;
			Debug.Log("CheckCollider_Move 1 : hits name[" + i + "]=" + hits[i].transform.parent.name + " Blocks[" + block + "]=" + Blocks[block].name);

			switch (block)
			{
				case MOVE_BLOCK_COUNT:
				case (MOVE_BLOCK_COUNT * 2):
					// Correct choice: column (block - 4) / 2, which is 0 at the first fork and 2
					// at the second.
					if (hits[i].transform.parent.name.Contains(Blocks[UpDownBlocks[nameIndex, (block - 4) / 2]].name))
					{
						hitname = hits[i].transform.parent.name;
						hitObject = hits[i].transform.parent.gameObject;

						Debug.Log("CheckCollider_Move Yes Updown 2 : Parent hit name=" + hits[i].transform.parent.name + " hitPos=" + hits[i].point + " ParentPos=" + hits[i].transform.parent.transform.localPosition);

						//ドラッグ終了
						Vector3 hitPos = hits[i].point;
						string[] split = hits[i].transform.parent.name.Split('_');
						// From here on, block holds the column rather than a child index.
						block = (block - MOVE_BLOCK_COUNT) / 2;
						//ドラッグ終了
						Vector3 targetPos = hitPos;
						Instantiate(effTouch, hitPos, new Quaternion(0, 0, 0, 0));

						Debug.Log("CheckCollider_Move Yes UpDown 3 : Blocks[UpDownBlocks[nameIndex," + block + "]]=" + Blocks[UpDownBlocks[nameIndex, block]].name + " " + (block + 1) + "=" + Blocks[UpDownBlocks[nameIndex, block + 1]].name);
						// The unchosen partner sinks to y = -1 over 1.5 s, while the chosen block
						// stops bobbing in place.
						iTween.MoveTo(Blocks[UpDownBlocks[nameIndex, block + 1]], iTween.Hash("y", -1f, "time", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInExpo));
						iTween.Stop(Blocks[UpDownBlocks[nameIndex, block]]);

						Blocks[UpDownBlocks[nameIndex, block]].GetComponentInChildren<BoxCollider>().enabled = false;
						Blocks[UpDownBlocks[nameIndex, block + 1]].GetComponentInChildren<BoxCollider>().enabled = false;

						// Both marks of the pair go off; with blockCount 4, these are marks 0 and
						// 1.
						isActiveTouchWaitEff[blockCount - MOVE_BLOCK_COUNT] = false;
						isActiveTouchWaitEff[(blockCount + 1) - MOVE_BLOCK_COUNT] = false;

						isSelected = SelectBlock(true, split[1], hitPos, block);

						// Skips past the pair: 4 becomes 6, and 8 becomes 10.
						blockCount += 2;
					}
					else if (hits[i].transform.parent.name.Contains(Blocks[UpDownBlocks[nameIndex, ((block - MOVE_BLOCK_COUNT) / 2) + 1]].name))
					{
						hitname = hits[i].transform.parent.name;
						hitObject = hits[i].transform.parent.gameObject;

						Debug.Log("CheckCollider_Move No Updown 2 : Parent hit name=" + hits[i].transform.parent.name + " hitPos=" + hits[i].point + " ParentPos=" + hits[i].transform.parent.transform.localPosition);

						//ドラッグ終了
						Vector3 hitPos = hits[i].point;
						string[] split = hits[i].transform.parent.name.Split('_');

						// Wrong choice: block becomes the odd column whose block was hit.
						block = ((block - MOVE_BLOCK_COUNT) / 2) + 1;
						//ドラッグ終了
						Vector3 targetPos = hitPos;

						Instantiate(effTouch, hitPos, new Quaternion(0, 0, 0, 0));

						Debug.Log("CheckCollider_Move No UpDown 3 : Blocks[UpDownBlocks[nameIndex," + block + "]]=" + Blocks[UpDownBlocks[nameIndex, block]].name + " " + (block - 1) + "=" + Blocks[UpDownBlocks[nameIndex, block - 1]].name);

						iTween.MoveTo(Blocks[UpDownBlocks[nameIndex, block]], iTween.Hash("y", -1f, "time", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInExpo));

						Blocks[UpDownBlocks[nameIndex, block]].GetComponentInChildren<BoxCollider>().enabled = false;

						isActiveTouchWaitEff[blockCount - MOVE_BLOCK_COUNT] = false;


						isSelected = SelectBlock(false, split[1], hitPos, block);

						// Moves the cursor to the child index of the correct partner, which is
						// still bobbing and must be clicked next. With row 0 at the first fork,
						// hitting child 4 sets blockCount to 5; the mark for child 5 lights after
						// 1 s, and the default case stops its tween. With row 1 at the second
						// fork, the correct child is 8, so blockCount stays 8 and the fork case
						// runs again.
						blockCount = UpDownBlocks[nameIndex, block -1];
					}
					break;
				case MAX_COUNT:
					if (hits[i].transform.parent.name.Contains(Blocks[block].name))
					{
						hitname = hits[i].transform.parent.name;
						hitObject = hits[i].transform.parent.gameObject;

						Debug.Log("CheckCollider_Move 2 : Parent hit name=" + hits[i].transform.parent.name + " hitPos=" + hits[i].point + " ParentPos=" + hits[i].transform.parent.transform.localPosition);

						//ドラッグ終了
						Vector3 hitPos = hits[i].point;
						string[] split = hits[i].transform.parent.name.Split('_');
						//ドラッグ終了
						Vector3 targetPos = hitPos;
						Instantiate(effTouch, hitPos, new Quaternion(0, 0, 0, 0));



						isSelected = SelectBlock(true, split[1], hitPos, block);

						Blocks[block].GetComponentInChildren<BoxCollider>().enabled = false;

						blockCount++;
					}
					break;
				default:
					if (hits[i].transform.parent.name.Contains(Blocks[block].name))
					{
						hitname = hits[i].transform.parent.name;
						hitObject = hits[i].transform.parent.gameObject;

						Debug.Log("CheckCollider_Move 2 : Parent hit name=" + hits[i].transform.parent.name + " hitPos=" + hits[i].point + " ParentPos=" + hits[i].transform.parent.transform.localPosition);


						for (int index = 0; index < MOVE_BLOCK_COUNT; index += 2)
						{
							// Stops the bob only when this block is an even (correct) column of
							// the row, as happens after a wrong fork choice.
							if (UpDownBlocks[nameIndex, index] == block)
							{
								iTween.Stop(Blocks[block]);
								Debug.Log("CheckCollider_Move 3 : UpDown MoveBlock Click!! BlockIndex=" + block);
								break;
							}
						}


						//ドラッグ終了
						Vector3 hitPos = hits[i].point;
						string[] split = hits[i].transform.parent.name.Split('_');
						//ドラッグ終了
						Vector3 targetPos = hitPos;
						Instantiate(effTouch, hitPos, new Quaternion(0, 0, 0, 0));



						isSelected = SelectBlock(true, split[1], hitPos, block);

						Blocks[block].GetComponentInChildren<BoxCollider>().enabled = false;
						if (block < (MAX_COUNT - 1))
						{
							isActiveTouchWaitEff[blockCount - MOVE_BLOCK_COUNT] = false;
						}
						blockCount++;
					}
					break;
			}

			if (isSelected)
			{
				Debug.Log("CheckCollider_Move 4: Complete break;");
				// Lights the mark for the new cursor after a delay; none is scheduled once the
				// cursor reaches 11.
				if (blockCount < (MAX_COUNT - 1))
				{
					StartCoroutine(ActiveNextTouchWait(blockCount));
				}
				break;
			}
			else
			{
				Debug.Log("CheckCollider_Move 4: Complete Continue ");
			}

		}
	}


	/// <summary>
	/// Reads the live blockCount after the 1 s wait. At 8, it lights both marks of the second fork
	/// pair (4 and 5); otherwise it lights only mark block - 4.
	/// </summary>
	IEnumerator ActiveNextTouchWait(int block)
	{
		yield return new WaitForSeconds(1.0f);

		if (blockCount == (MOVE_BLOCK_COUNT * 2))
		{
			isActiveTouchWaitEff[block - MOVE_BLOCK_COUNT] = true;
			isActiveTouchWaitEff[(block + 1) - MOVE_BLOCK_COUNT] = true;
		}
		else
		{
			isActiveTouchWaitEff[block - MOVE_BLOCK_COUNT] = true;
		}
	}

	/// <summary>
	/// A successful pick raises the landing point (by 0.2, or 0.35 for "end"), maps the shape to a
	/// scene state, bumps JumpCount and hands the jump to the controller with the yes sound. A
	/// failed pick asks the controller to start state 8 or 9, chosen at random because the int
	/// overload of Random.Range excludes 10, after 0.2 s with the no sound. Both paths return true.
	/// </summary>
	bool SelectBlock(bool isSuccessSelect, string shapeName, Vector3 hitPos, int block)
	{
		GameController_e203_w1.SCENE_TYPE changeState = GameController_e203_w1.SCENE_TYPE.Non;

		if (isSuccessSelect)
		{
			switch (shapeName)
			{
				case "circle":
					hitPos.y += 0.2f;
					changeState = GameController_e203_w1.SCENE_TYPE.SuccessCircle;
					break;
				case "triangle":
					hitPos.y += 0.2f;
					changeState = GameController_e203_w1.SCENE_TYPE.SuccessTriangle;
					break;
				case "square":
					hitPos.y += 0.2f;
					changeState = GameController_e203_w1.SCENE_TYPE.SuccessSquare;
					break;
				case "end":
					changeState = GameController_e203_w1.SCENE_TYPE.GameEnd;
					hitPos.y += 0.35f;
					break;
			}

			JumpCount++;
			this.GameController.sndTouchYes.Play();
			this.GameController.JumpMouse(hitPos, changeState, block, JumpCount);


			return true;
		}
		else
		{
			changeState = (GameController_e203_w1.SCENE_TYPE)Random.Range(8, 10);
			StartCoroutine(GameController.ActiveWaitStart(0.2f, changeState));
			this.GameController.sndTouchNo.Play();

			return true;
		}
	}

	/// <summary>
	/// Odd columns start bobbing at once and even columns after 1.5 s, which is one leg of the 1.5
	/// s ping-pong. The two blocks of each pair therefore move out of phase between their start
	/// height and upYs.
	/// </summary>
	void MoveUpDownBlock()
	{
		int random = Random.Range(0, 2);

		for (int i = 0; i < UPDOWN_BLOCK_COUNT; i++)
		{
			if (i % 2 != 0)
			{
				iTween.MoveTo(
				Blocks[UpDownBlocks[nameIndex, i]],
					 iTween.Hash
					 ("y", upYs[i],
					 "time", 1.5f,
					 "looptype", iTween.LoopType.pingPong,
					 "easetype", iTween.EaseType.easeInSine
					 ));
			}
			else
			{
				StartCoroutine(MovMoveUpDownBlock_Delay(1.5f, i));
			}
		}
	}

	IEnumerator MovMoveUpDownBlock_Delay(float delay, int index)
	{
		yield return new WaitForSeconds(delay);

		iTween.MoveTo(
								Blocks[UpDownBlocks[nameIndex, index]],
								 iTween.Hash
								 ("y", upYs[index],
								 "time", 1.5f,
								 "looptype", iTween.LoopType.pingPong,
								 "easetype", iTween.EaseType.easeInSine
								 ));
	}

	/// <summary>
	/// Starts one timer per block: coroutine i waits 0.8 × (i + 1) s and then 0.8 s more. Only the
	/// last one (i = 11) calls ActiveMouse, 0.8 × 12 + 0.8 = 10.4 s after this call.
	/// </summary>
	public void ActionStart()
	{
		for (int i = 0; i < MAX_COUNT; i++)
		{
			StartCoroutine(ActiveEffect(i));
		}
	}

	IEnumerator ActiveEffect(int index)
	{
		yield return new WaitForSeconds((0.8f) * (index + 1));
		StartCoroutine(InActiveEffect(index));
	}

	IEnumerator InActiveEffect(int index)
	{
		yield return new WaitForSeconds(0.8f);
		if (index == MAX_COUNT - 1)
		{
			GameController.ActiveMouse();
		}
	}
	/// <summary>
	/// Lands on the end block one second after the cursor reaches 11, using the block's local
	/// position as the hit point.
	/// </summary>
	IEnumerator ActiveEndBlock()
	{
		yield return new WaitForSeconds(1.0f);
		SelectBlock(true, "end", Blocks[MAX_COUNT - 1].transform.localPosition, MAX_COUNT - 1);
	}



}

/// <summary>
/// Runs a four-round painting game on the troll. Start shuffles the four colour numbers into
/// colorIndex, one per round. GameGuide finds the troll on first use and sends the round's colour
/// to startActionItem, and TouchActive enables clicks and an idle timer. Each click on a check item
/// paints one troll material, records the colour in the shared Ep114C3_TrollColorIndex table and
/// disables that item's collider. Every third click ends a round, and the twelfth ends the game.
/// </summary>
public class Ep114C3_ControllerGame : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera cam;

	public UnityEngine.GameObject[] checkItem;

	public UnityEngine.GameObject startActionItem;

	public UnityEngine.GameObject successActionItem;

	public UnityEngine.GameObject endActionItem;

	public UnityEngine.GameObject waitActionItem;

	public UnityEngine.GameObject guideEffect;

	public UnityEngine.Color[] colorType;

	public UnityEngine.AudioSource clickSound;

	private UnityEngine.GameObject actorTroll;

	private UnityEngine.GameObject hitObj;

	private bool bTimerStart;

	private bool bTouchActive;

	private bool bGameEnd;

	private int curSuccessCount;

	private int selectIndex;

	private float limitTime;

	/// <summary>
	/// Shuffled order of colour numbers, one per round; each entry indexes colorType.
	/// </summary>
	private int[] colorIndex;

	public float waitDelayTime;

	public Ep114C3_ControllerGame()
	{
		this.colorIndex = new int[4];
	}

	private void Start()
	{
		this.SetRandomColorIndex();
	}

	private void Update()
	{
		switch (this.bGameEnd)
		{
			case default(bool):
			{
				switch (this.bTouchActive)
				{
					case default(bool):
					{
						break;
					}
					case (true):
					{
						// A click neither stops nor resets this timer; only TouchDeactive stops
						// it.
						switch (this.bTimerStart)
						{
							case default(bool):
							{
								break;
							}
							case (true):
							{
								this.limitTime -= UnityEngine.Time.deltaTime;
								switch (this.limitTime < 0f)
								{
									case default(bool):
									{
										break;
									}
									case (true):
									{
										this.TimerReset();
										this.waitActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
										break;
									}
								}
								break;
							}
						}
						switch (UnityEngine.Input.GetMouseButtonDown(0))
						{
							case default(bool):
							{
								break;
							}
							case (true):
							{
								switch (this.isClickCheckItem())
								{
									case default(bool):
									{
										break;
									}
									case (true):
									{
										this.clickSound.Play();
										this.guideEffect.SetActive(false);
										// The round is curSuccessCount / 3: clicks 0 to 2 use
										// colorIndex[0], clicks 3 to 5 use colorIndex[1], and so
										// on up to clicks 9 to 11 for colorIndex[3]. Only
										// GameGuide sets actorTroll, so it must have run before
										// the first click.
										this.actorTroll.renderer.materials[this.selectIndex].color = this.colorType[this.colorIndex[this.curSuccessCount / 3]];
										Ep114C3_TrollColorIndex.colorIndex[this.selectIndex] = this.colorIndex[this.curSuccessCount / 3];
										this.curSuccessCount += 1;
										// Mid-round clicks play the success action. The third
										// click of a round starts the next guide instead, and the
										// twelfth click (4 rounds of 3) calls GameEnd.
										switch (this.curSuccessCount % 3 == 0)
										{
											case default(bool):
											{
												this.successActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
												break;
											}
											case (true):
											{
												switch (this.curSuccessCount == 12)
												{
													case default(bool):
													{
														this.GameGuide();
														break;
													}
													case (true):
													{
														this.GameEnd();
														break;
													}
												}
												break;
											}
										}
										break;
									}
								}
								break;
							}
						}
						break;
					}
				}
				break;
			}
		}
	}

	private bool isClickCheckItem()
	{
		UnityEngine.Ray ray = this.cam.ScreenPointToRay(UnityEngine.Input.mousePosition);
		UnityEngine.RaycastHit hitInfo;
		switch (UnityEngine.Physics.Raycast(ray, out hitInfo, 1000f))
		{
			case default(bool):
			{
				return false;
			}
			case (true):
			{
				this.hitObj = hitInfo.transform.gameObject;
				int i = 0;
				while (i < this.checkItem.Length)
				{
					switch (this.checkItem[i] == this.hitObj)
					{
						case default(bool):
						{
							i++;
							continue;
						}
						case (true):
						{
							// Offset by one, so checkItem[0] paints material 1 and material 0 is
							// never painted here.
							this.selectIndex = i + 1;
							// Turning the collider off keeps each item from being counted twice.
							hitInfo.collider.enabled = false;
							return true;
						}
					}
					break;
				}
				break;
			}
		}
		return false;
	}

	private void GameGuide()
	{
		// The troll is looked up by name only while the field is null, so later rounds reuse it.
		switch (this.actorTroll == null)
		{
			case default(bool):
			{
				this.startActionItem.SendMessage("SetIndex", this.colorIndex[this.curSuccessCount / 3], UnityEngine.SendMessageOptions.RequireReceiver);
				this.startActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
				break;
			}
			case (true):
			{
				this.actorTroll = UnityEngine.GameObject.Find("trolls_dress_002");
				this.startActionItem.SendMessage("SetIndex", this.colorIndex[this.curSuccessCount / 3], UnityEngine.SendMessageOptions.RequireReceiver);
				this.startActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
				break;
			}
		}
	}

	private void GameEnd()
	{
		this.guideEffect.SetActive(false);
		this.bGameEnd = true;
		this.endActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
	}

	private void TouchActive()
	{
		this.guideEffect.SetActive(true);
		this.bTouchActive = true;
		this.TimerStart();
	}

	private void TouchDeactive()
	{
		this.guideEffect.SetActive(false);
		this.bTouchActive = false;
		this.TimerStop();
	}

	/// <summary>
	/// Draws each slot again until it differs from all earlier slots. Because the range equals the
	/// length (4), the result is a permutation of 0 to 3, such as {2, 0, 3, 1}.
	/// </summary>
	private void SetRandomColorIndex()
	{
		int i = 0;
		while (i < this.colorIndex.Length)
		{
			int repeated;
			do
			{
				this.colorIndex[i] = UnityEngine.Random.Range(0, this.colorIndex.Length);
				repeated = 0;
				int j = 0;
				while (j < i)
				{
					switch (this.colorIndex[j] == this.colorIndex[i])
					{
						case default(bool):
						{
							j++;
							continue;
						}
						case (true):
						{
							repeated = 1;
							break;
						}
					}
					break;
				}
			}
			while (repeated != 0);
			// Logs each slot's colour number as it is fixed.
			UnityEngine.Debug.Log(i.ToString() + " : " + this.colorIndex[i]);
			i++;
		}
	}

	private void TimerStart()
	{
		this.bTimerStart = true;
		this.TimerReset();
	}

	private void TimerStop()
	{
		this.bTimerStart = false;
	}

	private void TimerReset()
	{
		this.limitTime = this.waitDelayTime;
	}
}

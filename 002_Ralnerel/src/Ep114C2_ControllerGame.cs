/// <summary>
/// Runs a three-round colour pick game. GameGuide picks a random target among six, whose colour is
/// randomIndex / 2, never repeats a colour, and tells startActionItem. TouchActive then allows
/// clicks and starts an idle timer. A click on the matching UI item stops input and plays the
/// success action; a wrong one focuses that item and plays the fail action; an expired timer
/// replays the wait action. Once all three colours have been used, the end action runs and Update
/// does nothing more.
/// </summary>
public class Ep114C2_ControllerGame : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera cam;

	public UnityEngine.GameObject startActionItem;

	public UnityEngine.GameObject successActionItem;

	public UnityEngine.GameObject failActionItem;

	public UnityEngine.GameObject endActionItem;

	public UnityEngine.GameObject waitActionItem;

	public UnityEngine.GameObject[] focus;

	public UnityEngine.GameObject guideEffect;

	private int randomIndex;

	private int colorIndex;

	private bool bTouchEnable;

	private bool bTimerStart;

	private bool bGameEnd;

	private float limitTime;

	private UnityEngine.GameObject hitObj;

	/// <summary>
	/// One flag per colour, set when GameGuide picks it; GetCheckItemCount counts them to detect
	/// the end.
	/// </summary>
	private bool[] bCheckItem;

	public float waitDelayTime;

	public Ep114C2_ControllerGame()
	{
		this.bCheckItem = new bool[3];
	}

	private void Start()
	{
		this.GameGuide();
	}

	private void Update()
	{
		switch (this.bGameEnd)
		{
			case default(bool):
			{
				switch (this.bTouchEnable)
				{
					case default(bool):
					{
						break;
					}
					case (true):
					{
						switch (UnityEngine.Input.GetMouseButtonDown(0))
						{
							case default(bool):
							{
								break;
							}
							case (true):
							{
								switch (this.isUIItemClicked())
								{
									case default(bool):
									{
										break;
									}
									case (true):
									{
										// Any collider the ray hits is treated as a UI item, so it
										// must carry Ep114C2_UIItem.
										int index = this.hitObj.GetComponent<Ep114C2_UIItem>().index;
										switch (this.colorIndex == index)
										{
											case default(bool):
											{
												this.SetFocus(index);
												this.failActionItem.SendMessage("SetIndex", index, UnityEngine.SendMessageOptions.RequireReceiver);
												this.failActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
												break;
											}
											case (true):
											{
												this.TouchDeactive();
												this.SetFocus(index);
												// The success action gets the six-way randomIndex,
												// while the fail action above gets the clicked
												// item's index.
												this.successActionItem.SendMessage("SetIndex", this.randomIndex, UnityEngine.SendMessageOptions.RequireReceiver);
												this.successActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
												// Three set flags mean every colour has been played,
												// so the game ends after this success.
												switch (this.GetCheckItemCount() < 3)
												{
													case default(bool):
													{
														this.bGameEnd = true;
														this.endActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
														break;
													}
												}
												break;
											}
										}
										this.guideEffect.SetActive(false);
										break;
									}
								}
								break;
							}
						}
						// Runs after the click check in the same frame. A correct click has
						// already cleared bTimerStart through TouchDeactive, so the timer stops
						// counting.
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
										// Resetting leaves touch enabled and repeats the hint
										// every waitDelayTime seconds until a correct click stops
										// the timer.
										this.TimerReset();
										this.waitActionItem.SendMessage("SetIndex", this.randomIndex, UnityEngine.SendMessageOptions.RequireReceiver);
										this.waitActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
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

	private bool isUIItemClicked()
	{
		UnityEngine.Ray ray = this.cam.ScreenPointToRay(UnityEngine.Input.mousePosition);
		UnityEngine.RaycastHit hitInfo;
		switch (UnityEngine.Physics.Raycast(ray, out hitInfo, 1000f))
		{
			case default(bool):
			{
				break;
			}
			case (true):
			{
				this.hitObj = hitInfo.transform.gameObject;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Shows only focus[index] and hides the rest; -1, or any index outside the array, hides all.
	/// </summary>
	private void SetFocus(int index)
	{
		int i = 0;
		while (i < this.focus.Length)
		{
			switch (i == index)
			{
				case default(bool):
				{
					this.focus[i].SetActive(false);
					break;
				}
				case (true):
				{
					this.focus[i].SetActive(true);
					break;
				}
			}
			i++;
		}
	}

	private void GameGuide()
	{
		switch (this.bGameEnd)
		{
			case default(bool):
			{
				this.SetFocus(-1);
				int picked;
				do
				{
					// Range with int bounds excludes 6, so randomIndex is 0 to 5 and colorIndex is
					// 0 to 2; for example, 4 and 5 both give colour 2.
					this.randomIndex = UnityEngine.Random.Range(0, 6);
					this.colorIndex = this.randomIndex / 2;
					picked = 0;
					// A used colour makes the loop draw again, so this needs at least one unused
					// colour. The bGameEnd guard keeps GameGuide from running once all three are
					// used.
					switch (!this.bCheckItem[this.colorIndex])
					{
						case default(bool):
						{
							continue;
						}
						case (true):
						{
							this.bCheckItem[this.colorIndex] = true;
							picked = 1;
							break;
						}
					}
					break;
				}
				while (picked == 0);
				this.bCheckItem[this.colorIndex] = true;
				this.startActionItem.SendMessage("SetIndex", this.randomIndex, UnityEngine.SendMessageOptions.RequireReceiver);
				this.startActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
				break;
			}
		}
	}

	private void TouchActive()
	{
		this.bTouchEnable = true;
		this.guideEffect.SetActive(true);
		this.TimerStart();
	}

	private void TouchDeactive()
	{
		this.bTouchEnable = false;
		this.TimerStop();
	}

	private void TimerStart()
	{
		this.TimerReset();
		this.bTimerStart = true;
	}

	private void TimerStop()
	{
		this.bTimerStart = false;
	}

	private void TimerReset()
	{
		this.limitTime = this.waitDelayTime;
	}

	private int GetCheckItemCount()
	{
		int count = 0;
		int i = 0;
		while (i < this.bCheckItem.Length)
		{
			switch (this.bCheckItem[i])
			{
				case default(bool):
				{
					break;
				}
				case (true):
				{
					count++;
					break;
				}
			}
			i++;
		}
		return count;
	}
}

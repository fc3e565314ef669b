/// <summary>
/// Runs a stump-choosing game for two characters. Start shuffles the stumps onto three positions,
/// plays the start action and records where the characters stand. Update then runs the idle timer
/// while bTime is set and checks clicks while bStart is set. A click on the right stump raises it,
/// sinks the others and lobs both characters onto it, ending with a switch to the next step. A
/// click on a wrong stump pauses the stump tweens and sends boots there and back alone. ReAction
/// and ClickEnable set both flags again.
/// </summary>
public class gameController_113C2 : UnityEngine.MonoBehaviour
{
	private UnityEngine.Ray ray;

	/// <summary>
	/// Kept in a field because JumpBoots reads the clicked stump from it after ClickCheck has
	/// returned.
	/// </summary>
	private UnityEngine.RaycastHit hit;

	private UnityEngine.GameObject hitObj;

	/// <summary>
	/// Set on every valid click; both look-at methods turn the characters toward it.
	/// </summary>
	private UnityEngine.GameObject lookatPosition;

	private UnityEngine.GameObject clone;

	private float limitTime;

	private bool bMoveUp;

	private int[] randomNum;

	private bool bMoveUpDown;

	private bool bMoveDown;

	/// <summary>
	/// Set in Start and refreshed by JumpBoots before each wrong jump, so boots returns to where it
	/// last stood.
	/// </summary>
	private UnityEngine.Vector3 bootsOriginPos;

	private UnityEngine.Vector3 pritevioOriginPos;

	private UnityEngine.Vector3 clonePos;

	public UnityEngine.Camera cam;

	public bool bStart;

	public bool bTime;

	public ActorBase pritevio;

	public ActorBase boots;

	public UnityEngine.Transform[] stumpPos;

	public UnityEngine.Transform[] camPos;

	public float lobHeight;

	public float lobTime;

	public float stumpMoveUpTime;

	public float stumpMovingTime;

	public float waitTime;

	public UnityEngine.GameObject transCam;

	public UnityEngine.GameObject[] stumpObjs;

	public UnityEngine.GameObject rightObj;

	public UnityEngine.GameObject[] wrongObjs;

	public UnityEngine.GameObject pritevio_move;

	public UnityEngine.GameObject pritevio_core;

	public UnityEngine.GameObject boots_move;

	public UnityEngine.GameObject boots_core;

	public UnityEngine.GameObject startAcion;

	public UnityEngine.GameObject successAcion;

	public UnityEngine.GameObject failAcion;

	public UnityEngine.GameObject nextStep;

	public UnityEngine.GameObject nowStep;

	public UnityEngine.GameObject touchEff;

	public UnityEngine.GameObject handEff;

	public UnityEngine.GameObject waitDialog;

	public UnityEngine.AudioClip pritevioJumpSE;

	public UnityEngine.AudioClip bootsJumpSE;

	public UnityEngine.AudioClip pritevioLandSE;

	public UnityEngine.AudioSource clickSE;

	/// <summary>
	/// Target y values: the right stump rises to MAX_POS and wrong stumps sink to MIN_POS, which is
	/// also the low end of the stumps' ping-pong.
	/// </summary>
	public float MAX_POS;

	public float MIN_POS;

	public gameController_113C2()
	{
		this.randomNum = new int[3];
		this.bMoveUpDown = true;
		this.bMoveDown = true;
		this.lobHeight = 1f;
		this.lobTime = 0.7f;
		this.stumpMoveUpTime = 1f;
		this.stumpMovingTime = 1f;
		this.waitTime = 1f;
		this.MAX_POS = -0.15f;
		this.MIN_POS = -0.4f;
	}

	private void Start()
	{
		this.SetRandomNum();
		this.startAcion.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
		this.limitTime = this.waitTime;
		this.pritevioOriginPos = this.pritevio_move.transform.position;
		this.bootsOriginPos = this.boots_move.transform.position;
	}

	/// <summary>
	/// The idle timer runs whenever bTime is set, even while clicks are blocked.
	/// </summary>
	private void Update()
	{
		switch (this.bStart)
		{
			case default(bool):
			{
				switch (this.bTime)
				{
					case default(bool):
					{
						break;
					}
					case (true):
					{
						this.TimeCheck();
						break;
					}
				}
				break;
			}
			case (true):
			{
				this.ClickCheck();
				switch (this.bTime)
				{
					case default(bool):
					{
						break;
					}
					case (true):
					{
						this.TimeCheck();
						break;
					}
				}
				break;
			}
		}
	}

	private void ClickCheck()
	{
		switch (UnityEngine.Input.GetMouseButtonDown(0))
		{
			case default(bool):
			{
				return;
			}
			case (true):
			{
				this.ray = this.cam.ScreenPointToRay(UnityEngine.Input.mousePosition);
				switch (UnityEngine.Physics.Raycast(this.ray, out this.hit, 100f))
				{
					case default(bool):
					{
						return;
					}
					case (true):
					{
						// Hits on objects without the CollisionBox tag are ignored and leave input
						// enabled.
						switch (this.hit.transform.gameObject.tag == "CollisionBox")
						{
							case default(bool):
							{
								return;
							}
							case (true):
							{
								// Clearing both flags first blocks further clicks and the idle
								// timer until ReAction or ClickEnable runs.
								this.bStart = false;
								this.bTime = false;
								this.clickSE.Play();
								this.boots.audio.Stop();
								this.lookatPosition = this.hit.transform.gameObject;
								switch (this.hit.transform.gameObject == this.rightObj)
								{
									case default(bool):
									{
										this.handEff.SetActive(false);
										// iTween.Pause with no arguments pauses every running
										// tween, freezing the stumps before JumpBoots starts new
										// tweens for boots; ReAction resumes them.
										iTween.Pause();
										this.JumpBoots();
										this.failAcion.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
										return;
									}
									case (true):
									{
										this.hitObj = this.hit.transform.gameObject;
										this.clonePos = this.hitObj.transform.position;
										this.bMoveUpDown = false;
										// The right stump can no longer be hit by the ray.
										this.hitObj.collider.enabled = false;
										this.handEff.SetActive(false);
										int stumpIndex = 0;
										while (stumpIndex < this.stumpObjs.Length)
										{
											// Stops the stumps' ping-pong so it does not fight the
											// rise and the sinks below.
											iTween.Stop(this.stumpObjs[stumpIndex]);
											stumpIndex++;
										}
										// The touch effect spawns 0.45 above the stump's position,
										// turned 270 degrees about x.
										this.clonePos += new UnityEngine.Vector3(0f, 0.45f, 0f);
										this.clone = UnityEngine.Object.Instantiate(this.touchEff, this.clonePos, UnityEngine.Quaternion.Euler(270f, 0f, 0f)) as UnityEngine.GameObject;
										switch (this.clone != null)
										{
											case default(bool):
											{
												break;
											}
											case (true):
											{
												this.clone.SetActive(true);
												break;
											}
										}
										this.successAcion.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
										// When the rise finishes, iTween calls JumpPritevioBoots on
										// this controller, which starts the characters' jump.
										iTween.MoveTo(this.hitObj, iTween.Hash("y", this.MAX_POS, "time", 0.8f, "easeType", iTween.EaseType.easeInSine, "oncomplete", "JumpPritevioBoots", "oncompletetarget", this.gameObject));
										int wrongIndex = 0;
										while (wrongIndex < this.wrongObjs.Length)
										{
											iTween.MoveTo(this.wrongObjs[wrongIndex], iTween.Hash("y", this.MIN_POS, "time", 0.8f, "easeType", iTween.EaseType.easeInSine));
											wrongIndex++;
										}
										return;
									}
								}
								return;
							}
						}
						return;
					}
				}
				return;
			}
		}
	}

	private void SetRandomNum()
	{
		int i = 0;
		// Rejection sampling: a repeated value decrements i so the slot is drawn again. The
		// result is a permutation of 0..2, and this needs randomNum.Length to be at most 3.
		while (i < this.randomNum.Length)
		{
			// Range(0, 3) yields 0 to 2. Draws of 1, 1, 0, 2 give {1, 0, 2}, since the second 1 is
			// drawn again.
			this.randomNum[i] = UnityEngine.Random.Range(0, 3);
			int j = 0;
			while (j < i)
			{
				if (this.randomNum[i] == this.randomNum[j])
				{
					i--;
					break;
				}
				j++;
			}
			i++;
		}
		this.SetStumpPos();
	}

	/// <summary>
	/// Stump i moves to stumpPos[randomNum[i]], so with {1, 0, 2} stump 0 takes slot 1. This needs
	/// at most three stumps and at least three slots.
	/// </summary>
	private void SetStumpPos()
	{
		int i = 0;
		while (i < this.stumpObjs.Length)
		{
			this.stumpObjs[i].transform.position = this.stumpPos[this.randomNum[i]].transform.position;
			i++;
		}
	}

	/// <summary>
	/// Raises every stump to the fixed y -0.155481 over stumpMoveUpTime and finishes only after
	/// that time, so a caller yielding on it resumes once the rise is done.
	/// </summary>
	private System.Collections.IEnumerator MoveUpStump()
	{
		int i = 0;
		while (i < this.stumpObjs.Length)
		{
			iTween.MoveTo(this.stumpObjs[i], iTween.Hash("y", -0.155481, "time", this.stumpMoveUpTime, "easetype", iTween.EaseType.easeInSine));
			i++;
		}
		yield return new UnityEngine.WaitForSeconds(this.stumpMoveUpTime);
	}

	/// <summary>
	/// Starts each stump's ping-pong toward MIN_POS in shuffled order, 0.5 seconds apart, so the
	/// stumps bob out of step.
	/// </summary>
	private System.Collections.IEnumerator MoveUpDownStump()
	{
		int i = 0;
		while (i < this.stumpObjs.Length)
		{
			iTween.MoveTo(this.stumpObjs[this.randomNum[i]], iTween.Hash("y", this.MIN_POS, "time", this.stumpMovingTime, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
			yield return new UnityEngine.WaitForSeconds(0.5f);
			i++;
		}
	}

	/// <summary>
	/// On expiry the timer refills to waitTime and shows the wait dialog and hand hint; nothing
	/// here hides them again.
	/// </summary>
	private void TimeCheck()
	{
		this.limitTime -= UnityEngine.Time.deltaTime;
		switch (this.limitTime < 0f)
		{
			case default(bool):
			{
				return;
			}
			case (true):
			{
				this.limitTime = this.waitTime;
				this.waitDialog.SetActive(true);
				this.handEff.SetActive(true);
				return;
			}
		}
	}

	private System.Collections.IEnumerator JumpPritevioBoots()
	{
		UnityEngine.Vector3 targetPosPritevio = this.hitObj.transform.position;
		UnityEngine.Vector3 targetPosBoots = this.hitObj.transform.position;
		// Pritevio lands 0.2 to the right and boots 0.2 to the left of the stump centre, both 0.53
		// above it.
		targetPosPritevio += new UnityEngine.Vector3(0.2f, 0.53f, 0f);
		targetPosBoots += new UnityEngine.Vector3(-0.2f, 0.53f, 0f);
		this.pritevio.Action(21, true, this.pritevioJumpSE);
		this.boots.Action(40, true, this.bootsJumpSE);
		this.LookAtTarget_With();
		// Each lob splits into a rise of lobHeight over lobTime / 2 on the core object and an
		// equal fall delayed by lobTime / 2. Meanwhile the move object slides to the target over
		// the whole lobTime. With defaults, that is up 1 unit in 0.35 s and down again in the next
		// 0.35 s.
		iTween.MoveBy(this.pritevio_core, iTween.Hash("y", this.lobHeight, "time", this.lobTime / 2f, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(this.pritevio_core, iTween.Hash("y", -this.lobHeight, "time", this.lobTime / 2f, "delay", this.lobTime / 2f, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(this.pritevio_move, iTween.Hash("position", targetPosPritevio, "time", this.lobTime, "easeType", iTween.EaseType.linear));
		iTween.MoveBy(this.boots_core, iTween.Hash("y", this.lobHeight, "time", this.lobTime / 2f, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(this.boots_core, iTween.Hash("y", -this.lobHeight, "time", this.lobTime / 2f, "delay", this.lobTime / 2f, "easeType", iTween.EaseType.easeInCubic));
		// Only boots' slide reports completion. Both slides use lobTime, so LandingActionWith runs
		// when both characters have arrived.
		iTween.MoveTo(this.boots_move, iTween.Hash("position", targetPosBoots, "time", this.lobTime, "easeType", iTween.EaseType.linear, "oncomplete", "LandingActionWith", "oncompletetarget", this.gameObject));
		// The landing actions start 0.5 s into the lob, before the default 0.7 s jump ends.
		yield return new UnityEngine.WaitForSeconds(0.5f);
		this.pritevio.Action(24, true, this.pritevioLandSE);
		this.boots.Action(111, true, this.pritevioLandSE);
	}

	private void JumpBoots()
	{
		// Captured before the jump so LandingActionBoots can bring boots back to this spot.
		this.bootsOriginPos = this.boots_move.transform.position;
		// The target is the clicked wrong stump, 0.53 above its centre, with no sideways offset
		// since boots lands alone.
		UnityEngine.Vector3 position = this.hit.transform.gameObject.transform.position;
		position += new UnityEngine.Vector3(0f, 0.53f, 0f);
		this.boots.Action(40, true);
		UnityEngine.AudioSource.PlayClipAtPoint(this.bootsJumpSE, UnityEngine.Vector3.zero);
		this.LookAtTarget_Boots();
		iTween.MoveBy(this.boots_core, iTween.Hash("y", this.lobHeight, "time", this.lobTime / 2f, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(this.boots_core, iTween.Hash("y", -this.lobHeight, "time", this.lobTime / 2f, "delay", this.lobTime / 2f, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(this.boots_move, iTween.Hash("position", position, "time", this.lobTime, "easeType", iTween.EaseType.linear, "oncomplete", "LandingActionBoots", "oncompletetarget", this.gameObject));
	}

	private void LandingActionWith()
	{
		// Keeps the landing x and z but restores each character's starting y.
		this.pritevio_move.transform.position = new UnityEngine.Vector3(this.pritevio_move.transform.position.x, this.pritevioOriginPos.y, this.pritevio_move.transform.position.z);
		this.boots_move.transform.position = new UnityEngine.Vector3(this.boots_move.transform.position.x, this.bootsOriginPos.y, this.boots_move.transform.position.z);
		iTween.RotateTo(this.pritevio_move, iTween.Hash("y", 0f, "time", 0.2f, "easeType", iTween.EaseType.linear));
		iTween.RotateTo(this.boots_move, iTween.Hash("y", 0f, "time", 0.2f, "easeType", iTween.EaseType.linear));
		this.nextStep.SetActive(true);
		this.nowStep.SetActive(false);
	}

	/// <summary>
	/// With defaults, boots stands for 0.2 s, acts for 1.5 s, turns to 190 degrees, waits 0.1 s and
	/// jumps back over 0.7 s. That is about 2.5 s in all before it turns back to 0.
	/// </summary>
	private System.Collections.IEnumerator LandingActionBoots()
	{
		UnityEngine.AudioSource.PlayClipAtPoint(this.pritevioLandSE, UnityEngine.Vector3.zero);
		yield return new UnityEngine.WaitForSeconds(0.2f);
		this.boots.Action(166, true);
		yield return new UnityEngine.WaitForSeconds(1.5f);
		iTween.RotateTo(this.boots_move, iTween.Hash("y", 190, "time", 0.2f, "easeType", iTween.EaseType.linear));
		this.boots.Action(40, true);
		yield return new UnityEngine.WaitForSeconds(0.1f);
		UnityEngine.AudioSource.PlayClipAtPoint(this.bootsJumpSE, UnityEngine.Vector3.zero);
		iTween.MoveBy(this.boots_core, iTween.Hash("y", this.lobHeight, "time", this.lobTime / 2f, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(this.boots_core, iTween.Hash("y", -this.lobHeight, "time", this.lobTime / 2f, "delay", this.lobTime / 2f, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(this.boots_move, iTween.Hash("position", this.bootsOriginPos, "time", this.lobTime, "easeType", iTween.EaseType.linear));
		yield return new UnityEngine.WaitForSeconds(this.lobTime);
		// Replaces the end height with the saved starting y, as LandingActionWith does.
		this.boots_move.transform.position = new UnityEngine.Vector3(this.boots_move.transform.position.x, this.bootsOriginPos.y, this.boots_move.transform.position.z);
		iTween.RotateTo(this.boots_move, iTween.Hash("y", 0f, "time", 0.2f, "easeType", iTween.EaseType.linear));
	}

	/// <summary>
	/// Finds the slot whose x exactly equals the right stump's x, then moves and turns transCam to
	/// the camPos entry with the same index. camPos must therefore be as long as stumpPos.
	/// </summary>
	private void SetLastJumpCam()
	{
		int i = 0;
		while (i < this.stumpPos.Length)
		{
			switch (this.stumpPos[i].transform.position.x == this.rightObj.transform.position.x)
			{
				case default(bool):
				{
					break;
				}
				case (true):
				{
					iTween.MoveTo(this.transCam, iTween.Hash("position", this.camPos[i].position, "time", 1, "easeType", iTween.EaseType.linear));
					iTween.RotateTo(this.transCam, iTween.Hash("rotation", this.camPos[i], "time", 1, "easeType", iTween.EaseType.linear));
					break;
				}
			}
			i++;
		}
	}

	private void LookAtTarget_With()
	{
		UnityEngine.Vector3 position = this.lookatPosition.transform.position;
		// The look point takes boots' height so boots turns level about y; pritevio faces the same
		// point.
		position.y = this.boots_move.transform.position.y;
		this.pritevio_move.transform.LookAt(position);
		this.boots_move.transform.LookAt(position);
	}

	private void LookAtTarget_Boots()
	{
		UnityEngine.Vector3 position = this.lookatPosition.transform.position;
		position.y = this.boots_move.transform.position.y;
		this.boots_move.transform.LookAt(position);
	}

	/// <summary>
	/// Unlike ClickEnable, this also resumes the tweens paused after a wrong pick.
	/// </summary>
	private void ReAction()
	{
		iTween.Resume();
		this.bTime = true;
		this.bStart = true;
	}

	private void ClickEnable()
	{
		this.bTime = true;
		this.bStart = true;
	}
}

using UnityEngine;

/// <summary>
/// A character actor: drives its Animator's action, loop-action and move parameters while the
/// base moves it; an action plays for ACTION_TIME and then the character is back in its loop.
/// </summary>
[RequireComponent(typeof(Animator))]
public class ActorChar : ActorBase
{
	public enum ACTOR_MAIN_ACTION
	{
		SUCCESS,
		FAIL,
		TAP_COMPLETE
	}

	const float ACTION_TIME = 1f;
	const float GRAVITY = 9.81f;

	public bool useGravity;

	protected Animator animator;
	float actionEndTime;
	float fallSpeed;

	protected override void Awake()
	{
		base.Awake();
		animator = GetComponent<Animator>();
	}

	protected override void Update()
	{
		base.Update();

		if (isActing && Time.time >= actionEndTime)
		{
			isActing = false;
			animator.SetBool("Action", false);
			animator.SetBool("MainAction", false);
		}

		if (useGravity && !isMoving && !isJumping)
		{
			fallSpeed += GRAVITY * Time.deltaTime;
			transform.position += Vector3.down * fallSpeed * Time.deltaTime;
		}
		else
		{
			fallSpeed = 0f;
		}
	}

	public override void MoveTo(Vector3 pos, float speed, CutsceneMgr mgr)
	{
		base.MoveTo(pos, speed, mgr);
		animator.SetFloat("Speed", speed);
	}

	public override void JumpTo(Vector3 pos, float time)
	{
		base.JumpTo(pos, time);
		animator.SetBool("Jump", true);
	}

	protected override void OnMoveEnd()
	{
		base.OnMoveEnd();
		animator.SetFloat("Speed", 0f);
		animator.SetBool("Jump", false);
	}

	public override void TalkTo(AudioClip clip, CutsceneMgr mgr, CutsceneStep.Action action)
	{
		base.TalkTo(clip, mgr, action);
		animator.SetBool("Talk", action == CutsceneStep.Action.TalkTo);
	}

	protected override void OnTalkEnd()
	{
		animator.SetBool("Talk", false);
	}

	public override void Action(int index, bool playSound, AudioClip sound)
	{
		base.Action(index, playSound, sound);
		animator.SetBool("LoopAction", false);
		animator.SetFloat("ActionType", index);
		animator.SetBool("Action", true);
		StartAction();
	}

	public void Action(ACTOR_MAIN_ACTION action)
	{
		Action(action, false);
	}

	public void Action(ACTOR_MAIN_ACTION action, bool playSound)
	{
		if (playSound) audio.Play();
		animator.SetBool("LoopAction", false);
		animator.SetFloat("MainActionType", (int)action);
		animator.SetBool("MainAction", true);
		StartAction();
	}

	void StartAction()
	{
		isActing = true;
		actionEndTime = Time.time + ACTION_TIME;
	}

	public override void LoopAction(int index, bool playSound)
	{
		base.LoopAction(index, playSound);
		isActing = false;
		animator.SetBool("Action", false);
		animator.SetBool("MainAction", false);
		animator.SetFloat("LoopActionType", index);
		animator.SetBool("LoopAction", true);
	}

	public void NextLoopAction(bool next)
	{
		animator.SetBool("NextLoopAction", next);
	}

	public void UniqueAction(string name, float type)
	{
		animator.SetFloat(name + "Type", type);
		animator.SetBool(name, true);
	}

	public void Mood(int mood)
	{
		animator.SetFloat("Mood", mood);
	}

	public void SetMoveType(float type)
	{
		animator.SetFloat("MoveType", type);
	}

	public void SetCatching(bool catching)
	{
		animator.SetBool("Catching", catching);
	}

	public override void Stop()
	{
		base.Stop();
		isActing = false;
		animator.SetFloat("Speed", 0f);
		animator.SetBool("Action", false);
	}
}

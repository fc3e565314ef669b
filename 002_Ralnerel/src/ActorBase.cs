using UnityEngine;

/// <summary>
/// An actor of the cut-scenes and mini-games: moves, jumps, turns and talks over the frame loop,
/// and tells the cut-scene that gave it a step when the step is done.
/// </summary>
public class ActorBase : MonoBehaviour
{
	public bool needBaseRotation = true;

	protected Vector3 baseRotation;
	protected bool isMoving;
	protected bool isJumping;
	protected bool isTalking;
	protected bool isActing;

	const float JUMP_HEIGHT = 1f;

	Vector3 moveFrom;
	Vector3 moveTarget;
	float moveSpeed;
	float jumpTime;
	float jumpElapsed;
	CutsceneMgr moveMgr;
	CutsceneMgr talkMgr;
	CutsceneStep.Action talkAction;

	public bool isIdle
	{
		get { return !isMoving && !isJumping && !isTalking && !isActing; }
	}

	protected virtual void Awake()
	{
		baseRotation = transform.rotation.eulerAngles;
	}

	protected virtual void Update()
	{
		if (isMoving)
		{
			transform.position = Vector3.MoveTowards(transform.position, moveTarget, moveSpeed * Time.deltaTime);
			if (transform.position == moveTarget)
			{
				isMoving = false;
				OnMoveEnd();
				StepDone(ref moveMgr, CutsceneStep.Action.MoveTo);
			}
		}
		else if (isJumping)
		{
			jumpElapsed += Time.deltaTime;
			float t = jumpTime > 0f ? Mathf.Clamp01(jumpElapsed / jumpTime) : 1f;
			Vector3 pos = Vector3.Lerp(moveFrom, moveTarget, t);
			pos.y += JUMP_HEIGHT * 4f * t * (1f - t);
			transform.position = pos;
			if (t >= 1f)
			{
				isJumping = false;
				OnMoveEnd();
			}
		}

		if (isTalking && !audio.isPlaying)
		{
			isTalking = false;
			OnTalkEnd();
			StepDone(ref talkMgr, talkAction);
		}
	}

	void StepDone(ref CutsceneMgr mgr, CutsceneStep.Action action)
	{
		CutsceneMgr done = mgr;
		mgr = null;
		if (done != null) done.StepDone(this, action);
	}

	public void Rotate(Vector3 rotation)
	{
		baseRotation = rotation;
		transform.rotation = Quaternion.Euler(rotation);
	}

	public void MoveTo(Vector3 pos, float speed)
	{
		MoveTo(pos, speed, null);
	}

	public virtual void MoveTo(Vector3 pos, float speed, CutsceneMgr mgr)
	{
		isJumping = false;
		moveTarget = pos;
		moveSpeed = speed;
		moveMgr = mgr;
		isMoving = true;
		Vector3 dir = pos - transform.position;
		dir.y = 0f;
		if (dir != Vector3.zero) transform.rotation = Quaternion.LookRotation(dir);
	}

	public virtual void JumpTo(Vector3 pos, float time)
	{
		isMoving = false;
		moveFrom = transform.position;
		moveTarget = pos;
		jumpTime = time;
		jumpElapsed = 0f;
		isJumping = true;
	}

	protected virtual void OnMoveEnd()
	{
		if (needBaseRotation) transform.rotation = Quaternion.Euler(baseRotation);
	}

	public void LookAt(Transform target, Vector3 pos, bool keepBase)
	{
		Vector3 dir = (target != null ? target.position : pos) - transform.position;
		dir.y = 0f;
		if (dir == Vector3.zero) return;
		transform.rotation = Quaternion.LookRotation(dir);
		if (keepBase) baseRotation = transform.rotation.eulerAngles;
	}

	public virtual void TalkTo(AudioClip clip, CutsceneMgr mgr, CutsceneStep.Action action)
	{
		audio.clip = clip;
		audio.Play();
		talkMgr = mgr;
		talkAction = action;
		isTalking = true;
	}

	protected virtual void OnTalkEnd()
	{
	}

	public void Action(int index)
	{
		Action(index, false, null);
	}

	public void Action(int index, bool playSound)
	{
		Action(index, playSound, null);
	}

	public virtual void Action(int index, bool playSound, AudioClip sound)
	{
		if (playSound)
		{
			if (sound != null) audio.clip = sound;
			audio.Play();
		}
	}

	public void LoopAction(int index)
	{
		LoopAction(index, false);
	}

	public virtual void LoopAction(int index, bool playSound)
	{
		if (playSound) audio.Play();
	}

	public virtual void Stop()
	{
		isMoving = false;
		isJumping = false;
		moveMgr = null;
		if (isTalking) audio.Stop();
		isTalking = false;
		talkMgr = null;
	}
}

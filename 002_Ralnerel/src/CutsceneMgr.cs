/*
 * StepDone clears waitActor when the reporting actor is the one being waited on. That ends
 * PlayCutscene's once-a-frame polling and moves it to the next step. Only MoveTo, TalkTo and
 * SpeechTo steps can set a wait, and only when step.wait is true.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Plays its steps in order each time its object is shown, waiting for each actor that the step
/// says to wait for, and hides its object at the end or on EndCutscene.
/// </summary>
public class CutsceneMgr : MonoBehaviour
{
	public CutsceneStep[] steps;

	ActorBase waitActor;

	void OnEnable()
	{
		StartCoroutine("PlayCutscene");
	}

	IEnumerator PlayCutscene()
	{
		foreach (CutsceneStep step in steps)
		{
			if (step.delay > 0f) yield return new WaitForSeconds(step.delay);

			// Cleared before each step, so a step that does not wait never blocks on the previous
			// step's actor. A waited-for actor that never reports done holds the scene on that
			// step.
			waitActor = null;
			switch (step.action)
			{
				case CutsceneStep.Action.MoveTo:
					// WaitFor runs before the actor starts moving. A StepDone sent at once inside
					// MoveTo therefore still finds waitActor set and clears it; in the reverse
					// order, the wait would never end.
					WaitFor(step);
					step.actor.MoveTo(step.target.position, step.speed, this);
					break;
				case CutsceneStep.Action.JumpTo:
					step.actor.JumpTo(step.target.position, step.speed);
					break;
				case CutsceneStep.Action.LookAt:
					step.actor.LookAt(step.target, step.target.position, true);
					break;
				case CutsceneStep.Action.TalkTo:
				case CutsceneStep.Action.SpeechTo:
					WaitFor(step);
					step.actor.TalkTo(step.clip, this, step.action);
					break;
				case CutsceneStep.Action.Action:
					step.actor.Action(step.intVal, step.clip != null, step.clip);
					break;
				case CutsceneStep.Action.LoopAction:
					step.actor.LoopAction(step.intVal);
					break;
				case CutsceneStep.Action.SendMessage:
					step.receiver.SendMessage(step.message, SendMessageOptions.DontRequireReceiver);
					break;
			}

			while (waitActor != null) yield return null;
		}

		EndCutscene();
	}

	void WaitFor(CutsceneStep step)
	{
		if (step.wait) waitActor = step.actor;
	}

	public void StepDone(ActorBase actor, CutsceneStep.Action action)
	{
		// A report from any other actor is ignored.
		if (actor == waitActor) waitActor = null;
	}

	public void MakeTalk(ActorBase actor, AudioClip clip)
	{
		// Starts a talk outside the step list and sets no wait. Its StepDone only clears waitActor
		// if this actor happens to be the one being waited on.
		actor.TalkTo(clip, this, CutsceneStep.Action.TalkTo);
	}

	void EndCutscene()
	{
		StopCoroutine("PlayCutscene");
		waitActor = null;
		gameObject.SetActive(false);
	}
}

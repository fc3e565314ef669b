using UnityEngine;

/// <summary>
/// One cut of a cut-scene: what the actor does, with what, and whether the scene waits for it.
/// </summary>
[System.Serializable]
public class CutsceneStep
{
	public enum Action
	{
		NoOp,
		MoveTo,
		JumpTo,
		LookAt,
		TalkTo,
		SpeechTo,
		Action,
		LoopAction,
		SendMessage
	}

	public ActorBase actor;
	public Action action;
	public float delay;
	public bool wait = true;
	public Transform target;
	public float speed = 1f;
	public AudioClip clip;
	public int intVal;
	public GameObject receiver;
	public string message;
}

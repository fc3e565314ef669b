/*
 * Replays one audio clip on a timer: ActionPlay plays it and schedules itself again after
 * nextPlayTime[curIndex % length] seconds until ActionStop cancels the pending call.
 */
using UnityEngine;

public class Ep137C3_LoopPlay : MonoBehaviour {
	
	public AudioSource audio;
	public float[] nextPlayTime;
	private int selectedIndex;
	private int curIndex;
	
	private bool bPlay;
	
	#region Main
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	#endregion
	
	#region SoundPlay
	void ActionStart()
	{
		curIndex = 0;
		ActionPlay();
	}
	
	void ActionPlay()
	{
		bPlay = true;
		audio.Play();
		Invoke("ActionPlay", nextPlayTime[curIndex%nextPlayTime.Length]);
	}
	
	void ActionStop()
	{
		bPlay = false;
		CancelInvoke("ActionPlay");
	}
	#endregion
	
	#region InAction
	void SetIndex(int index)
	{
		selectedIndex = index;
	}
	#endregion
}

/*
 * Loops one of two actor actions chosen by index parity, and on failure makes the actor hop 0.1
 * units up and back down.
 */
using UnityEngine;

public class Ep137C3_MotionActor : MonoBehaviour {
	
	public ActorChar actor;
	private int selectedIndex;
	public int[] actionIndex;
	
	public bool bCorrect;
	
	private float moveUpYPos;
	private float moveDownYPos;
	
	#region Main
	void Start () 
	{
		moveDownYPos = actor.gameObject.transform.position.y;
		moveUpYPos = moveDownYPos + 0.1f;
	}
	
	void Update () 
	{
	}
	#endregion
	
	#region InAction
	void SetIndex(int index)
	{
		selectedIndex = index;
		ActionStart();	
	}
	
	void ActionStart()
	{
		// Only parity matters: even indexes play actionIndex[0] and odd ones actionIndex[1], so
		// ChangeAction's increment swaps them.
		actor.LoopAction(actionIndex[selectedIndex%2], false);
	}
	
	void FailAction()
	{
		iTween.Stop(actor.gameObject);
		iTween.MoveTo(actor.gameObject, iTween.Hash("y", moveUpYPos, "time", 0.25f, "easetype", iTween.EaseType.easeInQuad));
		iTween.MoveTo(actor.gameObject, iTween.Hash("y", moveDownYPos, "time", 0.25f, "delay", 0.25f, "easetype", iTween.EaseType.easeInQuad));
	}
	
	void ChangeAction()
	{
		selectedIndex ++ ;
		ActionStart();	
	}
	#endregion
}

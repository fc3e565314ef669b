/*
 * Moves an object back and forth along one axis with chained iTween MoveBy calls. JumpDownComplete
 * moves it +moveDistance, and that tween's completion calls InvokeNextMove. InvokeNextMove waits
 * delayTime and then calls JumpUpComplete, which moves it back; its completion calls
 * JumpDownComplete again. The chain ends after the first cycle when bPlayOnce is set, or when
 * maxMoveCount is reached.
 */
using UnityEngine;

public class MoveObjectPingpong : MonoBehaviour
{
	public float playTime = 1f;
	public float delayTime = 0f;
	public float moveDistance = 1f;
	public string axis = "z";
	
	public bool bPlayOnce = false;
	public bool bAutoPlay = false;
	
	/// <summary>
	/// When true, the return leg reuses easeType; when false, it uses returnEaseType.
	/// </summary>
	public bool bEasetypeCommon = true;
	public iTween.EaseType easeType = iTween.EaseType.easeOutQuad;
	public iTween.EaseType returnEaseType = iTween.EaseType.easeOutQuad;
	
	////////////////////////////////////////////////////////////////
	private Vector3 originPos;
	
	/// <summary>
	/// 0 means no limit. With 3, two full cycles run; the third forward tween is started and
	/// stopped at once, and the object snaps to originPos.
	/// </summary>
	public int maxMoveCount = 0;
	private int count = 0;
	
	void Start()
	{
		originPos = gameObject.transform.position;
		if(bAutoPlay)
		{
			ActionStart();
		}
	}
	
	void ActionStart()
	{
		originPos = gameObject.transform.position;
		count = 0;
		JumpDownComplete();
	}
	
	void ActionStop()
	{
		// bPlayOnce stays true afterwards, so a later ActionStart makes one out-and-back cycle.
		bPlayOnce = true;
		iTween.Stop(gameObject);
	}
	
	void InvokeNextMove()
	{
		Invoke("JumpUpComplete", delayTime);
	}
	
	void JumpUpComplete()
	{
		if(bEasetypeCommon)
		{
			iTween.MoveBy(gameObject,iTween.Hash(axis, -moveDistance, "time", playTime, "oncomplete" , "JumpDownComplete", "oncompletetarget", gameObject, "easetype", easeType));
		}
		else
		{
			iTween.MoveBy(gameObject,iTween.Hash(axis, -moveDistance, "time", playTime, "oncomplete" , "JumpDownComplete", "oncompletetarget", gameObject, "easetype", returnEaseType));
		}
	}
	
	void JumpDownComplete()
	{
		// count is 0 only on the call from ActionStart, so a play-once run still makes its first
		// move.
		if(count > 0 && bPlayOnce)
			return;
		
		count++;
		iTween.MoveBy(gameObject,iTween.Hash(axis, moveDistance, "time", playTime, "oncomplete" , "InvokeNextMove", "oncompletetarget", gameObject, "easetype", easeType));
		
		if(maxMoveCount > 0 && maxMoveCount - count == 0)
		{
			MoveActionStop();
		}
	}
	
	void MoveActionStop()
	{
		iTween.Stop(gameObject);
		gameObject.transform.position = originPos;
	}
}

/*
 * Handles one draggable piece. Press remembers where it was picked up, and FailStep tweens it back
 * there and re-enables its collider when done. SuccessStep moves it to successTransform and then
 * spins it about y without end.
 */
using UnityEngine;

public class Ep139C301_GameItem : MonoBehaviour {

	public int index = 0;
	public int arrangIndex = 0;
	public GameObject pressEffect;
	public GameObject successEffect;
	public Transform successTransform;

	Vector3 pos;
	
	void SuccessStep()
	{
		successEffect.SetActive( true );
		
		collider.enabled = false;
		
		iTween.MoveTo(gameObject, iTween.Hash( "position", successTransform.position, "oncomplete", "MoveComplete", "oncompletetarget", gameObject ));
	}

	void MoveComplete()
	{
		// In iTween's RotateBy, 1 is one full turn, and the loop type repeats that turn
		// continuously.
		iTween.RotateBy(gameObject, iTween.Hash( "y", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop ));
	}
	
	void FailStep()
	{
		iTween.MoveTo(gameObject, iTween.Hash( "position", pos, "oncomplete", "ResetPosComplete", "oncompletetarget", gameObject ));
	}

	void ResetPosComplete()
	{
		collider.enabled = true;
	}

	void Press()
	{
		pos = gameObject.transform.position;
		pressEffect.SetActive( true );
	}

	void Release()
	{
		pressEffect.SetActive( false );
	}
}

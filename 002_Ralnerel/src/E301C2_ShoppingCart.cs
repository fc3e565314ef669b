/*
 * Moves the cart with iTween and reports back to the controller. Move goes to a given point and
 * then sends ContainHitObject. MoveNextPosition goes to the next entry of nextMovePos and then
 * sends ActionStart.
 */
using UnityEngine;

public class E301C2_ShoppingCart : MonoBehaviour {

	public GameObject cart;
	public Transform[] nextMovePos;
	public GameObject controller;

	int curPosIndex;


	void MoveNextPosition()
	{
		// Once every position has been used, no move happens and no ActionStart follows.
		if(curPosIndex >= nextMovePos.Length)
			return;

		iTween.MoveTo(cart, iTween.Hash("position", nextMovePos[curPosIndex].position, "oncomplete", "MoveNextComplete", "oncompletetarget", gameObject));
		curPosIndex++;
	}

	void Move(Vector3 pos)
	{
		iTween.MoveTo(cart, iTween.Hash("position", pos, "oncomplete", "MoveComplete", "oncompletetarget", gameObject));
	}

	void MoveComplete()
	{
		controller.SendMessage("ContainHitObject", SendMessageOptions.DontRequireReceiver);
	}

	void MoveNextComplete()
	{
		controller.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
}

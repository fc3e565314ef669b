/*
 * Animates one item picked by touch. On success it sets its layer, flies to successAttachTransform
 * over one second, drops 0.3 and shrinks to 70%, then parents itself there and asks the controller
 * to move the cart. On failure it forwards ActionStart to core. The success steps are chained
 * through iTween oncomplete callbacks, so they run in that order.
 */
using UnityEngine;

public class E301C2_CheckItem : MonoBehaviour {

	public int index;
	public GameObject core;

	public Transform successAttachTransform;
	public GameObject controller;

	void SetSuccess()
	{
		// Layer 5 is applied to the item, its children and its grandchildren only; deeper objects
		// keep their layer.
		gameObject.layer = 5;
		foreach(Transform child in transform)
		{
			child.gameObject.layer = 5;

			if(child.childCount > 0)
			{
				foreach(Transform alphaChild in child)
				{
					alphaChild.gameObject.layer = 5;
				}
			}
		}
		iTween.MoveTo(gameObject, iTween.Hash("position", successAttachTransform.position, "time", 1.0f, "oncomplete", "MoveDown", "oncompletetarget", gameObject));
	}

	void MoveDown()
	{
		iTween.MoveBy(gameObject, iTween.Hash("y", -0.3f, "oncomplete", "MoveComplete", "oncompletetarget", gameObject));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", gameObject.transform.localScale * 0.7f, "time", 0.5f));
	}

	void MoveComplete()
	{
		// Reparenting makes the item follow the attach point, so it moves with whatever carries
		// that transform.
		gameObject.transform.parent = successAttachTransform;

		controller.SendMessage("MoveCart", SendMessageOptions.DontRequireReceiver);
	}

	void MoveScreenOut()
	{
		iTween.MoveBy(gameObject, iTween.Hash("z", -0.7f));
	}

	void SetFail()
	{
		core.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
}

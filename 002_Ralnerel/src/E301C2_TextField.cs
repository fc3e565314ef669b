/*
 * Shows the name of a room number in the label, using randomMag, and slides root to the down or up
 * transform with iTween. The controller sends MoveDown when a step starts and MoveUp when it
 * stops.
 */
using UnityEngine;

public class E301C2_TextField : MonoBehaviour {
	
	public E301C2_RandomItemIndex randomMag;
	public GameObject root;
	public UILabel textfield;
	
	public Transform moveUpTransform;
	public Transform moveDownTransform;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SetTextField(int index)
	{
		textfield.text = randomMag.GetThemeNameIndexOf(index);
	}

	void MoveDown()
	{
		iTween.MoveTo(root, iTween.Hash("position", moveDownTransform.position));
	}

	void MoveUp()
	{
		iTween.MoveTo(root, iTween.Hash("position", moveUpTransform.position));
	}
}

/*
 * Moves a draggable food item through its round trip. On a failed drop it tweens back to its
 * recorded base position. On success it slides to the dish center, twists, hands its id to the
 * dish, twists back, leaves toward an end point and then deactivates. Each step is chained through
 * iTween oncomplete callbacks aimed at this same object, so SuccessAction, OnDishRotate, SetFood,
 * GetOut and SetDeactive run in sequence without a controller driving them. The collider is
 * switched off during moves and switched back on only when the return to base finishes.
 */
using UnityEngine;

[System.Serializable]
public class Food_e109W1G1 : MonoBehaviour {
		
	public GameObject SaladDish;
	
	/// <summary>
	/// Filled by SetBasePosition. GotoBasePosition tweens back here, so it must be set before a
	/// failed drop or the item returns to the zero vector.
	/// </summary>
	public Vector3 basePosition;
	public float moveSpeed;
	
	public GameObject food;
	public Transform centerPosition;
	public Transform endPosition;
	
	/// <summary>
	/// Sent to the dish's SetFood handler, which uses it as an index into the dish's food array.
	/// </summary>
	public int id;
	
	void Start () {
	}
	
	void Update () {
		
	}
	
	public virtual void SetBasePosition()
	{
		basePosition = transform.position;
	}
	
	public virtual void GotoBasePosition()
	{
		SetCollider(false);
		// The oncomplete callback re-enables the collider only once the item has arrived.
		iTween.MoveTo(gameObject, iTween.Hash("position", basePosition, "time", moveSpeed, "oncomplete", "CompleteGotoBasePosition", "oncompletetarget", gameObject));
	}
	
	public virtual void CompleteGotoBasePosition()
	{
		SetCollider(true);
	}
	
	
	public virtual void SuccessAction()
	{
		GotoTargetPosition(centerPosition.position);
		// Both tweens start in the same frame. The move to center runs for half of moveSpeed,
		// while the 0.2 turn about y runs 0.3 seconds and its completion calls SetFood.
		OnDishRotate();
	}
	
	public virtual void GotoTargetPosition(Vector3 v)
	{
	
		SetCollider(false);
		iTween.MoveTo(gameObject, iTween.Hash("position", v, "time", moveSpeed*0.5f, "easeType", iTween.EaseType.linear));
	}
	
	public virtual void OnDishRotate()
	{
          	iTween.RotateBy(gameObject, iTween.Hash("y", 0.2f, "time", 0.3f, "easeType", iTween.EaseType.linear, "oncomplete", "SetFood", "oncompletetarget", gameObject));		
	}
	
	public virtual void SetFood()
	{
		// Hides the carried food model; the dish shows its own child chosen by id.
		food.SetActive(false);
		SaladDish.SendMessage("SetFood", id);
		
		GetOut();
	}
	
	public virtual void GetOut()
	{
		// Reverses the 0.2 turn from OnDishRotate while moving away. SetDeactive fires when the
		// one-second move ends.
		iTween.RotateBy(gameObject, iTween.Hash("y", -0.2f, "time", 0.3f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(gameObject, iTween.Hash("position", endPosition.position, "time", 1f, "easeType", iTween.EaseType.linear, "oncomplete", "SetDeactive", "oncompletetarget", gameObject));
	}
	
	public virtual void SetCollider(bool b)
	{
		// Checks for a sphere, then a box, then a mesh collider, and toggles only the first one
		// found. An object with none of these is left unchanged.
		if((SphereCollider)gameObject.GetComponent(typeof(SphereCollider)))
			((SphereCollider)gameObject.GetComponent(typeof(SphereCollider))).enabled = b;
		else
		if((BoxCollider)gameObject.GetComponent(typeof(BoxCollider)))
			((BoxCollider)gameObject.GetComponent(typeof(BoxCollider))).enabled = b;
		else
		if((MeshCollider)gameObject.GetComponent(typeof(MeshCollider)))
			((MeshCollider)gameObject.GetComponent(typeof(MeshCollider))).enabled = b;
	}
	
	public virtual int GetID()
	{
		return id;	
	}
	
	public virtual void SetDeactive()
	{
		gameObject.SetActive(false);	
	}
		//////////////////////////////////////////////////
	// 직접 작성 define //
	//////////////////////////////////////////////////

	public virtual void Main()
	{

	}

	//////////////////////////////////////////////////
}

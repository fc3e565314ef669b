/*
 * Handles the source item in the salad round. On success it slides to the dish center with its cap
 * hidden, plays its Animation and drop sound, and tells the dish its id right away. Five seconds
 * later it turns off its effect and moves to the end point. A failed drop tweens it back to
 * basePosition with its collider off until it arrives.
 */
using UnityEngine;

[System.Serializable]
public class Source_e109W1G1 : MonoBehaviour {
	
	public GameObject SaladDish;
	
	public Vector3 basePosition;
	public float moveSpeed;
	
	public Transform centerPosition;
	public Transform endPosition;
	
	public GameObject makeEffect;
	/// <summary>
	/// Hidden as soon as the item starts moving to the dish center.
	/// </summary>
	public GameObject cap;
	
	public int id;
		
	public GameObject dropSound;
		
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
		iTween.MoveTo(gameObject, iTween.Hash("position", basePosition, "time", moveSpeed, "oncomplete", "CompleteGotoBasePosition", "oncompletetarget", gameObject));
	}
	
	public virtual void CompleteGotoBasePosition()
	{
		SetCollider(true);
	}
	
	public virtual void SuccessAction()
	{
		GotoTargetPosition(centerPosition.position);
		// Runs alongside the move, so the animation and the dish update begin before the item
		// arrives.
		OnDishAnimation();
		
		dropSound.SetActive(true);
	}
	
	public virtual void GotoTargetPosition(Vector3 v)
	{
	
		SetCollider(false);
		cap.SetActive(false);
		
		iTween.MoveTo(gameObject, iTween.Hash("position", v, "time", moveSpeed*0.5f, "easeType", iTween.EaseType.linear));
	}
	
	public virtual void OnDishAnimation()
	{
          	((Animation)GetComponent(typeof(Animation))).animation.Play();
          	// The dish is updated immediately, not after the animation finishes.
          	SetFood();
	}
	
	public virtual void SetFood()
	{
		SaladDish.SendMessage("SetFood", id);
		
		// GetOut fires after a fixed five seconds, whatever the animation's length.
		Invoke("GetOut",5);
	}
	
	public virtual void GetOut()
	{
		makeEffect.SetActive(false);
		// The item stays active at endPosition. Its collider remains off from GotoTargetPosition.
		iTween.MoveTo(gameObject, iTween.Hash("position", endPosition.position, "time", 1f, "easeType", iTween.EaseType.linear));
	}
	
	public virtual void SetCollider(bool b)
	{
		// Toggles only the first collider found, checking sphere, then box, then mesh.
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
		//////////////////////////////////////////////////
	// 직접 작성 define //
	//////////////////////////////////////////////////

	public virtual void Main()
	{

	}

	//////////////////////////////////////////////////
}

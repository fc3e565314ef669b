/*
 * Drives one draggable item. It records its starting position and scale in Awake, and its trigger
 * callbacks track which zone it currently overlaps. The game manager reads that overlap through
 * GetIsCollision and GetCollisionObject when the item is released. The other public methods stop
 * any running tween and start scale or move tweens for pressed, unpressed, normal, pulsed and
 * returned states.
 */
using UnityEngine;

public class EP230_C3_Item : MonoBehaviour {

	private Vector3 vDefaultPosition;
	private Vector3 vDefaultScale;
	
	public bool isCollision	= false;
	public GameObject CollisionObj = null;

	private bool isComplete		= false;

	public float fStrongWaitTime = 0.5f;
	public float fMoveWaitTime = 0.5f;

	// Use this for initialization
	void Awake () {
		// Awake records the start state before any tween can change it, so every reset and scale
		// tween measures from these values.
		vDefaultPosition= this.transform.position;
		vDefaultScale = this.transform.localScale;
	}

	void Start () {
	}

	/// <summary>
	/// With true, the item is placed: it snaps back at once, turns a translucent black tint and
	/// loses its collider, so raycasts and the click methods skip it. With false, it tweens home.
	/// Both paths return fMoveWaitTime.
	/// </summary>
	public float GoDefaultPosition(bool isColl)
	{
		iTween.Stop (this.gameObject);
		if(isColl)
		{
			CollisionObj = null;
			this.isCollision = false;
			this.transform.position = vDefaultPosition;
			this.transform.localScale = vDefaultScale;

			this.renderer.material.SetColor("_Color", new Color(0f, 0f, 0f, 0.5f));

			this.collider.enabled = false;
		}
		else
		{
			iTween.MoveTo(this.gameObject, vDefaultPosition, fMoveWaitTime);
			iTween.ScaleTo(this.gameObject, iTween.Hash ("scale", vDefaultScale, "time", fStrongWaitTime * 0.5f));
		}

			return fMoveWaitTime;
	}

	public float ShowStrongItem ()
	{
		iTween.Stop (this.gameObject );
		// With the defaults, the item grows by 30% of its base scale over 0.25 seconds, then
		// returns to base over 0.5 seconds after a 0.25-second delay.
		iTween.ScaleAdd(this.gameObject, vDefaultScale * 0.3f, fStrongWaitTime*0.5f);
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", vDefaultScale, "time", 0.5f,"delay",fStrongWaitTime*0.5f));

		return fStrongWaitTime;
	}

	public void ClickItem() 
	{
		// A disabled collider marks an item that is already placed, so it keeps its look.
		if (this.collider.enabled) {
			iTween.Stop (this.gameObject);
			iTween.ScaleAdd(this.gameObject, vDefaultScale * 0.3f, fStrongWaitTime*0.5f);
		}
	}
	
	public void UnClickItem() 
	{
		if (this.collider.enabled) {
			iTween.Stop (this.gameObject);
			iTween.ScaleTo (this.gameObject, iTween.Hash ("scale", vDefaultScale * 0.8f, "time", fStrongWaitTime * 0.5f));
		}
	}

	public void NormalItem() 
	{
		if (this.collider.enabled) {
			iTween.Stop (this.gameObject);
			iTween.ScaleTo (this.gameObject, iTween.Hash ("scale", vDefaultScale, "time", fStrongWaitTime * 0.5f));
		}
	}

	
	public bool									GetIsCollision	()				{ return isCollision;}
	public GameObject							GetCollisionObject ()			{ return CollisionObj;}

	/// <summary>
	/// The most recently entered trigger becomes the recorded zone.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		CollisionObj = other.gameObject;
		isCollision = true;
	}

	void OnTriggerStay(Collider other) 
	{
		
		if(other.gameObject != null)
		{
			CollisionObj = other.gameObject;
			isCollision = true;
		}
		else
		{
			CollisionObj = null;
			isCollision = false;
		}
	}


	
	void OnTriggerExit(Collider other) 
	{
		// An exit clears the record only for the zone that is recorded, so leaving an older
		// overlap keeps the newer one.
		if(CollisionObj == other.gameObject)
		{
			CollisionObj = null;
			isCollision = false;
		}
	}


}

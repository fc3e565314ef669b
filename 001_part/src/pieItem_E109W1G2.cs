/*
 * Moves a pie item. A failed drop tweens it back to the basePosition transform. A success scales
 * it to targetScale, then shows every object in foodInThePie and deactivates itself. The scale
 * tween's oncomplete calls SetFood, which calls GetOut, so the reveal waits until the scaling
 * finishes.
 */
using UnityEngine;

[System.Serializable]
public class pieItem_E109W1G2 : MonoBehaviour {
		
	public GameObject pie;
	
	/// <summary>
	/// A Transform, so the return point follows wherever that object currently is.
	/// </summary>
	public Transform basePosition;
	public float moveSpeed;
	public Transform centerPosition;
	public Vector3 targetScale;
	
	public GameObject[] foodInThePie;
		
	public int id;
		
	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	
	public virtual void GotoBasePosition()
	{
		SetCollider(false);
		iTween.MoveTo(gameObject, iTween.Hash("position", basePosition.position, "time", moveSpeed, "oncomplete", "CompleteGotoBasePosition", "oncompletetarget", gameObject));
	}
	
	public virtual void CompleteGotoBasePosition()
	{
		SetCollider(true);
	}
	
	public virtual void SuccessAction()
	{
		GotoTargetPosition(centerPosition.position);
	}
	
	public virtual void GotoTargetPosition(Vector3 v)
	{
		SetCollider(false);
		// Scales over half of moveSpeed, so a moveSpeed of 1 gives 0.5 seconds, then calls SetFood
		// on this object.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", targetScale, "time", moveSpeed*0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "SetFood", "oncompletetarget", gameObject));
	}
	
	public virtual void SetFood()
	{
		foreach(GameObject ui in foodInThePie)
		{
			ui.SetActive(true);
		}
		
		GetOut();
	}
	
	public virtual void GetOut()
	{
		// Deactivation is the final step, so the collider switched off in GotoTargetPosition is
		// never switched back on.
		gameObject.SetActive(false);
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

/*
 * A draggable shape with a core child that holds its collider. CoreUp lifts the core when the
 * shape is touched, and CoreDown lowers it. GotoTargetPosition moves the shape onto a stack point,
 * GotoBasePosition tweens it home and re-enables the collider when the tween completes, and
 * DropObject snaps it home instantly. The collider stays off while the shape moves, so it cannot
 * be touched mid-tween.
 */
using UnityEngine;


[System.Serializable]
public class Object_235C3_01 : MonoBehaviour
{
	
	public Transform core; 
	public float moveSpeed;
	public float upValue; //核心抬高多少 
	public Transform baseTransform; 
	public ObjectType_235C301 type; 
	private Vector3 targetPoint; 

		
		
	/// <summary>
	/// Defaults only: values saved in the scene or prefab replace them when the component is
	/// loaded.
	/// </summary>
	public Object_235C3_01 ()
	{
		moveSpeed = 0.3f; 
		upValue = 0.35f; 
		type = ObjectType_235C301.circle; //預設為圓形
	}
	
	// Use this for initialization
	virtual public void Start ()
	{
	
	}
	
	// Update is called once per frame
	virtual public void Update ()
	{
	
	}
	
	virtual public void GotoBasePosition ()
	{
		// The collider comes back on only in CompleteGotoBasePosition, which iTween calls when the
		// move finishes.
		SetCollider(false);
		
		iTween.MoveTo(gameObject, iTween.Hash("position", baseTransform.position, 
										"time", moveSpeed, 
										"oncomplete", "CompleteGotoBasePosition",
										"oncompletetarget", gameObject
										));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", baseTransform.localScale, 
										"time", moveSpeed,
										"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// The Transform is kept by reference, so for FallenCylinder the change below rotates the
	/// shared base object itself. It sets the raw quaternion x component, not an Euler angle.
	/// </summary>
	virtual public void SetBasePosition (Transform t)
	{
		baseTransform = t; 
		if (type == ObjectType_235C301.FallenCylinder)
		{
			int tmpX = 0; 
			Quaternion basePot = baseTransform.rotation; //旋轉使用Quaternion計算
			basePot.x = tmpX; 
			baseTransform.rotation = basePot; 
		}
	}
	
	virtual public void CompleteGotoBasePosition ()
	{
		SetCollider(true);
	}
	
	virtual public void GotoTargetPosition (Vector3 v)
	{
		SetCollider(false); 
		// Lowers the lifted core before the move.
		CoreDown();
		// With the default moveSpeed of 0.3, the move and the turn take 0.03 s.
		iTween.MoveTo(gameObject, iTween.Hash("position", v, 
										"time", moveSpeed * 0.1f,
										"easeType", iTween.EaseType.linear
										));
		iTween.RotateTo(gameObject, iTween.Hash("y", 13f, 
										"time", moveSpeed * 0.1f,
										"easeType", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Turns the shape to (0, 270, 0) over 0.15 s.
	/// </summary>
	virtual public void Ready ()
	{
		iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 270, "z", 0, 
										"time", 0.15f,
										"easeType", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Snaps the shape straight back with no tween, which is why the collider can be enabled at
	/// once.
	/// </summary>
	virtual public void DropObject ()
	{
		//將 物件重置，回到原位
		transform.position = baseTransform.position; 
		transform.localRotation = baseTransform.localRotation; 
		SetCollider(true);
	}
	
	/// <summary>
	/// Cylinders lift along local z and all other types along local y; MoveBy moves relative to the
	/// current position, so each call lifts the core by another upValue.
	/// </summary>
	virtual public void CoreUp ()
	{
	//  CoreDown 需重置核心 
		
		switch (type)
		{
		case ObjectType_235C301.circle : 
			iTween.MoveBy(core.gameObject, iTween.Hash("y", upValue, "time" ,moveSpeed, "islocal", true));
			break; 
			
		case ObjectType_235C301.cylinder:
			iTween.MoveBy(core.gameObject, iTween.Hash("z", upValue, "time" ,moveSpeed, "islocal", true));
			break; 
			
		case ObjectType_235C301.cube : 
			iTween.MoveBy(core.gameObject, iTween.Hash("y", upValue, "time" ,moveSpeed, "islocal", true));
			break; 
			
		case ObjectType_235C301.FallenCylinder :
			iTween.MoveBy(core.gameObject, iTween.Hash("y", upValue, "time" ,moveSpeed, "islocal", true));
			break; 
		}
	}
	
	virtual public void CoreDown ()
	{	
		// Lowers along world y right away, so it cancels CoreUp exactly only when the core's lift
		// axis points along world y.
		Vector3 corePosition = core.transform.position; 
		corePosition.y -= upValue; 
		core.transform.position = corePosition; 
	}
	
	/// <summary>
	/// Only the first collider type found is toggled, checked in the order sphere, box, mesh; with
	/// none of these, nothing changes.
	/// </summary>
	virtual public void SetCollider (bool b)
	{
		if (core.gameObject.GetComponent(typeof(SphereCollider)))
			(core.gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider).enabled = b; 
		else if (core.gameObject.GetComponent(typeof(BoxCollider)))
			(core.gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = b; 
		else if (core.gameObject.GetComponent(typeof(MeshCollider)))
			(core.gameObject.GetComponent(typeof(MeshCollider)) as MeshCollider).enabled = b; 
		
	}
	
	
	virtual public void SetTargetPoint (Vector3 v)
	{
		targetPoint = v; 
	}
	
	virtual public Vector3 GetTargetPoint ()
	{
		return targetPoint; 
	}
	
	virtual public Transform GetBaseTransform ()
	{
		return baseTransform; 
	}
	
	virtual public void Main ()
	{
	}
}

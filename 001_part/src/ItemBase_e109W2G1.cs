/*
 * Base for grid and question cards: holds an ID and a base Transform, and moves the card with
 * iTween. The collider is off during the move and back on when it completes, so a moving card
 * cannot be tapped.
 */
using UnityEngine;

[System.Serializable]
public class ItemBase_e109W2G1 : MonoBehaviour
{
	public int id;
	public float moveSpeed;
	public Transform baseTransform;
	
	public virtual void  Start (){
		
	}

	public virtual void  Update (){
		
	}
	
	public virtual void  GotoBasePosition (){
		// The position is read at call time, so a later SetBasePosition changes the destination.
		GotoTargetPosition(baseTransform.position);
	}
	
	public virtual void  GotoTargetPosition ( Vector3  v   ){
		SetCollider(false);
		iTween.MoveTo(gameObject, iTween.Hash("position", v, "time", moveSpeed, "easeType", iTween.EaseType.easeInOutSine, "oncomplete", "CompleteGotoPosition", "oncompletetarget", gameObject));
	}
	
	public virtual void  CompleteGotoPosition (){
		SetCollider(true);
	}
	
	public virtual int  GetID (){
		return id;
	}
	
	public virtual Transform  GetBasePosition (){
		return baseTransform;
	}
	
	//기준 위치 설정
	public virtual void  SetBasePosition ( Transform  t   ){
		baseTransform = t;
	}
	
	public virtual void  SetCollider ( bool  b   ){
		// Only the first collider type found, in the order sphere, box, mesh, is toggled.
		if(gameObject.GetComponent(typeof(SphereCollider))) (gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider).enabled = b;
		else if(gameObject.GetComponent(typeof(BoxCollider))) (gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = b;
		else if(gameObject.GetComponent(typeof(MeshCollider))) (gameObject.GetComponent(typeof(MeshCollider)) as MeshCollider).enabled = b;
	}
}

/*
 * Vegetable that, on SuccessAction, moves to the center in half its move time and turns slightly.
 * When the turn ends it hides its food, sends its ID to the frying pan, shows two success foods,
 * then turns back and leaves for its end position. GotoBasePosition returns it with its collider
 * off until it arrives.
 */
using UnityEngine;

[System.Serializable]
public class Vegetable_e109W1G3 : MonoBehaviour
{
	public GameObject fryingpan;
	public Transform basePosition;
	public float moveSpeed;
	public GameObject food;
	public Transform centerPosition;
	public Transform endPosition;
	public int id;
	public GameObject[] successEnableFood;
	
	public virtual void  Start (){
		
	}

	public virtual void  Update (){
		
	}
	
	public virtual void  SetBasePosition (){
		
	}

	public virtual void  GotoBasePosition (){
		SetCollider(false);
		iTween.MoveTo(gameObject, iTween.Hash("position", basePosition.position, "time", moveSpeed, "oncomplete", "CompleteGotoBasePosition", "oncompletetarget", gameObject));
	}
	
	public virtual void  CompleteGotoBasePosition (){
		SetCollider(true);
	}
	
	public virtual void  SuccessAction (){
		GotoTargetPosition(centerPosition.position);
		// The turn and the move start together, and SetFood waits only for the 0.3-second turn.
		OnDishRotate();
	}
	
	public virtual void  GotoTargetPosition ( Vector3   v   ){
		SetCollider(false);
		iTween.MoveTo(gameObject, iTween.Hash("position", v, "time", moveSpeed * 0.5f, "easeType", iTween.EaseType.easeInOutSine));
	}
	
	public virtual void  OnDishRotate (){
		// iTween RotateBy counts in full turns, so 0.2 is 72 degrees about y. GetOut undoes it
		// with -0.2.
		iTween.RotateBy(gameObject, iTween.Hash("y", 0.2f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutSine, "oncomplete", "SetFood", "oncompletetarget", gameObject));
		
	}
	
	public virtual void  SetFood (){
		food.SetActive(false);
		fryingpan.SendMessage("SetFood", id);
		// Only the first two entries are shown, so successEnableFood needs at least two.
		successEnableFood[0].SetActive(true);
		successEnableFood[1].SetActive(true);
		GetOut();
	}
	
	public virtual void  GetOut (){
		iTween.RotateBy(gameObject, iTween.Hash("y", -0.2f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutSine));
		// This move takes a fixed one second, regardless of moveSpeed.
		iTween.MoveTo(gameObject, iTween.Hash("position", endPosition.position, "time", 1f, "easeType", iTween.EaseType.easeInOutSine));
	}
	
	public virtual void  SetCollider ( bool  b   ){
		if(gameObject.GetComponent(typeof(SphereCollider))) (gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider).enabled = b;
		else if(gameObject.GetComponent(typeof(BoxCollider))) (gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = b;
		else if(gameObject.GetComponent(typeof(MeshCollider))) (gameObject.GetComponent(typeof(MeshCollider)) as MeshCollider).enabled = b;
	}
	
	public virtual int  GetID (){
		return id;
	}

}

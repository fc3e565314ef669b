/*
 * Ingredient that, when clicked, moves to the center, plays its animation and sends its ID to the
 * frying pan. Six seconds later it leaves for its end position while the game controller is told
 * to advance to the next stage. GotoBasePosition brings it back with its collider off until it
 * arrives.
 */
using UnityEngine;

[System.Serializable]
public class Source_e109W1G3 : MonoBehaviour
{
	public GameObject gameController;
	public GameObject fryingpan;
	public Transform basePosition;
	public float moveSpeed;
	public Transform centerPosition;
	public Transform endPosition;
	public GameObject makeEffect;
	public GameObject touchEffect;

	public GameObject clickSound;
	public GameObject waitMessage;
	public int id;
	public GameObject dropSound;
	
	public virtual void  Start (){
		
	}

	public virtual void  Update (){
		
	}
	
	public virtual void  SetBasePosition (){
		
	}

	// 재료가 제자리에서 = 상태 -> 클릭 시 프라이팬 위로 가고 변화 -> 그 다음 프라이팬에서 멀어짐 
	public virtual void  GotoBasePosition (){
		// With the collider off, no click can reach OnMouseDown while it travels.
		SetCollider(false);
		iTween.MoveTo(gameObject, iTween.Hash("position", basePosition.position, "time", moveSpeed, "oncomplete", "CompleteGotoBasePosition", "oncompletetarget", gameObject));
	}
	
	public virtual void  CompleteGotoBasePosition (){
		SetCollider(true);
	}
	
	public virtual void  SuccessAction (){
		GotoTargetPosition(centerPosition.position);
		OnDishAnimation();
		dropSound.SetActive(true);
	}
	
	public virtual void  GotoTargetPosition ( Vector3   v   ){
		SetCollider(false);
		// No oncomplete is set, so the collider stays off after this move until GotoBasePosition
		// runs again.
		iTween.MoveTo(gameObject, iTween.Hash("position", v, "time", moveSpeed * 0.5f, "easeType", iTween.EaseType.easeInOutSine));
	}
	
	//고기 먹는 상태 애니
	public virtual void  OnDishAnimation (){
		(GetComponent("Animation") as Animation).animation.Play();
		SetFood();
		
	}
	
	public virtual void  SetFood (){
		fryingpan.SendMessage("SetFood", id);
		// Uses the same six seconds that OnMouseDown waits before NextStage.
		Invoke("GetOut", 6);
		
	}
	
	public virtual void  GetOut (){
		makeEffect.SetActive(false);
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
	
	public virtual void  OnMouseDown (){
		clickSound.SetActive(true);
		touchEffect.SetActive(false);
		SuccessAction();
		
		waitMessage.SetActive(false);
		// Both six-second timers start in the same frame, so leaving and the stage change happen
		// together.
		Invoke("SuccessSendMessage", 6f);
	}
	
	public virtual void  SuccessSendMessage (){
		gameController.SendMessage("NextStage");
	}

}

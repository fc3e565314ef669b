/*
 * Each physics step moves this object along z by the manager's _MOVE_SPEED while isMovingObject is
 * set. An object marked isEndDestroy is destroyed once its local z is no longer below zero. Start
 * looks up the object named "GameManager" and its manager component for the speed.
 */
using System;
using UnityEngine;

[Serializable()]
public class ep202C3_ConfigMoveObject : MonoBehaviour {
		
		private ep202C3_Game_Manager GameManager;
		public bool isMovingObject = false;
		public bool isEndDestroy;
	
	
	public virtual void Start () {
		
			isMovingObject	=	false;
			Get_GameManager();
		
		}
			
			
public virtual void Get_GameManager(){
	
			GameObject Manager		=	GameObject.Find("GameManager");
			GameManager						=	(ep202C3_Game_Manager)Manager.GetComponent("ep202C3_Game_Manager");
	
		}
	
	
	public virtual void FixedUpdate () {
		
		
		if(isMovingObject){
			
			Vector3 tempPos = transform.position;
			tempPos.z += GameManager._MOVE_SPEED;
			transform.position = tempPos;
			
		}
	
	/** 刪除範圍內物品優化 **/
	if(!(transform.localPosition.z < 0) && isEndDestroy)
	   Destroy (gameObject);
		
		
	}
	
	
	public virtual void Set_Enable_MovingObject() {
	
			isMovingObject	=	true;
		
	}
	
	public virtual void Set_isMovingObject(bool b) {
	
		isMovingObject	=	b;
	}
	
	public virtual bool Get_isMovingObject() {
		
		return isMovingObject;
		
	}	
}

/*
 * Grid slot holding the ID of the card placed there. GameController counts non-negative IDs as
 * filled.
 */
using UnityEngine;

[System.Serializable]
public class SlotPoint_e109W2G1 : MonoBehaviour
{

	public int myID;
	
	public virtual void  Start (){
		
	}

	public virtual void  Update (){

	}
	
	public virtual void  SetID ( int  i   ){
		myID = i;
	}
	
	public virtual int  GetID (){
		return myID;
	}

}

/*
 * Question card whose PlayDialog, sent by QuestionManager when a spin ends, shows its dialog.
 */
using UnityEngine;

[System.Serializable]
public class QuestionItem_e109W2G1 : ItemBase_e109W2G1
{

	public GameObject dialog;
	
	public virtual void  Start (){
		
	}
	
	public virtual void  Update (){
		
	}
	
	public virtual void  PlayDialog (){
		dialog.SetActive(true);
	}

}

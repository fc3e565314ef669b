/*
 * Grid card that, on SuccessAction, hides its guide hand and half a second later shows its star.
 * It can also pulse in scale while a completed line is shown. GameController reads its owner and
 * success flag, and uses the check flag as scratch while validating questions.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CellItem_e109W2G1 : ItemBase_e109W2G1
{
	
	public GameObject star;
	public Transform guideHand;
	
	public string owner;
	
	/// <summary>
	/// Only SuccessAction sets this, and nothing here clears it.
	/// </summary>
	private bool isSuccess = false;
	private bool check;

	public virtual void  Start (){
		
	}
	
	public virtual void  Update (){
		
	}
	
	public virtual System.Collections.IEnumerator SuccessAction (){
		isSuccess = true;
		if(guideHand != null) guideHand.gameObject.SetActive(false);
	    yield return new WaitForSeconds (0.5f);
		star.SetActive(true);
	}
	
	public virtual bool  GetSuccessBoolean (){
		return isSuccess;
	}
	
	public virtual void  SetCheckBoolean ( bool  b   ){
		check = b;
	}
	
	public virtual void  SetGuideHand ( Transform  t   ){
		guideHand = t;
	}
	
	public virtual bool  GetCheckBoolean (){
		return check;
	}
	
	public virtual string  GetOwner (){
		return owner;
	}

	public virtual void  UpDownScale (){
		// The random period of 0.25 to 0.3 seconds makes cards in one line pulse at slightly
		// different rates.
		float delayedTime = Random.Range(0.25f, 0.3f);
		iTween.ScaleBy(gameObject, iTween.Hash("amount", new Vector3(1.1f, 1.1f, 1.1f), "time", delayedTime, "looptype", "pingPong"));
	}
	
	public virtual void  UpDownScaleStop (){
		iTween.Stop(gameObject);
		// After SetIDAndPosition, the base transform is the slot's Transform, so the card takes
		// the slot's scale.
		gameObject.transform.localScale = baseTransform.localScale;
	}

}

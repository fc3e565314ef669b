/*
 * Drives one trash item's own movement once the GameContoller_e106W1 controller has picked it. On
 * a drop it is judged against its drop zone: a hit moves it along two path points and reports
 * RangeSuccess, and a miss sends it home and reports OriginalPointTrash. Twinkle messages pulse
 * its scale while it hovers over the zone, and a TimeCheck coroutine times the follow-up moves.
 */
using UnityEngine;
using System.Collections;

public class MoveTouch_trash : MonoBehaviour {
	public GameObject trash_item;
	public GameObject right_Range_Item;
	public GameObject[] fail_Range_Item;
	public Camera cam;
	public GameObject mainController;
	public GameObject[] successPathPosition;

	/// <summary>
	/// originalPosition and itemsOriginScale are captured in Start and used to send the item home
	/// and to undo twinkling.
	/// </summary>
	Vector3 originalPosition;
	public bool isTouchMove = false;

	bool bDelayMove=false;
	/// <summary>
	/// Once true, the item ignores ActionMoveTrash, StopTrashMove, RangeSuccessAndFail and
	/// OriginalPointBack.
	/// </summary>
	bool bRangeSuccess=false;
	bool bSelect=false;
	bool bFailDelay=false;

	Ray ray;
	RaycastHit hit;
	
	Plane objPlane;
	GameObject target; 
	float distance;
	GameObject hitObj;

	public float scaleValue;
	public float scaleTime;
	Vector3 itemsOriginScale;
	
	
	object[] parameters=new object[2];

	/// <summary>
	/// Pulses the item's scale by scaleValue every scaleTime seconds in ping-pong, but only while
	/// the item is active.
	/// </summary>
	public void TwinkleStart()
	{
		if(trash_item.activeSelf)
		{
			iTween.ScaleBy(trash_item,iTween.Hash("x",scaleValue,"y",scaleValue,"z",scaleValue,"Time",scaleTime,"LoopType","PingPong"));
		}
	}
	/// <summary>
	/// Stops the pulse and restores the scale captured in Start, so a half-finished pulse leaves no
	/// change.
	/// </summary>
	public void TwinkleStop()
	{
		if(trash_item.activeSelf)
		{
		iTween.Stop(trash_item);
		trash_item.transform.localScale=itemsOriginScale;
		}
	}
	void Start()
	{
		originalPosition=trash_item.transform.position;

		itemsOriginScale=trash_item.transform.localScale;

	}
	void Update()
	{
		if(!bSelect)
		{
			return;
		}

		if(!isTouchMove)
		{

			return;
		}
			
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray,out hit,100))
			{
				hitObj = hit.transform.gameObject;
				for(int i=0;i<4;i++)
				{
					if(hitObj.name==trash_item.name)
					{
				

						isTouchMove=true;
					}
				}
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			
		}



	
	}
	/// <summary>
	/// Sent by the controller's SelectTrash; it arms this item for dragging unless it has already
	/// landed.
	/// </summary>
	void ActionMoveTrash()
	{
		if(bRangeSuccess)
		{

			return;
		}
		isTouchMove=true;
		bSelect=true;
	}


	void StopTrashMove()
	{

		if(bRangeSuccess)
		{
			return;
		}
		if(!bSelect)
		{
			return;
		}
		bSelect=false;
		FailMoveOutBasket();

	}
	void ScaleBigAndSmall()
	{

	

	}
	/// <summary>
	/// Uses the same zone radius as the controller's MoveTouch: drop-zone depth minus 0.15. The two
	/// fail zones are also measured with the drop zone's depth, and every miss ends in
	/// OriginalPointBack.
	/// </summary>
	void RangeSuccessAndFail(GameObject target)
	{
		if(bRangeSuccess)
		{
			return;
		}
		if(Vector3.Distance(target.transform.position,right_Range_Item.transform.position)<=right_Range_Item.renderer.bounds.size.z-0.15f&&target.name==trash_item.name)
		{
			isTouchMove=false;
			bRangeSuccess=true;
			SuccessMoveBasket();
			
		}
		else{
			Debug.Log("range fail fail");
			if(Vector3.Distance(target.transform.position,fail_Range_Item[0].transform.position)<=right_Range_Item.renderer.bounds.size.z-0.15f&&target.name==trash_item.name||Vector3.Distance(target.transform.position,fail_Range_Item[1].transform.position)<=right_Range_Item.renderer.bounds.size.z-0.15f&&target.name==trash_item.name)
			{
				isTouchMove=false;
				
				Debug.Log("fail_Range_Item ffail_Range_Item");
				OriginalPointBack();
				
			}
			else if(!bRangeSuccess)
			{
				OriginalPointBack();
			}

			OriginalPointBack();
			
		}
	
	}
	/// <summary>
	/// Moves the item to the first path point over 1.2 s and tells the controller; TimeCheck moves
	/// it on to the second point 1 s later over 0.7 s.
	/// </summary>
	void SuccessMoveBasket()
	{

		isTouchMove=false;
		iTween.MoveTo(trash_item,successPathPosition[0].transform.position,1.2f);
		mainController.SendMessage("RangeSuccess",SendMessageOptions.DontRequireReceiver);
		bDelayMove=true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		
	}


	/// <summary>
	/// Only acts while the item is movable; it sends the item home over 2 s and reports RangeFail.
	/// </summary>
	void FailMoveOutBasket()
	{
		if(!isTouchMove)
		{
			return;
		}
		isTouchMove=false;
		iTween.MoveTo(trash_item,originalPosition,2);

		mainController.SendMessage("RangeFail",SendMessageOptions.DontRequireReceiver);
		
	}

	/// <summary>
	/// Sends the item home over 2 s and reports to the controller; bFailDelay makes it movable
	/// again 1 s later.
	/// </summary>
	void OriginalPointBack()
	{
		if(bRangeSuccess)
		{
			return;
		}
		isTouchMove=false;
		iTween.MoveTo(trash_item,originalPosition,2);
		mainController.SendMessage("OriginalPointTrash",SendMessageOptions.DontRequireReceiver);
		bFailDelay=true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		
	}

	IEnumerator TimeCheck()
	{
		for(;;)
		{
			if(bDelayMove)
			{
				bDelayMove=false;
				yield return new WaitForSeconds(1);
				iTween.MoveTo(trash_item,successPathPosition[1].transform.position,0.7f);
				
			}
			else if(bFailDelay)
			{
				bFailDelay=false;
				yield return new WaitForSeconds(1);
				isTouchMove=true;
			}
			yield return null;
		}
	}
}

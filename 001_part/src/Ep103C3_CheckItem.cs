/*
 * Reports success or failure of a touch or drag through SuccessStep and FailStep, checked every
 * frame unless bStopProcess is set. In single mode the hit must be myGameObject, and when
 * miniGameItemScript uses order mode, its CheckOrderMode picks success or failure. In multi mode
 * each item in checkCollisionItems is hidden on its first hit, and success comes once all are
 * hidden.
 */
using UnityEngine;

[System.Serializable]
public class Ep103C3_CheckItem : CbCheckItemBase {
	
	public Camera cam;//-- 캠
	public bool bMultiMode;
	public GameObject[] checkCollisionItems;
	
	private int count_CheckItem;
	private Ray 	ray;
	private RaycastHit hit;
	private Transform camTransform;
	
	public override void Awake ()
	{
		base.Awake();
		
		if (!cam)
			cam = Camera.main;
		if (!cam)
			Debug.LogError("Can't find camera tagged MainCamera");
		else
			camTransform = cam.transform; //-- Initialize camTransform!!
	}
	public override void ResetData()
	{
		base.ResetData();
		count_CheckItem = 0;
		
		for(int i=0; i<checkCollisionItems.Length; i++)
			checkCollisionItems[i].SetActive(true);	
	}
	public override void Update ()
	{
		if(bStopProcess == true) return;
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
		{		
			if(Input.touchCount > 0)
			{	
				// Began or Moved means sweeping a finger across items counts, not only tapping
				// them.
				if(Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)
				{ 		
					ray = cam.ScreenPointToRay(Input.touches[0].position);
					if (Physics.Raycast(ray, out hit, 100))
					{   
						if(Time.timeScale == 0) return;
						
						CheckProcess(hit);
					}
				}	
			}
		}
		else
		{		
			if (Input.GetMouseButton(0))
			{
				ray = cam.ScreenPointToRay(Input.mousePosition);
				
				// Only the mouse path requires the CollisionBox tag; touch hits are not filtered
				// by tag.
				if (Physics.Raycast(ray, out hit, 100)&& hit.transform.gameObject.tag == "CollisionBox")
				{
					if(Time.timeScale == 0) return;
					CheckProcess(hit);						
				}
			}
  		}
	}
	
	public override void CheckProcess(RaycastHit hit)
	{
		if(bMultiMode == false)
		{
			if(hit.transform.gameObject == myGameObject)
			{
				// With miniGameItemScript null, a hit on this object reports neither success nor
				// failure.
				if(miniGameItemScript != null)
				{
					if(miniGameItemScript.bOrderMode == true)
		            {
		                if(miniGameItemScript.CheckOrderMode(myGameObject) == true)
		                    SuccessStep();
		                else
		                    FailStep();
		            }
		            else
		                SuccessStep();
	            }
			}
		}
		else
		{
			for(int i=0; i<checkCollisionItems.Length; i++)			
			{
				// Hiding an item on its first hit makes the activeSelf test count it only once.
				if(checkCollisionItems[i].activeSelf == true && hit.transform.gameObject == checkCollisionItems[i])			
				{
					checkCollisionItems[i].SetActive(false);
					count_CheckItem++;
				}			
			}
			
			// Example: four items succeed when the fourth is hidden; an empty array makes any
			// multi-mode hit a success.
			if(count_CheckItem == checkCollisionItems.Length)
				SuccessStep();
		}
	}
	
	public override void SuccessStep()
	{
		base.SuccessStep();
		myGameObject.SetActive(false);
	}
	
	public override void FailStep()
	{
		base.FailStep();
	}
}

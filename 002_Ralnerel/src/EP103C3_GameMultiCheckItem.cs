/*
 * Uses the same swipe raycast as the single check item, but boxes carrying
 * Ep103C3_SubCheckItemIndex also count toward their group. When a group reaches its entry in
 * checkItemCount, that group's successActionItem plays. Every hit adds to a total, and reaching
 * checkItem.Length sends SetSuccessStep to controller and deactivates this object.
 */
using UnityEngine;

public class Ep103C3_GameMultiCheckItem : MonoBehaviour 
{
	public Camera cam;
	public GameObject[] checkItem;
	/// <summary>
	/// Hits each group needs, indexed by the SubCheckItemIndex value; curSuccessStep has length 3,
	/// so indexes must be 0 to 2.
	/// </summary>
	public int[] checkItemCount = { 2, 3, 2 };
	public GameObject[] successActionItem;
	public GameObject controller;

	private GameObject hitObj;
    private int curTotalSuccessCount = 0;

    private int[] curSuccessStep = new int[3];
    private int selectIndex;
    
    private bool bActionStart = false;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(bActionStart == false)
		{
			return;
		}
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(Input.touchCount-1).phase == TouchPhase.Moved)
			{
				CheckProcess();
			}
		}	
	}
	
	void CheckProcess()
	{
		if(isItemClicked())
		{	
			controller.SendMessage("TimerReset",SendMessageOptions.DontRequireReceiver);
			
			if(hitObj.GetComponent<Ep103C3_SubCheckItemIndex>() != null)
			{
				selectIndex = hitObj.GetComponent<Ep103C3_SubCheckItemIndex>().index;
				curSuccessStep[selectIndex]++;
				
				// Equality makes each group's success fire once, e.g. group 1 with count 3 fires
				// on its third hit only.
				if(curSuccessStep[selectIndex] == checkItemCount[selectIndex])
				{
					successActionItem[selectIndex].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				}
			}			
			
		    // Hits on boxes without an index component still add to the total.
		    curTotalSuccessCount++;
		    
		    if(curTotalSuccessCount == checkItem.Length)
		    {
		    	controller.SendMessage("SetSuccessStep",SendMessageOptions.DontRequireReceiver);
		    	// Deactivating stops Update, so no more touches are counted.
		    	gameObject.SetActive(false);
		    }
		}	
	}
	
	bool isItemClicked()
	{
        Ray touchRay = cam.ScreenPointToRay(Input.GetTouch(Input.touchCount - 1).position);
        RaycastHit hit;

        bool isCollideTest = Physics.Raycast(touchRay, out hit, 10000.0f);

        if (isCollideTest == true)
        {
            if (hit.transform.tag == "CollisionBox")
            {
                hitObj = hit.transform.gameObject;
                hitObj.collider.enabled = false;

                return true;
            }
        }

		return false;
	}
	void ActionStart()
	{
		bActionStart = true;
	}
	void AcitonStop()
	{
		bActionStart = false;
	}
}

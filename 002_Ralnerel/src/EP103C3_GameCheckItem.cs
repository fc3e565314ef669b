/*
 * While ActionStart has enabled it, each frame in which the newest touch is moving casts a ray
 * from cam through that touch. A hit on a "CollisionBox"-tagged collider disables that collider,
 * so each box counts once, and sends TimerReset to controller. Once the count equals
 * checkItem.Length, controller receives SetSuccessStep.
 */
using UnityEngine;

public class Ep103C3_GameCheckItem : MonoBehaviour 
{
	public Camera cam;
	public GameObject[] checkItem;
	public GameObject controller;

	private bool bActionStart = false;
    private GameObject hitObj;

	private int curSuccessCount = 0;
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (bActionStart == false)
        {
            return;
        }

        if (Input.touchCount > 0)
        {
            // Only the last touch, and only while it moves, is tested, so the player swipes across
            // the boxes rather than tapping.
            if (Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Moved)
            {
                CheckProcess();
            }
        }
	}
	
	void CheckProcess()
	{
		if (isItemClicked())
		{
		    curSuccessCount++;
		    
		    controller.SendMessage("TimerReset",SendMessageOptions.DontRequireReceiver);
		    
		    if(curSuccessCount == checkItem.Length)
		    {
		    	controller.SendMessage("SetSuccessStep",SendMessageOptions.DontRequireReceiver);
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
                // Without this, holding a swipe over one box would count it every frame.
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
	void ActionStop()
	{
		bActionStart = false;
	}
	
}

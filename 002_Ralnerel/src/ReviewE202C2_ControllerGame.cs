/*
 * Runs a press-and-drag-down puzzle on one randomly chosen item. Start picks the index and
 * triggers startActionItem for it. ActionStart enables input and arms a timer; each time
 * waitDelayTime passes without a press, the timer shows the item's guide effect and triggers
 * waitActionItem. Pressing the chosen item stops the timer, and releasing it rearms the timer.
 * Dragging downward lowers the item and raises the door, and reaching successLimitPositionY
 * disables input and triggers successAcionItem.
 */
using UnityEngine;
public class ReviewE202C2_ControllerGame : MonoBehaviour
{
	public Camera cam;
	public GameObject[] checkItem;
	public GameObject startActionItem;
	public GameObject successAcionItem;
	public GameObject waitActionItem;
	
	public float waitDelayTime;
	
	public GameObject door;
	
	public GameObject[] guideEffect;
	
	public float successLimitPositionY;
	
	
	GameObject hitObj;
	float curMousePosY;
	float preMousePosY;
	float limitTime;
	
	int selectIndex;
	
	public float sensitivity = 10.0f;
	
	bool bTouchEnable;
	bool bMousePress;
	bool bTimerStart;
	
	Vector3 originPos;
	
	// Use this for initialization
	void Start ()
	{
        // The int overload excludes the upper bound, so the index fits checkItem; guideEffect is
        // indexed the same way.
        selectIndex = Random.Range(0, checkItem.Length);		
		
		startActionItem.SendMessage("SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver);
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(bTouchEnable == false)
		{			
			return;
		}
		
		if(bTimerStart)
		{
			limitTime -= Time.deltaTime;		
			
			if(limitTime<0.0f)
			{
				guideEffect[selectIndex].SetActive(true);
				
				waitActionItem.SendMessage("SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver);
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				
				TimerReset();
			}	
		}
				
		if(Input.GetMouseButtonDown(0) && isItemPress())
		{
			bMousePress = true;				
			curMousePosY = Input.mousePosition.y;
			originPos = hitObj.transform.position;
			
			guideEffect[selectIndex].SetActive(false);
			TimerStop();
		}
		else if(Input.GetMouseButtonUp(0) && bMousePress)
		{			
			bMousePress = false;
			TimerStart();
		}
		
		if(bMousePress)
		{			
			preMousePosY = curMousePosY;				
			curMousePosY = Input.mousePosition.y;					
			
			Vector3 targetPos = hitObj.transform.position;			
			
			// Upward movement is skipped, so the item only goes down.
			if(curMousePosY-preMousePosY>0.0f)
			{
				return;
			}
			
			// With sensitivity 10, a 20-pixel downward move lowers the item by 2 units.
			targetPos.y += (curMousePosY-preMousePosY)/sensitivity;			
			
			if(targetPos.y <= successLimitPositionY)
			{
				bTouchEnable = false;
				targetPos.y = successLimitPositionY;
				
				successAcionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}			
			
			hitObj.transform.position = targetPos;
			
			// The delta is negative here, so the door rises by three times the item's drop, which
			// is 6 units in that example.
			door.transform.position = new Vector3(door.transform.position.x, door.transform.position.y-(((curMousePosY-preMousePosY)/sensitivity)*3), door.transform.position.z);
		}
	}
	
	void ActionStart()
	{
		bTouchEnable = true;
				
		TimerStart();
	}
	
	bool isItemPress()
	{
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 1000.0f))
		{
			if(checkItem[selectIndex] == hit.transform.gameObject)
			{
				hitObj = hit.transform.gameObject;				
				return true;
			}
		}
		
		return false;
	}
	
	void TimerStart()
	{
		bTimerStart = true;
		TimerReset();
	}
	
	void TimerStop()
	{
		bTimerStart = false;		
	}
	
	void TimerReset()
	{
		limitTime = waitDelayTime;		
	}
}

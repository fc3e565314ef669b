/*
 * Runs a find-the-items game. A click on a collider tagged CollisionBox is held as the camera
 * target, and SetTargetCamera later matches it by name against the interaction and answer objects,
 * steering the camera and firing their action items. Clicking anything else starts an idle timer,
 * and when it runs out, waitActionItem is told to act on a random answer index not yet found.
 * Found answers are tracked in findCount and findItemIndex, and finding all of them stops the
 * timer, blocks further input and starts the ending item.
 */
using UnityEngine;
 
[System.Serializable]
 
public class e205w1_IspyGameController : MonoBehaviour
{  
	public NavMeshAgent agent;
    public GameObject actionItem_MoveCam;
    public GameObject[] actionItem_FindItem;
    public GameObject[] actionItem_FindInteractionItem;
    public GameObject actionItem_Ending;
	
    public GameObject waitActionItem;
    public float   waitDelayTime;  
     
    public GameObject[] interactionItems;
	public GameObject[] answerItems;
    public GameObject temp_CamPos;
	
	bool bItemEnd = false;
	bool bMoveCam;   
	GameObject targetObject;
	int findCount = 0;
	/// <summary>
	/// One flag per answer slot, 0 until found and then 1. Start sizes it to 4, matching answer
	/// indices 0 to 3.
	/// </summary>
	int[] findItemIndex;
	
	float limitTime;
	bool bTimerStart = false;
 
 	public void Start()
	{
		findItemIndex = new int[4];
		findCount = 0;
	}
	
	public void Update()
	{
		if(bItemEnd) return;
		
		if(Input.GetMouseButtonDown(0))
		{
	        Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);  
	        RaycastHit hit = new RaycastHit();  
	        if (Physics.Raycast (ray, out hit))
	        {    
				if(Time.timeScale == 0) return;
				
				// 클릭된 것이 컬리젼박스라면 중지
				if(hit.transform.gameObject.tag == "CollisionBox")
				{ 
					bMoveCam = true;
					targetObject = hit.transform.gameObject;
					
					TimerStop();
				}
				else
				{
					if(!bTimerStart) TimerStart();
					bMoveCam = false;
					targetObject = null;
				} 
			} 
		}
		
		if(bTimerStart)
		{
			limitTime -= Time.deltaTime;
			// On expiry the countdown restarts at waitDelayTime, so the wait action repeats every
			// waitDelayTime seconds until a CollisionBox click stops the timer.
			if(limitTime < 0)
			{
				TimerReset();
				
				waitActionItem.SendMessage("SetIndex", GetRandomIndex(), SendMessageOptions.DontRequireReceiver);
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public int GetRandomIndex()
	{
		int index = 0;
		while(true)
		{
			// Random.Range with ints excludes the upper bound, so indices 0 to 3 are drawn until
			// one still marked 0 comes up.
			index = Random.Range(0,findItemIndex.Length);
			if(findItemIndex[index] == 0) break;
		} 
		
		return index;
	}
	 
	public void SetTargetCamera()
	{
		// Acts once per CollisionBox click, because the flag set in Update is cleared here.
		if(bMoveCam)
		{
			bMoveCam = false;
			if(targetObject != null)
			{
				//카메라 대상 지정
				actionItem_MoveCam.SendMessage("SetTarget", targetObject, SendMessageOptions.DontRequireReceiver);
				 
				int i = 0;
				//모델을 클릭했다면 
				foreach(GameObject item in interactionItems)
				{ 
					if(targetObject.name == item.name)
					{    
						actionItem_FindInteractionItem[i].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						
						// The camera point depends on which interaction object matched. For index
						// 0 it sits 2.5 back and 1 up, so an object at (2,0,0) gives (2,1,-2.5);
						// index 1 uses 0.7 up instead. This later SetTarget replaces the one sent
						// with the object itself.
						if(i == 0)  
						{  
							temp_CamPos.transform.position = targetObject.transform.position;
					    	temp_CamPos.transform.position += new Vector3(0f, 0f, -2.5f);
					    	temp_CamPos.transform.position += new Vector3(0f, 1f, 0f);
							
							actionItem_MoveCam.SendMessage("SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver);
						}
						else if(i == 1)  
						{   
							temp_CamPos.transform.position = targetObject.transform.position;
					    	temp_CamPos.transform.position += new Vector3(0f, 0f, -2.5f);
					    	temp_CamPos.transform.position += new Vector3(0f, 0.7f, 0f);
							
							actionItem_MoveCam.SendMessage("SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver);
						}
						break;
					}
					i++;
				}

				i = 0;
				foreach(GameObject item in answerItems)
				{
					//생일카드를 클릭했다면 
					if(targetObject.name == item.name)
					{   
						Debug.Log ("target id : "+i);
						
						temp_CamPos.transform.position = targetObject.transform.position; 
						// Answer 1 gets a farther view (1.5 up, 5 back) and answer 3 a small left
						// shift. The rest sit 0.7 up and 2.5 back.
						if(i == 1)
						{
					    	temp_CamPos.transform.position += new Vector3(0f, 1.5f, 0f);
					    	temp_CamPos.transform.position += new Vector3(0f, 0f, -5f);
						}
						else if(i == 3)
						{
					    	temp_CamPos.transform.position += new Vector3(-0.2f, 0f, 0f);
					    	temp_CamPos.transform.position += new Vector3(0f, 0.5f, 0f);
				    		temp_CamPos.transform.position += new Vector3(0f, 0f, -2.5f);
						}
						else
						{
							temp_CamPos.transform.position += new Vector3(0f, 0.7f, 0f);
					    	temp_CamPos.transform.position += new Vector3(0f, 0f, -2.5f);
						}
			    		
						actionItem_MoveCam.SendMessage("SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver);
						
						findCount ++;
						actionItem_FindItem[i].SendMessage("SetIndex", i, SendMessageOptions.DontRequireReceiver);
						actionItem_FindItem[i].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						actionItem_FindItem[i].SendMessage("SetObject", answerItems[i], SendMessageOptions.DontRequireReceiver);
						// Disabling the collider stops the same answer from being hit and counted
						// again, and marking findItemIndex removes it from the random index pool.
						answerItems[i].collider.enabled = false;
						findItemIndex[i] = 1;
						break;
					}
					
					i++;
				}
				
				// bItemEnd also makes Update return at once, so no further clicks or timer ticks
				// are handled.
				if(!bItemEnd && findCount == answerItems.Length)
				{
					TimerStop();
					
					bItemEnd = true;
					actionItem_Ending.SetActive(true);
					actionItem_Ending.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}

				//클릭된 아이템 동작을 보여준다.
				actionItem_MoveCam.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	///////////// Timer ////////////
	public void TimerStart()
	{
		bTimerStart = true;
		
		TimerReset();
	}
	public void TimerStop()
	{
		bTimerStart = false;
	}
	public void TimerReset()
	{
		limitTime = waitDelayTime;
	}
  
 	public void Main(){}
}

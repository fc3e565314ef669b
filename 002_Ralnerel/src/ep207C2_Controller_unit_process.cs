/*
 * Once PRITEVIO enters this trigger, a tap or click that hits one of checkItem picks a crossing.
 * If that crossing's sign is green with no actor inside and no crossing is under way, its
 * crosswalk flag is set for 2.5 seconds and the matching success item starts; otherwise the fail
 * item starts. Entering also starts startActionItem and passes index to the controller's SetState.
 * After a correct pick, taps are ignored until the trigger is entered again.
 */
using UnityEngine;
using System.Collections;

public class ep207C2_Controller_unit_process : MonoBehaviour {

	public GameObject Pritevio;
	public GameObject startActionItem;
	public GameObject[] successActionItem;
	public GameObject failActionItem;
	public GameObject[] checkItem;
	public ActorBase Boots;
	public Camera cam;

  Ray ray;
    RaycastHit hit;
    bool bCheckStart;
	
	public GameObject controller;
	
	public int index;
	
	int selectIndex;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(bCheckStart == false)
		{
			return;
		}
		
		
		
		if(Application.platform == RuntimePlatform.Android || 
			Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(Input.touchCount > 0)
			{
			// Mobile builds act when the first touch ends or is cancelled, and other builds act on
			// left mouse release. While the game is paused (timeScale 0) the hit is ignored.
			if(Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
			{
				
				ray = cam.ScreenPointToRay(Input.touches[0].position);
		        if (Physics.Raycast(ray, out hit, 100)) 
				{
						
						if(Time.timeScale == 0)
				        {
				            return;
				        }
						
						CheckProcess(hit);
		
					
		        }
				
				
				
				
			}
			}
			
			
		}
		else
		{
			if(Input.GetMouseButtonUp(0))
			{
				
			    ray = cam.ScreenPointToRay(Input.mousePosition);
			    if (Physics.Raycast(ray, out hit, 100)) {
						
						if(Time.timeScale == 0)
			            {
			                return;
			            }
						CheckProcess(hit);
		
					
		        }
			}
			
		
		}
		
		
		        
	}
	
	
	void CheckProcess(RaycastHit hit)
	{
		for(int i=0;i<checkItem.Length;i++)
		{
			if(checkItem[i] == hit.transform.gameObject)
			{
				
				CheckCorrect(i);
				return;
			}
		}
	}
	
	void CheckCorrect(int index)
	{
		bool state = checkItem[index].transform.GetComponent<ep207C2_Controller_sign>().GetSignState();
		bool bCross = checkItem[index].transform.GetComponent<ep207C2_Controller_sign>().GetCrossWalkState();
		
		
		if(state && !bCross)
		{
			
			 
			bCheckStart = false;
			
			checkItem[index].transform.GetComponent<ep207C2_Controller_sign>().SetCrossWalkState(true);
			successActionItem[index].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			
			// Saved so that TimeCheck clears the flag on the sign that was set; restarting the
			// coroutine drops any earlier reset still pending.
			selectIndex = index;
			
			StopCoroutine("TimeCheck");
			
			StartCoroutine("TimeCheck");
		}
		else
		{
		// A tap during an active crossing starts neither the success item nor the fail item.
		if(!bCross)
		{
		failActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
		}
	}
	
	IEnumerator TimeCheck()
	{
		yield return new WaitForSeconds(2.5f);
		checkItem[selectIndex].transform.GetComponent<ep207C2_Controller_sign>().SetCrossWalkState(false);
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Matched by object name, so the actor must be named exactly "PRITEVIO".
		if(other.gameObject.name == "PRITEVIO")
		{
		bCheckStart = true;
		startActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		controller.SendMessage("SetState",index,SendMessageOptions.DontRequireReceiver);
		}
	}
	
}

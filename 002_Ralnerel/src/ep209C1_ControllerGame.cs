/*
 * Runs a tracing game in which the player drags across the objects in checkItem in order while the
 * camera paints. Start fires startActionItem and, after one yield, sends the base texture, the
 * paint plane and a reset to the camera; ActionStart turns on input. Each mark reached advances
 * index, enables the next collider, fires the success item and passes the new index to guide.
 * Passing the last mark ends play and fires endActionItem. An idle timer fires waitActionItem
 * every waitDelayTime seconds without progress.
 */
using UnityEngine;
using System.Collections;

public class ep209C1_ControllerGame : MonoBehaviour {
	
	public Texture2D baseTex;
	public GameObject paintPlane;
	public GameObject startActionItem;
	
	public GameObject[] checkItem;
	public Camera cam;
	
	Ray ray;
	RaycastHit hit;
	
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public float waitDelayTime;
	public GameObject guide;
	
	int index;
	float limitTime;
	
	bool bFailAction;
	
	bool bDragStart;
	bool bActionStart;
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	void Init()
	{
		limitTime = waitDelayTime;
		startActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		StartCoroutine("TimeCheck");
	}
	
	IEnumerator TimeCheck()
	{
		yield return new WaitForSeconds(0);
		
		if(baseTex)
		{
			cam.SendMessage("SetBaseTexture",baseTex,SendMessageOptions.DontRequireReceiver);
		}
		
		if(paintPlane)
		{
			cam.SendMessage("SetPaintPlane",paintPlane,SendMessageOptions.DontRequireReceiver);
		}
		
		cam.SendMessage("ResetData",SendMessageOptions.DontRequireReceiver);
	}
	
	void ActionStart()
	{
			
		bActionStart = true;
		
		checkItem[Mathf.Min(index,checkItem.Length-1)].collider.enabled = true;
		checkItem[Mathf.Min(index+1,checkItem.Length-1)].collider.enabled = true;
		
			
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!bActionStart)
		{
			return;
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			if(index > 0) checkItem[index-1].collider.enabled = true;
			// The previous mark's collider is switched on only for this test, so a drag may start
			// on the mark just passed as well as on the current one.
			bool onMark = CheckItem(index) || (index > 0 && CheckItem(index-1));
			if(index > 0) checkItem[index-1].collider.enabled = false;
			if(onMark)
			{
				bDragStart = true;
				cam.SendMessage("PaintStart",SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				failActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			}
		}
		else 
		{
			if(!bDragStart)
			{
				
			}
			else 
			{
				if(Input.GetMouseButton(0))
				{
					// Reaching a mark is checked only from the frame after the press, while the
					// button stays held.
					if(CheckItem(index))
					{
						bFailAction = false;
						
						index++;
						
						if(index > 0)
						{
							checkItem[index - 1].collider.enabled = false;
						}
						
						if(index < checkItem.Length)
						{
							Debug.Log("success");
							limitTime = waitDelayTime;
							checkItem[index].collider.enabled = true;
							successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
							guide.SendMessage("SetIndex",index,SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							bActionStart = false;
							endActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
							guide.SendMessage("SetIndex",index,SendMessageOptions.DontRequireReceiver);
							return;
						}
						
						
					}
				}
				else if(Input.GetMouseButtonUp(0))
				{
					bDragStart = false;
					
					bFailAction = false;
					cam.SendMessage("PaintStop",SendMessageOptions.DontRequireReceiver);
				}
			
			}
			
		}
		
		// Example: with waitDelayTime 5, the wait item fires after 5 seconds without reaching a
		// mark and then every 5 seconds; reaching a mark restarts the countdown.
		limitTime -= Time.deltaTime;
		
		if(limitTime < 0)
		{
			limitTime = waitDelayTime;
			waitActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
		
		
		
	}
	
	bool CheckItem(int _index)
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit, 1000)) {

				// Only the nearest hit is compared, so any enabled collider in front of the mark
				// hides it.
				if(Time.timeScale == 0)
				{
					return false;
				}
				
				if(hit.transform.gameObject == checkItem[_index])
				{
					return true;
				}
		}
		
		return false;
	}
	
}

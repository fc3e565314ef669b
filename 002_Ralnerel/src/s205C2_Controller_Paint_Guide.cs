/*
 * Handles a guided first color pick: taps raycast against the entries in checkItem. The first hit
 * sends its index to painter and paintColorManager, plays SuccessActionItem, enlarges that entry
 * by 10% and resets the others to 3.5. It also sets bPaintStart, which blocks all further input
 * here.
 */
using UnityEngine;

public class s205C2_Controller_Paint_Guide : MonoBehaviour 
{
	public Camera cam;
	public GameObject[] checkItem;
	public GameObject[] brushColorItem;
	public GameObject painter;
	public GameObject paintColorManager;
	public GameObject startActionItem;
	public GameObject SuccessActionItem;
	public GameObject endActionItem;
	
	private bool bPaintStart;
	
	private bool bCheckStart;
	
	
	private Ray ray;
	private RaycastHit hit;
	 
	void Start ()
	{
	}
	
	void Update ()
	{
		// After one pick, Update returns at once; nothing here clears the flag again.
		if(bPaintStart == true) return;
		
		if(Application.platform == RuntimePlatform.Android || Application.platform ==RuntimePlatform.IPhonePlayer)
		{
			if(Input.touchCount >0)
			{
				// Only the start of a touch counts, so a drag does not pick twice.
				if(Input.touches[0].phase ==TouchPhase.Began)
				{
					ray = cam.ScreenPointToRay(Input.touches[0].position);
					if (Physics.Raycast (ray, out hit, 100)) 
					{
						if (Time.timeScale == 0f) return;
						
						CheckProcess(hit);
					}	
				}
			}
		}
		else//pc버전
		{
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 1000)) 
			{
				if (Time.timeScale == 0f) return;
				
				CheckProcess(hit);
			}	
		}
		}
	}
	
	void CheckProcess(RaycastHit hit)
	{
		
		// The loop runs to the end after a match so every other entry is reset.
		for(int i =0; i <checkItem.Length; i++)
		{	
			if(checkItem[i]== hit.transform.gameObject)
			{
				bPaintStart =true;
				
				painter.SendMessage("SetPaintColor", i, SendMessageOptions.DontRequireReceiver);
				
				SuccessActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				checkItem[i].transform.localScale *= 1.1f;
				
				paintColorManager.SendMessage("SetIndex", i, SendMessageOptions.DontRequireReceiver);
				paintColorManager.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				
				
			}
				
			else//else로 덮어 씌움
			{
				checkItem[i].transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);
			}
		}
			
	}
	
	/// <summary>
	/// Only plays the start action; input is already open because bPaintStart starts false.
	/// </summary>
	void ActionStart()
	{
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
}

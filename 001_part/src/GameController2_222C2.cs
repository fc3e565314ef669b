/*
 * Runs the line-drawing round. While touchEnable is set, Update reads mouse input, moves
 * followObject to the pointer during a drag, and on release resets the line by message; it shows a
 * random fail dialog if isSuccess is false. DrawLineProcess_222C2 reports progress through
 * ReSetSuccessBoolean, SuccessItemName, SetSuccessBoolean and SuccessAction, in that order for
 * each line. Each success shows that colour's item, hides its dotted line, renames its guide hand
 * "Completed" and lowers successCount. At zero, End disables input and deletes the line.
 */
using UnityEngine;

[System.Serializable]
public class GameController2_222C2 : MonoBehaviour {
	
	/// <summary>
	/// Four colour pairs must be joined; when this reaches zero the round ends.
	/// </summary>
	private int successCount=4;
	
	
	public WaitingMessage waitingMessageObject;
	public Camera targetCamera;
	public Transform followObject;
	
	public GameObject[] dialogSuccess;
	public GameObject dialogEnd;
	public GameObject[] dialogFail;
	
	public GameObject[] successItem;
	public GameObject[] dotLineItem;

	public GameObject successSound;
	public GameObject failSound;
	public GameObject completeSound;
	
	public GameObject[] guideHand;
	
	private Ray ray;
	
	private bool onMouseDrag;
	private GameObject hitObject;
	private string nowSuccessItemName;
	/// <summary>
	/// False until a line is completed and reset when a new line starts, so a release after an
	/// unfinished line, or before any line, shows the fail dialog.
	/// </summary>
	private bool isSuccess;
	
	private bool touchEnable=false;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		bool isTouchEnable = touchEnable==true;
		
		if(isTouchEnable==true)
			InputListener();
	}
	
	public void End ()
	{
		OffTouchEnable();
		
		followObject.SendMessage("DeleteLine");
		completeSound.SetActive(true);
		dialogEnd.SetActive(true);
	}
	
	public void InputListener ()
	{
		if (Input.GetMouseButtonDown (0)) {
			onMouseDrag=true;
			
			waitingMessageObject.WaitingStop();
		} else if (Input.GetMouseButtonUp (0)) {
			onMouseDrag=false;
			
			waitingMessageObject.WaitingStart();
			
			// Moves followObject back to the world origin and collapses the line onto it there.
			followObject.position=Vector3.zero;
			followObject.SendMessage("DefaultSetLine");
			
			
			if(isSuccess==false)
			{
				dialogFail[Random.Range(0, dialogFail.Length)].SetActive(true);
				failSound.SetActive(true);
			}
		}
		
		// Pointer tracking stops once all lines are done.
		if(onMouseDrag==true && successCount>0)
		{
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			Vector3 followPosition=followObject.gameObject.transform.position;
			// Only the ray origin's x and y are used, and z is pinned to a fixed depth.
			followPosition.x=ray.origin.x;
			followPosition.y=ray.origin.y;
			followPosition.z=-58.98f;
			followObject.gameObject.transform.position=followPosition;
		}
	}

	public void SuccessAction ()
	{
		// SuccessItemName must have run first; a null name here would throw on ToString.
		string hitObject=nowSuccessItemName.ToString();
		switch(hitObject)
		{
		case "BluePoint":
			// Colour to index mapping: Blue 0, Pink 1, Red 2, Yellow 3, shared by successItem and
			// dotLineItem.
			successItem[0].SetActive(true);
			dotLineItem[0].SetActive(false);
			
			foreach(GameObject item in guideHand)
			{
				// Renaming to "Completed" is how PlayGuideHand skips hands for colours already
				// done.
				if(item.gameObject.name=="GuideHand_Ver3_Blue")
				{
					item.gameObject.name="Completed";
				}
			}
			break;
		case "PinkPoint":
			successItem[1].SetActive(true);
			dotLineItem[1].SetActive(false);
			
			foreach(GameObject item in guideHand)
			{
				if(item.gameObject.name=="GuideHand_Ver3_Pink")
				{
					item.gameObject.name="Completed";
				}
			}
			break;
		case "RedPoint":
			successItem[2].SetActive(true);
			dotLineItem[2].SetActive(false);
			
			foreach(GameObject item in guideHand)
			{
				if(item.gameObject.name=="GuideHand_Ver3_Red")
				{
					item.gameObject.name="Completed";
				}
			}
			break;
		case "YellowPoint":
			successItem[3].SetActive(true);
			dotLineItem[3].SetActive(false);
			
			foreach(GameObject item in guideHand)
			{
				if(item.gameObject.name=="GuideHand_Ver3_Yellow")
				{
					item.gameObject.name="Completed";
				}
			}
			break;
		}
		
		isSuccess=true;
		
		dialogSuccess[Random.Range(0, dialogSuccess.Length)].SetActive(true);
		
		successSound.SetActive(true);
		
		successCount-=1;
		
		if(successCount<=0)
			End();	
		else
		{
			
			
			// Clearing onMouseDrag stops the follow even if the button is still held; a new press
			// is needed.
			onMouseDrag=false;
			followObject.position=Vector3.zero;
			followObject.SendMessage("DefaultSetLine");
		}
		
	}
	
	
	
	public void PlayGuideHand ()
	{
		foreach(GameObject item in guideHand)
		{
			// Activates only the first unfinished guide hand in array order.
			if(item.gameObject.name!="Completed")
			{
				item.gameObject.SetActive(true);
				break;
			}
		}
	}
	
	public void ReSetSuccessBoolean ()
	{
		isSuccess=false;
	}
	
	public void SetSuccessBoolean ()
	{
		isSuccess=true;
	}
	
	public void SuccessItemName (string s)
	{
		nowSuccessItemName=s;
	}
	
	public void SetTouchEnable (bool b)
	{
		touchEnable=b;
	}

	public void OnTouchEnable ()
	{
		touchEnable=true;
	}

	public void OffTouchEnable ()
	{
		touchEnable=false;
	}
}

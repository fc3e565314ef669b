/*
 * Handles the egg-painting step once ActionStart opens input: while a touch or mouse button is
 * held, a raycast runs every frame. Hits on "CollisionBox" colliders are each counted once, and
 * reaching checkItem.Length shows the button guide. A "Finish" hit closes input and fires
 * endActionItem. A hit on a palette entry in ui_checkItem sends that color index to painter and
 * changePaintColor, enlarges the chosen entry and resets the others to scale 3.5.
 */
using UnityEngine;

public class s205C2_Controller_Paint_Egg : MonoBehaviour 
{
	public Camera cam;
	public GameObject[] ui_checkItem;
	public GameObject[] checkItem;
	
	public GameObject changePaintColor;
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject buttonGuideItem;
	public GameObject painter;
	
	/// <summary>
	/// Input gate: ActionStart opens it and a Finish hit closes it.
	/// </summary>
	private bool bCheckStart;
	
	private int checkCount;
	
	private int curPaintColor;
	
	private Ray ray;
	private RaycastHit hit;

	void Start ()
	{
	}
	
	void Update ()
	{
		if(bCheckStart == false) return;
		
		if(Application.platform == RuntimePlatform.Android || Application.platform ==RuntimePlatform.IPhonePlayer)
		{
			if(Input.touchCount >0)
			{
				// Began and Moved both count, so dragging keeps registering hits across colliders.
				if(Input.touches[0].phase ==TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)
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
		if(Input.GetMouseButton(0))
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
		Debug.Log("checkitem : "+ hit.transform.gameObject.tag);
		
		if(hit.transform.gameObject.tag =="Finish")
		{
			// Turning off the collider makes each box count only once.
			hit.collider.enabled =false;
			bCheckStart = false;
			
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			
		}
		else if(hit.transform.gameObject.tag =="CollisionBox")
		{
			hit.collider.enabled =false;
			checkCount++;
			
			if(checkCount >= checkItem.Length)
				buttonGuideItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			
			// Returns so that a box hit skips the palette loop.
			return;
		}
		
		for(int i =0; i <ui_checkItem.Length; i++)
		{
			if(ui_checkItem[i]== hit.transform.gameObject)
			{
				painter.SendMessage("PaintStart", SendMessageOptions.DontRequireReceiver);
				painter.SendMessage("SetPaintColor", i, SendMessageOptions.DontRequireReceiver);
				
				changePaintColor.SendMessage("SetIndex",i, SendMessageOptions.DontRequireReceiver);
				changePaintColor.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				
				// An entry grows only when the color changes, so holding on it does not grow it
				// every frame; because curPaintColor starts at 0, the first pick of entry 0 does
				// not enlarge it.
				if(curPaintColor != i)
					ui_checkItem[i].transform.localScale *= 1.1f;
				
				curPaintColor = i;
			}
			else
				ui_checkItem[i].transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);
		}
			
	}
	
	void ActionStart()
	{
		bCheckStart = true;
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Forwards the chosen paint plane to painter.
	/// </summary>
	void SetEggIndex(GameObject paintPlane)
	{
		painter.SendMessage("SetPaintPlane", paintPlane, SendMessageOptions.DontRequireReceiver);
	}
}

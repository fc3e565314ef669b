/*
 * Lets the player press or drag across coconut trees. Every raycast hit on a MiniGameItem that
 * carries CoconutTreeController_127_c1 sends that tree ActionStart and records it as lastObject,
 * while tailEff follows the pointer during the drag. AddActionCount messages are counted; at 9,
 * touch is disabled and the last tree is told endCutScene, and the EndGameAction it later sends
 * back is forwarded to endActionItem. An idle timer sends ActionStart to waitActionItem when no
 * drag has been held for waitDelayTime seconds.
 */
using UnityEngine;

public class GameController_127_c1 : MonoBehaviour {
	
	public	Camera			cam;
	private Ray				ray;
	private RaycastHit		hit;
	public	GameObject	endActionItem = null;	
	public	GameObject	waitActionItem = null;	
	
	public	float waitDelayTime = 0.0f;
	private	float limitTime = 0.0f;
	
	private	bool bActionStart = false;
	private	bool bDragStart = false;

	public int				count;
	
	public	GameObject[] coconutTree = new GameObject[3];		//코코넛 나무를 들고 있는다.
	
	public	GameObject	guide;
	private GameObject lastObject;
	public 	GameObject tailEff;
	
	private	Vector3	targetScreenPos = Vector3.zero;
	private	Vector3	curScreenPos = Vector3.zero;
	private	Vector3	curPos = Vector3.zero;
	
	// Use this for initialization
	void Start () 
	{
		Init();
	}
	
	void Init()
	{
		limitTime = waitDelayTime;
		count = 0;
	}
	
	void ActionStart()
	{
		bActionStart = true;
		guide.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!bActionStart)
		{
			return;
		}
		
		if(Input.GetMouseButtonDown(0))	
		{
			bDragStart = true;
			tailEff.SetActive (true);

			ray = cam.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray,out hit))
			{
				if(Time.timeScale == 0){
					return;	
				}
				
				if((hit.transform.gameObject.tag == "MiniGameItem") &&
				   (hit.transform.gameObject.GetComponent<CoconutTreeController_127_c1>())) {
				
					hit.transform.gameObject.SendMessage("ActionStart");
					guide.SetActive (false);
					lastObject = hit.transform.gameObject;
				}
			}
			
			
			// The tail's screen depth at press time is kept in targetScreenPos.z and reused while
			// dragging, so ScreenToWorldPoint keeps the tail at that same distance from the
			// camera.
			targetScreenPos = cam.WorldToScreenPoint (tailEff.transform.position);
			curScreenPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);		
			curPos = cam.ScreenToWorldPoint (curScreenPos);	

		}
		else if(bDragStart)
		{
			if(Input.GetMouseButton(0))
			{
				// Only holding the button during a drag resets the idle timer; the press frame
				// itself does not.
				limitTime = waitDelayTime;

				ray = cam.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray,out hit))
				{
					if(Time.timeScale == 0){
						return;	
					}	

					// Sliding over a tree that is still playing a cut scene does no harm, because
					// the tree ignores ActionStart while busy.
					if((hit.transform.gameObject.tag == "MiniGameItem") &&(hit.transform.gameObject.GetComponent<CoconutTreeController_127_c1>())) {
						hit.transform.gameObject.SendMessage("ActionStart");
						lastObject = hit.transform.gameObject;
					}		
				}	
				
				curScreenPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
				curPos = cam.ScreenToWorldPoint (curScreenPos);		

				tailEff.transform.position = curPos;

				ray = cam.ScreenPointToRay(Input.mousePosition);
			}
			else if(Input.GetMouseButtonUp(0))
			{
				bDragStart = false;
				tailEff.SetActive (false);
			}
		}
		
		limitTime -= Time.deltaTime;
		if(limitTime<0)
		{
			limitTime = waitDelayTime;
			waitActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
		}	
	}
	
	void EnableTouch()
	{
		bActionStart = true;
	}
	
	void DisableTouch()
	{
		tailEff.SetActive (false);
		bActionStart = false;
	}
	
	void AddActionCount()
	{
		count++;

		Debug.Log(" count : " + count);
		if(count >= 9)
		{
			DisableTouch();

			Debug.Log("endGame!!");
			// lastObject must be set by now, which means at least one tree was hit by a raycast
			// before the ninth count.
			lastObject.SendMessage("endCutScene");

		}
	}
	
	void EndGameAction()
	{
		endActionItem.SendMessage("ActionStart");
	}

}

/*
 * Runs crayon selection and the end of the painting game. Start sends ActionStart to the start
 * item, and this component's own ActionStart, received by message, turns on input and an idle
 * timer. When the mouse is released over an object tagged CollisionBox whose crayon colour differs
 * from the painter's, the previous crayon is sent back and the new one takes over its pick-up
 * spot. The painter's colour is then changed. Every release also checks paint coverage and ends
 * the game once it reaches paintCompleteRate.
 */
using UnityEngine;

public class ReviewE202C3_UISelectManager : MonoBehaviour {
	
	public Camera cam;
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public float waitDelayTime;
	public GameObject changeColorActionItem;
	public Transform dragStartBasicPos;
	public float paintCompleteRate = 0.5f;

	bool bActionStart;
	bool bTimerStart;
	bool bGameEnd;

	GameObject hitObj;
	GameObject preHitObj;
	ReviewE202C3_Painter painter;
	Color curColor;
	Color selectColor;
	float limitTime;


	void Start()
	{
		painter = cam.gameObject.GetComponent<ReviewE202C3_Painter>();

		startActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}

	void Update()
	{
		if(bGameEnd)
			return;

		if (!bActionStart)
			return;
		
		if (Input.GetMouseButtonUp(0))
		{
			// Also updates hitObj and preHitObj as a side effect.
			if(isUIItemClicked())
			{	
				curColor = painter.colour;
				ReviewE202C3_Crayon crayon = hitObj.GetComponent<ReviewE202C3_Crayon>();
				selectColor = crayon.color;
				
				if (curColor != selectColor)
				{
					
					// The newly picked crayon is sent to the pick-up spot of the crayon it
					// replaces, so each selection reuses the last crayon's position.
					if(preHitObj != null)
					{
						preHitObj.SendMessage("DragStop", UnityEngine.SendMessageOptions.DontRequireReceiver);
						dragStartBasicPos.position = preHitObj.GetComponent<ReviewE202C3_Crayon>().GetDragStartBasicPos();
					}
					hitObj.SendMessage("SetDragStartBasicPos", dragStartBasicPos.position, UnityEngine.SendMessageOptions.DontRequireReceiver);
					hitObj.SendMessage("DragStart", UnityEngine.SendMessageOptions.DontRequireReceiver);

					changeColorActionItem.SendMessage("SetIndex", crayon.index, UnityEngine.SendMessageOptions.DontRequireReceiver);
					changeColorActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.DontRequireReceiver);

					painter.colour = selectColor;
				}
			}
			else
			{
				// A release that misses every crayon snaps the last hit crayon to the pointer.
				if(hitObj != null)
					hitObj.SendMessage("SetCurMousePosition", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			// Checked on every release, including ones that pick no crayon; 0.5 means half the
			// texture's pixels have alpha above 0.5.
			if(painter.GetDrawPercentage() >= paintCompleteRate)
			{
				bGameEnd = true;
				TimerStop();
				endActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
		}

		if(bTimerStart)
		{
			limitTime -= Time.deltaTime;

			// Clicks do not reset the timer, so the wait item is triggered every waitDelayTime
			// seconds until the game ends.
			if(limitTime < 0)
			{
				TimerReset();
				waitActionItem.SendMessage("ActionStart", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	bool isUIItemClicked()
	{
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, 1000f))
		{
			if(hit.transform.gameObject.tag == "CollisionBox")
			{
				// Moves the old hit into preHitObj on every CollisionBox hit, even when the same
				// object is hit again.
				preHitObj = hitObj;
				hitObj = hit.transform.gameObject;	
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Sent by message from elsewhere; until it arrives, Update ignores input.
	/// </summary>
	void ActionStart()
	{
		bActionStart = true;
		TimerStart();
	}

	void ActionStop()
	{
		bActionStart = false;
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

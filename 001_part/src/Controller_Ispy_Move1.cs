/*
 * Turns left clicks into camera moves and find-the-item progress. Update raycasts each click and
 * remembers a tagged target, then SetTargetCamera, when invoked, consumes that pending target
 * once: it aims the camera at a point just in front of the object, starts matching interaction or
 * answer actions from parallel arrays, and counts found answers. The two methods share bMoveCam
 * and targetObject, so SetTargetCamera does nothing unless a CollisionBox click came first. When
 * every answer has been found, the ending object is activated once.
 */
using UnityEngine;

[System.Serializable]
public class Controller_Ispy_Move1 : MonoBehaviour {
	
	

	public UnityEngine.NavMeshAgent agent;
	public UnityEngine.GameObject CameraController;
	public UnityEngine.GameObject actionItem_MoveCam;

	public UnityEngine.GameObject[] actionItem_FindItem;
	public UnityEngine.GameObject[] actionItem_FindEndItem;
	public UnityEngine.GameObject[] actionItem_FindInteractionItem;
	public UnityEngine.GameObject actionItem_Ending;

	public UnityEngine.GameObject[] interactionItems;
	public UnityEngine.GameObject[] answerItems;
	public UnityEngine.GameObject temp_CamPos;
	public UnityEngine.AudioSource sound_GameEnding;
	public UnityEngine.AudioSource sound_ItemGrab;
	public UnityEngine.AudioSource[] sound_InteractionItems;

	/// <summary>
	/// Set once the ending has started, so it cannot be triggered a second time.
	/// </summary>
	private bool bItemEnd;
	private bool bMoveCam;
	private UnityEngine.GameObject targetObject;
	/// <summary>
	/// Number of answers found; each found answer's collider is disabled so the same object cannot
	/// be clicked and counted again.
	/// </summary>
	private int findCount;
	
	public Controller_Ispy_Move1()
	{
	}

	public virtual void Start()
	{
		findCount = 0;
	}

	public virtual void Update()
	{
		if(UnityEngine.Input.GetMouseButtonDown(0))
		{
			UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
			UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
			if(UnityEngine.Physics.Raycast(ray, out hit))
			{
				// Clicks while the game is paused (time scale 0) are ignored and leave any pending
				// target unchanged.
				if(UnityEngine.Time.timeScale == 0)return;
				// Only objects tagged CollisionBox become targets; any other hit clears the
				// pending target and tells the camera controller to stop moving.
				if (hit.transform.tag == "CollisionBox")
				{
					bMoveCam = true;
					IsMove(bMoveCam);
					targetObject = hit.transform.gameObject;
				}
				else
				{
					bMoveCam = false;
					IsMove(bMoveCam);
					targetObject = null;
					UnityEngine.Debug.Log("Click is Not CollisionBox =" + hit.transform.gameObject.name);
				}
			}
		}
	}

	public virtual void IsMove( bool isMove  )
	{
		CameraController.SendMessage("SetMove", isMove, UnityEngine.SendMessageOptions.DontRequireReceiver);
	}

	public virtual void SetTargetCamera()
	{
		if(bMoveCam)
		{
			// Cleared first so one click drives at most one camera move.
			bMoveCam = false;
			if(targetObject != null)
			{
				// Aims at the object itself; this is replaced below by the offset point when the
				// object is an interaction or answer item.
				actionItem_MoveCam.SendMessage("SetTarget",targetObject,UnityEngine.SendMessageOptions.DontRequireReceiver);
				
				int count = interactionItems.Length;
				int index = 0;
				UnityEngine.Vector3 camPos;
				// Interaction items are matched by name, and index advances with i, so
				// interactionItems and actionItem_FindInteractionItem must line up entry by entry.
				for (int i = 0; i < count; i++)
				{
					if(targetObject.name == interactionItems[i].name)
					{
						actionItem_FindInteractionItem[index].SendMessage("ActionStart",UnityEngine.SendMessageOptions.DontRequireReceiver);
						if(index == 0)
						{
							temp_CamPos.transform.position = targetObject.transform.position;
							camPos = temp_CamPos.transform.position;
							// The camera target sits 1 unit toward negative z from the object, so
							// an object at z 5 gives a target at z 4.
							camPos.z = camPos.z -1;
							temp_CamPos.transform.position = camPos;
							actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,UnityEngine.SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							temp_CamPos.transform.position = targetObject.transform.position;
							camPos = temp_CamPos.transform.position;
							camPos.z = camPos.z -1;
							temp_CamPos.transform.position = camPos;
							actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,UnityEngine.SendMessageOptions.DontRequireReceiver);
						}
					break;
					}
					index++;
				}

				int count_answer = answerItems.Length;
				int index_answer = 0;
				for (int i = 0; i < count_answer; i++)
				{
					if(targetObject.name == answerItems[i].name)
					{
						UnityEngine.Debug.Log( "target id : " + index_answer + " name=" + answerItems[i].name );
						temp_CamPos.transform.position = targetObject.transform.position;
						switch( answerItems[i].name )
						{
							case "CheckItem01_triangle":
								camPos = temp_CamPos.transform.position;
								camPos.z = camPos.z -1;
								temp_CamPos.transform.position = camPos;
								UnityEngine.Debug.Log( "CheckItem01_triangle" );
							break;
							case "CheckItem02_circle":
								camPos = temp_CamPos.transform.position;
								camPos.z = camPos.z -1;
								temp_CamPos.transform.position = camPos;
								UnityEngine.Debug.Log( "CheckItem02_circle" );
							break;
							case "CheckItem03_square":
								camPos = temp_CamPos.transform.position;
								camPos.z = camPos.z -1;
								temp_CamPos.transform.position = camPos;
								UnityEngine.Debug.Log( "CheckItem03_square" );
							break;
						}
						actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,UnityEngine.SendMessageOptions.DontRequireReceiver);
						
						findCount++;
						
						// The answer that completes the set uses the end action instead of the
						// normal find action; with three answers, the third find makes findCount 3
						// and selects actionItem_FindEndItem.
						if(findCount == answerItems.Length)
						{
							actionItem_FindEndItem[index_answer].SendMessage("SetIndex", index_answer, UnityEngine.SendMessageOptions.DontRequireReceiver);
							actionItem_FindEndItem[index_answer].SendMessage("ActionStart", UnityEngine.SendMessageOptions.DontRequireReceiver);
							actionItem_FindEndItem[index_answer].SendMessage("SetObject", answerItems[index_answer], UnityEngine.SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							actionItem_FindItem[index_answer].SendMessage("SetIndex", index_answer, UnityEngine.SendMessageOptions.DontRequireReceiver);
							actionItem_FindItem[index_answer].SendMessage("ActionStart", UnityEngine.SendMessageOptions.DontRequireReceiver);
							actionItem_FindItem[index_answer].SendMessage("SetObject", answerItems[index_answer], UnityEngine.SendMessageOptions.DontRequireReceiver);
						}
						answerItems[index_answer].collider.enabled = false;
					break;
					}
					index_answer++;
				}
				

				// Checked after matching so the ending starts on the same click that finds the
				// last answer.
				if(!bItemEnd && findCount == answerItems.Length)
				{
					bItemEnd = true;
					actionItem_Ending.SetActive(true);
					actionItem_Ending.SendMessage("ActionStart", UnityEngine.SendMessageOptions.DontRequireReceiver);
				}

				// Started after all SetTarget messages, so the move uses the last target chosen.
				actionItem_MoveCam.SendMessage("ActionStart",UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void Main()
	{
	}
}

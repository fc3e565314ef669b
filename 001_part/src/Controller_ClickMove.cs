/*
 * Turns left clicks into scripted camera and item actions through a two-step handshake. Update
 * records a hit on an object tagged "CollisionBox" as a pending target. SetTargetCamera uses that
 * target once and sends SendMessage calls to action objects. A click on the NPC starts either the
 * ending or the NPC action, depending on how many answers have been found. Other targets are
 * matched by name against interactionItems and answerItems, and the camera is aimed at a point one
 * unit toward -z from them. Start must run before SetTargetCamera because it allocates the
 * per-answer flags.
 */
using UnityEngine;

[System.Serializable]
public class Controller_ClickMove : MonoBehaviour
{
	public NavMeshAgent  agent;
	
	public GameObject actionItem_MoveCam;
	public GameObject actionItem_FindItem;
	public GameObject actionItem_FindItemEnding;
	public GameObject[] actionItem_FindInteractionItem;
	public GameObject actionItem_Ending;
	public GameObject actionItem_NPC;
	
	public GameObject obj_NPC;
	public GameObject[] interactionItems;
	public GameObject[] answerItems;
	public GameObject temp_CamPos;
	
	public AudioSource sound_GameEnding;
	public AudioSource sound_ItemGrab;
	public AudioSource[] sound_InteractionItems;
	
	private bool bItemEnd = false;
	private bool bMoveCam = false;
	private bool bInput = true;
	private GameObject targetObject;
	private int findCount;
	/// <summary>
	/// Flags run parallel to answerItems by index, and findCount equals the number of true entries,
	/// so clicking the same answer twice counts once.
	/// </summary>
	private bool[] bFoundAnswers;

	void  Start ()
	{
		findCount = 0;
		bFoundAnswers = new bool[answerItems.Length];
	}
	
	void  Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray,out hit))
			{
				// The pause check comes after the raycast, so a click while paused returns early
				// and leaves the previous pending target in place.
				if(Time.timeScale==0)
					return;
				
				// Any hit without this tag clears the pending target, so a later SetTargetCamera
				// call does nothing.
				if(hit.transform.tag == "CollisionBox")
				{
					
					bMoveCam = true;
					targetObject = hit.transform.gameObject;
				}else{
					bMoveCam = false;
					targetObject = null;
				}
			}
		}
	}
	
	public virtual  void  SetTargetCamera (){
		if(bMoveCam)
		{
			// The flag is cleared before any work, so each recorded click produces at most one
			// round of actions however often this is called.
			bMoveCam = false;
			if(targetObject!=null)
			{
				actionItem_MoveCam.SendMessage("SetTarget",targetObject,SendMessageOptions.DontRequireReceiver);
				actionItem_FindItem.SendMessage("SetObject",targetObject,SendMessageOptions.DontRequireReceiver);
				
				// Objects are matched by name, not by reference, so any object sharing the NPC's
				// name takes this branch.
				if(targetObject.name == obj_NPC.name)
				{
					
					// The ending plays only after every answer item has been clicked at least
					// once; with an empty answerItems array it plays on the first NPC click.
					if(findCount==answerItems.Length)
					{
						
						actionItem_Ending.SetActive(true);
						actionItem_Ending.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
						
					}else{
						actionItem_NPC.SetActive(true);
						actionItem_NPC.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
					}
				
				}else{
					
					int i=0;
					foreach(GameObject findItem in interactionItems)
					{
						if(targetObject.name == findItem.name)
						{
							// The index i counts through interactionItems, so
							// actionItem_FindInteractionItem needs at least as many entries or
							// this throws IndexOutOfRangeException.
							actionItem_FindInteractionItem[i].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
							// Only the first two interaction items move the camera to the offset
							// point; the rest keep the SetTarget sent earlier with the object
							// itself. Example: target at (2, 1, 5) puts temp_CamPos at (2, 1, 4).
							if(i==0)
							{
								temp_CamPos.transform.position = targetObject.transform.position;
								float aimZ = temp_CamPos.transform.position.z - 1.0f;
								Vector3 vPosZ = temp_CamPos.transform.position;
								vPosZ.z = aimZ;
								temp_CamPos.transform.position = vPosZ;
								actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,SendMessageOptions.DontRequireReceiver);
								
							}else if(i==1)
							{
								temp_CamPos.transform.position = targetObject.transform.position;
								float aimZ = temp_CamPos.transform.position.z - 1.0f;
								Vector3 vPosZ = temp_CamPos.transform.position;
								vPosZ.z = aimZ;
								temp_CamPos.transform.position = vPosZ;
								actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,SendMessageOptions.DontRequireReceiver);
								
							}
							break;
						}
						++i;
					}
					
					
					i=0;
					foreach(GameObject answerItem in answerItems)
					{
						if(targetObject.name == answerItem.name)
						{
							
							// Answers use the same one-unit pull toward -z, and this SetTarget
							// replaces the one sent with the raw object.
							temp_CamPos.transform.position = targetObject.transform.position;
							float aimZ = temp_CamPos.transform.position.z - 1.0f;
							Vector3 vPosZ = temp_CamPos.transform.position;
							vPosZ.z = aimZ;
							temp_CamPos.transform.position = vPosZ;
							actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,SendMessageOptions.DontRequireReceiver);
							
							
							if(!bFoundAnswers[i])
							{
								bFoundAnswers[i] = true;
								findCount++;
							}
							// SetIndex goes out before ActionStart so the receiver knows which
							// answer it is showing when its action begins.
							actionItem_FindItem.SendMessage("SetIndex",i,SendMessageOptions.DontRequireReceiver);
							actionItem_FindItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
							break;
						}
						++i;
					}
					
					
					// bItemEnd makes the found-all sequence play a single time, even though later
					// clicks keep findCount at the total.
					if(!bItemEnd && findCount==answerItems.Length)
					{
						bItemEnd = true;
						actionItem_FindItemEnding.SetActive(true);
						actionItem_FindItemEnding.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
					}
					// Starts the camera move for every non-NPC target, using whichever target was
					// sent last.
					actionItem_MoveCam.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
}

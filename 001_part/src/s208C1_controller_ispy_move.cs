/*
 * Handles taps in a find-the-item scene. On a press, Update raycasts from the main camera and
 * remembers a hit object tagged "CollisionBox". SetTargetCamera consumes that tap, retargets the
 * camera mover, and starts the action object that matches the tapped item by name and array index.
 * It also counts found answers and starts the ending once every answer is found. interactionItems
 * must line up with actionItem_FindInteractionItem, and answerItems with actionItem_FindItem and
 * actionItem_FindEndItem.
 */
using UnityEngine;

public class s208C1_controller_ispy_move : MonoBehaviour {
	public NavMeshAgent agent;
	public GameObject actionItem_MoveCam;
	public GameObject[] actionItem_FindItem;
	public GameObject[] actionItem_FindEndItem;
	public GameObject[] actionItem_FindInteractionItem;
	public GameObject actionItem_Ending;
	public GameObject[] interactionItems;
	public GameObject[] answerItems;
	public GameObject temp_CamPos;
	public AudioSource sound_GameEnding;
	public AudioSource sound_ItemGrab;
	public AudioSource[] sound_InteractionItems;

	/// <summary>
	/// Guards the ending so it starts once.
	/// </summary>
	private bool bItemEnd=false;
	/// <summary>
	/// Set by a tap on a "CollisionBox" object and cleared when SetTargetCamera consumes it.
	/// </summary>
	private bool bMoveCam = false;
	private GameObject targetObject;
	/// <summary>
	/// Answers found so far, compared with answerItems.Length.
	/// </summary>
	private int findCount;
	
	// Use this for initialization
	public void Start () {
		findCount = 0;
	}
	
	// Update is called once per frame
	public void Update () {

	
		if(Input.GetMouseButtonDown(0))	
		{			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();		

			// No distance limit is given, so any hit counts.
			if(Physics.Raycast(ray,out hit))
			{
				// While paused the hit is ignored and the previous target stays.
				if( Time.timeScale == 0 )
					return;

				Debug.Log("hit : "+ hit.transform.gameObject.tag);

				// 충돌체 태그만!! 이동처리구현
				if(hit.transform.gameObject.tag == "CollisionBox") {
					bMoveCam = true;
					targetObject = hit.transform.gameObject;
				}
				else
				{
					// A hit on any other object clears the target; a press that hits nothing
					// leaves the previous one.
					bMoveCam = false;
					targetObject = null;
				}
			}	
		}
	}

	public void SetTargetCamera()
	{
		if(bMoveCam)
		{
			// Cleared first so each tap is handled once.
			bMoveCam = false;

			if(targetObject!=null)
			{
				// For interaction and answer items this target is replaced below by temp_CamPos;
				// other objects keep it.
				actionItem_MoveCam.SendMessage("SetTarget",targetObject,SendMessageOptions.DontRequireReceiver);

				int count = 0;
				// The first name match gives the index into actionItem_FindInteractionItem; only
				// indices 0 and 1 get a camera offset.
				foreach(GameObject temp_agent in interactionItems) {
					if(targetObject.name==temp_agent.name) {
						actionItem_FindInteractionItem[count].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);

						if(count==0) {
							temp_CamPos.transform.position = targetObject.transform.position;
							Vector3 tmpPos = temp_CamPos.transform.position;
							// Example: an item at (2, 0, 10) puts the camera target at (2, 1,
							// 7.5).
							tmpPos.z = tmpPos.z-2.5f;
							tmpPos.y = tmpPos.y+1;
							temp_CamPos.transform.position = tmpPos;
							actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,SendMessageOptions.DontRequireReceiver);
						}
						else if(count==1) {
							temp_CamPos.transform.position = targetObject.transform.position;
							Vector3 tmpPos = temp_CamPos.transform.position;
							tmpPos.z = tmpPos.z-2.5f;
							tmpPos.y = tmpPos.y+0.7f;
							temp_CamPos.transform.position = tmpPos;
							actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,SendMessageOptions.DontRequireReceiver);
						}
						break;
					}
					count++;
				}

				count=0;
				foreach(GameObject temp_agent in answerItems) {
					if(targetObject.name==temp_agent.name) {
						Debug.Log("target id : "+count);
						temp_CamPos.transform.position = targetObject.transform.position;

						Vector3 tmpPos = temp_CamPos.transform.position;
						// Answer 1 gets a farther view of y+1.5 and z-5; the others use y+0.7 and
						// z-2.5.
						if(count==1) {
							tmpPos.y = tmpPos.y+1.5f;
							tmpPos.z = tmpPos.z-5;
						}
						else {
							tmpPos.y = tmpPos.y+0.7f;
							tmpPos.z = tmpPos.z-2.5f;
						}
						temp_CamPos.transform.position = tmpPos;

						actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,SendMessageOptions.DontRequireReceiver);
						findCount++;

						// The find that brings the count to the total goes to the end-item slot at
						// the same index, and every earlier find goes to the find-item slot.
						if(findCount==answerItems.Length) {
							actionItem_FindEndItem[count].SendMessage("SetIndex",count,SendMessageOptions.DontRequireReceiver);
							actionItem_FindEndItem[count].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
							actionItem_FindEndItem[count].SendMessage("SetObject",answerItems[count],SendMessageOptions.DontRequireReceiver);
						}
						else {
							// 찾은 오브젝트 리스트에 추가하기
							actionItem_FindItem[count].SendMessage("SetIndex",count,SendMessageOptions.DontRequireReceiver);
							actionItem_FindItem[count].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
							actionItem_FindItem[count].SendMessage("SetObject",answerItems[count],SendMessageOptions.DontRequireReceiver);
						}


						// Turning off the found answer's collider keeps raycasts from hitting it
						// again, so it is not counted twice.
						answerItems[count].collider.enabled = false;

						break;
					}
					count++;
				}

				// 게임이 끝났다!!!
				if(!bItemEnd) {
					if(findCount==answerItems.Length) {
						bItemEnd = true;
						actionItem_Ending.SetActive(true);
						actionItem_Ending.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
					}
				}

				// Started after every SetTarget message, so the camera uses the last target sent.
				actionItem_MoveCam.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}

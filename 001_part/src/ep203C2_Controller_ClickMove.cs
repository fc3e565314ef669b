/*
 * Handles clicks in a find-the-items scene. Update raycasts from the main camera and records a
 * CollisionBox hit as a pending target, or forwards a boots click to the camera controller.
 * SetTargetCamera consumes that target once, points the camera action at it and starts the item's
 * interaction or answer animation, matching items by GameObject name. Found answers are tracked
 * per index, and when all are found the ending action runs a single time.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityScript.Lang;

using Boo.Lang;
[Serializable]
public class ep203C2_Controller_ClickMove : MonoBehaviour
{
	public NavMeshAgent agent;
	public GameObject actionItem_MoveCam;
	public GameObject actionItem_FindItem;
	public GameObject actionItem_FindItemEnding;
	public GameObject[] actionItem_FindInteractionItem;
	public GameObject actionItem_Ending;
	public GameObject actionItem_NPC;

	public GameObject[] interactionItems;
	public GameObject[] answerItems;
	public GameObject temp_CamPos;
	public AudioSource sound_GameEnding;
	public AudioSource sound_ItemGrab;
	public AudioSource[] sound_InteractionItems;

	public GameObject camController;
	public GameObject itemActionController;

	private bool bItemEnd;
	private bool bMoveCam = false;
	private bool bInput = true;
	private GameObject targetObject;
	private int findCount;
	private bool[] bFoundAnswers;
	
	
	public virtual void Start()
	{
		findCount = 0;
		// One flag per answer item, by the same index as answerItems.
		bFoundAnswers = new bool[answerItems.Length];
	}
    
    // Update is called once per frame
    public virtual void Update () {
		if(Input.GetMouseButtonDown(0)) {
			//GetMouseDown
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray, out hit)) {

				// Clicks during a Time.timeScale pause are ignored.
				if(Time.timeScale == 0)
				{
					return;
				} 

				if(hit.transform.tag == "CollisionBox") {
					itemActionController.gameObject.SendMessage("Stop_Swap_Item");
					bMoveCam = true;
					targetObject = hit.transform.gameObject;
				}
				else if(hit.transform.name.Equals("rotateMode_Boots")) {
					camController.SendMessage("BootsBackClick");
				}
				else {
					// A click on any other collider drops the pending target; a click that hits
					// nothing leaves it unchanged.
					bMoveCam = false;
					targetObject = null;
				}
			}
		}
	}
	
	public virtual void SetTargetCamera() {
		int i = 0;
		// Cleared at once so one click triggers the camera move only once.
		if(bMoveCam) {
			bMoveCam = false;

			//카메라 이동, 대상설정
			if(targetObject != null) {
				actionItem_MoveCam.SendMessage("SetTarget", targetObject, SendMessageOptions.DontRequireReceiver);
				actionItem_FindItem.SendMessage("SetObject", targetObject, SendMessageOptions.DontRequireReceiver);

				i = 0;
				//만지는 아이템인지 검색
				foreach(GameObject ui in interactionItems) {
					// i must line up with actionItem_FindInteractionItem; the first name match
					// wins.
					if(targetObject.name == ui.name) {
						actionItem_FindInteractionItem[i].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						
						break;
					}
					i++;
				}

				//정답인지 검색
				i = 0;
				foreach(GameObject ui in answerItems) {
					if(targetObject.name == ui.name) {
						// For an answer, the camera target becomes a point 1 unit back in z from
						// the item.
						temp_CamPos.transform.position = targetObject.transform.position;
							temp_CamPos.transform.position = new Vector3(temp_CamPos.transform.position.x, temp_CamPos.transform.position.y, temp_CamPos.transform.position.z-1f);
						actionItem_MoveCam.SendMessage("SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver);

						// Each answer is counted only the first time it is found.
						if(!bFoundAnswers[i]) {
							bFoundAnswers[i] = true;
							// With 3 answers, clicking answer 0 twice and answer 1 once gives
							// findCount 2, so the ending waits for answer 2.
							findCount++;
						}
						//아이템 애니메이션	
						actionItem_FindItem.SendMessage("SetIndex", i, SendMessageOptions.DontRequireReceiver);
						actionItem_FindItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						break;
					}
					i++;					
				}

				//다찾았는지 알아보기.
				if(!bItemEnd && findCount == answerItems.Length)
				{
					// Set first so the ending runs once; with no answer items, findCount 0 equals
					// length 0 and it runs on the first target.
					bItemEnd = true;
					actionItem_FindItemEnding.SetActive(true);
					actionItem_FindItemEnding.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}
				

				// Started last, after the target may have been switched to temp_CamPos.
				actionItem_MoveCam.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void Main()
	{

	}

}

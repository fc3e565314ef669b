/*
 * Handles clicks in a find-the-object scene. Update raycasts a left click, and a hit tagged
 * CollisionBox stores the target, sets bMoveCam and blocks further clicks. SetTargetCamera then
 * consumes that target once. It points the move-camera action at it and starts interaction actions
 * for items matched by name. It also counts found answer items and starts the final ending after
 * the last one. ActionStart and ActionStop are private, so they can only be reached from outside
 * as Unity messages.
 */
using UnityEngine;

public class s203C3_controller_ispy_move : MonoBehaviour {
	
	public NavMeshAgent agent;	
	public GameObject actionItem_MoveCam;					// 럭셔리 무브 액션 아이템
	public GameObject[] actionItem_FindItem;					// 찾음 액션(응답)아이템
	public GameObject[] actionItem_FindEndItem;				// 찾고 엔딩 액션 아이템
	public GameObject[] actionItem_FindInteractionItem;		// 상호작용 액션 아이템
	public GameObject actionItem_Ending;						// 최종 엔딩 이미지 액션아이템
	
	public GameObject[] interactionItems;						// 상호작용 되는 아이템
	public GameObject[] answerItems;							// 정답 아이템
												
	public GameObject temp_CamPos;								// 임시 카메라 위치
	
	public AudioSource sound_GameEnding;
	public AudioSource sound_ItemGrab;
	public AudioSource[] sound_InteractionItems;
	
	private bool bItemEnd;
	
	private bool bMoveCam;
	private bool bActionStart;
	
	private GameObject targetObject;
	
	private int findCount;
	
	/// <summary>
	/// Clicks are accepted from the start; Start only resets the found counter.
	/// </summary>
	public s203C3_controller_ispy_move() {
		bActionStart = true;
	}
	
	public void Start () {
		findCount = 0;
	}
	
	public void Update () {
		if (!bActionStart)
			return;
	
		if(Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit=new RaycastHit();
			if(Physics.Raycast(ray,out hit)) {
				// While the game is paused by timeScale 0, a hit is ignored and the previous
				// target state is kept.
				if(Time.timeScale == 0) {
					return;	
				}
				
				if(hit.transform.gameObject.tag == "CollisionBox") {
					bMoveCam = true;
					bActionStart = false;
					targetObject = hit.transform.gameObject;
				}
				else {
					bMoveCam = false;	
					targetObject = null;
				}
			}
		}
	}
	
	public void SetTargetCamera() {
		if (bMoveCam) {
			// Clearing the flag first makes each click produce at most one camera move and one
			// count.
			bMoveCam = false;
	
			if (targetObject != null) {
				// 럭셔리 무브 카메라로 포커스 이동
				actionItem_MoveCam.SendMessage("SetTarget", targetObject, SendMessageOptions.DontRequireReceiver);
					
				// 상호작용이 있음
				int i = 0;
				// Index i pairs each interaction item with the action at the same index in
				// actionItem_FindInteractionItem; only the first name match is used.
				foreach (GameObject item in interactionItems) {
					if (targetObject.name == item.name) {
						actionItem_FindInteractionItem[i].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						
						// 상호작용별 추가위치 조정
						if (i == 0) {
							// 전등
							temp_CamPos.transform.position = targetObject.transform.position;
							// The camera point is the target moved 2.5 back in z and raised by 1
							// (0.7 for index 1). For example, a target at (0, 1, 0) gives (0, 2,
							// -2.5).
							float z = temp_CamPos.transform.position.z-2.5f;
							Vector3 pos = temp_CamPos.transform.position;
							pos.z = z;
							temp_CamPos.transform.position = pos;
							float y = temp_CamPos.transform.position.y+1;
							Vector3 pos2 = temp_CamPos.transform.position;
							pos2.y = y;
							temp_CamPos.transform.position = pos2;
							
							actionItem_MoveCam.SendMessage("SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver);
						}
						else if (i == 1) {
							// 전자 레인지
							temp_CamPos.transform.position = targetObject.transform.position;
							float z = temp_CamPos.transform.position.z-2.5f;
							Vector3 pos = temp_CamPos.transform.position;
							pos.z = z;
							temp_CamPos.transform.position = pos;
							float y = temp_CamPos.transform.position.y+0.7f;
							Vector3 pos2 = temp_CamPos.transform.position;
							pos2.y = y;
							temp_CamPos.transform.position = pos2;
							
							actionItem_MoveCam.SendMessage("SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver);
						}
						break;
					}
					i++;
				}
				
				// 정답을 찾았을 때
				int k = 0;
				// Index k pairs each answer item with the same index in both find-action arrays.
				foreach (GameObject item in answerItems) {
					
					if (targetObject.name == item.name) {		
						Debug.Log("target id : "+k);
						temp_CamPos.transform.position = targetObject.transform.position;
						
						// Answer index 1 is viewed from 1.5 up and 5 back; every other answer uses
						// 0.7 up and 2.5 back.
						if (k == 1) {
							// 선풍기
							float y = temp_CamPos.transform.position.y+1.5f;
							Vector3 pos = temp_CamPos.transform.position;
							pos.y = y;
							temp_CamPos.transform.position = pos;
							
							float z = temp_CamPos.transform.position.z-5;
							Vector3 pos2 = temp_CamPos.transform.position;
							pos2.z = z;
							temp_CamPos.transform.position = pos2;
						}
						else {
							// 나머지
							float y = temp_CamPos.transform.position.y+0.7f;
							Vector3 pos = temp_CamPos.transform.position;
							pos.y = y;
							temp_CamPos.transform.position = pos;
							
							float z = temp_CamPos.transform.position.z-2.5f;
							Vector3 pos2 = temp_CamPos.transform.position;
							pos2.z = z;
							temp_CamPos.transform.position = pos2;
						}
						
						actionItem_MoveCam.SendMessage("SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver);
								
						findCount++;
						// The click that finds the last answer uses the end-variant action instead
						// of the ordinary found action.
						if (findCount == answerItems.Length) {
							actionItem_FindEndItem[k].SendMessage("SetIndex", k, SendMessageOptions.DontRequireReceiver);
							actionItem_FindEndItem[k].SendMessage("ActionStart",  SendMessageOptions.DontRequireReceiver);	
							actionItem_FindEndItem[k].SendMessage("SetObject", answerItems[k],  SendMessageOptions.DontRequireReceiver);
						}
						else {
							actionItem_FindItem[k].SendMessage("SetIndex", k, SendMessageOptions.DontRequireReceiver);
							actionItem_FindItem[k].SendMessage("ActionStart",  SendMessageOptions.DontRequireReceiver);	
							actionItem_FindItem[k].SendMessage("SetObject", answerItems[k],  SendMessageOptions.DontRequireReceiver);
						}
						// Disabling the collider stops the same answer from being hit, and so
						// counted, again.
						answerItems[k].collider.enabled = false;
						break;
					}
					k++;
				}
				
				
				// bItemEnd makes the final ending start only once.
				if (!bItemEnd && findCount == answerItems.Length) {
					bItemEnd = true;
					actionItem_Ending.SetActive(true);
					actionItem_Ending.SendMessage("ActionStart",  SendMessageOptions.DontRequireReceiver);	
				}
							
				// 액션 카메라
				actionItem_MoveCam.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}	
	}
	
	private void ActionStart() {
		bActionStart = true;	
	}
	
	private void ActionStop() {
		bActionStart = false;	
	}
	
}

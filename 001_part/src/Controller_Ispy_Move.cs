using System.Diagnostics;

using System;

using UnityEngine;

[System.Serializable]
public class Controller_Ispy_Move : MonoBehaviour 
{
	public NavMeshAgent 	agent;
	
	public GameObject		actionItem_MoveCam;			// 이동하고자 하는 카메라 이벤트
	public GameObject[] 	actionItem_FindItem;			// 진행 단계에 따른 액션
	public GameObject[] 	actionItem_FindEndItem;			// 마지막 단계 액션
	public GameObject[] 	actionItem_FindInteractionItem;	// 정답이 아니지만 주변에 볼꺼리를 제공하기위한 "클릭 액션"
	public GameObject 		actionItem_Ending;			// 게임 종료 액션
	public GameObject[] 	interactionItems;			// 전체 아이템들
	public GameObject[] 	answerItems;				// 정답 아이템
	public GameObject 		temp_CamPos;
	public AudioSource		sound_GameEnding;			// 게임 종료 사운드
	public AudioSource		sound_ItemGrab;				// 정답 아이템 클릭 후 핸드 애니메이션 재생중 사운드
	public AudioSource[]	sound_InteractionItems;		// 정답 이외의 아이템 클릭했을 때 사운드
	
	private bool			bItemEnd;					// 유저에게 공개된 아이템을 모두 찾았는지 체크
	private bool			bMoveCam;					// 카메라 목표이동 체크
	private GameObject		targetObject;				// 클릭한 오브젝트
	private int				findCount;					// 찾은 정답 개수
	
	public void Start () 
	{
		findCount = 0;
	}
	
	public void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hitInfo = new RaycastHit();
			
			if(Physics.Raycast(ray,out hitInfo))
			{
				if(Time.timeScale == 0)	return;
				// Only colliders tagged "CollisionBox" count as items. Tapping anything else
				// clears the pending target.
				if (hitInfo.transform.tag == "CollisionBox")	// 클릭한 오브젝트가 아이템일 경우
				{
					bMoveCam = true;
					targetObject = hitInfo.transform.gameObject;
				} 
				else																// 클릭한 오브젝트가 아이템이 아닐 경우
				{
					bMoveCam = false;
					targetObject = null;
				}
			}
		}
	}
	
	public void SetTargetCamera()
	{
		// Each tap triggers this at most once, because bMoveCam is cleared here.
		if(bMoveCam)
		{
			bMoveCam = false;

			if(targetObject != null)
			{
				actionItem_MoveCam.SendMessage("SetTarget",targetObject,SendMessageOptions.RequireReceiver);
				
				int index = 0;
				Vector3 camPos;
				
				// 전체 오브젝트 중 클릭한 오브젝트 찾기 - interactionItems 안에 정답을 포함하고 있기 때문에 여기 안에 정답도 포함
				foreach(GameObject item in interactionItems)							
				{
					// Items are matched by name, so two objects with the same name would count as
					// the same item.
					if(targetObject.name == item.name)				// 클릭한 오브젝트 찾음
					{
						actionItem_FindInteractionItem[index].SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
						
						// Only the first two interaction items move the camera here. The offset is
						// 1 unit toward negative Z from the item.
						if(index == 0)								// 오브젝트 0
						{
							temp_CamPos.transform.position = targetObject.transform.position;
							camPos = temp_CamPos.transform.position;
							camPos.z = temp_CamPos.transform.position.z - 1.0f;
							temp_CamPos.transform.position = camPos;
							actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,SendMessageOptions.RequireReceiver);
						}
						else if(index == 1)							// 오브젝트 1
						{
							temp_CamPos.transform.position = targetObject.transform.position;
							camPos = temp_CamPos.transform.position;
							camPos.z = temp_CamPos.transform.position.z - 1.0f;
							temp_CamPos.transform.position = camPos;
							actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,SendMessageOptions.RequireReceiver);
						}
						break ;
					}

					index = index + 1;
				}

				index = 0;
				
				// 정답 오브젝트 = answerItems
				foreach(GameObject item in answerItems)				
				{
					if(targetObject.name == item.name)				// 클릭한 오브젝트가 정답일 경우
					{
						UnityEngine.Debug.Log("target id : " + index);
						
						temp_CamPos.transform.position = targetObject.transform.position;
						camPos = temp_CamPos.transform.position;
						camPos.z = temp_CamPos.transform.position.z - 1.0f;
						temp_CamPos.transform.position = camPos;
						actionItem_MoveCam.SendMessage("SetTarget",temp_CamPos,SendMessageOptions.RequireReceiver);
						
						// Each answer can be found only once, because its collider is turned off
						// below and it can no longer be tapped.
						findCount = findCount + 1 ;
						
						// The last answer found plays the ending action for its own index, not for
						// a fixed slot.
						if(findCount == answerItems.Length)			// 정답개수를 모두 찾았을 경우
						{
							actionItem_FindEndItem[index].SendMessage("SetIndex",index,SendMessageOptions.RequireReceiver);
							actionItem_FindEndItem[index].SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
							actionItem_FindEndItem[index].SendMessage("SetObject",answerItems[index],SendMessageOptions.RequireReceiver);
						}
						else										// 정답개수를 모두 찾지 않았을 경우
						{
							actionItem_FindItem[index].SendMessage("SetIndex",index,SendMessageOptions.RequireReceiver);
							actionItem_FindItem[index].SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
							actionItem_FindItem[index].SendMessage("SetObject",answerItems[index],SendMessageOptions.RequireReceiver);
						}
						answerItems[index].collider.enabled = false;
						break;
					}
					
					index = index + 1;
				}
				
				// 오브젝트 모두 찾았을 경우
				if(!bItemEnd && findCount == answerItems.Length)			
				{
					bItemEnd = true;
					actionItem_Ending.SetActive(true);
					actionItem_Ending.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
				}
				
				// The camera move starts last, after SetTarget has been sent with its final
				// target.
				actionItem_MoveCam.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
				
			}
		}
	}
}

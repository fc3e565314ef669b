/*
 * Runs a touch mini-game: after ActionStart turns touch on, each click on a MiniGameItem among
 * touchObject shows one reaction from rightActionItem. Which reaction is chosen depends on
 * isAutomaticSequencing (touch order), isRandom (random pick) or neither (the touched slot). Every
 * touch increments count, and CheckEnd ends the game once count reaches touchObjectLength.
 */
using UnityEngine;

public class Touch_133_c1 : MonoBehaviour
{
	//터치 오브직트가 변경해도 인덱스는 동일해야하는 미니게임
	//랜덤모드 - n줄 3지선다 - 터치할 때마다 재생이 달라짐
	
	public Camera cam;
	Ray ray;
	RaycastHit hit;
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public float waitDelayTime;
	float limitTime;
	
	//gamestate
	bool bActionStart = false;
	
	public int touchObjectLength;
	public GameObject[] touchObject;
	public GameObject[] rightActionItem;
	public bool isRandom;
	public bool isAutomaticSequencing;
	
	public GameObject lastCutscene;
	
	
	/// <summary>
	/// Number of correct touches so far; in sequencing mode it also picks the next reaction.
	/// </summary>
	int count = 0;
	public bool isInactive = true;//올바른 오브젝트 터치시 비활성화
	
	
	public GameObject clickSound;

	void Start ()
	{
		Init ();
	}
	void Init ()
	{
		limitTime = waitDelayTime;
		if (startActionItem != null)
		{
			startActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
		}

		count = 0;
	}
	void ActionStart ()
	{
		bActionStart = true;
		// Re-activating objects does not re-enable colliders turned off in ObjectTouch, so an
		// already touched object cannot be hit again.
		for (int i = 0; i < touchObjectLength; i++)
		{
			touchObject[i].SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (bActionStart == false)
		{
			return;
		}
		if (Input.GetMouseButtonDown (0)) 
		{
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				if (Time.timeScale == 0)
				{
					return;
				}
				if (hit.transform.gameObject.tag == "MiniGameItem")
				{
					if(clickSound != null)
					{
						clickSound.SendMessage ("ActionStart");
					}
					ObjectTouch (hit.transform.gameObject);
				}
			}
		}
		if (waitActionItem != null)
		{
			// Unlike the touch count, this idle timer is not restarted by clicks.
			limitTime -= Time.deltaTime;
			if (limitTime < 0.0f) 
			{
				limitTime = waitDelayTime;
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	void ObjectTouch (GameObject obj)
	{	
		//  오브젝트 터치시 모든 오브젝트에 반응 꺼지게 설정
		for (int j = 0; j < touchObjectLength; j++)
		{
			// All objects are hidden first, so further touches need ActionStart to bring them
			// back.
			touchObject[j].SetActive(false);
		}
		
		for (int i = 0; i < touchObjectLength; i++)
		{
			if(obj == touchObject[i])
			{
				if(isAutomaticSequencing)
				{
					// Needs rightActionItem to have at least touchObjectLength entries, since
					// count rises to touchObjectLength - 1 before the game can end.
					rightActionItem[count].SetActive(true);
					lastCutscene = rightActionItem[count];
				}
				else if(isRandom)
				{
					// The upper bound is exclusive, so this picks from 0 to touchObjectLength - 1 and
					// needs touchObjectLength reactions.
					int randomsort = Random.Range(0,touchObjectLength);
					rightActionItem[randomsort].SetActive(true);
					lastCutscene = rightActionItem[randomsort];
					
				}
				else if(rightActionItem[i] != null)
				{
					rightActionItem[i].SetActive(true);
					lastCutscene = rightActionItem[i];
				}

				// Disabling the collider is what keeps Physics.Raycast from hitting this object
				// again.
				touchObject[i].collider.enabled = false;
				
				if(isInactive)
				{
					touchObject[i].SetActive(false);
				}
				
				
				count ++;
				return;
			}
		}
	}
	void DragGameEnd()
	{
		DisableTouch ();
		endActionItem.SendMessage ("ActionStart",SendMessageOptions.DontRequireReceiver);
	}
	void EnableTouch()
	{
		bActionStart = true;
	}
	void DisableTouch()
	{
		bActionStart = false;
	}
	void CheckEnd()
	{
		// Trace: with touchObjectLength 3, the third touch makes count 3 and 3 - 3 = 0 ends the
		// game.
		if (count - touchObjectLength >= 0) 
		{
			bActionStart = false;
			if (endActionItem != null) 
			{
				DragGameEnd();
			}					
		}
	}
}

/*
 * Runs the fish-catching round and judges each mouse release over a CollisionBox object by that
 * fish's state. Start plays the start item, and ActionStart begins fish spawning and the idle
 * timer. A click while the mouth is open counts a catch, shows it on the next uiMeshChanger and
 * spawns a rod at the fish's hole. That path ends the game at successTotalCount. A click while the
 * fish is rising plays the fail item and sends the fish back down.
 */
using UnityEngine;

public class e208w102_ControllerGame : MonoBehaviour 
{
	public Camera			cam;	

	public GameObject []	uiMeshChanger;

	public GameObject		actionItemPlayer;
	public GameObject		fishCreator;
	public GameObject		fishingRodCreator;	
	
	public AudioSource		clickSound;	
		
	public int				successTotalCount = 10;

	private GameObject hitObj;
	
	private int	successCount = 0;

	private bool	bActionStart;

	private bool	bGameEnd;

	// Use this for initialization
	void Start () {
		
		actionItemPlayer.SendMessage("GameStart", SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(bGameEnd)	return;		
		
		if(!bActionStart)	return;

		if (Input.GetMouseButtonUp(0) && isItemClick())
		{			
			clickSound.Play();

			// The hit object must carry e208w102_Fish; clicks in any other state do nothing.
			int state = hitObj.transform.GetComponent<e208w102_Fish>().state;

			// 성공
			if(state == e208w102_Fish.STATE_MOUSE_OPEN)
			{
				// 보상을 받고, 좌대에 물고기 표시
				actionItemPlayer.SendMessage("SuccessStep", SendMessageOptions.DontRequireReceiver);
				actionItemPlayer.SendMessage("TimerReset", SendMessageOptions.DontRequireReceiver);
				
				hitObj.SendMessage("Catch", SendMessageOptions.DontRequireReceiver);

				// successCount picks the display slot, so uiMeshChanger needs successTotalCount
				// entries.
				uiMeshChanger[successCount].SendMessage("ChangeSharedMesh", hitObj.GetComponent<e208w102_Fish>().GetColorIndex(), SendMessageOptions.DontRequireReceiver);		
				fishingRodCreator.SendMessage("Create", hitObj.GetComponent<e208w102_Fish>().GetHoleIndex(), SendMessageOptions.DontRequireReceiver);

				successCount++;

				// With successTotalCount 10, the tenth catch ends the game and stops spawning, and
				// bGameEnd blocks any later input.
				if(successCount == successTotalCount)
				{
					bGameEnd = true;
					actionItemPlayer.SendMessage("GameEnd", SendMessageOptions.DontRequireReceiver);
					
					ActionStop();
				}
			}
			// 실패
			else if(state == e208w102_Fish.STATE_MOVE_UP)
			{
				// 그 행동을 중지시키고 실패에 대한 행동을 재생함
				actionItemPlayer.SendMessage("FailStep", SendMessageOptions.DontRequireReceiver);				
				hitObj.SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	bool isItemClick()
	{
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if(Physics.Raycast(ray, out hit, 10000.0f) == true)
		{
			if(hit.transform.gameObject.tag == "CollisionBox")	
			{
				hitObj = hit.transform.gameObject;				
				return true;
			}
		}

		return false;
	}

	void ActionStart()
	{
		bActionStart = true;

		fishCreator.SendMessage("CreateStart", SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);
	}

	void ActionStop()
	{
		bActionStart = false;

		fishCreator.SendMessage("CreateStop", SendMessageOptions.DontRequireReceiver);
	}
}

using UnityEngine;

/// <summary>
/// Generic touch game: tapping each listed MiniGameItem turns on its action object, then ends when
/// every item is counted.
/// </summary>
public class TouchInducement : MonoBehaviour {
	
	public	Camera			cam;
	private Ray				ray;
	private RaycastHit		hit;
	
	public	GameObject startActionItem = null;	//시작할때 액션을 하는 객체
	public	GameObject endActionItem = null;	//끝날때 액션을 하는 객체
	public	GameObject waitActionItem = null;	//처음 등장하기 대기시간동안 액션을 하는 객체 
	
	public	float waitDelayTime = 0.0f;	//대기시간
	private	float limitTime = 0.0f;	//시간 한계
	
	private	bool bActionStart = false;
	
	/// <summary>
	/// Must not exceed the length of touchObject or rightActionItem.
	/// </summary>
	public int touchObjectLength = 0;
	public GameObject[]	touchObject = null;	//유저가 터치 해야될 객체
	public GameObject[]	rightActionItem = null;	//액션을 하는 객체
	public bool isInactive = true;
	
	public bool	isRandom = false;					//터치되는 action의 순서를 임의적으로 지정해야하는 경우 true
	public bool	isAutomaticSequencing = false;		//체크 순서대로 정렬된 위치에 만들어진 이펙트를 노출시킬때 true

	private int count = 0;
	public GameObject lastCutscene;	

	public GameObject clickSound;
	
	// Use this for initialization
	void Start () 
	{
		Init();
	}
	
	void Init()
	{
		limitTime = waitDelayTime;

		if(startActionItem != null)
		{
			startActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
		}

		count = 0;
	}
	
	void ActionStart()
	{
		bActionStart = true;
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
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				// Taps while paused are ignored.
				if(Time.timeScale == 0)
				{
					return;
				}
				
				if(hit.transform.gameObject.tag == "MiniGameItem")
				{
					if(clickSound != null)
						clickSound.SendMessage("ActionStart");

					ObjectTouch(hit.transform.gameObject);
				}
			}
		}
		
		if(waitActionItem != null)
		{
			// Replays the waiting action every waitDelayTime seconds; here taps do not reset the
			// timer.
			limitTime -= Time.deltaTime;
			if(limitTime<0)
			{
				limitTime = waitDelayTime;
				waitActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
			}	
		}
		
	}
	
	void ObjectTouch(GameObject obj)
	{	//지정된 순서대로 정렬된 위치에 만들어진 이펙트를 노출시킨다
		for(int i = 0; i < touchObjectLength; i++)
		{
			if(obj == touchObject[i])
			{
				if(isAutomaticSequencing)
				{
					// Sequential mode shows items in tap order, using count instead of the item's
					// own index.
					rightActionItem[count].SetActive(true);
					lastCutscene = rightActionItem[count];
				}
				else if(isRandom)
				{	
					// Range with ints excludes the upper bound, so index stays below
					// touchObjectLength.
					int index = Random.Range(0,touchObjectLength);
					rightActionItem[index].SetActive(true);
					lastCutscene = rightActionItem[index];
				}
				else if(rightActionItem[i] != null)
				{
					rightActionItem[i].SetActive(true);
					lastCutscene = rightActionItem[i];
				}	
				
				// Disabling the collider stops a second tap on the same item from counting again.
				touchObject[i].collider.enabled = false;
				
				if(isInactive)
					touchObject[i].SetActive(false);
				
				count++;
				return;
			}
		}
	}

	void DragGameEnd()
	{
		DisableTouch();
		endActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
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
		// True once every item is tapped.
		if(count - touchObjectLength >= 0)
		{			   				//모두다 터치 됬을때의 처리
			bActionStart = false;

			if(endActionItem != null)
			{
				DragGameEnd();
			}
		}
	}
}

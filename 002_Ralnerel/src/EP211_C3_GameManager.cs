/*
 * Runs the basket mini-game's input and scoring. GameStart starts the drops and enables touch.
 * Update raycasts a new touch or click, drags a hit object tagged strTouchObjTag horizontally,
 * ends the drag on release, and plays a hint after fHintWaitTime idle seconds. The basket reports
 * each catch through CallBackCheckCatch, which plays the success or fail dialogue and clears the
 * drop. After nClearCount successes it disables touch and the basket collider and starts the ready
 * count.
 */
using UnityEngine;

public class EP211_C3_GameManager : MonoBehaviour {
	public GameObject DialogManager;
	public GameObject TouchHand;
	public GameObject DropController;
	public GameObject BasketObj;

	public int nClearCount = 10;
	public bool isClear;
	public int nDropIndex;
	public int nSuccessCheckCount;

	public string o___________o2 = "------------------------";
	public float fHintWaitTime = 10f;
	/// <summary>
	/// Idle timer for hints; it resets to 0.1 after a hint and to 0 on any raycast hit.
	/// </summary>
	private float fWait_Time = 0.1f;

	public string strTouchObjTag = "TouchAble";
	public Camera TouchCamera;
	private GameObject HitObj;

	public bool isTouchEnable;
	private Vector3 scrSpace;
	private Vector3 offset;
	private Vector3 LastPosition;

	private Touch CurrentTouch;
	private bool isDrag;

	public Vector3 vMinViewPort = Vector3.zero;
	public Vector3 vMaxViewPort = Vector3.one;

	// Use this for initialization
	void Start () {
		
	}

	public void GameStart()
	{
		Debug.Log("GameStart");
		isTouchEnable = true;
		isDrag = false;
		HitObj = null;
		isClear = false;
		DropController.SendMessage("StartDrop");
		
		TouchHand.SetActive(true);
	}

	public void GameClear()
	{
		isTouchEnable = false;
		isDrag = false;
		HitObj = null;
		isClear = true;
		DropController.SendMessage("StopDrop");
	}
	
	// Update is called once per frame
	void Update () {

		if(isTouchEnable)
		{
			if(!isDrag)
			{
				// On devices only the newest touch, and only in its Began phase, is tested; in the
				// editor a left click is used.
				if(!Application.isEditor && Input.touchCount > 0)
				{
					if(Input.touches[Input.touchCount-1].phase.Equals(TouchPhase.Began))
					{
						TouchCheck(Input.touches[Input.touchCount-1].position);
					}
				}else if(Application.isEditor && Input.GetMouseButtonDown(0))
				{
					TouchCheck(Input.mousePosition);
				}

				// While not dragging, a hint plays every fHintWaitTime seconds without a hit, for
				// example every 10 s by default.
				if(fWait_Time >= fHintWaitTime)
				{
					fWait_Time = 0.1f;
					DialogManager.SendMessage("Play_CS_Hints");
					TouchHand.SetActive(true);
				}
				fWait_Time += Time.deltaTime;
			}
			
			if(isDrag)
			{
				if(Application.isEditor && Input.GetMouseButton(0))
				{
					TouchDrag(Input.mousePosition);
				}else if(!Application.isEditor)
				{
					// Only the finger recorded in TouchCheck drags, and only on frames where it
					// moved.
					for(int i=0; i<Input.touchCount; i++){
						if(Input.touches[i].fingerId == CurrentTouch.fingerId)
						{	
							if(Input.touches[i].phase.Equals(TouchPhase.Moved))
							{
								TouchDrag(Input.touches[i].position);
							}
							break;
						}
					}
				}

			}
			
			if(!Application.isEditor)
			{
				// Runs even when not dragging; TouchEnd sends ScaleDown only if HitObj is set.
				for(int i=0; i<Input.touchCount; i++){
					if(Input.touches[i].fingerId == CurrentTouch.fingerId)
					{	
						if(Input.touches[i].phase.Equals(TouchPhase.Ended) || Input.touches[i].phase.Equals(TouchPhase.Canceled))
						{
							TouchEnd();
						}
						break;
					}
				}
			}else if(Application.isEditor && Input.GetMouseButtonUp(0))
			{
				TouchEnd();
			}
		}
	}

	void TouchCheck(Vector3 TouchPos)
	{
		Ray ray = TouchCamera.ScreenPointToRay ( TouchPos );
		
		HitObj = null;
		RaycastHit hit = new RaycastHit();
		
		if(Physics.Raycast ( ray, out hit ))
		{
			// Any hit resets the hint timer, including one on an object that cannot be dragged.
			fWait_Time = 0;
			// Exact tag equality is used here, while the basket and drop scripts match tags with
			// Contains.
			if(hit.collider.gameObject.tag == strTouchObjTag)
			{
				isDrag = true;
				
				if(!Application.isEditor)
				{
					CurrentTouch = Input.touches[Input.touchCount-1];
				}
				
				HitObj = hit.collider.gameObject;
				// The grab depth is the object's screen depth shifted 0.5 toward the camera. The
				// offset keeps the grab point under the finger so the object does not jump on the
				// first drag.
				scrSpace = TouchCamera.WorldToScreenPoint(HitObj.transform.position) + new Vector3(0,0,-0.5f);
				
				offset = HitObj.transform.position - TouchCamera.ScreenToWorldPoint(new Vector3(TouchPos.x, TouchPos.y, scrSpace.z));
				
				HitObj.SendMessage("ScaleUp");
			}
		}
	}

	void TouchDrag(Vector3 touchPos)
	{
		Vector3 curScreenSpace = new Vector3(touchPos.x, touchPos.y, scrSpace.z);
		Vector3 curPosition = TouchCamera.ScreenToWorldPoint(curScreenSpace) + offset;
		
		// If the new x leaves the viewport range vMinViewPort.x..vMaxViewPort.x, x falls back to
		// the last applied position.
		if(TouchCamera.WorldToViewportPoint(curPosition).x <= vMinViewPort.x)
		{
			Debug.Log("left");
			curPosition = new Vector3(LastPosition.x, curPosition.y, curPosition.z);
		}
		
		if(TouchCamera.WorldToViewportPoint(curPosition).x >= vMaxViewPort.x)
		{
			Debug.Log("right");
			curPosition = new Vector3(LastPosition.x, curPosition.y, curPosition.z);
		}
		
		if(TouchCamera.WorldToViewportPoint(curPosition).y <= vMinViewPort.y)
		{
			Debug.Log("bottom");
			curPosition = new Vector3(curPosition.x, curPosition.y, LastPosition.z);
		}
		
		if(TouchCamera.WorldToViewportPoint(curPosition).y >= vMaxViewPort.y)
		{
			Debug.Log("top");
			curPosition = new Vector3(curPosition.x, curPosition.y, LastPosition.z);
		}
		
		// Only x is applied, so the dragged object slides sideways while keeping its own y and z.
		HitObj.transform.position = new Vector3(curPosition.x, HitObj.transform.position.y, HitObj.transform.position.z);
		LastPosition = HitObj.transform.position;
	}

	void TouchEnd()
	{
		isDrag = false;
		
		if(HitObj != null)
		{
			HitObj.SendMessage("ScaleDown");
		}
	}

	public void CallBackCheckCatch(string strIndex)
	{
		// The dialogue index is the count before the increment, so the first catch plays
		// CS_Success[0]; with nClearCount 10, the tenth catch clears the game.
		if(strIndex.Contains("success"))
		{
			DialogManager.SendMessage("Play_CS_Success", nSuccessCheckCount.ToString());
			nSuccessCheckCount++;
			
			if(nSuccessCheckCount >= nClearCount)
			{
				Debug.Log("clear");
				TouchHand.SetActive(false);
				// Disabling the basket collider stops further catches from being counted after the
				// clear.
				BasketObj.collider.enabled = false;
				GameClear();
				DialogManager.SendMessage("Play_CS_ReadyCount");
			}
		}else {
			DialogManager.SendMessage("Play_CS_Fail");
		}
		// Runs for both results and removes the drop the basket just deactivated.
		DropController.SendMessage("DestroyDropObject");
	}
}

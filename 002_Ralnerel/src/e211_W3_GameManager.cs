/*
 * Runs touch or mouse input for a drag game. A press or drag that raycasts onto an object whose
 * tag contains strTouchObjTag sets a target point, and Update then moves PlayerObj vertically
 * toward that point's y at MoveSpeed until it is within ErrorDistance. Input is handled only
 * between GameStart and GameStop, and only while timeScale is above zero. An idle timer shows
 * CS_DontTouch and TouchHand every fHintWaitTime seconds, and a fresh press hides TouchHand. On
 * devices the finger that began the newest press is tracked; in the editor the left mouse button
 * is used.
 */
using UnityEngine;

public class e211_W3_GameManager : MonoBehaviour {


    public GameObject PlayerObj;
    public GameObject StarControllBox;
    public GameObject CS_DontTouch;
    public GameObject TouchHand; 
    public bool isGuide;
    public bool isClear; 

	public Camera TouchCamera; 

    public bool isTouchEnable;
	private Touch CurrentTouch; 

    public float fHintWaitTime = 10f;
    private float fWait_Time = 0.1f; 

	public bool isDrag; 
	public GameObject HitObj; 
	
	public string o___________o2 = "------------------------" ; 
	public string strTouchObjTag = "TouchAble" ; 
	
	public float MoveSpeed = 1.0f; 
	void Start () {
	
	}

    public void GameStart()
    {
        isTouchEnable = true;
        isDrag = false;
        HitObj = null;
        isClear = false;
        fWait_Time = 0f;

		
		if(TouchHand != null)
		{
			TouchHand.SetActive(true);
		}
	
    }

    public void GameStop()
    {
        isTouchEnable = false;
        isDrag = false;
        HitObj = null;
    }

    private Vector3 DestinyPoint = Vector3.zero;
    private float CheckCurrentPointY = 0;
    public float ErrorDistance = 0.05f; 
    void Update()
    {
        if (isTouchEnable && Time.timeScale > 0f)
        {
            if (fWait_Time >= fHintWaitTime)
            {
                // Resetting to 0.1 rather than 0 brings the next hint 0.1 seconds early; with the
                // default 10, the hint repeats about every 9.9 seconds.
                fWait_Time = .1f;

                if (CS_DontTouch != null)
                {
                    CS_DontTouch.SetActive(true);
                }

                if (TouchHand != null)
                {
                    TouchHand.SetActive(true);
                }
            }

            fWait_Time += Time.deltaTime;

            if (!Application.isEditor && Input.touchCount > 0)
            {
				// Only the newest touch is checked for a fresh press, and it becomes CurrentTouch
				// so that later move and end phases follow the same fingerId.
				if(Input.touches[Input.touchCount - 1].phase.Equals(TouchPhase.Began))
				{
					CurrentTouch = Input.touches[Input.touchCount - 1];
					TouchCheck(Input.touches[Input.touchCount-1].position);
				}
			}
			else if(Application.isEditor && Input.GetMouseButtonDown(0))
			{
				TouchCheck(Input.mousePosition);
			}
			///////////////////////////////////////////////////////////////
			if (!Application.isEditor )
			{
				for ( int i = 0 ; i < Input.touchCount; i++ )
				{
					// Drag and end phases come only from the finger stored in CurrentTouch; other
					// fingers are skipped.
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
			else if(Application.isEditor && Input.GetMouseButton(0))
			{
				TouchDrag(Input.mousePosition);
			}
			///////////////////////////////////////////////////////////////
			if (!Application.isEditor )
			{
				for ( int i = 0 ; i < Input.touchCount; i++ )
				{
					if(Input.touches[i].fingerId == CurrentTouch.fingerId)
					{
						if( Input.touches[i].phase.Equals(TouchPhase.Ended) ||Input.touches[i].phase.Equals(TouchPhase.Canceled))
						{
							TouchEnd();
						}
						break;
					}
				}
				
            }
			else if(Application.isEditor && Input.GetMouseButtonUp(0))
			{
				TouchEnd();
			}
			
			if(isDrag)
			{
				CheckCurrentPointY = PlayerObj.transform.position.y; 

				float Errdist = PlayerObj.transform.position.y - DestinyPoint.y; 

				// The player moves at most MoveSpeed*deltaTime per frame toward the target y, and
				// inside the ±ErrorDistance band it snaps there and stops dragging. Example: y
				// 1.0, target 0.5, speed 1 at 60 fps moves about 0.0167 down per frame and snaps
				// once y reaches 0.55.
				if(CheckCurrentPointY > DestinyPoint.y+ErrorDistance )
				{
					CheckCurrentPointY -= MoveSpeed*Time.deltaTime; 
				}
				else if(CheckCurrentPointY < DestinyPoint.y - ErrorDistance)
				{
					CheckCurrentPointY += MoveSpeed*Time.deltaTime; 
				}
				else
				{
					CheckCurrentPointY = DestinyPoint.y; 
					isDrag = false;
                }
				PlayerObj.transform.position = new Vector3(PlayerObj.transform.position.x , CheckCurrentPointY , PlayerObj.transform.position.z);
			}
        }
    }
	
	void TouchCheck(Vector3 TouchPos)
	{
		// A new press is ignored while the player is still moving toward an earlier target.
		if(!isDrag)
		{
		if(TouchHand != null)
		{
			TouchHand.SetActive(false);
		}
		
		Ray tRay = TouchCamera.ScreenPointToRay(TouchPos);
		HitObj = null;	
		RaycastHit hit; 
		
		if(Physics.Raycast(tRay ,out hit , Mathf.Infinity ))
		{
			if(hit.collider.gameObject.tag.Contains(strTouchObjTag))
			{
				isDrag = true;
				DestinyPoint = hit.point;
			}
		}
		}
	}
	
    void TouchDrag(Vector3 TouchPos)
    {
        Ray tRay = TouchCamera.ScreenPointToRay(TouchPos);
        HitObj = null;
        RaycastHit hit;

        // Unlike TouchCheck, a drag retargets even while the player is moving, so holding and
        // sliding keeps updating the destination.
        if (Physics.Raycast(tRay, out hit, Mathf.Infinity))
        {
            if(hit.collider.gameObject.tag.Contains(strTouchObjTag))
            {
            isDrag = true;
            DestinyPoint = hit.point;
            }
        }
    }

	void TouchEnd()
	{
		
	}
}

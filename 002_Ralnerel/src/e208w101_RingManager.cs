/*
 * Turns a press-and-drag on the ring into a throw, and Update acts only after TouchActive. A press
 * that raycasts onto the ring shows guides and the press icon and moves the ring back in z. The
 * release restores the ring, and only for an upward drag SetCloneRing runs. It picks a post index
 * from the drag angle, hides the original ring and sends a clone its power message and then Fly.
 * Guides appear only for posts that info shows as still empty.
 */
using UnityEngine;

public class e208w101_RingManager : MonoBehaviour {

	public Camera	cam;

	public GameObject	ring;
	public GameObject	throwActionItem;
	public GameObject	pressIcon;

	public GameObject	[]	guideEffect;

	public e208w101_RingGameInfo	info;

	private bool	bTouchEnable;

    private bool    bGameItemPress;
    private bool    bFlyStart;

    private int     successRingPostCount;

    private int     throwIndex;

    private Vector3 pressMousePos;

    private float   distanceX;
    private float   dragAngle;
    
    private float   distance;

    private Transform   []  moveUp;
    private Transform   []  moveDown;

    private GameObject  cloneRing;

    private float   ringPressPosZ;
    private float   ringReleasePosZ;

	// Use this for initialization
	void Start () {
        
        // While pressed, the ring sits 0.045 lower in z; on release it returns to its starting z.
        ringPressPosZ = ring.transform.position.z - 0.045f;
        ringReleasePosZ = ring.transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {

	    //-- Touch

        if (!bTouchEnable) return;
        
        if (Input.GetMouseButtonDown(0) && isClickGameItem())
        {
            SetGuide(true);

            bGameItemPress = true;
			pressIcon.SetActive(true);
            pressMousePos = Input.mousePosition;
            
			ring.transform.position = new Vector3(ring.transform.position.x, ring.transform.position.y, ringPressPosZ);
        }
        else if (Input.GetMouseButtonUp(0) && bGameItemPress)
        {
            bGameItemPress = false;

            SetGuide(false);

			pressIcon.SetActive(false);
            
            ring.transform.position = new Vector3(ring.transform.position.x, ring.transform.position.y, ringReleasePosZ);

            // Screen y grows upward, so only upward drags throw.
            if (pressMousePos.y < Input.mousePosition.y)
            {
				SetCloneRing();
            }
        }
		
	}

	void SetCloneRing()
    {
		throwActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

        bGameItemPress = false;

        dragAngle = GetRotation();
        
        // GetRotation uses Atan, so the angle stays within (-90, 90) and mirrored drags differ
        // only in sign. A drag of (10, 30) gives about 71.6 degrees, index 3, while (-10, 30)
        // gives -71.6, index 1.
        if (dragAngle >= -45 && dragAngle < 0)
        {
			throwIndex = 0;
        }
        else if(dragAngle >= -75 && dragAngle < -45)
        {            
            throwIndex = 1;
        }        
        else if(dragAngle >= 75 || dragAngle < -75)
        {            
			throwIndex = 2;
        }       
        else if(dragAngle >= 40 && dragAngle < 75)
        {            
            throwIndex = 3;
        }
        else
        {			
            // Angles from 0 up to 40 fall through to here.
            throwIndex = 4;
        }

        ring.SetActive(false);

        // The clone copies the ring while it is inactive, so it must be activated; the original
        // stays hidden.
        cloneRing = Instantiate(ring, ring.transform.position, ring.transform.rotation) as GameObject;
        cloneRing.SetActive(true);        

        // Drags shorter than 50 screen pixels get the weaker random fail power.
        if(Vector3.Distance(pressMousePos, Input.mousePosition) < 50.0f)
        {            
            cloneRing.SendMessage("SetFailPower", SendMessageOptions.DontRequireReceiver);      
        }
        else
        {            
            cloneRing.SendMessage("SetSuccessPower", throwIndex, SendMessageOptions.DontRequireReceiver);
        }

		// Fly has to come after the power message because it uses the throw power that message
		// set.
		cloneRing.SendMessage("Fly", throwIndex, SendMessageOptions.DontRequireReceiver);
    }

    bool isClickGameItem()
    {
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        // Only a hit on the ring object itself, within 10000 units, counts as pressing it.
        if (Physics.Raycast(ray, out hit, 10000.0f) && hit.transform.gameObject == ring)
        {
            return true;
        }

        return false;
    }

    float GetRotation()
    {
        Vector3 rotationVector = Input.mousePosition - pressMousePos;

        rotationVector = rotationVector.normalized;

        float dragAngle = Mathf.Atan(rotationVector.y / rotationVector.x);

        dragAngle *= Mathf.Rad2Deg;
        return dragAngle;
    }
	
	void TouchActive()
	{
		bTouchEnable = true;
	}
	
	void TouchDeactive()
	{
		bTouchEnable = false;
	}

    void SetGuide(bool bActive)
    {
        if (bActive)
        {
            // Indexes info.ringPostSuccessCount by guide index, so that array needs at least as
            // many entries as guideEffect.
            for (int i = 0; i < guideEffect.Length; ++i)
            {
                if (info.ringPostSuccessCount[i] == 0)
                {
                    guideEffect[i].SetActive(true);
                    guideEffect[i].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        else
        {
            for (int i = 0; i < guideEffect.Length; ++i)
            {
                guideEffect[i].SetActive(false);
            }
        }         
    }

    void SetAutoGuide()
    {
        SetGuide(true);
    }
}

/*
 * Controls a cloud that rains while dragged. It loops an idle path; when touch is enabled, a press
 * starts rain, sound and the rain face, dragging moves it on a fixed-height plane, and release
 * stops the rain and resumes idling. EndGame disables touch, leaves the rain on and sends the
 * cloud back to its start point.
 */
using UnityEngine;

public class ep219_c3_2_CloudScript : MonoBehaviour {
    // plus
    public Vector3 CenterPosition;
	public GameObject Rain;

    public Transform[] Cloud_IdlePath;
    private float IdlePath_Time = 4.0f;


    //[Touch]
    private bool isTouchEnable, isDrag;
    private Vector3 scrSpace;
    private Vector3 offset;
    private Vector3 LastPosition;

    //[SpecialEff]
    public GameObject TouchHandEff;

    //[CutScene & Facial]
    public GameObject Facial_Rain, Facial_Idle;

    public AudioSource Sound_RainEff;

    void Start()
    {
        CenterPosition = this.transform.position;
        LastPosition = this.transform.position;

        // Stops any running tween first so it does not overlap the idle loop.
        iTween.Stop(this.gameObject);
        IdleAction();
    }

    public bool GetIsDrag() {
		return isDrag;
	}
	
	public void SetIsTouchEnable(bool Enable) {
		TouchHandEff.SetActive(Enable);
		isTouchEnable = Enable;
    }

    public void EndGame() {
        TouchHandEff.SetActive(false);
        isTouchEnable = false;
        // During a drag the rain is already on from OnMouseDown; otherwise it is turned on here,
        // so the rain ends up active either way.
        if(isDrag) {
			isDrag = false;
		}else {
			Rain.SetActive(true);
		}
        iTween.MoveTo(this.gameObject, CenterPosition, 4.0f);

    }

    public void IdleAction() {
        iTween.MoveTo(this.gameObject, iTween.Hash("path", Cloud_IdlePath, "time", IdlePath_Time, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.easeInOutSine));
    }

    void OnMouseDown()
    {
        if (isTouchEnable)
        {
            TouchHandEff.SetActive(false);

            Debug.Log("isTouchEnable");

            Sound_RainEff.Play();

            Facial_Rain.SetActive(true);
            Facial_Idle.SetActive(false);

            // The depth and offset captured here keep the cloud at its pressed distance and under
            // the same grab point for the whole drag.
            scrSpace = Camera.main.WorldToScreenPoint(this.transform.position);
            offset = this.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z));

			Rain.SetActive(true);
			isDrag = true;

            iTween.Stop(this.gameObject);
        }
    }

    void OnMouseDrag()
    {
        Debug.Log("OnMouseDrag");
        if (isTouchEnable)
        {
            Vector3 scrSpace2 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
            Vector3 curPos = Camera.main.ScreenToWorldPoint(scrSpace2) + offset;
			// Vertical pointer motion becomes depth, clamped between -28 and -25, while y stays at
			// 2. For example, z -26 with y risen by 0.5 gives -25.5.
			float zAxis = curPos.z + (curPos.y - LastPosition.y);
			if(zAxis>-25) {zAxis = -25;}
			if(zAxis<-28) {zAxis = -28;}
			curPos = new Vector3 (curPos.x,2f,zAxis);
            Vector3 tempPos = Camera.main.WorldToViewportPoint(new Vector3(curPos.x - this.collider.bounds.size.x * 0.5f, curPos.y, curPos.z));
			
			// An overshoot snaps the cloud so the collider edge lies exactly on the viewport
			// border.
			if(tempPos.x <= 0) {
				Vector3 tempPos2 = Camera.main.ViewportToWorldPoint(new Vector3(0, tempPos.y, tempPos.z));
				curPos = new Vector3(tempPos2.x+this.collider.bounds.size.x*0.5f, 2f, zAxis);
			}

			tempPos = Camera.main.WorldToViewportPoint (new Vector3 (curPos.x + this.collider.bounds.size.x * 0.5f, curPos.y, curPos.z));

			if(tempPos.x >= 1) {
				Vector3 tempPos2 = Camera.main.ViewportToWorldPoint(new Vector3(1, tempPos.y, tempPos.z));
				curPos = new Vector3(tempPos2.x-this.collider.bounds.size.x*0.5f, 2f, zAxis);
			}

            this.transform.position = curPos;

			LastPosition = this.transform.position;
        }
    }

    void OnMouseUp()
    {
        // The face and sound reset on every release, even when touch is disabled.
        Facial_Rain.SetActive(false);
        Facial_Idle.SetActive(true);
		Sound_RainEff.Stop();
        if (isTouchEnable)
        {
            TouchHandEff.SetActive(true);

            isDrag = false;

            Rain.SetActive(false);

            IdleAction();
        }
    }
}

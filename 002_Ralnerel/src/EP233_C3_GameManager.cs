/*
 * Drives a seed-planting game that moves across a row of clouds one at a time. Each frame Update
 * reads touches on a device, or the mouse in the editor. TouchCheck picks a UI pocket with a ray
 * from TouchCamera and swaps it for its seed pocket. TouchDrag moves that seed pocket over "Quad"
 * surfaces using a ray from GameCamera, and TouchEnd stops the seeding. SelectIndex, isDrag and
 * fWait_Time tie these steps together. GameClear records the chosen seed for the current cloud,
 * and NextStepCheck advances to the next cloud or plays the clear dialog after the last one.
 */
using UnityEngine;

public class EP233_C3_GameManager : MonoBehaviour {

    public GameObject DialogManager;
    public GameObject CloudObj;                     //PlantCloud
    public GameObject[] CloudObjs;                  //PlantClouds
    public int CloudIndex;
    public GameObject UIManager;
    public GameObject[] UIPocketObjs;
    public GameObject[] SeedPocketObjs;
    public int SelectIndex;
    public bool isGuide;
    public bool isClear;
    public GameObject CameraManager;
    /// <summary>
    /// GameClear writes the chosen seed for each cloud index into this store, and
    /// EP233_C3_PlantCloud reads it back through GetObjNumber.
    /// </summary>
    public EP233_C3_SaveNumbers SaveNumber;

    public Camera TouchCamera;
    public Camera GameCamera;
    public bool isTouchEnable;
    /// <summary>
    /// Holds the touch that started the current gesture; the drag and end checks find the same
    /// finger again in later frames by its fingerId.
    /// </summary>
    private Touch CurrentTouch;
    public bool isDrag;
    private bool isTouchCoolDown;
    private float CheckTouchTimeGap;
    public string o___________o2 = "------------------------";
    public float TouchTimeGap = 0.3f;
    public string strTouchObjTag = "TouchAble";
    public string strDragObjTag = "CollisionBox";
    public float fHintWaitTime = 10.0f;
    /// <summary>
    /// Idle timer for the hint, restarted at 0.1 rather than 0. With the defaults a hint plays
    /// after about 9.9 seconds without a release.
    /// </summary>
    public float fWait_Time = 0.1f;


    // Use this for initialization
    void Start () {
	
	}


    //Show GuideObjects and guide First Step
    public void GuideStart()
    {
        // While guide mode is on, NextStepCheck replays the guide dialog instead of moving to the
        // next cloud.
        isGuide = true;
        GameStart();

    }

    //For Guide complete call
    public void GuideComplete()
    {
        isGuide = false;
        GameStop();
    }

    //Game Start
    public void GameStart()
    {
        // Clears the drag and clear flags and restarts the idle timer, so each round begins with
        // nothing selected in motion.
        isTouchEnable = true;
        isDrag = false;
        isClear = false;
        fWait_Time = 0.1f;
    }

    //Game Stop
    public void GameStop()
    {
        isTouchEnable = false;
        isDrag = false;
    }

    public void TouchEnable()
    {
        isTouchEnable = true;
    }

    public void TouchDisable()
    {
        isTouchEnable = false;
        // Ending the touch here also sends StopSeedingAction to the selected seed pocket, which
        // sends it back to base if it was not seeding.
        TouchEnd();
    }

    public void GameClear()
    {
        isTouchEnable = false;
        isDrag = false;
        isClear = true;
        // The seed is stored 1-based, so a slot left at the array default of 0 stays distinct from
        // the first seed. For example, SelectIndex 2 is stored as 3.
        SaveNumber.SetObjNumber(CloudIndex, SelectIndex+1);  //Seed put
        string seedIndex= (SelectIndex+1).ToString();         //Seed Index
        // The cloud receives the same 1-based number, as a string.
        CloudObjs[CloudIndex].SendMessage("ShowSeed", seedIndex, SendMessageOptions.DontRequireReceiver);
    }

    public void NextStepCheck()
    {
        if (isGuide)
        {
            // The "1" argument is passed to the dialog manager as text; guide mode stops here
            // without touching CloudIndex.
            DialogManager.SendMessage("Play_CS_Guides" , "1" , SendMessageOptions.DontRequireReceiver);
            return;
        }

        //move camera
        CloudIndex += 1;
        // CloudIndex is incremented first, so with 6 clouds, finishing index 5 makes it 6 and
        // plays the clear dialog instead of moving the camera.
        if (CloudIndex>=CloudObjs.Length)
        {
            Debug.Log("GameClear");
            DialogManager.SendMessage("Play_CS_Clear", SendMessageOptions.DontRequireReceiver);
            return;
        }
        // The camera manager receives the new cloud index as a string.
        CameraManager.SendMessage("MoveAction", CloudIndex.ToString() , SendMessageOptions.DontRequireReceiver);

        //move ui
        DialogManager.SendMessage("Play_CS_GameStart", SendMessageOptions.DontRequireReceiver);
    }

    // Update is called once per frame
    void Update () {

        // All input handling, and the hint timer, pause while touch is disabled or the cooldown
        // flag is set.
        if (isTouchEnable && !isTouchCoolDown)
        {
            //10sec no touch show hint
            if (fWait_Time >= fHintWaitTime && !isDrag)
            {
                fWait_Time = 0.1f;
                DialogManager.SendMessage("Play_CS_Hints", SendMessageOptions.DontRequireReceiver);
            }
            fWait_Time += Time.deltaTime;


            //Touch Begin -----------------------------------//
            if (!Application.isEditor)
            {
                if (Input.touchCount > 0)
                {
                    // Only the newest touch is checked, and only in the frame it begins. Its
                    // fingerId then identifies the gesture in the drag and end loops below.
                    if (Input.touches[Input.touchCount - 1].phase.Equals(TouchPhase.Began))
                    {
                        CurrentTouch = Input.touches[Input.touchCount - 1];
                        TouchCheck(Input.touches[Input.touchCount - 1].position);
                    }
                }
            }
            else if (Application.isEditor)
            {
                //Editor Key Press mode
                if (Input.GetMouseButtonDown(0))
                {
                    TouchCheck(Input.mousePosition);
                }
            }


            // Touch Drag -----------------------------------//
            if (!Application.isEditor)
            {
                // Scans for the remembered finger and stops at the first match. Only a Moved phase
                // drags, so a finger held still does not call TouchDrag.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.touches[i].fingerId == CurrentTouch.fingerId)
                    {
                        if (Input.touches[i].phase.Equals(TouchPhase.Moved))
                        {
                            TouchDrag(Input.touches[i].position);
                        }

                        break;
                    }
                }

            }
            else if (Application.isEditor)
            {
                // In the editor, holding the left button counts as dragging every frame, even when
                // the mouse does not move.
                if (Input.GetMouseButton(0))
                {
                    TouchDrag(Input.mousePosition);
                }
            }


            //Touch End -----------------------------------//
            if (!Application.isEditor)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.touches[i].fingerId == CurrentTouch.fingerId)
                    {
                        // A cancelled touch ends the gesture the same way a lifted finger does.
                        if (Input.touches[i].phase.Equals(TouchPhase.Ended) || Input.touches[i].phase.Equals(TouchPhase.Canceled))
                        {
                            TouchEnd();
                        }
                        break;
                    }
                }
            }
            else if (Application.isEditor)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    TouchEnd();
                }
            }

        }

    }

    private void TouchCheck(Vector3 TouchPos)
    {
        // The pick ray uses TouchCamera, which is separate from the GameCamera used for dragging.
        Ray ray = TouchCamera.ScreenPointToRay(TouchPos);
        RaycastHit rayhitObj;
        if (Physics.Raycast(ray, out rayhitObj, Mathf.Infinity))
        {
            if (rayhitObj.collider.gameObject.tag.Contains(strTouchObjTag))
            {
                // isDrag is armed for any hit with the touch tag, even if no pocket name matches.
                // In that case SelectIndex keeps its earlier value.
                isDrag = true;                 //drag possible
                // A pocket matches when its name contains the hit object's name. The loop does not
                // break, so if several match, the last one decides SelectIndex.
                for (int i = 0; i < UIPocketObjs.Length; i++)
                {
                    if (UIPocketObjs[i].name.Contains(rayhitObj.collider.gameObject.name))
                    {
                        SelectIndex = i;
                        UIPocketObjs[i].SendMessage("StopScale", SendMessageOptions.DontRequireReceiver);
                        UIPocketObjs[i].SetActive(false);
                        SeedPocketObjs[i].SetActive(true);
                    }
                }
            }
        }
    }

    private void TouchDrag(Vector3 TouchPos)
    {

        if (isDrag)
        {
            // Drag rays go through GameCamera, so the seed pocket follows the finger in the game
            // world rather than the UI.
            Ray ray = GameCamera.ScreenPointToRay(TouchPos);
            RaycastHit rayhitObj;
            if (Physics.Raycast(ray, out rayhitObj, Mathf.Infinity))
            {
                // The seed pocket snaps to the hit point on any collider whose name contains
                // "Quad", and ignores all other surfaces.
                if (rayhitObj.collider.gameObject.name.Contains("Quad"))
                {
                    SeedPocketObjs[SelectIndex].transform.position = rayhitObj.point;
                    // Colliders named with both "Quad" and "Height" send SeedingAction on every
                    // drag frame. The pocket adds up that time toward its clear threshold.
                    if (rayhitObj.collider.gameObject.name.Contains("Height"))
                    {
                        SeedPocketObjs[SelectIndex].SendMessage("SeedingAction", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }



    private void TouchEnd()
    {
        // Resetting the timer here makes the hint countdown start from the last release.
        isDrag = false;
        fWait_Time = 0.1f;
        // This is sent even when no drag was active, so SelectIndex must be a valid index into
        // SeedPocketObjs.
        SeedPocketObjs[SelectIndex].SendMessage("StopSeedingAction", SendMessageOptions.DontRequireReceiver);
    }


    public void HideUIPocket()
    {
        // Called by the pocket when seeding begins. It hides every UI pocket except the selected
        // one through the UI manager, which matches them by name.
        for(int i=0; i<UIPocketObjs.Length; i++)
        {
            if (i!=SelectIndex)
            {
                UIPocketObjs[i].SendMessage("StopScale", SendMessageOptions.DontRequireReceiver);
                UIManager.SendMessage("HideObj", UIPocketObjs[i], SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

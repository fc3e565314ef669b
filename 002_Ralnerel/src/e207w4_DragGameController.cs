/*
 * Runs a drag-and-drop ordering game: a random order of the item indexes is chosen at start, and
 * for each step the player must drop the matching item on TriggerBox. Start shuffles selectedIndex
 * and passes it to meshBaker before starting it. Input is ignored until ActionStart sets
 * bTouchable. Pressing on a CollisionBox picks it up and it follows the cursor each frame; on
 * release over TriggerBox its index is checked against selectedIndex[curSuccessCount] and
 * actionItemPlayer runs a success, end or fail step. A wrong drop or a drop elsewhere sends the
 * item back to its origin.
 */
using UnityEngine;

public class e207w4_DragGameController : MonoBehaviour {

    public Camera               cam;
    public GameObject           actionItemPlayer;
    public GameObject           meshBaker;
    public GameObject           boundaryEff;

    public CutsceneMgr          pageTurn;

    private bool                bTouchable;
    private bool                bMousePress;
    private bool                bTriggerEnter;
    private GameObject          hitObj;

    private Vector3             mousePos;

    private int                 curSuccessCount;
    /// <summary>
    /// Holds a permutation of 0..3 once SetRandomIndex runs; the -1 start values never match a
    /// drawn index, so every slot gets filled.
    /// </summary>
    private int[]               selectedIndex = new int[]{-1,-1,-1,-1};
    void Start()
    {
        SetRandomIndex();
        meshBaker.SendMessage("SetIndexes", selectedIndex, SendMessageOptions.DontRequireReceiver);
        meshBaker.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void Update()
    {
        if (!bTouchable)
            return;

        if (Input.GetMouseButtonDown(0) && isClickDragItem())
        {
            bMousePress = true;
            // With the held item's collider off, raycasts pass through it to TriggerBox while
            // dragging.
            hitObj.collider.enabled = false;
            hitObj.SendMessage("SetFocus", true, SendMessageOptions.DontRequireReceiver);
            // The idle timer pauses during a drag and restarts on release.
            actionItemPlayer.SendMessage("TimerStop", SendMessageOptions.DontRequireReceiver);
        }
        else if (Input.GetMouseButtonUp(0) && hitObj != null)
        {
            bMousePress = false;
            boundaryEff.SetActive(false);
            hitObj.SendMessage("SetFocus", false, SendMessageOptions.DontRequireReceiver);
            actionItemPlayer.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);

            // 드래그 한 후, 성공 / 실패
            if (GetHitObject() != null && GetHitObject().name == "TriggerBox")
            {
                // 성공
                if (hitObj.GetComponent<e207w4_DragItem>().index == selectedIndex[curSuccessCount])
                {
                    // Every step but the last is a normal success and tells pageTurn which step
                    // comes next; the last correct drop triggers GameEnd instead. E.g. with four
                    // steps, counts 0 to 2 succeed and count 3 ends the game.
                    if (curSuccessCount < selectedIndex.Length - 1)
                    {
                        pageTurn.steps[0].intVal = curSuccessCount+1;
                        actionItemPlayer.SendMessage("SetObject", hitObj, SendMessageOptions.DontRequireReceiver);
                        actionItemPlayer.SendMessage("SuccessStep", SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        actionItemPlayer.SendMessage("SetObject", hitObj, SendMessageOptions.DontRequireReceiver);
                        actionItemPlayer.SendMessage("GameEnd", SendMessageOptions.DontRequireReceiver);
                    }
                    // The item moves to the slot for the required index and keeps its collider
                    // off, so it cannot be picked again.
                    hitObj.SendMessage("SetChangePos", selectedIndex[curSuccessCount], SendMessageOptions.DontRequireReceiver);
                    curSuccessCount++;
                }
                else  
                {
                    actionItemPlayer.SendMessage("FailStep", SendMessageOptions.DontRequireReceiver);
                    hitObj.SendMessage("SetOriginPos", SendMessageOptions.DontRequireReceiver);
                    // Re-enabling the collider makes the item grabbable again after it returns.
                    hitObj.collider.enabled = true;
                }
            }
            else if (hitObj != null)
            {
                hitObj.SendMessage("SetOriginPos", SendMessageOptions.DontRequireReceiver);
                hitObj.collider.enabled = true;
            }
            // Clearing hitObj makes later mouse-up frames skip the release branch until a new
            // pick.
            hitObj = null;
        }

        // press move
        if (bMousePress)
        {
            // The depth is minus the camera's z, which puts the point on the world z=0 plane for a
            // camera at negative z looking along +z; the item then keeps its own z.
            mousePos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -cam.transform.position.z));

            Vector3 vPoint = new Vector3(mousePos.x,mousePos.y, hitObj.transform.position.z);
            hitObj.transform.position = vPoint;

            if (GetHitObject() != null && GetHitObject().name == "TriggerBox")
            {
                boundaryEff.SetActive(true);
            }
            else
            {
                boundaryEff.SetActive(false);
            }
        }
    }

    bool isClickDragItem()
    {
        GameObject hitCheck = GetHitObject();

        if (hitCheck != null && hitCheck.tag == "CollisionBox")
        {
            hitObj = hitCheck.transform.gameObject;
            return true;
        }
        return false;
    }

    GameObject GetHitObject()
    {
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 100))
        {
            return hit.transform.gameObject;
        }
        return null;
    }

    void SetGameStart()
    {
        // Reads selectedIndex at curSuccessCount, so it needs a count below the array length.
        actionItemPlayer.SendMessage("SetIndex", selectedIndex[curSuccessCount], SendMessageOptions.DontRequireReceiver);
        actionItemPlayer.SendMessage("GameStart", SendMessageOptions.DontRequireReceiver);
    }

    void SetRandomIndex()
    {
        int saveIndex = 0;
        int random = 0;

        while (true)
        {
            // Draws until each slot holds a new value; e.g. draws 2, 2, 0, 3, 0, 1 store 2, 0, 3,
            // 1, with repeated draws skipped.
            random = Random.Range(0, selectedIndex.Length);

            if (!isAlreadySelectIndex(random))
            {
                selectedIndex[saveIndex] = random;
                saveIndex++;
            }

            if (saveIndex >= selectedIndex.Length)
                break;
        }
    }

    bool isAlreadySelectIndex(int index)
    {
        for (int i = 0; i < selectedIndex.Length; i++)
        {
            if (selectedIndex[i] == index)
            {
                return true;
            }
        }
        return false;
    }

    void ActionStart()
    {
        bTouchable = true;
        actionItemPlayer.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);
    }

    void ActionStop()
    {
        bTouchable = false;
        actionItemPlayer.SendMessage("TimerStop", SendMessageOptions.DontRequireReceiver);
    }

}

/*
 * Runs one battery drawer as a touch-driven state machine held in DS. Tapping the charge box
 * knocks the old batteries out, and tapping a cover opens the covers. Each new battery is then
 * picked from the left or right box, dragged and dropped on the charge box until every old slot is
 * refilled. Update reads mouse input only while isTouchEnable and isUseDrawer are both set. Each
 * tweened step clears isTouchEnable and an iTween oncomplete callback or later message restores
 * it, so picks never overlap an animation. The game manager and SEManager are reached by
 * SendMessage, and the counting methods advance one battery per call from outside.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class EP232_C3_BatteryDrawer : MonoBehaviour
{
    /// <summary>
    /// Steps advance by casting DS to int and adding one, so the declared order is the play order;
    /// Open01 and Open02 are passed through once per opened cover.
    /// </summary>
    public enum DrawerState
    {
        Ready = 0,
        Clear,
        Open01,
        Open02,
        Change,
        Complete,
    }

    public DrawerState DS;

    public GameObject GameManager;
    public GameObject SEManager;

    public GameObject[] Covers;

    public GameObject[] OldBatteries;

    /// <summary>
    /// Per side (0 and 1) holder of new battery objects in its Obj array; only the first
    /// nNewBatteryNum entries of a side are shown, and they are picked in index order.
    /// </summary>
    public SecondStepArray[] NewBatteries;

    public GameObject ChargeBoxRect;
    public GameObject[] BoxRect;

    /// <summary>
    /// Clones that reached the slots in arrival order, plus the demonstration clone from
    /// GuideChangeBattery, which is added first; CountChangedBatteries walks this list.
    /// </summary>
    private List<GameObject> FullBattery_List = new List<GameObject>();

    public GameObject BatteryPosition;
    public GameObject CloseSocketPosition;


    /// <summary>
    /// Together with isTouchEnable it gates all input in Update; it is set by StartChangeBattery
    /// and cleared by EndChangeBattery.
    /// </summary>
    private bool isUseDrawer = false;

    public Camera UICamera; // The only camera that touches will cast onto.
    private GameObject CatchObj; // The game object of the current object.
    private GameObject HitObj; // The game object of the current object.

    private bool isTouchEnable = false;
    private bool isDrag = false;

    private Vector3 scrSpace;   // Screen pos of current object.
    private Vector3 offset;     // Offset between mouse and current object.
    private Vector3 LastPosition; // Last position of dragging object.
    /// <summary>
    /// Idle timer in seconds: reset on each press and each drag frame, and once it reaches 10 a
    /// hint plays and it restarts at 0.1.
    /// </summary>
    private float fWait_Time = 0.1f;
    public float fGuideChangeBattery_Time = 1f;

    public float fClearBatteryMove_Time = 5.0f;
    public float fClearBatteryMove_Y_Distance = 1.0f;
    public float fClearBatteryRotation_Count = -0.5f;
    public float fClearBatteryDelay_Time = 0.2f;

    /// <summary>
    /// Index 0 and 1 are the two new-battery boxes: how many each holds, how many have been placed,
    /// and how many have been counted aloud.
    /// </summary>
    public int[] nNewBatteryNum = new int[2];
    public int[] nNewBatteryCount = new int[2];
    public int[] nCountBeforeBattery = new int[2];
    /// <summary>
    /// Set in Start to OldBatteries.Length - 2 (five slots give 3) and passed as text to the count
    /// voice.
    /// </summary>
    public int nStep;
    /// <summary>
    /// Side currently picked in Change, or being counted by CountBeforeBatteries; reaching
    /// BoxRect.Length means box counting is finished.
    /// </summary>
    public int nCheckLR;
    public int nCountChangeBattery;

    /// <summary>
    /// Object returned by the count voice; SECheckCoroutine waits while it stays active before
    /// starting the next voice.
    /// </summary>
    public GameObject SECheckObj;

    public float fMoveCountBattery_Time = 0.5f;
    public float fMoveCountBattery_DelayTime = 0.5f;
    public EP232_C3_CountNumber TotalCountNumbers;
    public EP232_C3_CountNumber[] LRCountNumbers;

    public float fCloseSocketMove_Time = 1f;
    void Start()
    {
        // Splits the slots between the two boxes before any touch is possible.
        SetFullBattery();
        nStep = OldBatteries.Length - 2;
    }

    void Update()
    {
        if (isTouchEnable && isUseDrawer)
        {
            // Example of basic touching of objects.
            if (Input.GetMouseButtonDown(0) && !isDrag)
            {
                Ray ray = this.UICamera.ScreenPointToRay(Input.mousePosition);
                fWait_Time = 0f;

                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                {
                    // This is the object we've hit.
                    Debug.Log(HitObj == null ? "null" : "hitobj");
                    Debug.Log(DS);
                    // In Clear only the charge box reacts, starting the knock-out of the old
                    // batteries.
                    if (DS == DrawerState.Clear)
                    {
                        if (hit.collider.gameObject == ChargeBoxRect)
                        {
                            ClearOldBattery();
                        }
                    }
                    else if (DS == DrawerState.Open01 || DS == DrawerState.Open02)
                    {
                        // 해당 오브젝트 터치시에만 박스 오픈
                        for (int i = 0; i < Covers.Length; i++)
                        {
                            if (hit.collider.gameObject == Covers[i])
                            {
                                OpenCovers();
                                break;
                            }
                        }
                    }
                    else if (DS == DrawerState.Change && HitObj == null)
                    {
                        // A new pick is accepted only while nothing is held, and only from a box
                        // that still has unused batteries; with 3 on the left and 2 already
                        // placed, Obj[2] is taken next.
                        for (int i = 0; i < BoxRect.Length; i++)
                        {
                            if (hit.collider.gameObject == BoxRect[i])
                            {
                                Debug.Log(nNewBatteryCount[i]);
                                Debug.Log(nNewBatteryNum[i]);
                                if (nNewBatteryCount[i] < nNewBatteryNum[i])
                                {
                                    nCheckLR = i;

                                    // Grab depth comes from BatteryPosition, so the dragged clone
                                    // moves in the plane at that distance from the camera, not at
                                    // the clicked battery's depth.
                                    scrSpace = UICamera.WorldToScreenPoint(BatteryPosition.transform.position);

                                    offset = BatteryPosition.transform.position -
                                             UICamera.ScreenToWorldPoint(
                                                 new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z));
                                    HitObj = NewBatteries[nCheckLR].Obj[nNewBatteryCount[nCheckLR]].gameObject;
                                    CatchBattery();
                                    break;
                                }

                            }
                        }

                    }
                }
            }
            //드래그 중
            if (Input.GetMouseButton(0) && isDrag)
            {
                fWait_Time = 0f;
                // Track a single touch as a direction control.
                Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
                Vector3 curPosition = UICamera.ScreenToWorldPoint(curScreenSpace);

                // Keeps the clone on screen: crossing the left or right edge reverts x to the last
                // frame's value, and crossing the bottom or top reverts z, since only x and z of
                // the clone are driven.
                if (this.UICamera.WorldToViewportPoint(new Vector3(curPosition.x, curPosition.y, curPosition.z)).x <= 0f)
                {
                    Debug.Log("left");
                    curPosition = new Vector3(LastPosition.x, curPosition.y, curPosition.z);
                }
                if (this.UICamera.WorldToViewportPoint(new Vector3(curPosition.x, curPosition.y, curPosition.z)).x >= 1f)
                {
                    Debug.Log("right");
                    curPosition = new Vector3(LastPosition.x, curPosition.y, curPosition.z);
                }
                if (this.UICamera.WorldToViewportPoint(new Vector3(curPosition.x, curPosition.y, curPosition.z)).y <= 0f)
                {
                    Debug.Log("bottom");
                    curPosition = new Vector3(curPosition.x, curPosition.y, LastPosition.z);
                }
                if (this.UICamera.WorldToViewportPoint(new Vector3(curPosition.x, curPosition.y, curPosition.z)).y >= 1f)
                {
                    Debug.Log("top");
                    curPosition = new Vector3(curPosition.x, curPosition.y, LastPosition.z);
                }

                // y is kept so the battery stays at the height it reached in CatchBattery's tween.
                CatchObj.transform.position = new Vector3(curPosition.x, CatchObj.transform.position.y, curPosition.z);
                LastPosition = CatchObj.transform.position;
            }

            // On release with a battery held, a drop on the charge box places it; any other hit,
            // or a miss, sends it back to its box.
            if (Input.GetMouseButtonUp(0) && HitObj != null && DS == DrawerState.Change)
            {
                Ray ray = this.UICamera.ScreenPointToRay(Input.mousePosition);

                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                {
                    if (hit.collider.gameObject == ChargeBoxRect)
                    {
                        ChangeBattery();
                        // Returning skips the idle timer for this frame.
                        return;
                    }
                    else
                    {
                        GoDefaultBatteryPosition();
                    }
                }
                else
                {
                    GoDefaultBatteryPosition();
                }
            }

            // After 10 seconds with no press or drag the hint plays, plus the guide hand in
            // Change; restarting at 0.1 rather than 0 makes the hint repeat every 9.9 seconds.
            if (fWait_Time >= 10f)
            {
                fWait_Time = 0.1f;
                Debug.Log(nStep + " : Play_CS_Hints");
                SEManager.SendMessage("Play_CS_Hints");
                if (DS == DrawerState.Change)
                {
                    SEManager.SendMessage("Show_GuideHand_ChangeBattery_Hint");
                }
            }
            fWait_Time += Time.deltaTime;
        }

    }


    public void SetFullBattery()
    {
        // Integer Random.Range excludes the upper bound, so side 0 gets 1 to Length-1 and side 1
        // the rest; with 5 slots a roll of 3 gives 3:2, and with at least two slots each side gets
        // one or more.
        nNewBatteryNum[0] = Random.Range(1, OldBatteries.Length);
        nNewBatteryNum[1] = OldBatteries.Length - nNewBatteryNum[0];
        Debug.Log(nNewBatteryNum[0] + ":" + nNewBatteryNum[1]);
        for (int i = 0; i < NewBatteries.Length; i++)
        {
            for (int j = 0; j < NewBatteries[i].Obj.Length; j++)
            {
                // Only activates; objects past the count keep whatever active state the scene gave
                // them.
                if (j < nNewBatteryNum[i])
                {
                    NewBatteries[i].Obj[j].SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Starts a drawer: enables input, enters Clear, lights the charge box effect and puts all
    /// counters back at their anchors.
    /// </summary>
    public void StartChangeBattery()
    {
        isUseDrawer = true;
        isTouchEnable = true;
        DS = DrawerState.Clear;
        SEManager.SendMessage("Show_Eff_ChargeBox");
        TotalCountNumbers.ReSetPosition();

        foreach (EP232_C3_CountNumber cn in LRCountNumbers)
        {
            cn.ReSetPosition();
        }
    }

    /// <summary>
    /// Reached from ChangeBatteryComplete once every slot is filled; input is shut off and the game
    /// manager gets the report.
    /// </summary>
    public void EndChangeBattery()
    {
        isUseDrawer = false;
        isTouchEnable = false;
        DS = DrawerState.Complete;
        fWait_Time = 0f;
        nCheckLR = 0;
        GameManager.SendMessage("ChangedBatteriesCount");
    }

    public void ClearOldBattery()
    {
        // Input stays off until ClearCompleteBattery, so the box can't start the sequence twice.
        isTouchEnable = false;
        SEManager.SendMessage("Hide_Eff_ChargeBox");
        //진행중 이펙트 해제
        //떨어지는 사운드 및 진행
        StartCoroutine("ClearOldBatteryCoroutine");
    }

    IEnumerator ClearOldBatteryCoroutine()
    {
        // Each old battery is swapped for a clone that rises by fClearBatteryMove_Y_Distance and
        // turns while the original is hidden; the hidden originals keep their transforms and later
        // serve as target slots. The next one starts after fClearBatteryDelay_Time, not after the
        // previous tween ends.
        foreach (GameObject battery in OldBatteries)
        {
            GameObject ClearObj = Instantiate(battery) as GameObject;
            ClearObj.transform.position = battery.transform.position;
            ClearObj.transform.rotation = battery.transform.rotation;
            battery.SetActive(false);
            iTween.MoveAdd(ClearObj, iTween.Hash(new object[] { "y", fClearBatteryMove_Y_Distance, "time", fClearBatteryMove_Time }));
            iTween.RotateBy(ClearObj, iTween.Hash(new object[] { "x", fClearBatteryRotation_Count, "time", fClearBatteryMove_Time }));
            SEManager.SendMessage("Play_SE_ClearBattery");
            yield return new WaitForSeconds(fClearBatteryDelay_Time);

        }
        yield return null;
        // Runs one frame after the last battery starts moving, not after its tween finishes.
        ClearCompleteBattery();
    }


    public void ClearCompleteBattery()
    {
        GameManager.SendMessage("ClearCompleteBattery");
        // From Clear this yields Open01 and lights both cover effects; input returns so a cover
        // can be tapped.
        DS = (DrawerState)((int)DS + 1);
        isTouchEnable = true;

        if (DS == DrawerState.Open01)
        {
            SEManager.SendMessage("Show_Eff_Cover", "0");
            SEManager.SendMessage("Show_Eff_Cover", "1");
        }

    }

    public void OpenCovers()
    {
        // Colliders are turned off so covers can't trigger a second opening; input stays off until
        // StartAddNewBatteries turns it on.
        isTouchEnable = false;
        // 진행중 이펙트 해제


        for (int i = 0; i < Covers.Length; i++)
        {
            Covers[i].GetComponent<Collider>().enabled = false;
            // Each OpenCover call steps DS once, so two covers take Open01 through Open02 to
            // Change, which starts the count voice for side nCheckLR.
            OpenCover(i.ToString());
        }
    }
    //Open에서 호출
    public void OpenCover(string strIndex)
    {
        // The index arrives as a string so it can travel through SendMessage; a non-numeric string
        // makes int.Parse throw.
        int nIndex = int.Parse(strIndex);
        Covers[nIndex].SendMessage("OpenCover");
        DS = (DrawerState)((int)DS + 1);
        SEManager.SendMessage("Hide_Eff_Cover", nIndex.ToString());
        SEManager.SendMessage("Play_SE_OpenCover");
        if (DS == DrawerState.Change)
        {
            // First box-count voice; CountBeforeBatteries and SECheckCoroutine carry the count on
            // from here.
            SECheckObj = SEManager.GetComponent<EP232_C3_SEManager>().Play_CS_Count(nStep.ToString(), nCheckLR.ToString(), nCountBeforeBattery[nCheckLR].ToString());
        }
    }

    public void CloseCover(string strIndex)
    {
        int nIndex = int.Parse(strIndex);
        Covers[nIndex].SendMessage("CloseCover");
    }

    public void CloseSocket()
    {
        StartCoroutine("CloseSocketCoroutine");
    }

    /// <summary>
    /// Closes the covers half a move time apart, waits another half, then slides the drawer to
    /// CloseSocketPosition; with two covers and fCloseSocketMove_Time 1 the slide starts 1.5 s
    /// after the first cover.
    /// </summary>
    IEnumerator CloseSocketCoroutine()
    {
        foreach (GameObject cover in Covers)
        {
            cover.SendMessage("CloseCover");
            SEManager.SendMessage("Play_SE_CloseCover");
            yield return new WaitForSeconds(fCloseSocketMove_Time * 0.5f);
        }
        yield return new WaitForSeconds(fCloseSocketMove_Time * 0.5f);
        SEManager.SendMessage("Play_SE_CloseSocket");
        iTween.MoveTo(gameObject, iTween.Hash("position", CloseSocketPosition.transform.position, "time", fCloseSocketMove_Time, "oncomplete", "CloseSocket_Complete", "oncompletetarget", gameObject));
    }
    /// <summary>
    /// The slide's end hands control back to the game manager to move to the next drawer.
    /// </summary>
    public void CloseSocket_Complete()
    {
        GameManager.SendMessage("MoveCamera");
    }

    //새건전지들 배열 생성
    //새건전지 박스 클릭시 해당 전지위치로 정답알려줌


    public void CatchBattery()
    {
        // The box battery stays in place, tinted black as used, and a white clone is what the
        // player drags. The clone flies to the pointer at BatteryPosition depth in 0.2 s and turns
        // to BatteryPosition's angles; dragging starts only in CatchBatteryComplete.
        SEManager.SendMessage("Play_SE_CatchBattery");
        GameObject ClearObj = Instantiate(HitObj) as GameObject;
        ClearObj.transform.position = HitObj.transform.position;
        ClearObj.transform.rotation = HitObj.transform.rotation;
        ClearObj.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
        CatchObj = ClearObj;
        HitObj.GetComponent<Renderer>().material.SetColor("_Color", Color.black);

        Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
        Vector3 curPosition = UICamera.ScreenToWorldPoint(curScreenSpace);
        iTween.RotateTo(CatchObj, iTween.Hash("rotation", BatteryPosition.transform.eulerAngles, "time", 0.2f));
        iTween.MoveTo(CatchObj, iTween.Hash("position", curPosition, "time", 0.2f, "oncomplete", "CatchBatteryComplete", "oncompletetarget", gameObject));
    }

    public void CatchBatteryComplete()
    {
        isDrag = true;
    }

    public void GoDefaultBatteryPosition()
    {
        Debug.Log("GoDefaultBatteryPosition");
        SEManager.SendMessage("Play_SE_LoseBattery");
        // The box battery is hidden while the clone flies back, so only one copy shows;
        // GoDefaultBatteryPositionComplete restores it.
        isTouchEnable = false;
        HitObj.SetActive(false);
        iTween.MoveTo(CatchObj, iTween.Hash("position", HitObj.transform.position, "time", 0.5f, "oncomplete", "GoDefaultBatteryPositionComplete", "oncompletetarget", gameObject));
        iTween.RotateTo(CatchObj, iTween.Hash("rotation", HitObj.transform.eulerAngles, "time", 0.5f));
    }

    /// <summary>
    /// Undoes CatchBattery: shows and whitens the box battery, destroys the clone and reopens
    /// input; nNewBatteryCount was not raised, so the same battery is picked next.
    /// </summary>
    public void GoDefaultBatteryPositionComplete()
    {
        HitObj.SetActive(true);
        HitObj.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
        HitObj = null;

        CatchObj.SetActive(false);
        Destroy(CatchObj);
        CatchObj = null;

        isDrag = false;
        isTouchEnable = true;
    }

    public void GuideChangeBattery()
    {
        // Demonstration move: a clone of box 0's next unused battery follows a linear path from
        // the box through BatteryPosition to the first slot in fGuideChangeBattery_Time, then the
        // game manager is told.
        SEManager.SendMessage("Play_SE_GuideMoveBattery");
        HitObj = NewBatteries[0].Obj[nNewBatteryCount[0]].gameObject;
        GameObject ClearObj = Instantiate(HitObj) as GameObject;
        ClearObj.transform.position = HitObj.transform.position;
        ClearObj.transform.rotation = HitObj.transform.rotation;
        ClearObj.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
        ClearObj.transform.parent = transform;
        FullBattery_List.Add(ClearObj);
        CatchObj = ClearObj;
        HitObj.GetComponent<Renderer>().material.SetColor("_Color", Color.black);
        iTween.RotateTo(CatchObj, iTween.Hash("rotation", BatteryPosition.transform.eulerAngles, "time", fGuideChangeBattery_Time));
        Vector3[] vPath = { HitObj.transform.position, BatteryPosition.transform.position, OldBatteries[0].transform.position };
        iTween.MoveTo(CatchObj, iTween.Hash("path", vPath, "time", fGuideChangeBattery_Time, "easetype", iTween.EaseType.linear, "oncomplete", "GuideChangeBatteryComplete", "oncompletetarget", gameObject));
    }

    public void GuideChangeBatteryComplete()
    {
        GameManager.SendMessage("GuideChangeBatteryComplete");
    }

    public void ChangeBattery()
    {
        Debug.Log("ChangeBattery");
        SEManager.SendMessage("Play_SE_ChangedBattery");
        // Parenting to the drawer makes placed batteries move with it when CloseSocket slides the
        // drawer away.
        CatchObj.transform.parent = transform;
        isTouchEnable = false;
        // Slots fill in drop order regardless of side: with 2 placed from box 0 and 1 from box 1
        // the total is 3, so the clone goes to OldBatteries[2].
        nNewBatteryCount[nCheckLR] += 1;
        int nCount = 0;
        foreach (int i in nNewBatteryCount)
        {
            nCount += i;
        }
        Debug.Log(nCount - 1);
        iTween.MoveTo(CatchObj, iTween.Hash("position", OldBatteries[nCount - 1].transform.position, "time", 0.5f, "oncomplete", "ChangeBatteryComplete", "oncompletetarget", gameObject));
        iTween.RotateTo(CatchObj, iTween.Hash("rotation", OldBatteries[nCount - 1].transform.eulerAngles, "time", 0.5f));
    }

    public void ChangeBatteryComplete()
    {
        Debug.Log("ChangeBatteryComplete");

        isDrag = false;
        // The box battery stays black as a used marker; only the clone is recorded.
        FullBattery_List.Add(CatchObj);
        Debug.Log("CatchObj");
        CatchObj = null;
        Debug.Log("HitObj");
        HitObj = null;

        int nCount = 0;
        foreach (int i in nNewBatteryCount)
        {
            nCount += i;
        }

        // All slots filled ends the drawer; otherwise input reopens for the next pick.
        if (nCount == OldBatteries.Length)
        {
            Debug.Log("Complete");
            EndChangeBattery();
        }
        else
        {
            isTouchEnable = true;
        }
    }

    public void CountBeforeBatteries()
    {
        Debug.Log("CountBeforeBatteries");
        Debug.Log(nCheckLR);
        // Each call counts one battery on side nCheckLR: shows count+1, lifts that battery to
        // BatteryPosition height and drops it back after fMoveCountBattery_DelayTime. With 3 on
        // side 0 the first call shows 1 and moves Obj[0]; once nCheckLR reaches BoxRect.Length
        // calls do nothing.
        if (nCheckLR < BoxRect.Length)
        {
            int nCount = nCountBeforeBattery[nCheckLR];
            Debug.Log(nCount + 1);
            LRCountNumbers[nCheckLR].ShowNumber(nCount + 1);
            nCountBeforeBattery[nCheckLR] += 1;
            GameObject coutingBattery = NewBatteries[nCheckLR].Obj[nCount].gameObject;
            Vector3 vPosition = coutingBattery.transform.position;
            iTween.MoveTo(coutingBattery, iTween.Hash("y", BatteryPosition.transform.position.y, "time", fMoveCountBattery_Time));
            iTween.MoveTo(coutingBattery, iTween.Hash("y", vPosition.y, "time", fMoveCountBattery_Time, "delay", fMoveCountBattery_DelayTime,
                "oncomplete", "CountBeforeBatteriesComplete", "oncompletetarget", gameObject));
        }
    }
    public void CountBeforeBatteriesComplete()
    {
        Debug.Log("CountBeforeBatteriesComplete");

        // Moves on once this side is fully counted; after the third of 3 on side 0, nCheckLR
        // becomes 1.
        if (nCountBeforeBattery[nCheckLR] >= nNewBatteryNum[nCheckLR])
        {
            nCheckLR += 1;
        }
        StartCoroutine("SECheckCoroutine");
    }

    IEnumerator SECheckCoroutine()
    {

        // Polls each frame until the object returned by Play_CS_Count goes inactive, so the next
        // voice never overlaps it.
        while (SECheckObj.activeSelf)
        {
            yield return null;
        }

        // Past the last side the count is complete; otherwise the next count voice is stored for
        // the next wait.
        if (nCheckLR >= BoxRect.Length)
        {
            SEManager.SendMessage("Play_CS_CountComplete");
        }
        else
        {
            SECheckObj = null;
            SECheckObj = SEManager.GetComponent<EP232_C3_SEManager>().Play_CS_Count(nStep.ToString(), nCheckLR.ToString(), nCountBeforeBattery[nCheckLR].ToString());
        }
    }

    public void StartAddNewBatteries()
    {
        isTouchEnable = true;
        SEManager.SendMessage("Show_GuideHand_ChangeBattery_Hint");
    }

    public void CountChangedBatteries()
    {
        // One battery per call: the total counter is placed over FullBattery_List[n] showing n+1,
        // the battery rises to BatteryPosition height, then after fMoveCountBattery_Time drops to
        // slot n's height over fMoveCountBattery_DelayTime. Calls past the end of the list do
        // nothing.
        if (nCountChangeBattery < FullBattery_List.Count)
        {
            TotalCountNumbers.SetCurrentPosition(FullBattery_List[nCountChangeBattery].transform.position);
            TotalCountNumbers.ShowNumber(nCountChangeBattery + 1);
            iTween.MoveTo(FullBattery_List[nCountChangeBattery], iTween.Hash("y", BatteryPosition.transform.position.y, "time", fMoveCountBattery_Time));
            iTween.MoveTo(FullBattery_List[nCountChangeBattery], iTween.Hash("y", OldBatteries[nCountChangeBattery].transform.position.y, "time", fMoveCountBattery_DelayTime, "delay", fMoveCountBattery_Time,
                "oncomplete", "CountChangedBatteriesComplete", "oncompletetarget", gameObject));

            nCountChangeBattery += 1;
        }
    }
    /// <summary>
    /// Named as the drop tween's oncomplete callback, which needs the method to exist; it does
    /// nothing.
    /// </summary>
    public void CountChangedBatteriesComplete()
    {

    }

    public void ClearCountNumber()
    {
        // Each counter shrinks away any visible number.
        TotalCountNumbers.HideNumber();
        foreach (EP232_C3_CountNumber cn in LRCountNumbers)
        {
            cn.HideNumber();
        }
    }
}

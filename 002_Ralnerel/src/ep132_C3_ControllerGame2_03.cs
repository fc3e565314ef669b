/*
 * Runs a two-round drag-and-drop shape game. After an intro, the player drags one of three
 * characters onto a target: the square target in round one, then either of two triangle targets in
 * round two. The right character triggers a move, an animation and a randomly chosen spawned
 * shape, and a wrong or missed drop sends the character back. Update reads touch input and runs an
 * idle timer, and reports each drop by setting a one-shot flag that the TimeCheck coroutine polls
 * every frame; EndCheck and WaitCheck poll their own flags the same way for the closing sequence
 * and the idle hints. isTouchEnable gates input and is set back to true at the end of each
 * TimeCheck branch. gameCount, squareCount and triangleCount drive the rounds: one square shape
 * switches play to triangles, and a second triangle shape ends the game.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Every public field is assigned in the Inspector. The arrays are indexed with fixed bounds:
/// selectNpc and originalPos need three entries, each random shape array four, failSound and
/// waitSound three, and the triangle target, position and sound arrays two.
/// </summary>
public class ep132_C3_ControllerGame2_03 : MonoBehaviour
{

    public GameObject uiBackItem;
    public GameObject game1Triangle;
    public GameObject game1Square;
    public GameObject game1Circle;

    public GameObject[] selectNpc;
    public GameObject blackWall;
    public GameObject guideSound;

    public GameObject[] touchEndSquareTarget;
    public GameObject[] touchEndCircleTarget;
    public GameObject[] touchEndTriangleTarget;
    public Transform[] trianglePos;
    public Transform[] squarePos;
    public Transform[] circlePos;
    public Transform[] triangleNpcPos;
    public GameObject successSound;
    public GameObject[] triangleSound;
    public GameObject[] squareSound;
    public GameObject[] circleSound;
    public GameObject[] rotateSound;
    public GameObject[] failSound;
    public GameObject[] waitSound;
    public GameObject uiIconPosition;
    public GameObject uiTouch003;
    public GameObject button_Start1;
    public GameObject charSwiperMove001;
    public GameObject miniGameShellFind;
    public GameObject miniGameSafety;
    public GameObject event_appear002;
    public GameObject guidehandEff;
    private bool[] isCheckBool = new bool[3];
    public Animator square;
    public Animator triangle;
    public Animator circle;
    public GameObject[] randomCircleShape;
    public GameObject[] randomSquareShape;
    public GameObject[] randomTriangleShape;
    public GameObject effFxfunction;
    public GameObject[] originalPos;
    public GameObject endObject;
    public GameObject endObject2d;
    public GameObject hahaSound;
    public GameObject hahahaObject;
    public Transform stickerFrontPos;
    public Transform stickerBackPos;
    public Transform candyMovePos;
    public Transform uiBackPos;

    /// <summary>
    /// Scales captured in Start, so the drag enlargement and the idle pulsing can always be undone
    /// to the same size.
    /// </summary>
    private Vector3[] originalNpcScale = new Vector3[3];
    private Vector3[] selectNpcOriginalPos = new Vector3[3];
    /// <summary>
    /// Only element 0 is filled in Start. That is enough because the square reset indexes by
    /// dragNumber, which is always 0 during round one.
    /// </summary>
    private Vector3[] originalSquare = new Vector3[3];
    private Vector3[] originalCircle = new Vector3[3];
    /// <summary>
    /// Elements 0 and 1 are filled, one for each triangle target that MoveTouch can pulse.
    /// </summary>
    private Vector3[] originalTriangle = new Vector3[3];


    /// <summary>
    /// Drag plane, rebuilt every frame in MoveTouch through the dragged character's current
    /// position.
    /// </summary>
    private Plane objPlane;
    private GameObject target;
    float distance;
    Ray ray;
    RaycastHit hit;
    GameObject tempEff;

    /// <summary>
    /// Spawned shape instances, kept so tempDestory can remove them all in the end sequence.
    /// </summary>
    GameObject[] tempTriangle = new GameObject[3];
    GameObject[] tempSquare = new GameObject[3];
    GameObject[] tempCircle = new GameObject[3];

    private GameObject hitObj;
    public Camera cam;

    /// <summary>
    /// Master input gate. Update sets it false on release, and only a TimeCheck branch sets it true
    /// again.
    /// </summary>
    public bool isTouchEnable = false;
    public bool isTouchMove = false;
    /// <summary>
    /// True from a successful drop until the success sequence finishes; while it is true,
    /// FailAction does nothing.
    /// </summary>
    private bool successBool = false;
    /// <summary>
    /// Makes the 1.3x drag enlargement happen once per drag instead of compounding every frame.
    /// </summary>
    private bool scaleBool = false;

    /// <summary>
    /// One-shot requests: Start, FailAction, SuccessAction and EndAction set one, and the matching
    /// coroutine clears it before running its sequence.
    /// </summary>
    private bool startDelay = false;
    private bool failDelay = false;
    private bool successDelay = false;
    private bool endActionDelay = false;

    /// <summary>
    /// 0 while the square round is played, 1 once squareCount reaches 1 in the success branch.
    /// </summary>
    private int gameCount;
    private int selectNumber = 0;
    private int successNumber = 0;
    private int triangleCount = 0;
    private int squareCount = 0;
    private int circleCount = 0;
    /// <summary>
    /// Index of the target currently pulsing under the pointer. dragCount &gt; 0 means a pulse may
    /// need stopping.
    /// </summary>
    private int dragNumber = 0;
    private int dragCount = 0;
    GameObject temphand = null;

    /// <summary>
    /// float.MaxValue keeps the idle timer from firing until SetCheckTimeNow gives it a real start
    /// time.
    /// </summary>
    private float checkTime = float.MaxValue;
    /// <summary>
    /// Seconds of idle time, with touch enabled, before the guide hand and a wait sound appear.
    /// </summary>
    public float waitActionDelay;
    private bool bWaitAction = false;
    private bool bWaiting = false;

    /// <summary>
    /// Chooses whether the fail branch plays a fail voice; the silent fails leave it false.
    /// </summary>
    private bool bFailSound = false;
    /// <summary>
    /// Set when the pointer is over a target and cleared once a pulse tween has been started for
    /// it.
    /// </summary>
    private bool bPingPongDrag = false;
    private int waitCount = 0;

    /// <summary>
    /// Keeps at most one guide hand alive. The 0.01 s scale tween makes the clone take on the
    /// prefab's scale almost at once.
    /// </summary>
    private void CreateGuideHandEff()
    {
        if (temphand == null)
        {
            GameObject hand = (GameObject)GameObject.Instantiate(guidehandEff, guidehandEff.transform.position, guidehandEff.transform.localRotation);
            iTween.ScaleTo(hand, iTween.Hash(new object[] {
                        "scale", guidehandEff.transform.localScale,
                        "time", 0.01f}));
            hand.SetActive(true);
            temphand = hand;
        }
    }
    /// <summary>
    /// Unity's overloaded == reports a destroyed object as null, so after this CreateGuideHandEff
    /// can create a new hand.
    /// </summary>
    private void DestoryGuideHandEff()
    {
        if (temphand != null)
        {
            Destroy(temphand);
        }
    }
    private void SetCheckTimeNow()
    {
        checkTime = Time.time;
    }

    private void SetCheckTimeMax()
    {
        checkTime = float.MaxValue;
    }

    /// <summary>
    /// Switches the square Animator to ActionType 8 and shows miniGameSafety. SquareIdle sends the
    /// same bools with ActionType 0 and hides it again, and the triangle pair below does the same
    /// on its own Animator.
    /// </summary>
    void SquareAciton()
    {
        miniGameSafety.SetActive(true);
        square.SetBool("NextLoopAction", true);
        square.SetBool("LoopAction", false);
        square.SetBool("Action", true);
        square.SetFloat("ActionType", 8);
    }
    void SquareIdle()
    {
        miniGameSafety.SetActive(false);
        square.SetBool("NextLoopAction", true);
        square.SetBool("LoopAction", false);
        square.SetBool("Action", true);
        square.SetFloat("ActionType", 0);
    }

    void CircleAciton()
    {
        miniGameSafety.SetActive(true);
        circle.SetBool("NextLoopAction", true);
        circle.SetBool("LoopAction", false);
        circle.SetBool("Action", true);
        circle.SetFloat("ActionType", 8);
    }
    void CircleIdle()
    {
        miniGameSafety.SetActive(false);
        circle.SetBool("NextLoopAction", true);
        circle.SetBool("LoopAction", false);
        circle.SetBool("Action", true);
        circle.SetFloat("ActionType", 0);
    }

    void TriangleAction()
    {
        miniGameSafety.SetActive(true);
        triangle.SetBool("NextLoopAction", true);
        triangle.SetBool("LoopAction", false);
        triangle.SetBool("Action", true);
        triangle.SetFloat("ActionType", 8);
    }
    void TriangleIdle()
    {
        miniGameSafety.SetActive(false);
        triangle.SetBool("NextLoopAction", true);
        triangle.SetBool("LoopAction", false);
        triangle.SetBool("Action", true);
        triangle.SetFloat("ActionType", 0);
    }

    /// <summary>
    /// Caches the original scales, then starts TimeCheck with startDelay set so its intro branch
    /// runs first.
    /// </summary>
    void Start()
    {

        for (int i = 0; i < 3; i++)
        {
            isCheckBool[i] = false;
            originalNpcScale[i] = selectNpc[i].transform.localScale;
            selectNpcOriginalPos[i] = selectNpc[i].transform.position;
        }

        // Caches only the target scales that the hover pulse can later reset: one square target
        // and two triangle targets.
        originalSquare[0] = touchEndSquareTarget[0].transform.localScale;
        originalTriangle[0] = touchEndTriangleTarget[0].transform.localScale;
        originalTriangle[1] = touchEndTriangleTarget[1].transform.localScale;

        startDelay = true;
        // Restarting by string name stops any running copy first, so one TimeCheck instance polls
        // the flags.
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }


    void Update()
    {

        // Idle timer. With waitActionDelay 5 and checkTime 10, the hint fires on the first frame
        // after time 15, then the timer restarts from that moment.
        if (isTouchEnable == true)
        {
            if (Time.time > (checkTime + waitActionDelay))
            {
                bWaitAction = true;
                Debug.Log("bWaitAction bWaitAction");
                CreateGuideHandEff();
                SetCheckTimeNow();
                StopCoroutine("WaitCheck");
                StartCoroutine("WaitCheck");
            }
        }
        else
        {
            // While input is locked, the start time keeps moving to now, so idle time only counts
            // from the moment touch is enabled again.
            SetCheckTimeNow();
        }

        // 마우스 버튼이 눌리면
        if (Input.GetMouseButtonDown(0) && isTouchEnable == true)
        {
            // Any press while input is enabled stops the inviting pulse on all three characters,
            // even when it hits nothing.
            PingPongStop();
            ray = cam.ScreenPointToRay(Input.mousePosition);
            // ray가 충돌하면
            if (Physics.Raycast(ray, out hit, 100))
            {

                hitObj = hit.transform.gameObject;
                Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
                // Characters are matched by name, so their names must be unique and must differ
                // from the targets' names.
                for (int i = 0; i < 3; i++)
                {
                    if (hitObj.name == selectNpc[i].name)
                    {
                        selectNumber = i;
                        target = hitObj;
                        // The collider is turned off so the raycasts during the drag pass through
                        // the dragged character and hit the target behind it.
                        target.collider.enabled = false;
                        uiTouch003.SetActive(true);

                        isTouchMove = true;
                    }
                }
            }
        }

        // While the button is held, the character follows the pointer every frame and is enlarged
        // once.
        if (Input.GetMouseButton(0))
        {
            if (isTouchMove == true && target != null)
            {
                MoveTouch();
                npcMoveAction();
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (isTouchMove == true)
            {
                isTouchMove = false;
                // Input stays locked until the fail or success branch of TimeCheck turns it back
                // on.
                isTouchEnable = false;
                uiTouch003.SetActive(false);

                // This uses the ray from the last MoveTouch call, so the drop is judged where the
                // pointer was on the last frame of the drag.
                if (Physics.Raycast(ray, out hit, 100))
                {
                    hitObj = hit.transform.gameObject;
                    Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
                    // Round one: only character 2 on the square target succeeds. Character 2
                    // dropped anywhere else fails silently, while any other character fails with a
                    // fail voice.
                    switch (gameCount)
                    {
                        case 0:
                            if (touchEndSquareTarget[0].name == hitObj.name)
                            {
                                Debug.Log("success success");
                                if (selectNumber == 2)
                                {
                                    isTouchEnable = false;
                                    successNumber = 0;
                                    successBool = true;
                                    SuccessAction();
                                    DestoryGuideHandEff();
                                    UiposTagetSquareScaleByStop();
                                }
                                else
                                {
                                    isTouchEnable = false;
                                    bFailSound = true;
                                    FailAction();
                                }

                            }
                            else if (selectNumber == 2)
                            {
                                isTouchEnable = false;
                                bFailSound = false;
                                FailAction();
                            }
                            else
                            {
                                isTouchEnable = false;
                                bFailSound = true;
                                FailAction();
                            }
                            break;
                        case 1:
                            // Round two: character 0 succeeds on either triangle target, and
                            // successNumber records which one (0 or 1) for the placement and the
                            // rotation later on.
                            for (int i = 0; i < 2; i++)
                            {
                                if (touchEndTriangleTarget[i].name == hitObj.name)
                                {
                                    Debug.Log("success success ::" + i);
                                    if (selectNumber == 0)
                                    {
                                        Debug.Log("touchEndTriangleTarget touchEndTriangleTarget :: " + i);
                                        isTouchEnable = false;
                                        successNumber = i;
                                        successBool = true;
                                        SuccessAction();
                                        DestoryGuideHandEff();
                                        UiposTagetTriangleScaleByStop();
                                    }
                                    else
                                    {
                                        isTouchEnable = false;
                                        bFailSound = true;
                                        FailAction();
                                    }
                                }
                                else if (selectNumber == 0)
                                {
                                    isTouchEnable = false;
                                    bFailSound = false;
                                    FailAction();
                                }
                                else
                                {
                                    isTouchEnable = false;
                                    bFailSound = true;
                                    FailAction();
                                }
                            }

                            break;
                    }
                }
                else
                {
                    // A release over nothing fails with no voice.
                    bFailSound = false;
                    FailAction();
                }
            }
        }
    }

    /// <summary>
    /// Hands the success sequence to TimeCheck by setting its flag and restarting it.
    /// </summary>
    void SuccessAction()
    {
        successDelay = true;
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    /// <summary>
    /// Ignored while a success is playing. Otherwise the character shrinks back, glides to its slot
    /// in originalPos, becomes clickable again and can be enlarged on the next drag, and then the
    /// fail branch of TimeCheck runs.
    /// </summary>
    void FailAction()
    {
        if (successBool == false)
        {
            Debug.Log("FailAction[selectNumber] ::" + selectNumber);
            iTween.ScaleTo(target, iTween.Hash(new object[] {
                        "scale", originalNpcScale[selectNumber],
                        "time", 0.1f,
                        "easeType", iTween.EaseType.linear}));
            iTween.MoveTo(target, iTween.Hash(new object[]{
                        "position" ,originalPos[selectNumber].transform.position ,
                        "time",1.0f,}));
            scaleBool = false;
            target.collider.enabled = true;
            failDelay = true;
            StopCoroutine("TimeCheck");
            StartCoroutine("TimeCheck");
        }
    }

    /// <summary>
    /// Spawns the round's shape, then hides the target that was just used so it cannot be dropped
    /// on again.
    /// </summary>
    void CreateShape()
    {
        switch (gameCount)
        {
            case 0:
                CrecteShapSquare();

                touchEndSquareTarget[successNumber].SetActive(false);
                break;
            case 1:
                CreateShapeTriangel();

                touchEndTriangleTarget[successNumber].SetActive(false);
                break;
        }
    }


    /// <summary>
    /// Range(0, 4) on ints returns 0 to 3, so four prefabs are needed. Position, rotation and scale
    /// all come from the trianglePos slot of the target that was hit.
    /// </summary>
    void CreateShapeTriangel()
    {
        GameObject shape;
        int RandomShape = UnityEngine.Random.Range(0, 4);

        shape = (GameObject)GameObject.Instantiate(randomTriangleShape[RandomShape],
                                                 trianglePos[successNumber].transform.position,
                                                 trianglePos[successNumber].transform.localRotation);
        iTween.ScaleTo(shape, iTween.Hash(new object[] {
                        "scale", trianglePos[successNumber].transform.localScale,
                        "time", 0.01f}));
        shape.SetActive(true);
        tempTriangle[triangleCount] = shape;
        // triangleCount drives both the end check (more than 1) and the index into triangleSound.
        triangleCount++;
    }

    /// <summary>
    /// Unlike the triangle, only the position comes from squarePos; rotation and scale come from
    /// the chosen prefab.
    /// </summary>
    void CrecteShapSquare()
    {
        GameObject shape;
        int RandomShape = UnityEngine.Random.Range(0, 4);
        shape = (GameObject)GameObject.Instantiate(randomSquareShape[RandomShape],
                                                 squarePos[successNumber].transform.position,
                                                 randomSquareShape[RandomShape].transform.localRotation);
        iTween.ScaleTo(shape, iTween.Hash(new object[] {
                        "scale", randomSquareShape[RandomShape].transform.localScale,
                        "time", 0.01f}));
        shape.SetActive(true);
        tempSquare[squareCount] = shape;
        squareCount++;
    }

    void CreateShapCircle()
    {
        GameObject shape;
        int RandomShape = UnityEngine.Random.Range(0, 4);
        shape = (GameObject)GameObject.Instantiate(randomCircleShape[RandomShape],
                                                 circlePos[successNumber].transform.position,
                                                 randomCircleShape[RandomShape].transform.localRotation);
        iTween.ScaleTo(shape, iTween.Hash(new object[] {
                        "scale", randomCircleShape[RandomShape].transform.localScale,
                        "time", 0.01f}));
        shape.SetActive(true);
        tempCircle[circleCount] = shape;
        circleCount++;
    }

    /// <summary>
    /// Scales from the current size, so a character at scale 1 ends at 1.3. scaleBool stops this
    /// from compounding while the drag lasts.
    /// </summary>
    void npcMoveAction()
    {
        if (scaleBool == false)
        {
            iTween.ScaleTo(target, iTween.Hash(new object[] {
                        "scale", target.transform.localScale * 1.3f,
                        "time", 0.1f,
                        "easeType", iTween.EaseType.linear}));
            scaleBool = true;
        }
    }

    /// <summary>
    /// The plane faces along Vector3.back through the character, so the pointer ray meets it at the
    /// character's own depth and the character follows the pointer without changing depth.
    /// </summary>
    void MoveTouch()
    {
        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (target != null)
        {
            objPlane = new Plane(Vector3.back, target.transform.position);
            ray = cam.ScreenPointToRay(Input.mousePosition);
            objPlane.Raycast(ray, out distance);
            Vector3 mousePos = ray.GetPoint(distance);
            Vector3 targetPos = new Vector3(mousePos.x, mousePos.y, mousePos.z);
            target.transform.position = targetPos;
        }
        // Hover feedback: with the dragged collider off, this hits what lies under the pointer and
        // pulses the target there. Moving between the two triangle targets first stops the pulse
        // on the previous one and restores its scale.
        if (Physics.Raycast(ray, out hit, 100))
        {
            hitObj = hit.transform.gameObject;
            switch (gameCount)
            {
                case 0:
                    if (hitObj.name == touchEndSquareTarget[0].name)
                    {
                        if (dragNumber != 0)
                        {
                            UiposTagetSquareScaleByStop();
                        }
                        dragNumber = 0;
                        dragCount++;
                        bPingPongDrag = true;
                        UiposTagetSquareScaleBy();
                    }
                    else
                    {
                        UiposTagetSquareScaleByStop();
                    }
                    break;
                case 1:
                    if (hitObj.name == touchEndTriangleTarget[0].name)
                    {
                        if (dragNumber != 0)
                        {
                            UiposTagetTriangleScaleByStop();
                        }
                        dragNumber = 0;
                        dragCount++;
                        bPingPongDrag = true;
                        UiposTagetTriangleScaleBy();
                    }
                    else if (hitObj.name == touchEndTriangleTarget[1].name)
                    {
                        if (dragNumber != 1)
                        {
                            UiposTagetTriangleScaleByStop();
                        }
                        dragNumber = 1;
                        dragCount++;
                        bPingPongDrag = true;
                        UiposTagetTriangleScaleBy();
                    }
                    else
                    {
                        UiposTagetTriangleScaleByStop();
                    }
                    break;
            }
        }
    }


    /// <summary>
    /// Shows event_appear002 and starts a 1.05x ping-pong pulse on the hovered triangle target,
    /// once per time bPingPongDrag is set.
    /// </summary>
    void UiposTagetTriangleScaleBy()
    {
        event_appear002.SetActive(true);
        if (dragNumber < 3 && bPingPongDrag == true)
        {
            Debug.Log("UiposTagetTriangleScaleBy");

            iTween.ScaleBy(touchEndTriangleTarget[dragNumber],
                           iTween.Hash(new object[]{
            "x",1.05f,
            "y",1.05f,
            "z",1.05f,
            "Time",0.4f,
            "LoopType","PingPong"
            }));
            bPingPongDrag = false;
        }
    }

    /// <summary>
    /// Hides event_appear002, stops the pulse and snaps the target back to its cached scale. With
    /// dragCount at 0 nothing was hovered since the last stop, so the tween part is skipped.
    /// </summary>
    void UiposTagetTriangleScaleByStop()
    {
        event_appear002.SetActive(false);
        if (dragCount > 0 && dragNumber < 3)
        {
            Debug.Log("UiposTagetTriangleScaleByStop");
            iTween.Stop(touchEndTriangleTarget[dragNumber]);
            touchEndTriangleTarget[dragNumber].transform.localScale = originalTriangle[dragNumber];
            dragCount = 0;
        }
    }


    /// <summary>
    /// Square version of the hover pulse. In round one dragNumber is 0, so this always pulses the
    /// single square target.
    /// </summary>
    void UiposTagetSquareScaleBy()
    {
        event_appear002.SetActive(true);
        if (dragNumber < 3 && bPingPongDrag == true)
        {
            Debug.Log("UiposTagetTriangleScaleBy");
            iTween.ScaleBy(touchEndSquareTarget[dragNumber],
                           iTween.Hash(new object[]{
            "x",1.05f,
            "y",1.05f,
            "z",1.05f,
            "Time",0.4f,
            "LoopType","PingPong"
            }));
            bPingPongDrag = false;
        }
    }

    void UiposTagetSquareScaleByStop()
    {
        event_appear002.SetActive(false);
        if (dragCount > 0 && dragNumber < 3)
        {
            Debug.Log("UiposTagetTriangleScaleByStop");
            iTween.Stop(touchEndSquareTarget[dragNumber]);
            touchEndSquareTarget[dragNumber].transform.localScale = originalSquare[dragNumber];
            dragCount = 0;
        }
    }
    /// <summary>
    /// Idle invitation: shows the icon and pulses all three characters by 1.1x until the next press
    /// or the end of the game.
    /// </summary>
    void PingPongScaleBy()
    {
        uiIconPosition.SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            iTween.ScaleBy(selectNpc[i],
                           iTween.Hash(new object[]{
            "x",1.1f,
            "y",1.1f,
            "z",1.1f,
            "Time",0.4f,
            "LoopType","PingPong"
            }));
        }
    }

    /// <summary>
    /// Restores the cached scales, because stopping a ScaleBy tween midway would leave the
    /// characters partly scaled.
    /// </summary>
    void PingPongStop()
    {
        uiIconPosition.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            iTween.Stop(selectNpc[i]);
            selectNpc[i].transform.localScale = originalNpcScale[i];
        }
    }

    void EndAction()
    {
        Debug.Log("EndAction EndAction EndAction");
        endActionDelay = true;
        StopCoroutine("EndCheck");
        StartCoroutine("EndCheck");
    }

    /// <summary>
    /// The three temp arrays each hold three entries, so one loop clears them all; empty slots are
    /// skipped.
    /// </summary>
    void tempDestory()
    {
        for (int i = 0; i < tempSquare.Length; i++)
        {
            if (tempSquare[i] != null)
            {
                Destroy(tempSquare[i]);
            }
            if (tempCircle[i] != null)
            {
                Destroy(tempCircle[i]);
            }
            if (tempTriangle[i] != null)
            {
                Destroy(tempTriangle[i]);
            }
        }
    }

    /// <summary>
    /// One loop polls the flags each frame, runs at most one branch per pass, and yields null at
    /// the end so it never spins within a frame. The intro lasts 1 + 7 + 0.5 = 8.5 s before touch
    /// is enabled.
    /// </summary>
    IEnumerator TimeCheck()
    {

        while (true)
        {
            if (startDelay == true)
            {
                startDelay = false;
                yield return new WaitForSeconds(1.0f);
                guideSound.SetActive(true);
                yield return new WaitForSeconds(7.0f);
                blackWall.SetActive(true);
                // SendMessage calls any method named OnEnable on uiBackItem's components.
                uiBackItem.SendMessage("OnEnable");
                button_Start1.SetActive(true);

                game1Square.SetActive(true);
                yield return new WaitForSeconds(0.5f);
                CreateGuideHandEff();
                button_Start1.SetActive(false);
                PingPongScaleBy();

                isTouchEnable = true;
            }
            else if (failDelay == true)
            {
                // Fail branch: stops any hover pulse for the current round. After 0.3 s it may
                // play one of three fail voices, and input returns 1 s after the drop.
                failDelay = false;
                if (gameCount == 0)
                {
                    UiposTagetSquareScaleByStop();
                }
                else
                {
                    UiposTagetTriangleScaleByStop();
                }
                yield return new WaitForSeconds(0.3f);

                if (successBool == false && bFailSound == true)
                {
                    int randomFail = UnityEngine.Random.Range(0, 3);
                    failSound[randomFail].SetActive(true);
                    bFailSound = false;
                }
                yield return new WaitForSeconds(0.7f);
                PingPongScaleBy();
                isTouchEnable = true;
            }
            else if (successDelay == true)
            {
                // Stops the enlarge tween on the character before moving it onto its target
                // position.
                successDelay = false;
                event_appear002.SetActive(false);
                iTween.Stop(target);
                if (gameCount == 0)
                {
                    Debug.Log("squarePos squarePos");
                    iTween.MoveTo(target, iTween.Hash(new object[]{
                        "position" ,squarePos[successNumber].transform.position ,
                        "time",0.5f
                    }));
                    
                    yield return new WaitForSeconds(0.5f);
                    SquareAciton();
                    yield return new WaitForSeconds(1.0f);
                    SquareIdle();
                }
                else
                {
                    Debug.Log("successNumber successNumber ::" + successNumber);
                    iTween.MoveTo(target, iTween.Hash(new object[]{
                        "position" ,triangleNpcPos[successNumber].transform.position ,
                        "time",0.5f,
                    }));
                    // triangleCount has not been raised yet, so the first triangle success plays
                    // sound 0 and the second plays sound 1.
                    triangleSound[triangleCount].SetActive(true);
                    yield return new WaitForSeconds(1.5f);
                }

                yield return new WaitForSeconds(1.0f);
                if (gameCount == 0)
                {
                    yield return new WaitForSeconds(0.5f);
                    CreateShape();
                    // CreateShape has already raised squareCount, so squareCount - 1 is the index
                    // of the shape that was just made.
                    squareSound[squareCount - 1].SetActive(true);
                }
                else if (gameCount == 1)
                {
                    rotateSound[0].SetActive(true);
                    yield return new WaitForSeconds(1.0f);
                    iTween.Stop(target);
                    // The character turns +90 degrees about z for target 0 and -90 degrees for
                    // target 1, and the rotation is set back to 0 once the shape has been made.
                    if (successNumber == 0)
                    {
                        iTween.RotateTo(target, iTween.Hash(new object[] {
                        "z", 90,
                        "time", 0.2f,
                        "easeType", iTween.EaseType.linear}));
                        yield return new WaitForSeconds(0.5f);
                    }
                    else
                    {
                        iTween.RotateTo(target, iTween.Hash(new object[] {
                        "z", -90,
                        "time", 0.2f,
                        "easeType", iTween.EaseType.linear}));
                        yield return new WaitForSeconds(0.5f);
                    }
                    TriangleAction();
                    yield return new WaitForSeconds(1.0f);
                    TriangleIdle();
                    yield return new WaitForSeconds(0.5f);
                    CreateShape();
                    yield return new WaitForSeconds(0.5f);
                    iTween.Stop(target);
                    iTween.RotateTo(target, iTween.Hash(new object[] {
                        "z", 0,
                        "time", 0.2f,
                        "easeType", iTween.EaseType.linear}));
                }
                yield return new WaitForSeconds(0.5f);
                // Sends the character back to its slot and original scale and makes it clickable
                // again; successBool stays true for another 2 s.
                iTween.MoveTo(target, iTween.Hash(new object[]{
                         "position" ,originalPos[selectNumber].transform.position ,
                         "time",1.0f,
                     }));
                iTween.ScaleTo(target, iTween.Hash(new object[] {
                        "scale", originalNpcScale[selectNumber],
                        "time", 0.1f,
                        "easeType", iTween.EaseType.linear}));
                target.collider.enabled = true;
                scaleBool = false;
                yield return new WaitForSeconds(2.0f);
                successBool = false;
                PingPongScaleBy();
                isTouchEnable = true;
                // The first square success moves play to round two. Raising squareCount to 2 keeps
                // this block from running again.
                if (squareCount == 1)
                {
                    gameCount = 1;
                    game1Triangle.SetActive(true);
                    miniGameShellFind.SetActive(true);
                    squareCount++;
                }
                // After the second triangle, the input that was just enabled is switched off again
                // in the same frame and the end sequence starts.
                if (triangleCount > 1)
                {
                    isTouchEnable = false;
                    PingPongStop();
                    EndAction();
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Closing sequence: effect, UI moving away, shapes cleared, end objects and sticker animation,
    /// then the candy move. It lasts about 11.3 s from the request.
    /// </summary>
    IEnumerator EndCheck()
    {
        while (true)
        {
            if (endActionDelay == true)
            {
                endActionDelay = false;
                yield return new WaitForSeconds(1.0f);
                effFxfunction.SetActive(true);
                iTween.MoveTo(uiBackItem, iTween.Hash(new object[]{
                        "position" ,uiBackPos.position,
                        "time",0.5f,
                    }));
                game1Square.SetActive(false);
                game1Triangle.SetActive(false);
                yield return new WaitForSeconds(0.3f);
                tempDestory();
                endObject.SetActive(true);
                endObject2d.SetActive(true);
                yield return new WaitForSeconds(1.0f);
                iTween.MoveTo(hahahaObject, iTween.Hash(new object[]{
                        "position" ,stickerFrontPos.position,
                        "time",1.0f,
                    }));
                yield return new WaitForSeconds(1.0f);
                hahaSound.SetActive(true);
                yield return new WaitForSeconds(3.0f);
                iTween.MoveTo(hahahaObject, iTween.Hash(new object[]{
                        "position" ,stickerBackPos.position,
                        "time",1.0f,
                    }));
                charSwiperMove001.SetActive(true);
                yield return new WaitForSeconds(3.0f);
                successSound.SetActive(true);
                yield return new WaitForSeconds(2.0f);
                blackWall.SetActive(false);
                endObject2d.SetActive(false);
                iTween.MoveTo(endObject, iTween.Hash(new object[]{
                        "position" ,candyMovePos.position,
                        "time",3.0f,
                    }));
                charSwiperMove001.SetActive(false);
            }
            yield return null;
        }
    }

    /// <summary>
    /// One second after an idle hint, plays one of three wait sounds and restarts the idle
    /// countdown, so the next hint comes waitActionDelay later.
    /// </summary>
    IEnumerator WaitCheck()
    {
        while (true)
        {
            if (bWaitAction == true)
            {
                bWaitAction = false;
                yield return new WaitForSeconds(1.0f);
                int random = UnityEngine.Random.Range(0, 3);
                waitSound[random].SetActive(true);
                SetCheckTimeNow();
            }
            yield return null;
        }
    }
}

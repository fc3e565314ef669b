/*
 * Runs a two-round drag-and-drop matching game: round 0 uses the four red pieces and round 1 the
 * four blue ones, with gameCount choosing which arrays each handler reads. Update turns mouse
 * input into three steps: picking a piece by raycast, dragging it at its own depth while the
 * outline under the pointer is highlighted, and dropping it, which calls SuccessAction or
 * FailAction. Both of those restart SuccessFailCheck, a polling coroutine that plays out the
 * result. It then either resumes the pulsing pieces and input, or closes the round. The coroutines
 * loop forever and act on boolean flags that they clear when they consume them.
 */
using UnityEngine;
using System.Collections;

//전자앨범 ep135-챕터 1-강조색 짝꿍 찾아주기 (3.4.5)
public class ep135_C1_Game02Controller : MonoBehaviour
{ 
    //오브젝트
    public GameObject guideSound;

    /// <summary>
    /// Indexed by gameCount, so it needs one entry for each of rounds 0 and 1; TimeCheck activates
    /// the entry for the current round.
    /// </summary>
    public GameObject[] guideColorSound;
    /// <summary>
    /// SuccessAction picks index 0 to 2 at random and FailAction index 0 or 1, so successSound
    /// needs at least three entries and failSound at least two.
    /// </summary>
    public GameObject[] successSound;
    public GameObject[] failSound;
    public GameObject waitSound;
    /// <summary>
    /// Indexed by gameCount - 1 after gameCount has been advanced, so entry 0 ends the red round
    /// and entry 1 the blue round.
    /// </summary>
    public GameObject[] endSound;

    /// <summary>
    /// One back panel per round: UiItemBackViewMove slides uiBackPlane[gameCount] into view and
    /// UiItemBackViewOutMove slides the finished round's panel out.
    /// </summary>
    public GameObject[] uiBackPlane; 
    /// <summary>
    /// Four draggable pieces per colour. Index i here must name the same piece as index i in
    /// correctRedScale, effPieceRed, effColiderRed and pieceRedCorrect (and likewise for blue),
    /// because the selectNum stored at pick time indexes all of them.
    /// </summary>
    public GameObject[] uiPiecePlanetRed; 
    public GameObject[] uiPiecePlanetBlue; 
    public GameObject[] correctRedScale;
    public GameObject[] correctBlueScale;

    public GameObject guideHandEff; 

    public GameObject[] effPieceRed; 
    public GameObject[] effPieceBlue; 
    /// <summary>
    /// Drop-target outlines. Hits are matched by object name, not by reference, so these names and
    /// the piece names must differ from every other collider the ray can reach.
    /// </summary>
    public GameObject[] effColiderRed;
    public GameObject[] effColiderBlue; 

    /// <summary>
    /// One guide line per round, blinked by GuideCheck.
    /// </summary>
    public GameObject[] planetGuideLine;

    /// <summary>
    /// Placed versions of each piece: SuccessAction tweens the dragged piece to this position, then
    /// SuccessFailCheck hides the dragged piece and shows this one.
    /// </summary>
    public GameObject[] pieceRedCorrect;
    public GameObject[] pieceBlueCorrect;

    public GameObject uiSppechBubble01;
    public GameObject buble_Down;
    public GameObject uiIcon_position; 
    /// <summary>
    /// uiTouch001, failTouch and uiTouch003 are switched off and then on wherever they are used, so
    /// each use re-activates them even when they are already active.
    /// </summary>
    public GameObject uiTouch001; 
    public GameObject failTouch; 
    public GameObject uiTouch003; 

    //위치잡기
    public Transform uiBackViewPos;
    public Transform uiBackOutPos;

    //레이캐스팅
    private Ray ray;
    private RaycastHit hit;
    private GameObject hitObj;
    public Camera cam;

    public bool isTouchEnable = false;
    public bool isTouchMove = false;

    private Plane objPlane;
     
    /// <summary>
    /// The piece currently picked. It is reset to null on every press, so a press that misses all
    /// pieces leaves nothing to drag or drop.
    /// </summary>
    private GameObject target = null;
    private float distance;
    /// <summary>
    /// Per-outline latch that stays true while that outline's highlight is on, so MoveTouch does
    /// not restart the highlight on every frame the pointer stays over it; EffPlanetoff clears all
    /// four.
    /// </summary>
    private bool[] redEffCheck = new bool[4];
    private bool[] blueEffCheck = new bool[4];
    //붉은 원 (0,0)
    //붉은 세모 (0,1)
    //붉은 사각 (1,1)
    //붉은 별 (1,0)
    //Ui위치
    private Vector3[] uiRedScaleVector = new Vector3[4];
    private Vector3[] uiBlueScaleVector = new Vector3[4];
    /// <summary>
    /// Rest positions recorded by SettingUiPos when pulsing starts; ScaleToMoveOriginal tweens a
    /// failed piece back to these.
    /// </summary>
    private Vector3[] uiRedPosVector = new Vector3[4];
    private Vector3[] uiBluePosVector = new Vector3[4];



    //연출용 불 
    private bool startDelayBool;
    private bool fadeInOutDelayBool;

    /// <summary>
    /// Set on a matched drop so the check after the loop does not also call FailAction;
    /// SuccessFailCheck clears it before the next drop is possible.
    /// </summary>
    private bool successAndFail;
    private bool successDelayBool;
    private bool failDelayBool;
    private bool effStartStopRedBool;
    private bool effStartStopBlueBool;
    /// <summary>
    /// Latch for the enlarge-on-drag tween. It is set on the first frame of a drag so the ScaleTo
    /// runs once, and cleared by SuccessAction or ScaleToMoveOriginal.
    /// </summary>
    private bool effScaleBool;
    /// <summary>
    /// Current round: 0 is red and 1 is blue. SuccessFailCheck raises it to 2 after the second
    /// round, and the switches in the handlers have no case for that value.
    /// </summary>
    private int gameCount = 0;
    private int selectNum = 0;
    /// <summary>
    /// Correct drops in the current round; reaching four completes the round.
    /// </summary>
    private int successCount = 0;
    /// <summary>
    /// Index of the outline last highlighted by EffPlanet, read by EffPlanetCheck.
    /// </summary>
    private int raynum = 0;

    //기다림
    public float waitActionDelay;
    private bool bWaitAction = false;
    private bool bWaiting= false;
    /// <summary>
    /// Time reference for the idle prompt. Starting at float.MaxValue keeps Update's idle test
    /// false until the value is set to the current time.
    /// </summary>
    private float checkTime = float.MaxValue;
    private void SetCheckTimeNow()
    {
        checkTime = Time.time;
    }
    private void SetCheckTimeMax()
    {
        checkTime = float.MaxValue;
    }


    // Use this for initialization
    void Start()
    {
        // Caches each piece's rest scale once, before any pulse tween changes it; the Stop helpers
        // and ScaleToMoveOriginal restore these values.
        for(int i = 0; i < 4; ++ i)
        {
            uiRedScaleVector[i] = uiPiecePlanetRed[i].transform.localScale;
            uiBlueScaleVector[i] = uiPiecePlanetBlue[i].transform.localScale;
        }

        ReStart();
    } 
    private void ReStart()
    { 
        startDelayBool = true;
        // Coroutines are started by name so that StopCoroutine's string form can find them;
        // stopping first ensures only one copy of each loop runs.
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    } 


    /// <summary>
    //초기세팅
    //Open a Scene
    /// </summary> 
    private void SettingUiPos()
    {
        // Records rest positions for the current round's colour only. It runs when the pieces
        // start pulsing, so it stores where they sit at that moment.
        if (gameCount == 0)
        {
            for (int i = 0; i < 4; ++i)
            {
                uiRedPosVector[i] = uiPiecePlanetRed[i].transform.position;
            }
        }
        else
        {
            for (int i = 0; i < 4; ++i)
            {
                uiBluePosVector[i] = uiPiecePlanetBlue[i].transform.position;
            }
        }
    }
   
		/// <summary>
		//Input
		/// </summary>

	void Update()
	{ 
        if (isTouchEnable)
        {
            // Worked example with waitActionDelay = 5 and touch enabled at t = 10: the test passes
            // just after t = 15 and checkTime becomes 15. WaitCheck plays waitSound and sets
            // checkTime one second later, so the next prompt is due after t = 21.
            if (Time.time > checkTime + waitActionDelay)
            {
                bWaitAction = true;
                SetCheckTimeNow();
                StopCoroutine("WaitCheck");
                StartCoroutine("WaitCheck");
            }
        }
        else
        {
            // While input is off the timer keeps restarting, so idle time is counted only from the
            // moment touch was enabled.
            SetCheckTimeNow();
        }
        //while 문 or per Frame  
        //마우스가 클릭되면 돈다.
        //터치가 시작할때 
        if (Input.GetMouseButtonDown(0) && isTouchEnable)
        {
            target = null; 
            guideHandEff.SetActive(false);
            ray = cam.ScreenPointToRay(Input.mousePosition);
            // The ray reaches 100 units, and only pieces of the current round's colour can be
            // picked.
            if (Physics.Raycast(ray, out hit, 100))
            { 
                hitObj = hit.transform.gameObject;
                Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
                switch (gameCount)
                {
                    case 0 :
                        for (int i = 0; i < 4; i++)
                        {
                            // The loop does not break, so if two pieces shared a name the later
                            // index would win.
                            if (hitObj.name == uiPiecePlanetRed[i].name)
                            {
                                uiTouch003.SetActive(false);
                                uiTouch003.SetActive(true);
                                target = uiPiecePlanetRed[i];
                               
                                isTouchMove = true;
                                // The picked piece's collider is disabled so that, while the piece
                                // sits under the pointer, the drag and drop raycasts pass through
                                // it to the outlines behind.
                                target.collider.enabled = false;
                                selectNum = i;
                                // Stopping the pulse resets every piece of this colour to its
                                // cached scale before the drag enlarges the picked piece.
                                PingPongUiStop(); 
                            }
                        }
                    break;
                    case 1:
                        for (int i = 0; i < 4; i++)
                        {
                            if (hitObj.name == uiPiecePlanetBlue[i].name)
                            {
                                uiTouch003.SetActive(false);
                                uiTouch003.SetActive(true);
                                target = uiPiecePlanetBlue[i];

                                isTouchMove = true;
                                target.collider.enabled = false;
                                selectNum = i;
                                PingPongUiStop();
                                 
                            }
                        }
                    break;

                }
            
            }
        }


        //터치 하고있을때만!!
        if (Input.GetMouseButton(0) && isTouchMove &&  target != null)
        {  
            // Mouse held also holds on the pick frame itself, so scaling starts immediately;
            // ScaleToMovePlanet acts only on the first frame of the drag.
            ScaleToMovePlanet();
            MoveTouch(); 
        }


        //터치 떼었을때
        if (Input.GetMouseButtonUp(0) && isTouchMove)
        {
            // Clears any outline highlight before the drop is judged.
            EffPlanetoff();

            ray = cam.ScreenPointToRay(Input.mousePosition);
            // Success needs two things: the ray hits the outline collider of the same index as the
            // picked piece, and selectNum matches. Any other hit, including another colour's
            // outline, fails. If the ray hits nothing at all, the drop also fails.
            if (target != null && Physics.Raycast(ray, out hit, 100))
            {
                hitObj = hit.transform.gameObject; 

                switch (gameCount)
                {
                    case 0:
                        for (int i = 0; i < 4; i++)
                        {
                            if (hitObj.name == effColiderRed[i].name && selectNum == i)
                            {
                                Debug.Log("successRed ::"+ hitObj.name);
                                effColiderRed[i].collider.enabled = false; 
                                SuccessAction();
                                successAndFail = true;

                                isTouchMove = false; 
                                isTouchEnable = false; 
                                break;
                               
                            }
                        } 
                        // Reached after the loop whether it matched or not; if no outline matched,
                        // successAndFail is still false and the drop fails.
                        if(!successAndFail)
                        {
                            isTouchMove = false;
                            isTouchEnable = false;  
                            FailAction();
                        }
                    break; 
                    case 1:
                        for (int i = 0; i < 4; i++)
                        {
                            if (hitObj.name == effColiderBlue[i].name && selectNum == i)
                            {
                                Debug.Log("successBlue ::" + hitObj.name);
                                effColiderBlue[i].collider.enabled = false;
                                SuccessAction(); 
                                successAndFail = true;
                                
                                isTouchMove = false;  
                                isTouchEnable = false;
                                break;
                               
                            }
                        }
                        if(!successAndFail)
                        {
                            isTouchMove = false; 
                            isTouchEnable = false;  
                            FailAction();
                        }
                    break;

                }

            }
            else if (target != null)
            {
                // The ray hit nothing, so the piece is sent back as a failed drop.
                isTouchMove = false;
                isTouchEnable = false;
                FailAction();
            }
            
        }
	}


    private void SuccessAction()
    {
        Debug.Log("SuccessAction SuccessAction");  
        // Counts toward the four correct drops that SuccessFailCheck needs to close the round.
        successCount++;
        //task_sound_Ep13501-01, task_sound_Ep13501-06 (구글시트 106번)
        //o_successSound007, o_successSound009, o_successSound010 (구글시트 104번)
        int i = Random.Range(0, 3); 
        // Integer Random.Range excludes its upper bound, so the index here is 0, 1 or 2.
        successSound[i].SetActive(true); 
        uiTouch001.SetActive(false);
        uiTouch001.SetActive(true);
         
        // Cleared without a scale tween, so the piece keeps its enlarged scale while it moves into
        // its slot.
        effScaleBool = false; 
        switch (gameCount)
        {
            case 0:
               // This 0.5 s move finishes before SuccessFailCheck's 0.7 s wait swaps in the placed
               // piece.
               iTween.MoveTo(target, iTween.Hash("position", pieceRedCorrect[selectNum].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));  
                break;
            case 1:
               iTween.MoveTo(target, iTween.Hash("position", pieceBlueCorrect[selectNum].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack)); 
                break;  
        }

        successDelayBool = true;
        StopCoroutine("SuccessFailCheck");
        StartCoroutine("SuccessFailCheck");
    }

    private void FailAction()  
    {
        Debug.Log("FailAction FailAction"); 
        isTouchEnable = false;
        // Picks fail sound 0 or 1.
        int i = Random.Range(0, 2);  
        failSound[i].SetActive(true);
        failTouch.SetActive(false);
        failTouch.SetActive(true); 

        // Re-enables the collider that was turned off at pick time, so the piece can be grabbed
        // again.
        target.collider.enabled = true; 
        // Sends the piece back to the scale cached in Start and the position recorded by
        // SettingUiPos.
        ScaleToMoveOriginal();
       

        // Consumed by SuccessFailCheck, which restores input after 0.6 s.
        failDelayBool = true;

        StopCoroutine("SuccessFailCheck");
        StartCoroutine("SuccessFailCheck");
    }
    

    private void PingPongUiStart()
    { 
        // Both helper paths also set isTouchEnable and restart the idle timer; with gameCount at 2
        // neither helper runs.
        uiIcon_position.SetActive(true);
        switch(gameCount)
        {
            case 0 :
                PingPongUiRedScale();
                break;
            case 1 :
                PingPongUiBlueScale();
                break;
        }
    }
    private void PingPongUiStop()
    {
        uiIcon_position.SetActive(false);
        switch (gameCount)
        {
            case 0:
                PingPongUiRedStop();
                break;
            case 1:
                PingPongUiBlueStop();
                break;
        } 
    }
    
    private void PingPongUiRedScale()
    {
        for (int i = 0; i < 4; ++i)
        {
            // ScaleBy multiplies the scale by 1.05 and ping-pongs back, so a piece at scale 1
            // pulses between 1 and 1.05.
            iTween.ScaleBy(uiPiecePlanetRed[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 1f, "LoopType", "PingPong"));
        }
        isTouchEnable = true;
        SetCheckTimeNow();
        // ScaleBy changes only scale, so the positions read here are the pieces' current resting
        // positions.
        SettingUiPos();
    }
    private void PingPongUiRedStop()
    {
        for (int i = 0; i < 4; ++i)
        {
            iTween.Stop(uiPiecePlanetRed[i]);
            // Stopping the tween leaves the piece at whatever scale the pulse had reached, so the
            // cached rest scale is written back.
            uiPiecePlanetRed[i].transform.localScale = uiRedScaleVector[i];
        }
        
    }
    private void PingPongUiBlueScale()
    {
        for (int i = 0; i < 4; ++i)
        {
            iTween.ScaleBy(uiPiecePlanetBlue[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 1f, "LoopType", "PingPong"));
        }
        isTouchEnable = true;
        SetCheckTimeNow();
        SettingUiPos();
    }
    private void PingPongUiBlueStop()
    {
        for (int i = 0; i < 4; ++i)
        {
            iTween.Stop(uiPiecePlanetBlue[i]);
            uiPiecePlanetBlue[i].transform.localScale = uiBlueScaleVector[i];
        }
    }

    private void GuideLineFadeInFadeOut()
    {
        // Shows the current round's guide line and restarts GuideCheck to blink it.
        planetGuideLine[gameCount].SetActive(true);
        fadeInOutDelayBool = true;
        StopCoroutine("GuideCheck"); 
        StartCoroutine("GuideCheck"); 
    }

    private void UiItemBackViewMove()
    {
        buble_Down.SetActive(true); 
        // Slides the current round's back panel into view over 1 s.
        iTween.MoveTo(uiBackPlane[gameCount], iTween.Hash("position", uiBackViewPos.position, "time", 1f, "easetype", iTween.EaseType.easeOutBack)); 
        
    }
    private void UiItemBackViewOutMove()
    {
        buble_Down.SetActive(false); 
        // Uses gameCount - 1 because it runs after SuccessFailCheck has advanced gameCount, so it
        // moves the panel of the round just finished; gameCount must be at least 1 here.
        iTween.MoveTo(uiBackPlane[gameCount - 1], iTween.Hash("position", uiBackOutPos.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));  
         
    }

    private void MoveTouch()
    {
        //외곽선 연출
        ray = cam.ScreenPointToRay(Input.mousePosition);


        //지정된 오브젝트가 있다면
        if (target != null)
        {
            //선택한 물체의 
            objPlane = new Plane(Vector3.back, target.transform.position);

            // The plane faces Vector3.back and passes through the piece, so it is the plane z =
            // piece z. Projecting the pointer onto it moves the piece in x and y while its depth
            // stays fixed.
            ray = cam.ScreenPointToRay(Input.mousePosition);
            objPlane.Raycast(ray, out distance);
            Vector3 curPos = ray.GetPoint(distance);
            Vector3 curPosXYZ = new Vector3(curPos.x, curPos.y, curPos.z);

            target.transform.position = curPosXYZ;
        }
        switch (gameCount)
        {
            case 0:
                // The ray starts at the pointer, and with the dragged piece's collider off it
                // reports the outline underneath.
                if (Physics.Raycast(ray, out hit, 100))
                {
                    hitObj = hit.transform.gameObject;


                    if (hitObj.name == effColiderRed[0].name)
                    {
                        // This break leaves the switch when the outline is already highlighted, so
                        // the effect is not restarted on every frame.
                        if (redEffCheck[0] == true)
                        {
                            break;
                        }
                        EffPlanetoff();
                        redEffCheck[0] = true;
                        EffPlanet(0);
                    }

                    else if (hitObj.name == effColiderRed[1].name)
                    {
                        if (redEffCheck[1] == true)
                        {
                            break;
                        }
                        EffPlanetoff();
                        redEffCheck[1] = true;
                        EffPlanet(1);
                    }
                    else if (hitObj.name == effColiderRed[2].name)
                    {
                        if (redEffCheck[2] == true)
                        {
                            break;
                        }
                        EffPlanetoff();
                        redEffCheck[2] = true;
                        EffPlanet(2);
                    }
                    else if (hitObj.name == effColiderRed[3].name)
                    {
                        if (redEffCheck[3] == true)
                        {
                            break;
                        }
                        EffPlanetoff();
                        redEffCheck[3] = true;
                        EffPlanet(3);
                    }
                    else
                    {
                        // Pointer over any other collider clears all highlights; when the ray hits
                        // nothing, highlights are left as they are.
                        EffPlanetoff();
                    }
                }
                break;
            case 1:
                if (Physics.Raycast(ray, out hit, 100))
                {
                    hitObj = hit.transform.gameObject;

                    Debug.Log("MoveTouch ::" + hitObj.name);

                    if (hitObj.name == effColiderBlue[0].name)
                    {
                        if(blueEffCheck[0] == true)
                        {
                            break;
                        }
                        EffPlanetoff();
                        blueEffCheck[0] = true;
                        EffPlanet(0);
                    }

                    else if (hitObj.name == effColiderBlue[1].name)
                    {
                        if (blueEffCheck[1] == true)
                        {
                            break;
                        }
                        EffPlanetoff();
                        blueEffCheck[1] = true;
                        EffPlanet(1);
                    }
                    else if (hitObj.name == effColiderBlue[2].name)
                    {
                        if (blueEffCheck[2] == true)
                        {
                            break;
                        }
                        EffPlanetoff();
                        blueEffCheck[2] = true;
                        EffPlanet(2);
                    }
                    else if (hitObj.name == effColiderBlue[3].name)
                    {
                        if (blueEffCheck[3] == true)
                        {
                            break;
                        }
                        EffPlanetoff();
                        blueEffCheck[3] = true;
                        EffPlanet(3);
                    }
                    else
                    {
                        EffPlanetoff();
                    }
                }
                break;
                
        }
    }
    private void ScaleToMovePlanet()
    {
        if (effScaleBool == true)
        {
            return;
        }
        Debug.Log("ScaleToPlanet ScaleToPlanet");
        effScaleBool = true;
        switch (gameCount)
        {
            case 0 :
                iTween.ScaleTo(target, iTween.Hash("scale", correctRedScale[selectNum].transform.localScale, "time",0.3f));
                break;
            case 1:
                iTween.ScaleTo(target, iTween.Hash("scale", correctBlueScale[selectNum].transform.localScale, "time", 0.3f)); 
                break;
        }
        
    }
    private void ScaleToMoveOriginal()
    {
        // Only undoes a scale applied by ScaleToMovePlanet, and the latch keeps a second call from
        // tweening again.
        if (effScaleBool == false)
        {
            return;
        }
        Debug.Log("ScaleToPlanet false ScaleToPlanet false");
        effScaleBool = false;
        switch (gameCount)
        {
            case 0:
                iTween.ScaleTo(uiPiecePlanetRed[selectNum], iTween.Hash("scale", uiRedScaleVector[selectNum], "time", 0.5f));
                iTween.MoveTo(uiPiecePlanetRed[selectNum], iTween.Hash("position", uiRedPosVector[selectNum], "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                break;
            case 1:
                iTween.ScaleTo(uiPiecePlanetBlue[selectNum], iTween.Hash("scale", uiBlueScaleVector[selectNum], "time", 0.5f));
                iTween.MoveTo(uiPiecePlanetBlue[selectNum], iTween.Hash("position", uiBluePosVector[selectNum], "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
                break;
        }
       
    }

    private void EffPlanetoff()
    {
        switch (gameCount)
        {
            case 0:
                effStartStopRedBool = false;
                // Clears every highlight of the current colour and its latch, so the next hover
                // can trigger EffPlanet again.
                for (int j = 0; j < 4; ++j)
                {
                    effPieceRed[j].SetActive(false);
                    redEffCheck[j] = false;
                }
               
                break;
            case 1:
                effStartStopBlueBool = false;
                for (int j = 0; j < 4; ++j)
                {
                    effPieceBlue[j].SetActive(false);
                    blueEffCheck[j] = false;

                }
                break;
        }
    }
    
    private void EffPlanet(int RayNum)
    {
        // Stores the index for EffPlanetCheck and switches that outline's highlight on.
        raynum = RayNum;
        switch (gameCount)
        {
            case 0:
                effPieceRed[RayNum].SetActive(true);
                effStartStopRedBool = true;
                break;
            case 1:
                effPieceBlue[RayNum].SetActive(true);
                effStartStopBlueBool = true;
                break;
        }
       
    }
    /// <summary>
    /// Polls bWaitAction, which Update sets once the idle time has passed.
    /// </summary>
    IEnumerator WaitCheck()
    {
        while (true)
        {
            if(bWaitAction == true)
            {
                bWaitAction = false;
                waitSound.SetActive(true);
                yield return new WaitForSeconds(1f);
                // Restarting the timer after the one-second wait spaces prompts by waitActionDelay
                // plus one second.
                SetCheckTimeNow();
            }
            yield return null;
        }
    }
    /// <summary>
    /// While a highlight flag is set, each cycle takes about 0.3 s: the effect goes off, comes on
    /// for 0.1 s, then goes off again. Red is checked before blue, and EffPlanetoff clears both
    /// flags.
    /// </summary>
    IEnumerator EffPlanetCheck()
    {
        while (true)
        {

            if (effStartStopRedBool)
            {
                yield return new WaitForSeconds(0.1f);
               effPieceRed[raynum].SetActive(false);
                yield return new WaitForSeconds(0.1f);
                effPieceRed[raynum].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                 effPieceRed[raynum].SetActive(false);

            }
            else if (effStartStopBlueBool)
            {
                yield return new WaitForSeconds(0.1f);
                effPieceBlue[raynum].SetActive(false);
                yield return new WaitForSeconds(0.1f);
                effPieceBlue[raynum].SetActive(true);
                yield return new WaitForSeconds(0.1f);
                effPieceBlue[raynum].SetActive(false);

            }
            yield return null;
        }
    }


    //성공
    IEnumerator SuccessFailCheck()
    {
        // One long-lived loop serves both outcomes: SuccessAction and FailAction set a flag and
        // restart the loop, and each branch clears its flag first so it plays once.
        while (true)
        {

            //task_sound_Ep13501-01, task_sound_Ep13501-06 (구글시트 106번)
            //o_successSound007, o_successSound009, o_successSound010 (구글시트 104번)
            if (successDelayBool)
            {
                successDelayBool = false;

                // The 0.7 s wait lets the 0.5 s move into the slot finish before the dragged piece
                // is swapped for the placed one.
                yield return new WaitForSeconds(0.7f);
                target.SetActive(false);
                if (gameCount == 0)
                {
                    pieceRedCorrect[selectNum].SetActive(true) ;
                }
                else
                {
                    pieceBlueCorrect[selectNum].SetActive(true);
                }

               

                yield return new WaitForSeconds(0.3f);

                // The round is complete after the fourth correct drop.
                if (successCount >= 4)
                {
                    successAndFail = false;
                    // gameCount is advanced before the panel slides, because UiItemBackViewOutMove
                    // and endSound index with gameCount - 1.
                    gameCount++;
                    if (gameCount >= 2)
                    {
                        UiItemBackViewOutMove();
                        yield return new WaitForSeconds(0.6f);
                        endSound[gameCount - 1].SetActive(true);
                        yield return new WaitForSeconds(3f);
                        // After both rounds, touch is switched off 3 s after the end sound, and
                        // nothing in this branch enables it again.
                        isTouchEnable = false;
                    }
                    else
                    {
                        UiItemBackViewOutMove();
                        yield return new WaitForSeconds(0.6f);
                        endSound[gameCount - 1].SetActive(true);
                        // Resets the count for the blue round. Touch is not re-enabled here, so
                        // the blue pieces pulse only once PingPongUiStart runs again.
                        successCount = 0;
                    }
                }
                else
                {
                    // Fewer than four pieces placed: resume pulsing and input for the next piece.
                    PingPongUiStart();
                    successAndFail = false;
                    isTouchEnable = true;
                }
            } 
            else if (failDelayBool)
            {
               
                failDelayBool = false;
                // Covers the 0.5 s return tweens from ScaleToMoveOriginal before input comes back.
                yield return new WaitForSeconds(0.6f); 
                PingPongUiStart();
                isTouchEnable = true;
            }

            yield return null;
        }
    }


    /// <summary>
    /// Plays the current round's colour guide sound 1 s after ReStart sets startDelayBool.
    /// </summary>
    IEnumerator TimeCheck()
    {
        while (true)
        {
            if (startDelayBool)
            {
                startDelayBool = false;
                yield return new WaitForSeconds(1f);

                guideColorSound[gameCount].SetActive(true);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Blinks the guide line off, on, off and on in 0.5 s steps, 1.5 s in all, with the speech
    /// bubble shown for that time.
    /// </summary>
    IEnumerator GuideCheck()
    {
        while (true)
        {
            if (fadeInOutDelayBool)
            {
                fadeInOutDelayBool = false;
                uiSppechBubble01.SetActive(true);
                planetGuideLine[gameCount].SetActive(false);
                yield return new WaitForSeconds(0.5f);
                planetGuideLine[gameCount].SetActive(true);
                yield return new WaitForSeconds(0.5f);
                planetGuideLine[gameCount].SetActive(false);
                yield return new WaitForSeconds(0.5f);
                planetGuideLine[gameCount].SetActive(true);
                uiSppechBubble01.SetActive(false);

            }
            yield return null;
        }
    }


}

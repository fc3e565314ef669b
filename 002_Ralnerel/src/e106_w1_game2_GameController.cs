/*
 * Runs two mini-games in sequence. First the player drags a brush over colliders tagged
 * CollisionBox; ten cleaned dusts end that stage through EndFirstGame and InitSecondGame. Then
 * PaintQuizGame runs three painting rounds in a random order held in paintGameNum: the player
 * picks a crayon tagged MiniGameItem, the correct one moves into the UI, and dragging it turns on
 * the painter component on the camera, which calls SuccessPaint once enough is coloured, and
 * SetSuccessPaint either starts the next round or ends the game. A shared idle timer (b_time,
 * waitTime) shows waitActionItem as a hint whenever no input comes for waitTouchMax seconds.
 */
using UnityEngine;
using System.Collections;

public class e106_w1_game2_GameController : MonoBehaviour 
{
    public GameObject[] s_MiniGame;
    public GameObject[] s_PaintQuiz;
    public GameObject s_endFirstGame;
    public GameObject s_drawingGame;
    public GameObject s_endGame;

    bool enableTouch;
    public bool enablePaintTouch;
    bool enableQuizTouch;
    bool bDragStart = false;

    Ray ray;
    RaycastHit hit;
    public GameObject mainCamera;
    public Camera cam;
    Vector3 targetScreenPos = Vector3.zero;
	Vector3 targetOffset = Vector3.zero;
    GameObject target = null;
    

    bool b_time;
    public GameObject[] waitAction;
    GameObject waitActionItem;
    public float waitTouchMax;
    public float waitTime;

    public GameObject CleanBrush;
    public GameObject cleanFxObj;
    public GameObject cleanFxParent;

    /// <summary>
    /// Matched by name in OnHitDust; its entries line up index for index with cleanFxTrans, where
    /// the effect for that dust appears.
    /// </summary>
    public GameObject[] DirtyDust = new GameObject[10];

    int cleanCount;
    public GameObject[] cleanFxTrans = new GameObject[10];
    //1단계
    //draw 
    public GameObject[] ui_trans;
    public GameObject[] ui_crayon;
    public GameObject[] Crayon;
    public GameObject paintCrayon;
    //index : 0 -> 2
    public GameObject[] ui_trans_crayon; 


    public GameObject[] unPaintedTex;
    public GameObject[] mottledRoof;
    public GameObject[] rightRoofTex;
    public int paintGameState;
    public GameObject[] s_rightAction;
    public GameObject[] s_failAction;
    public Color[] roofColor;
    public Texture2D[] basePaintTex;
    bool isOnDust;
    public GameObject[] gameSound;

    /// <summary>
    /// Index 0 is the clip played when a round starts, index 1 the clip played when it ends;
    /// SetCameraAni fills both from string_cameraAni.
    /// </summary>
    string[] paintGameCameraAni = new string[2];
    /// <summary>
    /// Becomes an order of the three round indices 0, 1 and 2 in SetPaintGame; paintGameState steps
    /// through it.
    /// </summary>
    int[] paintGameNum = new int[3];
    Vector3 curScreenPos = Vector3.zero;
    Vector3 curPos = Vector3.zero;
    Vector3 brushOffset = Vector3.zero; // 브러쉬를 손으로 따라다녔을때 Ray가 어긋나서 브러쉬가 엉뚱한 곳에 그림
    Vector2 t_brushOffset = Vector3.zero;
    Vector3 originPos = Vector3.zero;
    /// <summary>
    /// Filled in SetPaintGame with six clip names, "04_camera_move" up to "09_camera_move".
    /// </summary>
    string[] string_cameraAni = new string[6];
    public float uiTweenTime = 0.5f;

    public bool paintDrag;
    public GameObject paintSound;
    public GameObject[] endGameEffect;


    /// <summary>
    /// SetBrushOffset divides the screen size by this; on a 1340x800 screen it gives a shift of 20
    /// by 40 pixels.
    /// </summary>
    public Vector2 divideValue = new Vector2(67, 20);// 페인팅 한것에 대한 오차를 잡아준다.

    //1단계 UI를 닿았을때 페인팅 UI로 바꾼다.
    public float scaleCrayon = 2f; //ITween 크레용 크게 할 값
	// Use this for initialization
	void Start ()
    {
        // Started by name so it can also be stopped by name; stopping first keeps two copies from
        // running.
        StopCoroutine("Init");
        StartCoroutine("Init");
	}
	void Update ()
    {
        #region first Dust Cleaning brushDrag

        // A press while cleaning is enabled starts a brush drag.
        if (Input.GetMouseButtonDown(0) && enableTouch)
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);

            // A paused game skips the rest of Update, including the idle timer.
            if (Time.timeScale == 0)
            {
                return;
            }

            b_time = false;
            bDragStart = true;
            CleanBrush.SetActive(true);

            // On a hit the brush jumps to the hit point. Its screen depth is stored in
            // targetScreenPos.z, and every drag frame moves objects on the plane at that depth.
            if (Physics.Raycast(ray, out hit, 100.0f))
            {
                isOnDust = true;
                Vector3 hitPos = hit.point;
                CleanBrush.transform.position = hitPos;

                targetScreenPos = cam.WorldToScreenPoint(CleanBrush.transform.position); 
            }

            else
            {
                targetScreenPos = cam.WorldToScreenPoint(CleanBrush.transform.position);
                curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
                curPos = cam.ScreenToWorldPoint(curScreenPos);


            }

        }

        // Drag handling; bDragStart is set by a cleaning press or by grabbing the crayon and
        // cleared on release.
        if (bDragStart)
        {
            if (enableTouch)
            {
                if (Input.GetMouseButton(0))
                {
                    curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
                    curPos = cam.ScreenToWorldPoint(curScreenPos);
                    CleanBrush.transform.position = curPos;
                    ray = cam.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit, 100.0f))
                    {
                        Debug.DrawRay(ray.origin, ray.direction * 100f, Color.green);
                        // OnHitDust untags the dust and disables it, so each dust counts once.
                        if (hit.transform.gameObject.tag == "CollisionBox")
                        {
                            target = hit.transform.gameObject;
                            OnHitDust(target);
                        }
                    }
                }

                else if (Input.GetMouseButtonUp(0))
                {
                    ButtonUpEvent();
                }
            }
            // While a crayon is held it follows the pointer at the depth stored when it was
            // grabbed.
            if (enablePaintTouch) // 크레용 잡았을 때
            {
                if (Input.GetMouseButton(0))
                {
                    b_time = false;

                    curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
                    curPos = cam.ScreenToWorldPoint(curScreenPos);

                    paintCrayon.transform.position = curPos;


                }

                else if (Input.GetMouseButtonUp(0))
                {
                    bDragStart = false;
                    paintSound.SetActive(false);
                    if (paintCrayon != null)
                    {
                        // Storing the release point keeps the next grab from snapping the crayon
                        // to the ray hit, because that snap only happens while originPos is zero.
                        originPos = paintCrayon.transform.position;
                        paintCrayon.collider.enabled = true;
                        
                        b_time = true;
                        waitTime = waitTouchMax;

                        

                    }
                    
                }
            }
        }

        #endregion
        #region second CrayonTouch
        //페인팅 완료하고 선택할 때
        if (Input.GetMouseButtonDown(0) && enablePaintTouch)
        {
            //페인트 할 것을 고른다. (1단계 UI 이동)
            //색칠한다.
            //다음 페인팅할 것으로 이동한다. (스테이지 2, 스테이지 3)
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Time.timeScale == 0)
            {
                return;
            }
            // Crayon picks use a 1000-unit ray, against 100 for the dust brush.
            if (Physics.Raycast(ray, out hit, 1000.0f))
            {
                Debug.Log("Input.GetMouseButtonDown(0) && enablePaintTouch");
                Debug.Log("hit: " + hit.transform.gameObject);

                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    b_time = false;
             
                    // Before a correct crayon is chosen in this round paintCrayon is null, so
                    // picks are only judged then.
                    if (paintCrayon == null)
                    {
                        StartCoroutine(CrayonAction(hit.transform.gameObject));
                    }
                    
                }
               
            }


            // paintDrag turns true two seconds after ProcessingPaintUI starts, so the crayon can't
            // be grabbed while it is still moving into place.
            if (paintDrag && paintCrayon != null)
            {
                if (originPos == Vector3.zero)
                {
                    // Moves the crayon to the hit point but keeps its own z, so it stays at its
                    // depth in front of the camera.
                    Vector3 sub = new Vector3(hit.point.x, hit.point.y, paintCrayon.transform.position.z);
                    paintCrayon.transform.position = sub;
                }

                targetScreenPos = cam.WorldToScreenPoint(paintCrayon.transform.position);
                curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
                curPos = cam.ScreenToWorldPoint(curScreenPos);
                paintCrayon.transform.position = curPos;
                // With its collider off, the crayon can't be the first collider on the painter's
                // ray, which paints only when objectToBePainted is hit first.
                paintCrayon.collider.enabled = false;
                paintSound.SetActive(true);
                // The offset must be set before painting is enabled, so the first stamp already
                // uses the new shift.
                SetBrushOffset();
                EnablePaint(true);
                
                bDragStart = true;
                b_time = false;
                Debug.Log("click : GetMouseButton(0)");
            }
        }

        #endregion
        // Runs the idle-hint countdown only while a phase is waiting for input.
        if (b_time)
        {
            WaitTimeCheck();
        }

    }
    IEnumerator CrayonAction(GameObject input_Obj)
    {
            // After a wrong pick enablePaintTouch is false, so further picks are ignored until it
            // turns true again below, one second later.
            FindRightCrayon(hit.transform.gameObject);

            yield return new WaitForSeconds(1f);
            // If the pick was wrong, no crayon is held and the idle hint starts counting again.
            if (paintCrayon == null)
            {
                b_time = true;
                waitTime = waitTouchMax;
            }
        enablePaintTouch = true;
    }
    IEnumerator ProcessingPaintUI()
    {
        // Moves the crayon to its paint slot and the round's crayon panel back from ui_trans[state
        // + 3] to ui_trans[state]. The crayon is also enlarged by scaleCrayon.
        ITweenMoveTo(paintCrayon, ui_trans_crayon[paintGameState].transform.position, uiTweenTime, 0f);
        ITweenMoveTo(ui_crayon[paintGameState], ui_trans[paintGameState].transform.position, uiTweenTime, 0f);
        ITweenScaleTo(paintCrayon, scaleCrayon, uiTweenTime, 0f);
        yield return new WaitForSeconds(2f);
        paintDrag = true;
    }
    /// <summary>
    /// Crayon holds this round's red, blue and yellow crayons (set by SetCrayon). The one at index
    /// paintGameState is the right answer; each other one gets the fail feedback for its own index.
    /// </summary>
    void FindRightCrayon(GameObject input_Obj)
    {
        //1단계에서 가져온 크레용
        if (Crayon[paintGameState] == input_Obj) // paintGameState 색칠 놀이 State(1, 2, 3단계)
        {
            
            waitActionItem = waitAction[1];
            gameSound[3].SendMessage("ActionStart");
            s_rightAction[paintGameState].SetActive(true);
            // Parenting it to the UI root lets it be tweened and dragged with the UI instead of
            // staying in the panel.
            input_Obj.transform.parent = ui_trans[0].transform.parent;

            //콜라이더 끄기
            input_Obj.transform.GetChild(0).gameObject.SetActive(false);

            // Setting paintCrayon also stops further picks this round, as the pick branch in
            // Update needs it to be null.
            paintCrayon = Crayon[paintGameState];
            b_time = true;
            waitTime = waitTouchMax;
            StopCoroutine("ProcessingPaintUI");
            StartCoroutine("ProcessingPaintUI");
        }
        //2, 3단계에서 가져온 틀린 크레용(Null값)
        else if (Crayon[0] == input_Obj)
        {
            // Sends OnEnable as a message, so the crayon's components run their OnEnable logic
            // again without being reactivated.
            Crayon[0].SendMessage("OnEnable");
            enablePaintTouch = false;
            gameSound[4].SendMessage("ActionStart");
            s_failAction[0].SetActive(true);
            // Untagging stops this crayon from being picked again, because picks need the
            // MiniGameItem tag.
            Crayon[0].tag = "Untagged";
            input_Obj.transform.GetChild(0).gameObject.SetActive(false);
            Debug.Log("Crayon[0] == input_Obj");

        }
        else if (Crayon[1] == input_Obj)
        {
            Crayon[1].SendMessage("OnEnable");
            enablePaintTouch = false;
            gameSound[4].SendMessage("ActionStart");
            s_failAction[1].SetActive(true);

            Crayon[1].tag = "Untagged";
            input_Obj.transform.GetChild(0).gameObject.SetActive(false);
            Debug.Log("Crayon[1] == input_Obj");

        }
        else if (Crayon[2] == input_Obj)
        {
            Crayon[2].SendMessage("OnEnable");
            enablePaintTouch = false;
            gameSound[4].SendMessage("ActionStart");
            s_failAction[2].SetActive(true);

            Crayon[2].tag = "Untagged";
            input_Obj.transform.GetChild(0).gameObject.SetActive(false);
            Debug.Log("Crayon[2] == input_Obj");

        }
    }
    /// <summary>
    /// Ends a cleaning drag: hides the brush, clears drag and dust flags, and restarts the idle
    /// countdown.
    /// </summary>
    void ButtonUpEvent()
    {
        CleanBrush.SetActive(false);
        b_time = true;
        waitTime = waitTouchMax;
        bDragStart = false;
        isOnDust = false;
    }
    
    /// <summary>
    /// Waits 15 seconds, then starts cleaning and fixes the round order. The first round's camera
    /// clips are set here so PaintQuizGame can play them later.
    /// </summary>
    IEnumerator Init()
    {
        waitActionItem = waitAction[0];
        yield return new WaitForSeconds(15f);
        b_time = true;
        waitTime = waitTouchMax;
       
        cleanCount = 0;
        enableTouch = true;
        SetPaintGame();
        paintGameState = paintGameNum[0];
        SetCameraAni(paintGameState);
    }
    
    /// <summary>
    /// With the crayon just moved under the pointer, its screen position equals the pointer, so the
    /// offset is about (width / divideValue.x, height / divideValue.y). The painter's ray then
    /// lands that far left and up; on 1340x800 that is 20 pixels left and 40 up.
    /// </summary>
    void SetBrushOffset()
    {
        Vector2 screenSize = new Vector2(Screen.width, Screen.height);
        Vector3 pos = cam.WorldToScreenPoint(paintCrayon.transform.position);
        Vector2 targetOfs = new Vector2(screenSize.x / divideValue.x, screenSize.y / divideValue.y);
        brushOffset = new Vector2(-Input.mousePosition.x + pos.x + targetOfs.x, -Input.mousePosition.y + pos.y + targetOfs.y);
        cam.gameObject.GetComponent<e106_w1_game2_3DPainter>().offSet = brushOffset;

    }
    #region Setting Paint State Code
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so each draw is 0, 1 or 2, and the rerolls
    /// make the three entries differ; e.g. 2, 2, 0 is rerolled to 2, 1, 0.
    /// </summary>
    void SetPaintGame()
    {
        for (int i = 0; i < paintGameNum.Length; i++)
        {
            paintGameNum[i] = Random.Range(0, 3);
        }

        while (paintGameNum[1] == paintGameNum[0])
        {
            paintGameNum[1] = Random.Range(0, 3);
        }
        while (paintGameNum[2] == paintGameNum[0] || paintGameNum[2] == paintGameNum[1])
        {
            paintGameNum[2] = Random.Range(0, 3);
        }
        Debug.Log("paintGameNum[0] : " + paintGameNum[0]);
        Debug.Log("paintGameNum[1] : " + paintGameNum[1]);
        Debug.Log("paintGameNum[2] : " + paintGameNum[2]);
        for (int j = 0; j < string_cameraAni.Length; j++)
        {
            // j = 0 gives p = 4 and "04_camera_move"; j = 5 gives "09_camera_move".
            int p = j + 4;
            string_cameraAni[j] = "0" + p + "_camera_move";
        }

    }
    #endregion
    #region First Cleaning Game
    void Cleaning(GameObject pos)
    {

        ShowCleanFx(pos);
        // cleanCount has already been raised in OnHitDust, so the stage ends on the tenth dust
        // cleaned.
        if (cleanCount >= 10)
        {
            Debug.Log("EndGame!!!");
            StopCoroutine("EndFirstGame");
            StartCoroutine("EndFirstGame");
        }
    }
    void ShowCleanFx(GameObject pos)
    {
        // The clone is placed under the template's parent, so hiding cleanFxParent later can hide
        // all effects together.
        GameObject effect = Instantiate(cleanFxObj) as GameObject;
        effect.transform.parent = cleanFxObj.transform.parent;
        effect.SetActive(true);
        effect.transform.position = pos.transform.position;
    }

    /// <summary>
    /// Timeline: 0.5 s, end banner, 0.5 s, effect and touch off, 3 s, effects hidden, then the
    /// painting stage.
    /// </summary>
    IEnumerator EndFirstGame() // 전반부 끝
    {
        yield return new WaitForSeconds(0.5f);
        s_endFirstGame.SetActive(true);
        yield return new WaitForSeconds(0.5f); // 약간의 반응시간
        endGameEffect[0].SetActive(true);
        enableTouch = false;
        ButtonUpEvent();
        // Set after ButtonUpEvent, which turns the idle timer on, so no hint shows during the
        // transition.
        b_time = false;
        yield return new WaitForSeconds(3f);
        cleanFxParent.SetActive(false);
        StopCoroutine("InitSecondGame");
        StartCoroutine("InitSecondGame");
    }
    IEnumerator InitSecondGame()
    {
        yield return new WaitForSeconds(0f);

        s_drawingGame.SetActive(true);

       
        yield return new WaitForSeconds(4f);

        #region 1단계 UI 초기화
        // Puts every crayon panel at its first slot before the first round slides one in.
        for (int i = 0; i < ui_crayon.Length; i++)
        {
            ui_crayon[i].transform.position = ui_trans[i].transform.position;
        }

        #endregion
        StopCoroutine("PaintQuizGame");
        StartCoroutine("PaintQuizGame");


    }

    #endregion
    #region Painting Game(SecondGame)
    /// <summary>
    /// Sets up one painting round for paintGameState. It plays the round's opening camera clip,
    /// shows the quiz and the hint target, slides the crayon panel to ui_trans[state + 3], points
    /// the painter at this round's object, and gathers the crayons before picks are enabled.
    /// ui_trans needs at least six entries for the + 3 slot.
    /// </summary>
    IEnumerator PaintQuizGame()
    {
        b_time = false;
        waitTime = waitTouchMax;
        mainCamera.animation.Play(paintGameCameraAni[0]);
        waitActionItem = s_PaintQuiz[paintGameState];
        yield return new WaitForSeconds(1f);
        gameSound[2].SendMessage("ActionStart");
        s_PaintQuiz[paintGameState].SetActive(true);

        mottledRoof[paintGameState].animation.Play(); //Quiz1
        yield return new WaitForSeconds(1f);
        
        ui_crayon[paintGameState].SetActive(true);

        ITweenMoveTo(ui_crayon[paintGameState], ui_trans[paintGameState + 3].transform.position, uiTweenTime, 0f);

        // TexSetting runs before SetCrayon and before picks are enabled, so the painter is set up
        // before any crayon can be grabbed.
        TexSetting();
        yield return new WaitForSeconds(1f);
        SetCrayon();
        enablePaintTouch = true;
        b_time = true;
        waitTime = waitTouchMax;
        yield return new WaitForSeconds(1f);
        mottledRoof[paintGameState].animation.Stop();
    }
    public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
    {
        
        iTween.MoveTo(v_obj, iTween.Hash(
            "position", v_pos,
            "time", v_time,
            "delay", v_delay,
            "easeType", iTween.EaseType.linear
            ));
    }
    /// <summary>
    /// Scales relative to the current size; a scale of (1, 1, 1) with v_scale 2 goes to (2, 2, 2).
    /// </summary>
    public void ITweenScaleTo(GameObject v_obj, float v_scale, float v_time, float v_delay)
    {
        iTween.ScaleTo(v_obj, iTween.Hash(
            "scale", new Vector3(v_obj.transform.localScale.x * v_scale,
                                 v_obj.transform.localScale.y * v_scale,
                                 v_obj.transform.localScale.z * v_scale),
            "time", v_time,
            "delay", v_delay
            ));
    }
    /// <summary>
    /// Turns the painter's input on or off and starts or stops the idle timer with it.
    /// </summary>
    void EnablePaint(bool able)
    {
        cam.gameObject.GetComponent<e106_w1_game2_3DPainter>().enableTough = able;
        b_time = able;
        waitTime = waitTouchMax;
    }
    /// <summary>
    /// The painter calls this by SendMessage when coverage passes its MaxPaintValue.
    /// </summary>
    public void SuccessPaint()
    {
        StopCoroutine("SetSuccessPaint");
        StartCoroutine("SetSuccessPaint");
    }
    void SetCrayon()
    {
        // GetComponentsInChildren includes the panel's own transform; only objects with the three
        // crayon names are used.
        Transform[] t = ui_crayon[paintGameState].GetComponentsInChildren<Transform>();
        foreach (Transform tr in t)
        {
            if (tr.gameObject.name == "UI_crayon_1_red")
            {
                Crayon[0] = tr.gameObject;
            }
            else if (tr.gameObject.name == "UI_crayon_2_blue")
            {
                Crayon[1] = tr.gameObject;
            }
            else if (tr.gameObject.name == "UI_crayon_3_yellow")
            {
                Crayon[2] = tr.gameObject;
            }
        }
    }
   /// <summary>
   /// Init must be called last, so the painter copies this round's base texture and applies it to
   /// this round's object.
   /// </summary>
   void TexSetting()
    {
        unPaintedTex[paintGameState].SetActive(true);
        cam.gameObject.GetComponent<e106_w1_game2_3DPainter>().objectToBePainted = unPaintedTex[paintGameState];
        cam.gameObject.GetComponent<e106_w1_game2_3DPainter>().baseTexture_Tex = basePaintTex[paintGameState];
        cam.gameObject.GetComponent<e106_w1_game2_3DPainter>().colour = roofColor[paintGameState];
        cam.gameObject.GetComponent<e106_w1_game2_3DPainter>().offSet = brushOffset;
        

        cam.gameObject.GetComponent<e106_w1_game2_3DPainter>().Init();
    }
    /// <summary>
    /// Closes the round: painting off, crayon destroyed, finished roof shown and the round's UI
    /// hidden.
    /// </summary>
    IEnumerator SetSuccessPaint()
    {
        b_time = false;
        waitTime = waitTouchMax;
        paintDrag = false;
        EnablePaint(false);

        Destroy(paintCrayon.gameObject);
        paintCrayon = null;
        bDragStart = false;

        ShowCleanFx(ui_trans_crayon[paintGameState]);
        gameSound[6].SendMessage("ActionStart");
        rightRoofTex[paintGameState].SetActive(true);

        mottledRoof[paintGameState].SetActive(false);
        unPaintedTex[paintGameState].SetActive(false);
        s_PaintQuiz[paintGameState].SetActive(false);
        ui_crayon[paintGameState].SetActive(false);
        ui_trans_crayon[paintGameState].SetActive(false);
        ui_trans[paintGameState].SetActive(false);
        ui_trans[paintGameState + 3].SetActive(false);

        yield return new WaitForSeconds(3f);
        // Plays the closing clip of the round just finished; SetCameraAni for the next round runs
        // only after this.
        mainCamera.animation.Play(paintGameCameraAni[1]);

        cam.gameObject.GetComponent<e106_w1_game2_3DPainter>().enableTough = false;
        yield return new WaitForSeconds(1f);
        // Moves to the next index in paintGameNum; after the third round the game-end objects are
        // shown instead.
        if (paintGameState == paintGameNum[0])
        {
            paintGameState = paintGameNum[1];
            SetCameraAni(paintGameState);
            StopCoroutine("PaintQuizGame");
            StartCoroutine("PaintQuizGame");
        }

        else if (paintGameState == paintGameNum[1])
        {
            paintGameState = paintGameNum[2];
            SetCameraAni(paintGameState);
            StopCoroutine("PaintQuizGame");
            StartCoroutine("PaintQuizGame");

        }

        else if (paintGameState == paintGameNum[2])
        {
            b_time = false;
            Debug.Log("EndGame2!!!");
            endGameEffect[1].SetActive(true);
            yield return new WaitForSeconds(3f);
            s_endGame.SetActive(true);


        }
        
    }
    /// <summary>
    /// Round n uses clip names 2n and 2n + 1; e.g. round 1 gets "06_camera_move" to start and
    /// "07_camera_move" to end.
    /// </summary>
    void SetCameraAni(int gameState)
    {
        switch (gameState)
        {
            case 0:
                paintGameCameraAni[0] = string_cameraAni[0];
                paintGameCameraAni[1] = string_cameraAni[1];
                break;
            case 1:
                paintGameCameraAni[0] = string_cameraAni[2];
                paintGameCameraAni[1] = string_cameraAni[3];
                break;
            case 2:
                paintGameCameraAni[0] = string_cameraAni[4];
                paintGameCameraAni[1] = string_cameraAni[5];
                break;
        }
    }

    #endregion
    void OnHitDust(GameObject dust)
    {

        dust.tag = "Untagged";
        dust.collider.enabled = false;
        dust.SetActive(false);
        cleanCount++;
        // Checks the first ten entries of DirtyDust; a dust with no matching name is still counted
        // but gets no effect and no end check.
        for (int i = 0; i < 10; i++)
        {
            if (dust.name == DirtyDust[i].name)
            {
                Cleaning(cleanFxTrans[i]);
                return;
            }
        }
    }
    /// <summary>
    /// Counts down by frame time and, below zero, shows the hint and restarts; with waitTouchMax 5
    /// the hint returns every 5 s without input.
    /// </summary>
    void WaitTimeCheck()
    {
        waitTime -= Time.deltaTime;

        if (waitTime < 0)
        {
            waitTime = waitTouchMax;
            waitActionItem.SetActive(true);

        }
    }
}

/*
 * Runs a drag-and-sort round: the player drags a piece tagged "Player" or "UFO" onto one of two
 * boxes, and on release the piece either follows a path into its box or slides back. Update reads
 * touch input through InputListener2 while bStart holds and runs the idle-hint timer while bTime
 * holds. EnterTrigger1, EnterTrigger2 and ExitTrigger take messages that set bSuccess or bFail and
 * enlarge or restore the boxes. Release turns bStart off, and input reopens only through the
 * iTween callbacks ReStart after a miss, or DisableObj, which calls ClickEnable, after a success.
 * After successNum successes the complete dialog is shown and input stays off.
 */
using UnityEngine;

public class dragManager_131C3 : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    bool bclick = true;
    bool bDragState;
    bool bSuccess;
    /// <summary>
    /// Starts true, so a first drop with no box contact takes the fail-dialog branch; every release
    /// clears it, so later drops with no contact take the sound-only branch.
    /// </summary>
    bool bFail = true;
    bool isDrag;
    Vector3 curPos;
    Vector3 targetScreenPos;
    Vector3 targetOffset;

    Vector3 hitOriginPos;
    Vector3 hitOriginScale;

    /// <summary>
    /// One entry per box, same index, so the 1.1x enlargements can be undone.
    /// </summary>
    Vector3[] originBoxScale; //起動時に元ボックススケールを保存する
    GameObject hitObj;
    /// <summary>
    /// Set by EnterTrigger1/2, cleared on release and read by SuccessAction to check the match.
    /// </summary>
    GameObject colObj; //トリガーに触れているオブジェクトを保存する
    GameObject saveObj;
    int successCnt;

    float limitTime;

    public Camera cam;
    public bool bStart;
    public bool bTime;
    public int successNum;
    public GameObject speechChar; //ピポくんオブジェクト
    public GameObject[] shapeObj1;
    public GameObject[] box;
    public GameObject objEnterPathL;
    public GameObject objEnterPathR;
    public GameObject waitHandEff;
    public GameObject dragEff;
    public GameObject[] successDialog;
    public GameObject[] failDialog;
    public GameObject[] waitDialog;
    public GameObject completeDialog;
    public AudioSource clickSE;
    public AudioSource failSE;

    public float waitTime = 5f;
    public float pathSpeed = 3f;

    void Start ()
    {
        limitTime = waitTime;

        //ボックススケール保存
        originBoxScale = new Vector3[box.Length];
        for(int i = 0; i < originBoxScale.Length;i++)
        {
            originBoxScale[i] = box[i].transform.localScale;
        }
            
    }
	
	void Update ()
    {
        if (bStart)
        {
            // Release sets bStart false, so drags stop being read until ReStart or ClickEnable
            // sets it again.
            InputListener2();
        }
        if(bTime)
        {
            TimeCheck();
        }
    }

    // 入力
    void InputListener()
    {
        // クリック
        if (Input.GetMouseButtonDown(0) && bclick)
        {
            // Mouse variant of the pick, drag and drop flow; DragMove below moves the piece using
            // the stored grab offset.
            ray = cam.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.transform.gameObject.tag == "Player" || hit.transform.gameObject.tag == "UFO" && !bDragState && bclick)
                {
                    clickSE.Play();
                    bclick = false;
                    limitTime = waitTime;

                    bTime = false;

                    bDragState = true;

                    waitHandEff.SetActive(false);

                    //半球オブジェクトの場合
                    hitObj = hit.transform.gameObject;

                    //オブジェクトの初期位置を保存する
                    hitOriginScale = hitObj.transform.localScale;
                    hitOriginPos = hitObj.transform.position;

                    // 判定したオブジェクトのスクリーン座標 → ワールド座標変換のための値を格納する
                    targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);

                    // オブジェクト位置とタッチ位置の差分を取る
                    // ※なくても動くが、やると動きが自然
                    targetOffset = hitOriginPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));

                    //図形光演出を止める(ドラッグ中オブジェクトを明確にさせるため)
                    for (int i = 0; i < shapeObj1.Length;i++)
                    {
                        shapeObj1[i].SendMessage("TwinkleStop",SendMessageOptions.DontRequireReceiver);
                    }

                    // The piece is shown at a fixed 0.23 scale while held; its own scale is
                    // restored from hitOriginScale on release.
                    hitObj.transform.localScale = new Vector3(0.23f, 0.23f, 0.23f);
                }
            }
        }

        if (Input.GetMouseButtonUp(0) && bDragState)
        {
            // Drop handling runs whether or not the release lands on a collider.
            {
                hitObj.transform.localScale = hitOriginScale;
                if(bSuccess)
                {
                    SuccessAction();
                }
                else if(bFail)
                {
                    //間違えた際に触らないようにする
                    hitObj.collider.enabled = false;

                    //ドラッグ開始位置まで滑らかに移動
                    iTween.MoveTo(hitObj, iTween.Hash("position", hitOriginPos, "time", 0.1f, "easeType", iTween.EaseType.linear,
                "oncomplete", "ReStart", "oncompletetarget", gameObject));

                    failDialog[Random.Range(0, failDialog.Length)].SetActive(true);
                }
                else
                {
                    //間違えた際に触らないようにする
                    hitObj.collider.enabled = false;

                    failSE.Play();
                    //ドラッグ開始位置まで滑らかに移動
                    iTween.MoveTo(hitObj, iTween.Hash("position", hitOriginPos, "time", 0.1f, "easeType", iTween.EaseType.linear,
                "oncomplete", "ReStart", "oncompletetarget", gameObject));
                }
                bSuccess = false;
                bFail = false;
                bDragState = false;
                bStart = false;
                colObj = null;

                //ドラッグエフェクト解除
                dragEff.SetActive(false);
            }
        }

        // Runs every frame once a piece was ever picked, but DragMove only moves it while
        // bDragState is true.
        if (hitObj != null)
        {
            DragMove();
        }
    }

    // 入力
    void InputListener2()
    {
        //タッチ
        if (SHGameBase.GetTouch(cam,out ray) && bclick)
        {
            if (Physics.Raycast(ray, out hit, 100))
            {
                // bclick goes false on a pick, so no second piece can be taken until ReStart or
                // ClickEnable sets it back.
                if (hit.transform.gameObject.tag == "Player" || hit.transform.gameObject.tag == "UFO" && !isDrag && bclick)
                {
                    clickSE.Play();
                    bclick = false;
                    limitTime = waitTime;

                    waitHandEff.SetActive(false);

                    //オブジェクト
                    hitObj = hit.transform.gameObject;

                    //オブジェクトの初期位置を保存する
                    hitOriginScale = hitObj.transform.localScale;
                    hitOriginPos = hitObj.transform.position;

                    // 判定したオブジェクトのスクリーン座標 → ワールド座標変換のための値を格納する
                    targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);

                    //図形光演出を止める(ドラッグ中オブジェクトを明確にさせるため)
                    for (int i = 0; i < shapeObj1.Length; i++)
                    {
                        shapeObj1[i].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
                    }

                    hitObj.transform.localScale = new Vector3(0.23f, 0.23f, 0.23f);
                    // Until this is cleared on release, the later else-if branches handle drag and
                    // release instead of new picks.
                    isDrag = true;
                }
            }
        }

        //ドラッグ
        else if(isDrag && SHGameBase.GetDrag(cam, out ray) && hitObj != null)
        {
            // Keeping the piece's current screen depth makes the finger point map onto the same
            // camera-depth plane; no grab offset is used here, so the piece centre jumps to the
            // finger.
            hitObj.transform.position = cam.ScreenToWorldPoint(new Vector3(SHGameBase.screenPoint.x, SHGameBase.screenPoint.y,
                                cam.WorldToScreenPoint(hitObj.transform.position).z));

            // The z is replaced with box[0]'s z minus 2.7, so the piece moves in one fixed plane
            // whatever depth the conversion gave.
            hitObj.transform.position = new Vector3(hitObj.transform.position.x, hitObj.transform.position.y, box[0].transform.position.z - 2.7f);

            dragEff.transform.position = hitObj.transform.position;
            dragEff.SetActive(true);
        }

        //描画スクリーンから外れる
        else if (isDrag && SHGameBase.GetTouchRelease(cam,out ray))
        {
            // Drop handling runs whether or not the release lands on a collider.
            {
                // Scale is restored before branching, so the piece returns at its own size
                // whatever the result.
                hitObj.transform.localScale = hitOriginScale;
                if (bSuccess)
                {
                    SuccessAction();
                }
                else if (bFail)
                {
                    //間違えた際に触らないようにする
                    hitObj.collider.enabled = false;

                    //ドラッグ開始位置まで滑らかに移動
                    iTween.MoveTo(hitObj, iTween.Hash("position", hitOriginPos, "time", 0.1f, "easeType", iTween.EaseType.linear,
                "oncomplete", "ReStart", "oncompletetarget", gameObject));

                    failDialog[Random.Range(0, failDialog.Length)].SetActive(true);
                }
                else
                {
                    //間違えた際に触らないようにする
                    hitObj.collider.enabled = false;

                    failSE.Play();
                    //ドラッグ開始位置まで滑らかに移動
                    iTween.MoveTo(hitObj, iTween.Hash("position", hitOriginPos, "time", 0.1f, "easeType", iTween.EaseType.linear,
                "oncomplete", "ReStart", "oncompletetarget", gameObject));
                }
                // Clearing the flags makes the next drop start from no contact; bStart false halts
                // input until a callback reopens it.
                bSuccess = false;
                bFail = false;
                isDrag = false;
                bStart = false;
                colObj = null;

                //ドラッグエフェクト解除
                dragEff.SetActive(false);
            }
        }
    }

	// ドラッグ対象の移動
	void DragMove()
    {
        if (bDragState)
        {
            Vector3 screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
            curPos = cam.ScreenToWorldPoint(screenPoint) + targetOffset;

            // The same fixed z plane as the touch path.
            curPos.z = box[0].transform.position.z - 2.7f;
            hitObj.transform.position = curPos;

            dragEff.transform.position = hitObj.transform.position;
            dragEff.SetActive(true);
        }
	}

    //ボックスアニメーション終了後に再びドラッグできるようにする
    void ReStart()
    {
        // Reached from the slide-back iTween; re-enables the collider turned off at the drop and
        // restores both boxes, since the drop left any enlargement in place.
        hitObj.collider.enabled = true;
        bclick = true;
        bStart = true;
        bTime = true;

        //継続してゲーム可能なため、ボックススケールは元に戻しておく
        for(int i = 0; i < originBoxScale.Length;i++)
        {
            box[i].transform.localScale = originBoxScale[i];
        }
    }

    /// <summary>
    /// Messages for box[0], which expects "Player": a matching piece sets bSuccess, a "UFO" piece
    /// sets bFail. Either way the box grows 10% per enter, so 1.0 becomes 1.1 and a second enter
    /// 1.21, until ExitTrigger or ReStart restores it.
    /// </summary>
    void EnterTrigger1(GameObject collider)
    {
        //触れているコライダーオブジェクトを保存
        colObj = collider;

        //図形光演出を止める(ドラッグ中オブジェクトを明確にさせるため)
        for (int i = 0; i < shapeObj1.Length; i++)
        {
            shapeObj1[i].SendMessage("TwinkleStop",SendMessageOptions.DontRequireReceiver);
        }

        if (hitObj.tag == "Player")
        {
            //白箱演出
            box[0].transform.localScale = box[0].transform.localScale * 1.1f;

            bSuccess = true;
        }

        if (hitObj.tag == "UFO")
        {
            //黒箱演出
            box[0].transform.localScale = box[0].transform.localScale * 1.1f;
            bFail = true;
        }
    }
    /// <summary>
    /// Mirror of EnterTrigger1 for box[1], which expects "UFO".
    /// </summary>
    void EnterTrigger2(GameObject collider)
    {
        //触れているコライダーオブジェクトを保存
        colObj = collider;

        //図形光演出を止める(ドラッグ中オブジェクトを明確にさせるため)
        for (int i = 0; i < shapeObj1.Length; i++)
        {
            shapeObj1[i].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
        }

        if (hitObj.tag == "UFO")
        {
            //黒箱演出
            box[1].transform.localScale = box[1].transform.localScale * 1.1f;
            bSuccess = true;
        }

        if (hitObj.tag == "Player")
        {
            //白箱演出
            box[1].transform.localScale = box[1].transform.localScale * 1.1f;

            bFail = true;
        }
    }

    /// <summary>
    /// Leaving a box clears both flags, so a drop after leaving counts as touching no box.
    /// </summary>
    void ExitTrigger()
    {
        bSuccess = false;
        bFail = false;

        //全ボックスアニメーション終了
        for(int i = 0; i < originBoxScale.Length;i++)
        {
            box[i].transform.localScale = originBoxScale[i];
        }
    }

    void SuccessAction()
    {
        bStart = false;
        bTime = false;

        // Succeeds when the tag of the object passed to the last EnterTrigger call matches the
        // piece's tag.
        if (colObj != null && colObj.tag == "Player" && hitObj.tag == "Player" || colObj.tag == "UFO" && hitObj.tag == "UFO")
        {
            //間違えた際に触らないようにする
            hitObj.collider.enabled = false;

            bSuccess = false;

            //全ボックスアニメーション終了
            for(int i = 0; i < originBoxScale.Length;i++)
            {
                box[i].transform.localScale = originBoxScale[i];
            }

            //iTween配列経路を対象オブジェクトごとに変える	
            Transform[] path;

            // "Player" pieces take the children of objEnterPathL, all others those of
            // objEnterPathR, in child order.
            if (hitObj.tag == "Player")
            {
                path = new Transform[objEnterPathL.transform.childCount];
            }
            else
            {
                path = new Transform[objEnterPathR.transform.childCount];
            }

            for (int i = 0; i < path.Length; i++)
            {
                //配列に新規に通過ポイントをセット
                if (hitObj.tag == "Player")
                {
                    path[i] = objEnterPathL.transform.GetChild(i);
                }
                else
                {
                    path[i] = objEnterPathR.transform.GetChild(i);
                }
            }
            //配列0番目にドラッグオブジェクトをセット
            path[0] = hitObj.transform;

            // Slot 0 holds the piece's own transform in place of the first child, so the path
            // starts at the drop point; with four children it runs piece, child 1, child 2, child
            // 3.
            iTween.MoveTo(hitObj, iTween.Hash("path", path, "speed", pathSpeed, "easeType", iTween.EaseType.linear,
                "oncomplete", "DisableObj", "oncompletetarget", gameObject));

            successDialog[Random.Range(0,successDialog.Length)].SetActive(true);
            // Restarts the idle hint timer while the piece travels; input stays off until
            // DisableObj.
            bTime = true;
        }
    }

    /// <summary>
    /// iTween calls this when the success path ends; the count is checked with ==, so with
    /// successNum 3 the third success shows completeDialog and the first two call ClickEnable.
    /// </summary>
    void DisableObj()
    {
        hitObj.SetActive(false);
        successCnt++;

        //特定回数successができたら終了
        if(successCnt == successNum)
        {
            bStart = false;
            bTime = false;

            //おはじきオブジェクト
            for(int i = 0; i < shapeObj1.Length;i++)
            {
                shapeObj1[i].SendMessage("TwinkleStop",SendMessageOptions.DontRequireReceiver); 
            }
            completeDialog.SetActive(true);
        }

        //成功回数が少なかったらゲームを再開
        else
        {
            ClickEnable();
        }
    }

    //時間制限探査
    void TimeCheck()
    {
        // Uses the frame delta since Update calls it; each pick resets limitTime, so with waitTime
        // 5 the hint appears after 5 idle seconds and repeats every 5 seconds.
        limitTime -= Time.deltaTime;
        if (bTime && limitTime < 0)
        {
            limitTime = waitTime;
            waitHandEff.SetActive(true);

            //ガイド図形オブジェクト
            for (int i = 0; i < shapeObj1.Length;i++)
            {
                shapeObj1[i].SendMessage("TwinkleStart",SendMessageOptions.DontRequireReceiver); 
            }

            // A random wait dialog opens only when speechChar's AudioSource is not already
            // playing.
            if (!speechChar.audio.isPlaying)
            {
                waitDialog[Random.Range(0, waitDialog.Length)].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Turns on all three gates together and restarts the shape twinkle that picks and trigger
    /// enters stopped.
    /// </summary>
    void ClickEnable()
    {
        bStart = true;
        bclick = true;
        bTime = true;

        for (int i = 0; i < shapeObj1.Length; i++)
        {
            shapeObj1[i].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
        }
    }

    void ClickDisable()
    {
        bStart = false;
        bclick = false;
        bTime = false;
    }
}

/*
 * Runs a shape-matching quiz with one round per shape in arrShapeType. For each round,
 * createAnswer draws one of the remaining shapes at random. setTree then shows tree items so that
 * exactly one side matches that shape, and it recolours the shapes. Update raycasts clicks through
 * the camera for the current round. A correct click scales the chosen shape up; once that tween
 * reports back and a press and a release have both been seen, the shape scales down and the
 * prepared next scene is activated. A wrong click plays feedback and shakes the shape.
 * RightAnswerINT is the shared index into the question, reaction and tree arrays.
 */
using UnityEngine;

[System.Serializable]
public class GameController_106C1 : MonoBehaviour
{
    /// <summary>
    /// Indexed by success_count, so it needs an entry for every count that the correct answers
    /// reach.
    /// </summary>
    public Camera[] targetCamera;
    public float oldTime;
    public bool isTouch;
    public uint TOTALSELECTSTEPS = 6;
    /// <summary>
    /// Number of correct answers so far; it also selects the camera used for raycasting.
    /// </summary>
    public uint success_count;

    public GameObject ActiveEndScene;
    public GameObject ActiveNextScene;
    /// <summary>
    /// Shapes not yet used as an answer. It starts with three entries and loses one per
    /// createAnswer call, so a length of three or more marks the first round.
    /// </summary>
    public UnityScript.Lang.Array arrShapeType = new UnityScript.Lang.Array();
    public enumShapeType RightAnswer;
    /// <summary>
    /// Answer code: 0 circle, 1 square, 2 triangle. It is also the index into arrQuestion,
    /// arrRightAnswer and the tree item arrays.
    /// </summary>
    public uint RightAnswerINT;


    public GameObject TicoCar_TreeSelection;

    public GameObject TicoCar_StraightLoad;
    public GameObject[] arrRightTreeItems;
    public GameObject[] arrLeftTreeItems;
    public GameObject[] arrShapeMetrials;
    public GameObject circleShapeLeft;
    public GameObject circleShapeRight;
    public GameObject squareShapeLeft;
    public GameObject squareShapeRight;
    public GameObject triangleShapeLeft;
    public GameObject triangleShapeRight;
    /// <summary>
    /// Colours queued for the shape materials; each setTree call uses up the first one.
    /// </summary>
    public UnityScript.Lang.Array arrColor = new UnityScript.Lang.Array();
    public GameObject Scene_TreeSelection_intro;
    public GameObject Scene_LeftTreeSelection_intro;
    public GameObject Scene_RightTreeSelection_intro;

    /// <summary>
    /// Set by setTree to record which tree side carries the answer. It decides whether the left or
    /// right shape and intro scene are used after the first round.
    /// </summary>
    public bool SelectTheLeftSide;
    public bool SelectTheRightSide;
    public GameObject introReaction;


    public GameObject[] arrQuestion;
    public GameObject[] arrRightAnswer;
    public GameObject[] arrCameraView;
    public int viewCameraCount;
    public Camera[] touchEffectCamera;

    public AudioClip wrongAnswerSound;
    public AudioClip correntAnswerSound;

    /// <summary>
    /// These touch flags latch true and are cleared only by reSetBoolenaValue.
    /// </summary>
    public bool isTouchDown;
    public bool isTouchUp;
    public bool isZoomEffect;
    public GameObject nowZoomInObject;
    /// <summary>
    /// Scene chosen when a correct answer is clicked; it is activated after the zoom completes.
    /// </summary>
    private GameObject nextActiveScene;
    public GameObject[] wrongReaction;

    /// <summary>
    /// Switches to the next view camera: it hides the previous one, shows the current one, then
    /// advances the counter. From 0 it shows entry 0 and leaves the count at 1; the next call hides
    /// entry 0 and shows entry 1.
    /// </summary>
    public virtual void setViewCamera()
    {
        if ((viewCameraCount > 0)) {
            arrCameraView[(viewCameraCount - 1)].active = false;
        }
        arrCameraView[viewCameraCount++].active = true;
    }

    // Use this for initialization
    public virtual void Start()
    {
        oldTime = Time.time;
        // RightAnswerINT starts at 0, so the first round's answer is the circle, which matches
        // this value.
        RightAnswer = enumShapeType.circle;
        arrShapeType.Push( enumShapeType.circle );
        arrShapeType.Push( enumShapeType.square );
        arrShapeType.Push( enumShapeType.triangle );

        //1. 藍
        //2. 綠
        //3. 紅
        arrColor.Push( new Color(0,0.453125f,1,1));
        arrColor.Push( new Color(0,1,0.16015625f,1));
        arrColor.Push( new Color(1,0,0,1));
    }

    // Update is called once per frame
    public virtual void Update()
    {
        RaycastHit hit = new RaycastHit();
        GameObject selectShape = null;

        //寫在 target camera的話才會偵測得到
        Ray ray = targetCamera[((int)(success_count))].ScreenPointToRay(Input.mousePosition);


        //按下滑鼠的狀態不能改變場景
        if (( Input.GetMouseButtonDown(0) ))
        {
            // Any press latches isTouchDown, whether or not it hits a shape.
            isTouchDown = true;
        }


        if (( Input.GetMouseButtonDown(0) ))
        {
            // Clicks count only when touch is enabled and the ray hits a collider within 100
            // units.
            if ((  ( Physics.Raycast(ray, out hit, 100) )  && (isTouch == true) ))
            {

                // While the game is paused, the rest of Update, including the release check, is
                // skipped for this frame.
                if ((Time.timeScale == 0))
                {
                    return;
                }
                else
                {
                    oldTime = Time.time;
                    selectShape = hit.transform.gameObject;

                    // The hit object's name is matched against the answer code: circle 0, square
                    // 1, triangle 2.
                    if ((selectShape.name == "circle"))
                    {
                        if ((RightAnswerINT == 0))
                        {
                            //答對加分動作
                            success_count++;
                            this.audio.PlayOneShot(correntAnswerSound);

                            // A full list means createAnswer has not run yet, so the first round
                            // uses the left shape and the tree selection intro. Later rounds use
                            // the side that setTree chose.
                            if ((arrShapeType.length >= 3))
                            {
                                correntObjectZoomInEffect(circleShapeLeft);
                                nextActiveScene = Scene_TreeSelection_intro;
                            }
                            else if (SelectTheLeftSide) {
                                correntObjectZoomInEffect(circleShapeLeft);
                                nextActiveScene = Scene_LeftTreeSelection_intro;
                            }
                            else if (SelectTheRightSide) {
                                correntObjectZoomInEffect(circleShapeRight);
                                nextActiveScene = Scene_RightTreeSelection_intro;
                            }     

                            // Touch stays off until EnableTouch is called, so further clicks are
                            // ignored during the transition.
                            DisableTouch();

                        }
                        else
                        {
                            //答錯角色的回饋動作
                             this.audio.PlayOneShot(wrongAnswerSound);
                             // Shows one randomly chosen wrong-answer reaction, so the array must
                             // not be empty.
                             wrongReaction[Random.Range(0,wrongReaction.Length)].active = true;
                             shakeObject( selectShape );

                            // The intro reaction is shown only in the first round.
                            if ((arrShapeType.length >= 3))
                            {
                                introReaction.active = true;
                            }
                        }
                    }
                    else if ((selectShape.name == "square"))
                    {
                        if ((RightAnswerINT == 1))
                        {
                            //答對加分動作
                            success_count++;
                            this.audio.PlayOneShot(correntAnswerSound);

                            if ((arrShapeType.length >= 3))
                            {
                                correntObjectZoomInEffect(squareShapeLeft);

                                nextActiveScene = Scene_TreeSelection_intro;
                            }
                            else if (SelectTheLeftSide) {
                                correntObjectZoomInEffect(squareShapeLeft);
                                nextActiveScene = Scene_LeftTreeSelection_intro;
                            }
                            else if (SelectTheRightSide) {
                                correntObjectZoomInEffect(squareShapeRight);
                                nextActiveScene = Scene_RightTreeSelection_intro;
                            }     
                            DisableTouch();

                        }
                        else
                        {
                            //答錯角色的回饋動作
                            this.audio.PlayOneShot(wrongAnswerSound);
                            wrongReaction[Random.Range(0,wrongReaction.Length)].active = true;
                            shakeObject( selectShape );

                            if ((arrShapeType.length >= 3))
                            {
                                introReaction.active = true;
                            }
                        }
                    }
                    else if ((selectShape.name == "triangle"))
                    {
                        if ((RightAnswerINT == 2))
                        {
                            //答對加分動作
                            success_count++;
                            this.audio.PlayOneShot(correntAnswerSound);

                            if ((arrShapeType.length >= 3))
                            {
                                correntObjectZoomInEffect(triangleShapeLeft);
                                nextActiveScene = Scene_TreeSelection_intro;
                            }
                            else if (SelectTheLeftSide) {
                                correntObjectZoomInEffect(triangleShapeLeft);
                                nextActiveScene = Scene_LeftTreeSelection_intro;
                            }
                            else if (SelectTheRightSide) {
                                correntObjectZoomInEffect(triangleShapeRight);
                                nextActiveScene = Scene_RightTreeSelection_intro;
                            }     
                            DisableTouch();

                        }
                        else
                        {
                            //答錯角色的回饋動作
                            this.audio.PlayOneShot(wrongAnswerSound);
                            wrongReaction[Random.Range(0,wrongReaction.Length)].active = true;
                            shakeObject( selectShape );

                            if ((arrShapeType.length >= 3))
                            {
                                introReaction.active = true;
                            }
                        }
                    }
                }
            }
        }


        if ((Input.GetMouseButtonUp(0)))
        {
            isTouchUp = true;
        }

        // Advances only after the zoom-in tween has called setZoomInEffectBoolean and both a press
        // and a release have been latched.
        if (( ( isTouchDown ) && ( isTouchUp ) && (  ( isZoomEffect ) ) ))
        {
            correntObjectZoomOutEffect(nowZoomInObject);
            nextActiveScene.active = true;
            reSetBoolenaValue();
        }

    }

    /// <summary>
    /// Clears the three flags so that the next correct answer needs a fresh press, release and
    /// zoom.
    /// </summary>
    public virtual void reSetBoolenaValue()
    {
        Debug.Log("if ( isTouchDown && isTouchUp && isZoomEffect )");
        isTouchDown = false;
        isTouchUp = false;
        isZoomEffect = false;
    }

    /// <summary>
    /// Remembers the shape for the later zoom-out and tweens it to 1.2 times its current scale over
    /// 0.4 seconds. When the tween completes, iTween calls setZoomInEffectBoolean on this object.
    /// </summary>
    public virtual void correntObjectZoomInEffect( GameObject ObjShape  )
    {
        nowZoomInObject = ObjShape;
        iTween.ScaleTo(ObjShape.gameObject, iTween.Hash( "x",( ( (ObjShape.gameObject.transform.localScale.x*1.2f)) ), "y", ( ( (ObjShape.gameObject.transform.localScale.y*1.2f)) ), "z", ( ( (ObjShape.gameObject.transform.localScale.z*1.2f)) ), "easeType", "linear", "time", ( ( 0.4f ) ), "oncomplete", "setZoomInEffectBoolean", "oncompletetarget", gameObject ));
    }

    public virtual void setZoomInEffectBoolean()
    {
        Debug.Log("isZoomEffect = true");
        isZoomEffect = true;
    }

    /// <summary>
    /// Tweens the shape to 0.8 times its scale at call time and clears the zoom state straight
    /// away, without waiting for the tween to finish.
    /// </summary>
    public virtual void correntObjectZoomOutEffect( GameObject ObjShape  )
    {
        iTween.ScaleTo(ObjShape.gameObject, iTween.Hash( "x",( ( (ObjShape.gameObject.transform.localScale.x*.8f)) ), "y", ( ( (ObjShape.gameObject.transform.localScale.y*.8f)) ), "z", ( ( (ObjShape.gameObject.transform.localScale.z*.8f)) ), "easeType", "linear", "time", ( ( 0.4f ) ) ));

        isZoomEffect = false;
        nowZoomInObject = null;
    }

    /// <summary>
    /// Restarts the ten-second interval once it has elapsed; clicks in Update also reset oldTime.
    /// </summary>
    public virtual void timeCHK()
    {
        if (( oldTime+10 ) <= Time.time)
        {
            oldTime = Time.time;



        }
    }

    /// <summary>
    /// Uses viewCameraCount as setViewCamera left it, which is one past the index of the active
    /// view camera.
    /// </summary>
    public virtual void EnableTouch()
    {
        isTouch = true;
        touchEffectCamera[(viewCameraCount)].active = isTouch;
    }

    public virtual void DisableTouch()
    {
        isTouch = false;
        touchEffectCamera[(viewCameraCount)].active = isTouch;
    }

    /// <summary>
    /// Draws a random remaining shape as the answer and removes it so no shape repeats. With no
    /// shapes left, it shows the end scene instead of setting up a round.
    /// </summary>
    public virtual void createAnswer()
    {
        if ((0 < arrShapeType.length))
        {
            uint  shapeIndex  = (uint)Random.Range(0,arrShapeType.length);

            // The entry is compared by its string form, so these literals must match the names of
            // the values pushed in Start.
            var _shapeType = (arrShapeType[((int)(shapeIndex))]).ToString();
            if ((_shapeType == "circle"))
            {
                RightAnswerINT = 0;
                RightAnswer = enumShapeType.circle;

            }
            else if ((_shapeType == "square"))
            {
                RightAnswerINT = 1;
                RightAnswer = enumShapeType.square;

            }
            else if ((_shapeType == "triangle"))
            {
                RightAnswerINT = 2;
                RightAnswer = enumShapeType.triangle;

            }

            arrShapeType.RemoveAt((int)shapeIndex);
            setTree();
        }
        else
        {
            ActiveEndScene.active = true;
        }
    }

    /// <summary>
    /// Hides all tree items, then shows one random item per side, retrying until exactly one side's
    /// index equals RightAnswerINT. For answer 1, right 1 with left 2 is accepted and sets
    /// SelectTheRightSide; right 1 with left 1, or no match at all, resets the flags and draws
    /// again. One array must be able to reach index RightAnswerINT and the other must offer a
    /// different index, or the loop never ends.
    /// </summary>
    public virtual void setTree()
    {
        bool pass = true;
        int setTrueCount = 0;
        uint rightSideRandom = 0;
        uint LeftSideRandom = 0;

        foreach (GameObject ob in arrRightTreeItems) ob.active = false;
        foreach (GameObject obj in arrLeftTreeItems) obj.active = false;

        int count = 0;
        while(pass) {
            count++;
            rightSideRandom = (uint) Random.Range(0,arrRightTreeItems.Length);
            LeftSideRandom = (uint) Random.Range(0,arrLeftTreeItems.Length);

            if (RightAnswerINT == rightSideRandom) {
                SelectTheRightSide = true;
                setTrueCount++;
            }
            if (RightAnswerINT == LeftSideRandom) {
                SelectTheLeftSide = true;
                setTrueCount++;
            }

            if (setTrueCount == 1) {//保證左右不相同方向
                if (SelectTheRightSide && SelectTheLeftSide) {
                    pass = true;
                    setTrueCount = 0;
                    SelectTheLeftSide = false;
                    SelectTheRightSide = false;
                }
                else {
                    arrRightTreeItems[rightSideRandom].active = true;
                    arrLeftTreeItems[LeftSideRandom].active = true;
                    pass = false;
                }

            }
            else {
                setTrueCount = 0;
                SelectTheLeftSide = false;
                SelectTheRightSide = false;
            }
        }


        // Every shape gets the first queued colour, which is then removed. Each call therefore
        // needs a colour left in arrColor, and Start queues three.
        for (int i = 0; i < arrShapeMetrials.Length; i++)
        {
            arrShapeMetrials[i].gameObject.transform.renderer.material.color = (Color)arrColor[0];
        }
        arrColor.RemoveAt(0);



    }

    /// <summary>
    /// Resetting the rotation to identity before the 90 degree turn makes the final heading
    /// independent of any earlier rotation.
    /// </summary>
    public virtual void reSetTicoCar_TreeSelection()
    {
        var _pos = TicoCar_TreeSelection.gameObject.transform.position;
        _pos.x = -2;
        _pos.y = -0.35f;
        _pos.z = 25.35f;
        TicoCar_TreeSelection.gameObject.transform.position = _pos;
        TicoCar_TreeSelection.gameObject.transform.rotation = Quaternion.identity;
        TicoCar_TreeSelection.gameObject.transform.Rotate(0,90,0);
    }

    public virtual void reSetTicoCar_StraightLoad()
    {
        print("=== reSetTicoCar_StraightLoad ===");
        var _pos = TicoCar_StraightLoad.gameObject.transform.position;
        _pos.x = -10;
        _pos.y = -10.53f;
        _pos.z = -0.8f;
        TicoCar_StraightLoad.gameObject.transform.position = _pos;
        TicoCar_StraightLoad.gameObject.transform.rotation = Quaternion.identity;
        TicoCar_StraightLoad.gameObject.transform.Rotate(0,90,0);
    }

    public virtual void leftLoadTicoCarRotate()
    {
        // Tilts the car to -30 degrees on the x axis after a 0.6 second delay, over 1.2 seconds.
        iTween.RotateTo(TicoCar_TreeSelection, iTween.Hash( "x", -30, "easeType", iTween.EaseType.linear, "delay", ( ( 0.6f ) ), "time", ( ( 1.2f ) ) ));
    }

    /// <summary>
    /// Shows the next scene while shapes remain, otherwise the end scene.
    /// </summary>
    public virtual void isEnding()
    {
        if ((0 < arrShapeType.length))
        {
            ActiveNextScene.active = true;
        }
        else
        {
            ActiveEndScene.active = true;
        }
    }

    /// <summary>
    /// Both lookups need arrays ordered by the answer code, with at least three entries.
    /// </summary>
    public virtual void setQuestion()
    {
        arrQuestion[((int)(RightAnswerINT))].active = true;
    }

    public virtual void setReaction()
    {
        arrRightAnswer[((int)(RightAnswerINT))].active = true;
    }
    
    /// <summary>
    /// The target must carry a ShakeObject component; setting its flag starts the shake.
    /// </summary>
    public virtual void shakeObject( GameObject targetObj  )
    {
        targetObj.gameObject.GetComponent<ShakeObject>().isShake = true;
    }
}

/*
 * Runs a colour-mixing game on a moving belt: first a tutorial round with one ball, then a game
 * mode where the player picks two of three colour buttons for the current target ball and presses
 * Mix. Touch callbacks from the base controller drive the flow. touchRelease records presses in
 * isButtons_ON and button_inputCount, starts sprays and fades, and on Mix spins the ball and
 * starts ActionAfterInit, which resets input, shows the colour reaction dialog and restarts the
 * belt. Progress lives in CountPlayedBall, mixedColorChecker and mixedColorCount, and these can
 * switch on anotherPickMode to steer the player to a colour not yet mixed. Idle-prompt timing goes
 * to WaitDialogController through SendMessage, and most steps are ordered by coroutine delays.
 */
using UnityEngine;
using System.Collections;
/// <summary> 
/// Controller for e204w4g1
/// </summary>//

public class GameController_e204W4G1 : myTouchController
{
    #region Member variable
    /// <summary>
    /// Mixes expected per colour. Start combines it with additionalPlayBallCount to set
    /// maxPlayBallCount, e.g. 3 * 3 + 0 = 9 balls.
    /// </summary>
    public int lim_MixedColorCount = 3;
    public LoopBackgrounds BallGroup;
    public UVMapScroller conveyorbelt;
    /// <summary>
    /// currentTarget is the ball being coloured. touchRelease ignores all input while it is null,
    /// and ActionAfterInit clears it once a mix completes.
    /// </summary>
    public GameObject tutorialBall, currentTarget;
    public WaitDialogController_e204W4G1 WaitDialogController;
    /// <summary>
    /// Degrees per second about local z, applied by MeargeRotation. Mix sets it to 5000 and
    /// ActionAfterInit returns it to 0.
    /// </summary>
    public float rotationSpeed;
    public GameObject[] Action_Buttons;
    public GameObject[] Action_Splays;
    /// <summary>
    /// One flag per colour button 0 to 2. A button already on is ignored, and the pair that is on
    /// decides the mixed colour.
    /// </summary>
    bool[] isButtons_ON;
    bool isRotStop, isSplaying, isTutorialMode, isGameOver;
    /// <summary>
    /// Stays below 2 while colours are being chosen and is 2 once a pair is chosen, the only value
    /// at which Mix is accepted. It becomes 3 after Mix, and initState sets it back to 0.
    /// </summary>
    int button_inputCount;
    /// <summary>
    /// Set for a mixed-colour index once a ball of that colour finishes in game mode. AnothorPicker
    /// chooses only among unset indices.
    /// </summary>
    bool[] mixedColorChecker;
    /// <summary>
    /// Mixes per colour index, counted by MixedColorCheck and reset to 0 when a count reaches 3.
    /// </summary>
    int[] mixedColorCount;
    public int additionalPlayBallCount;

    /// <summary> Start Dialog GameObjects </summary>
    public GameObject Dialog_Tutorial_Start, Dialog_Tutorial_Mix;
    public GameObject[] Dialog_Tutorial_ColorReactions;
    public GameObject Dialog_Tutorial_End;
    public GameObject Dialog_Game_Start, Dialog_Game_Mix;
    public GameObject[] Dialog_Game_Colors;
    public GameObject Dialog_Game_Guide;
    public GameObject[] Dialog_Game_ColorGuide;
    public GameObject Dialog_Ending;
    /// <summary>
    /// Finished game-mode balls. The ending dialog shows when this reaches maxPlayBallCount.
    /// </summary>
    public int CountPlayedBall;
    /// <summary>
    /// While set, StopBallMove shows no wait prompts and touchRelease accepts only the two buttons
    /// that make selectedNotPlayedColor.
    /// </summary>
    bool anotherPickMode;
    /// <summary>
    /// Mixed-colour index the player is steered towards, numbered as in currentMixedColor.
    /// </summary>
    int selectedNotPlayedColor, maxPlayBallCount;
    public AudioSource Snd_PushButton, Snd_PushMixButton;
    public AudioSource[] Snd_SplaySound;//0:blue, 1:red and 2:yellow
    public AudioSource Snd_Mix, Snd_ConvayorBelt;
    public GameObject Eff_TutorialColorArrows;
    public GameObject Eff_Tutorial_MixArrows;
    public GameObject Eff_TouchEff;
    public GameObject Eff_MixTouchEff;
    public GameObject[] Eff_WaitTouch;
    public GameObject Eff_CompleteEff;
    Quaternion BallOriginRotation;
    #endregion

    /// <summary>
    /// Turns base touch input on. If fewer than two colour buttons are chosen, it also shows the
    /// wait prompts half a second later, so no colour prompt appears while a pair waits for Mix.
    /// </summary>
    void touchEnable()
    {
        base.touchEnable = true;
        if (button_inputCount < 2)
        {
            StartCoroutine(wait_afterEffOn(0.5f));
        }
    }
    void touchDisable()
    {
        base.touchEnable = false;
    }


    /// <summary>
    /// The arrays are created before initState because it writes isButtons_ON. The game always
    /// begins with the tutorial.
    /// </summary>
    void Start()
    {
        // For example, lim_MixedColorCount 3 with additionalPlayBallCount 2 gives 11 balls before
        // the ending.
        maxPlayBallCount = lim_MixedColorCount * 3 + additionalPlayBallCount;
        isButtons_ON = new bool[3];
        mixedColorChecker = new bool[3];
        mixedColorCount = new int[3];
        for (int i = 0; i < 3; ++i)
        {
            mixedColorChecker[i] = false;
            mixedColorCount[i] = 0;
        }
        initState();
        TutorialStart();
    }

    #region Controlller for start
    /// <summary>
    /// Tutorial mode function
    /// </summary>
    void TutorialStart()
    {
        isTutorialMode = true;
        // Slides the tutorial ball along z at a constant 1.5 units per second. ActionAfterInit
        // later sends it on to z -7.621475.
        iTween.MoveTo(tutorialBall, iTween.Hash("z", -5.721475, "speed", 1.5f, "easetype", iTween.EaseType.linear));
        StartCoroutine("Dialog_TutorialStart");
        // In tutorial mode StartBallMove runs only the belt texture and sound, and BallGroup speed
        // is left as it is.
        StartBallMove();
    }

    IEnumerator Dialog_TutorialStart()
    {
        // A zero-second wait still yields once, so the start dialog appears a frame after the
        // coroutine starts.
        yield return new WaitForSeconds(0f);
        Dialog_Tutorial_Start.SetActive(true);
    }

    /// <summary>
    /// Game mode function
    /// </summary>
    void GameStart()
    {
        // Clears the tutorial choices, moves the whole ball group to the z the tutorial ball used,
        // and runs the belt at 0.7, faster than the 0.5 set by StartBallMove.
        initState();
        iTween.MoveTo(BallGroup.gameObject, iTween.Hash("z", -5.721475, "speed", 2, "easetype", iTween.EaseType.linear));
        conveyorbelt.uvAnimationSpeed.y = 0.7f;
        Snd_ConvayorBelt.Play();

    }
    #endregion

    /// <summary>
    /// Shows every wait-touch prompt after the delay. touchEnable passes 0.5 s and StopBallMove
    /// passes 0 s.
    /// </summary>
    IEnumerator wait_afterEffOn(float delay)
    {
        yield return new WaitForSeconds(delay);
        for (int i = 0; i < Eff_WaitTouch.Length; ++i)
        {
            Eff_WaitTouch[i].SetActive(true);
        }
    }
    /// <summary>
    /// balls controller for start
    /// </summary>
    #region BallsController
    void StartBallMove()
    {
        // In game mode the ball group moves at speed 1. The tutorial ball is moved by iTween
        // instead.
        if (!isTutorialMode)
        {
            BallGroup.speed = 1f;

        }
        conveyorbelt.uvAnimationSpeed.y = 0.5f;
        Snd_ConvayorBelt.Play();
    }

    /// <summary>
    /// In game mode the group stops and, unless the player is being steered to a specific pair, all
    /// wait prompts appear. The belt texture and its sound stop in both modes.
    /// </summary>
    void StopBallMove()
    {
        if (!isTutorialMode)
        {
            BallGroup.speed = 0f;
            if (!anotherPickMode)
            {
                StartCoroutine(wait_afterEffOn(0f));

            }
        }
        conveyorbelt.uvAnimationSpeed.y = 0f;
        Snd_ConvayorBelt.Stop();
    }
    #endregion

    /// <summary>
    /// buttons controller for start
    /// </summary>
    #region Buttons Controller
    void buttonPushAction(GameObject targetObj)
    {
        // Pushes a button 0.03 units in along local z. DelayAfterSplayOff moves colour buttons
        // back by the same amount after 2 s, and mixButtonReturn does the same for Mix.
        iTween.MoveBy(targetObj, iTween.Hash("z", -0.03, "time", 0.2f, "easetype", iTween.EaseType.linear, "isLocal", true));

    }
    IEnumerator mixButtonReturn(GameObject targetObj, float delay)
    {
        yield return new WaitForSeconds(delay);
        iTween.MoveBy(targetObj, iTween.Hash("z", 0.03, "time", 0.2f, "easetype", iTween.EaseType.linear, "isLocal", true));
    }

    public override void touchBegan(GameObject touchTarget)
    {
        //do nothing
    }

    /// <summary>
    /// touch event controller for buttons and mix button after release
    /// </summary>
    /// <param name="touchTarget">Touch target.</param>
    public override void touchRelease(GameObject touchTarget)
    {
        // There are two paths. One takes a colour button while fewer than two are chosen. The
        // other takes Mix once exactly two are chosen and the spray lock has cleared. Anything
        // else, including a third colour button, is ignored.
        if (touchTarget != null && currentTarget != null)
        {
            if (touchTarget.name != "Mix" && button_inputCount < 2)
            {

                // The button index is the third underscore-separated part of the name, so a name
                // ending in _1 selects button 1. A name with fewer than three parts makes the
                // indexing throw.
                string[] buttonNameParse = touchTarget.name.Split('_');
                //each array index to list index
                string imgListCount = buttonNameParse[2];
                int buttonListIndex = int.Parse(imgListCount);

                //같은 버튼 두 번 누를 시, 다른 버튼으로 유도
                if (isButtons_ON[buttonListIndex])
                {
                    return;
                }
                else if (anotherPickMode && !AnothorPickController(buttonListIndex)&& !isGameOver)
                {
                    // In another-pick mode only the pair for selectedNotPlayedColor gets through.
                    // For example, with target 0, button 2 returns here.
                    return;
                }

                // Cancels a pending spray timer so that isSplaying and the Mix dialog follow the
                // latest press.
                StopCoroutine("sprayKeyValControll");
                Push_ButtonAction(buttonListIndex);

                // Restarts the idle-prompt timer on every colour press. The receiver is optional,
                // so a missing handler raises no error.
                WaitDialogController.SendMessage("timerStart", SendMessageOptions.DontRequireReceiver);
                button_inputCount++;
                //1. choosed color buttons effect off
                if (Eff_WaitTouch[buttonListIndex].activeSelf)
                {
                    Eff_WaitTouch[buttonListIndex].SetActive(false);

                }

                //Tutorial mode controller in touchrelease
                if (isTutorialMode)
                {
                    // In the tutorial the pressed button's guide arrow is hidden. Game mode hides
                    // it only if another-pick mode had lit it.
                    Eff_TutorialColorArrows.transform.GetChild(buttonListIndex).gameObject.SetActive(false);

                }
                else
                {
                    if (Eff_TutorialColorArrows.transform.GetChild(buttonListIndex).gameObject.activeSelf)
                    {
                        Eff_TutorialColorArrows.transform.GetChild(buttonListIndex).gameObject.SetActive(false);
                    }
                    
                }
                // After the tutorial pair, touch is disabled and the idle timer stopped, and the
                // Mix prompt comes 6.5 s later. In game mode it comes after 2 s and touch stays
                // on.
                if (isTutorialMode && button_inputCount == 2)
                {
                    Eff_TutorialColorArrows.SetActive(false);
                    touchDisable();
                    WaitDialogController.SendMessage("timerStop", SendMessageOptions.DontRequireReceiver);
                    StartCoroutine(waitAfterMixEffOn(6.5f));
                    for (int i = 0; i < Eff_WaitTouch.Length; i++)
                    {
                        Eff_WaitTouch[i].SetActive(false);
                    }

                }
                else if (!isTutorialMode && button_inputCount == 2)
                {

                    StartCoroutine(waitAfterMixEffOn(2.0f));
                    for (int i = 0; i < Eff_WaitTouch.Length; i++)
                    {
                        Eff_WaitTouch[i].SetActive(false);
                    }
                }


                buttonPushAction(touchTarget);
                Snd_PushButton.Play();

                GameObject Effclone = Instantiate(Eff_TouchEff, touchTarget.transform.position, touchTarget.transform.rotation) as GameObject;
                Effclone.SetActive(true);

            }
            else if (touchTarget.name == "Mix" && button_inputCount == 2 && !isSplaying)
            {
                // Mix is pressed in and comes back after 3.5 s, inside the 4 s that
                // ActionAfterInit waits before resetting.
                iTween.MoveBy(touchTarget, iTween.Hash("z", -0.03, "time", 0.2f, "easetype", iTween.EaseType.linear, "isLocal", true));
                StartCoroutine(mixButtonReturn(touchTarget, 3.5f));
                // currentMixedColor is read before button_inputCount moves to 3, because at any
                // count other than 2 it returns 3.
                changeMixedColorBall(currentMixedColor());
                StartCoroutine(ActionAfterInit(currentMixedColor()));
                button_inputCount++;
                BallOriginRotation = currentTarget.transform.rotation;
                // Starts the ball spinning. ActionAfterInit stops it 4.5 s later.
                rotationSpeed = 5000f;
                Snd_Mix.Play();
                // Replays the sprays of the chosen pair during the mix. initState stops them when
                // the mix ends.
                ActiveSplayController(true);
                
                if (isTutorialMode)
                {
                    WaitDialogController.SendMessage("timerStop", SendMessageOptions.DontRequireReceiver);

                    Eff_Tutorial_MixArrows.SetActive(false);
                    // Removes the Mix prompt copy created by waitAfterMixEffOn.
                    Destroy(MixEffclone);
                }
                else
                {
                    // In game mode the idle timer restarts after Mix, while the tutorial keeps it
                    // stopped.
                    WaitDialogController.SendMessage("timerStart", SendMessageOptions.DontRequireReceiver);
                    Destroy(MixEffclone);
                }
                Snd_PushMixButton.Play();
            }
        }
    }
    /// <summary>
    /// Latest Mix prompt copy, kept so that a Mix press can destroy it.
    /// </summary>
    GameObject MixEffclone;
    IEnumerator waitAfterMixEffOn(float delay)
    {
        yield return new WaitForSeconds(delay);

        // The copy takes the template's own position and rotation and is activated, while the
        // template itself is left unchanged.
        MixEffclone = Instantiate(Eff_MixTouchEff, Eff_MixTouchEff.transform.position, Eff_MixTouchEff.transform.rotation) as GameObject;
        MixEffclone.SetActive(true);
    }
    /// <summary>
    /// Shows the result ball at child index of the target's MergeBalls group, so buttons 0 and 2
    /// show child 1. It also fades the target's first four children to transparent over 4 s.
    /// </summary>
    void changeMixedColorBall(int index)
    {
        //ColorBall
        Transform ColorChangeGroup = currentTarget.transform.Find("MergeBalls");
        Transform ColorChangeBall = ColorChangeGroup.GetChild(index);
        ColorChangeBall.gameObject.SetActive(true);

        //필터
        for (int i = 0; i <= 3; i++)
        {
            //fadeTo
            iTween.FadeTo(currentTarget.transform.GetChild(i).gameObject, iTween.Hash("alpha", 0, "time", 4));
        }
    }
    /// <summary>
    /// Finishes one mix on a timeline. It waits 4 s for the fades and resets input, then 0.5 s
    /// later stops the spin and shows the reaction dialog. After that it either ends the tutorial
    /// or records the result and moves on.
    /// </summary>
    IEnumerator ActionAfterInit(int mixedColorIndex)
    {
        // Kept locally because currentTarget is cleared below while this coroutine still needs the
        // ball.
        GameObject completeTarget = currentTarget;
        //4초 뒤 끝남
        yield return new WaitForSeconds(4.0f);
        // Clears button choices and stops all sprays, so the next ball starts with nothing chosen.
        initState();
        currentTarget = null;
        yield return new WaitForSeconds(0.5f);
        rotationSpeed = 0f;
        Snd_Mix.Stop();

        // A time of 0 snaps the ball straight to a fixed local rotation after spinning.
        iTween.RotateTo(completeTarget, iTween.Hash("rotation", new Vector3(270, 180, 0), "time", 0, "isLocal", true));
        if (!isTutorialMode)
        {//COlor reaction dialog on (tutorial mode off)
            Dialog_Game_Colors[mixedColorIndex].SetActive(true);
        }
        else
        {//COlor reaction dialog on (tutorial mode on)
            Dialog_Tutorial_ColorReactions[mixedColorIndex].SetActive(true);
        }
        GameObject Effclone = Instantiate(Eff_CompleteEff, Eff_CompleteEff.transform.position, Eff_CompleteEff.transform.rotation) as GameObject;
        Effclone.SetActive(true);
        yield return new WaitForSeconds(1f);

        if (isTutorialMode)
        {//Tutorial off, Game mode start
            // The tutorial waits 5 s more, then runs the belt and sends the tutorial ball off
            // while TutorialEnding switches to game mode.
            yield return new WaitForSeconds(5f);
            StartBallMove();

            iTween.MoveTo(tutorialBall, iTween.Hash("z", -7.621475, "speed", 1, "easetype", iTween.EaseType.linear));
            StartCoroutine(TutorialEnding());
        }
        else
        {
            CountPlayedBall++;
            // The colour is marked before MixedColorCheck and AnothorPicker run, so it is counted
            // as mixed and excluded from the pick.
            mixedColorChecker[mixedColorIndex] = true;
            // Another-pick mode lasts for one ball only. MixedColorCheck may turn it on again
            // below.
            anotherPickMode = false;

            if (CountPlayedBall < maxPlayBallCount)
            {//ball move again
                StartBallMove();
                Debug.Log("Play Count" + CountPlayedBall);
                //anothorPick Mode Controller
                if (!MixedColorCheck(mixedColorIndex) && !isGameOver && anotherPickMode)
                {
                    Debug.Log("Another Pick Mode");
                    //pick another color.
                    Debug.Log("Play Dialog");
                    //잡아야하는 색 지정
                    AnothorPicker();
                    // Shows the first child of the guide dialog for the chosen colour.
                    Dialog_Game_ColorGuide[selectedNotPlayedColor].transform.GetChild(0).gameObject.SetActive(true);

                    //터치 하여야하는 버튼의 이펙트 표시
                    Eff_TutorialColorArrows.SetActive(true);
                    // Each target lights the arrows and wait prompts of its two buttons: colour 0
                    // uses buttons 0 and 1, colour 1 uses 0 and 2, and colour 2 uses 1 and 2.
                    // These are the same pairs currentMixedColor maps.
                    if (selectedNotPlayedColor == 0)
                    {
                        Eff_TutorialColorArrows.transform.GetChild(0).gameObject.SetActive(true);
                        Eff_TutorialColorArrows.transform.GetChild(1).gameObject.SetActive(true);
                        Eff_TutorialColorArrows.transform.GetChild(2).gameObject.SetActive(false);

                        Eff_WaitTouch[0].SetActive(true);
                        Eff_WaitTouch[1].SetActive(true);
                        Eff_WaitTouch[2].SetActive(false);
                    }
                    else if (selectedNotPlayedColor == 1)
                    {
                        Eff_TutorialColorArrows.transform.GetChild(0).gameObject.SetActive(true);
                        Eff_TutorialColorArrows.transform.GetChild(1).gameObject.SetActive(false);
                        Eff_TutorialColorArrows.transform.GetChild(2).gameObject.SetActive(true);

                        Eff_WaitTouch[0].SetActive(true);
                        Eff_WaitTouch[1].SetActive(false);
                        Eff_WaitTouch[2].SetActive(true);
                    }
                    else if (selectedNotPlayedColor == 2)
                    {
                        Eff_TutorialColorArrows.transform.GetChild(0).gameObject.SetActive(false);
                        Eff_TutorialColorArrows.transform.GetChild(1).gameObject.SetActive(true);
                        Eff_TutorialColorArrows.transform.GetChild(2).gameObject.SetActive(true);

                        Eff_WaitTouch[0].SetActive(false);
                        Eff_WaitTouch[1].SetActive(true);
                        Eff_WaitTouch[2].SetActive(true);
                    }
                }
                // One second later the result ball is hidden and the first child of the finished
                // ball fades back to opaque over 1 s.
                yield return new WaitForSeconds(1f);
                //ColorChange Area
                Transform mergeBalls = completeTarget.transform.Find("MergeBalls");
                Transform colorBall = mergeBalls.GetChild(mixedColorIndex);
                colorBall.gameObject.SetActive(false);

                iTween.FadeTo(completeTarget.transform.GetChild(0).gameObject, iTween.Hash("alpha", 1, "time", 1));

                //Object Name Change
                int indexName = int.Parse(mergeBalls.transform.parent.parent.parent.name.Split('_')[0]) + 5;
                mergeBalls.transform.parent.parent.parent.name = indexName + "_whit_ball_Group_" + indexName;
                if (indexName > 8)
                {
                    completeTarget.transform.parent.gameObject.SetActive(false);
                }
            }
            else if (CountPlayedBall >= maxPlayBallCount)
            {//게임엔딩
                // At maxPlayBallCount the idle timer stops and the ending dialog shows, and the
                // belt is not restarted.
                WaitDialogController.SendMessage("timerStop", SendMessageOptions.DontRequireReceiver);

                Dialog_Ending.SetActive(true);
            }
            else
            {
                Debug.Log("Error");
            }

        }
    }
    //게임플레이 방식 변경
    //진행하다 멈출경우 다른 색 선택 유도
    bool AnothorPickController(int currentButtonIndex)
    {
        // Returns true when the pressed button belongs to the pair for selectedNotPlayedColor. It
        // rejects the one button outside that pair: 2 for colour 0, 1 for colour 1 and 0 for
        // colour 2. It returns false for a target outside 0 to 2 and whenever isGameOver is set.
        bool isAnotherPick = false;
        if (selectedNotPlayedColor == 0)
        {
            if (currentButtonIndex != 2)
            {
                isAnotherPick = true;
            }
            else
            {
                isAnotherPick = false;
            }
        }
        else if (selectedNotPlayedColor == 1)
        {
            if (currentButtonIndex != 1)
            {
                isAnotherPick = true;
            }
            else
            {
                isAnotherPick = false;
            }
        }
        else if (selectedNotPlayedColor == 2)
        {
            if (currentButtonIndex != 0)
            {
                isAnotherPick = true;
            }
            else
            {
                isAnotherPick = false;
            }
        }

        if (isGameOver)
        {
            isAnotherPick = false;
        }
        return isAnotherPick;
    }
    void AnothorPicker()
    {
        // Makes two passes over mixedColorChecker. The first counts unmarked colours to size the
        // array, and the second fills it with their indices, so [true, false, false] gives {1, 2}.
        int count = 0;
        for (int i = 0; i < mixedColorChecker.Length; i++)
        {
            if (mixedColorChecker[i] != true)
            {
                count++;
            }
        }
        Debug.Log("Test AnothorPicker" + count);
        int[] notMixedColor = new int[count];
        count = 0;
        Debug.Log("Test AnothorPicker Length" + notMixedColor.Length);
        for (int i = 0; i < mixedColorChecker.Length; i++)
        {
            if (mixedColorChecker[i] != true)
            {
                notMixedColor[count] = i;
                count++;
            }
        }

        if (notMixedColor.Length > 1)
        {
            selectedNotPlayedColor = notMixedColor[Random.Range(0, mixedColorChecker.Length - 1)];
        }
        else
        {
            // anotherPickMode is set only while fewer than three colours are marked, so on that
            // path this array has at least one entry.
            selectedNotPlayedColor = notMixedColor[0];
        }
        Debug.Log("selected Color" + selectedNotPlayedColor);
    }

    /// <summary>
    /// 색 체크 가능 기준점 
    /// </summary>
    /// <returns><c>true</c>, if color check was setted, <c>false</c> otherwise.</returns>
    bool MixedColorCheck(int mixedColorIndex)
    {
        // limit drops by one per marked colour, so isGameOver is true while all three colours have
        // been mixed. That flag blocks the switch to another-pick mode below.
        bool returnValue = false;

        int limit = 3;
        for (int i = 0; i < mixedColorChecker.Length; i++)
        {
            if (mixedColorChecker[i])
            {
                limit--;
            }
        }
        if (limit <= 0)
        {
            isGameOver = true;

        }
        else
        {
            isGameOver = false;
        }


        mixedColorCount[mixedColorIndex]++;
        Debug.Log("index" + mixedColorIndex + "  count" + mixedColorCount[mixedColorIndex]);

        // The third mix of the same colour turns on another-pick mode and restarts its count. For
        // example, index 1 goes 1, 2, 3, the mode is set and the count returns to 0.
        if (mixedColorCount[mixedColorIndex] == 3 && !isGameOver)
        {
            anotherPickMode = true;
            mixedColorCount[mixedColorIndex] = 0;

        }
        isGameOver = returnValue;
        return returnValue;
    }

    /// <summary>
    /// Tutorials the ending. calling when color check available
    /// </summary>
    /// <returns>The ending.</returns>
    IEnumerator TutorialEnding()
    {

        // Stops the belt 1.5 s after the tutorial ball is sent off. Two seconds later it removes
        // that ball and clears isTutorialMode before GameStart, so later presses and StopBallMove
        // use game-mode behaviour.
        yield return new WaitForSeconds(1.5f);
        StopBallMove();
        yield return new WaitForSeconds(2f);

        Destroy(tutorialBall);
        isTutorialMode = false;
        GameStart();
        Dialog_Game_Start.SetActive(true);

    }
    /// <summary>
    /// Inits the state. button check variable init
    /// </summary>
    void initState()
    {
        // Needs isButtons_ON to be allocated already. Stopping each spray also stops its sound.
        for (int i = 0; i < 3; ++i)
        {
            isButtons_ON[i] = false;
            SplayController(i, false);
        }
        button_inputCount = 0;
    }

    #endregion

    /// <summary>
    /// Colors controller for mix
    /// </summary>
    #region Colors Controller

    int currentMixedColor()
    {
        // Maps the chosen pair to a mixed-colour index: 0+1 gives 0, 0+2 gives 1 and 1+2 gives 2.
        // At any count other than 2 it returns 3.
        if (button_inputCount == 2)
        {
            if (
                isButtons_ON[0] == true && isButtons_ON[1] == true)
            {
                return 0;
            }
            else if (isButtons_ON[0] == true && isButtons_ON[2] == true)
            {
                return 1;
            }
            else if (isButtons_ON[1] == true && isButtons_ON[2] == true)
            {
                return 2;
            }
        }
        return 3;
    }

    void Push_ButtonAction(int index)
    {
        // Acts only on an unchosen button. It locks Mix through isSplaying, sprays for 2 s,
        // restarts the Mix-dialog timer, and fades child index+1 of the ball to opaque over 3 s,
        // so button 0 shows on child 1.
        if (isButtons_ON[index] == false)
        {
            isSplaying = true;
            SplayController(index, true);
            StartCoroutine(DelayAfterSplayOff(index, 2f));
            StopCoroutine("sprayKeyValControll");
            StartCoroutine("sprayKeyValControll");
            iTween.FadeTo(currentTarget.transform.GetChild(index + 1).gameObject, iTween.Hash("alpha", 1, "time", 3));
            isButtons_ON[index] = true;
        }
    }

    void SplayController(int index, bool On)
    {
        // Plays or stops every particle system under the colour's spray object. The colour's sound
        // starts only if it is not already playing, so several particle children do not restart
        // it.
        foreach (Transform item in Action_Splays[index].transform)
        {
            ParticleSystem particleChecker = item.GetComponent<ParticleSystem>();

            if (On)
            {
                particleChecker.Play();

                if (!Snd_SplaySound[index].isPlaying)
                {
                    Snd_SplaySound[index].Play();
                }
            }
            else
            {
                particleChecker.Stop();
                Snd_SplaySound[index].Stop();
            }
        }
    }

    /// <summary>
    /// Switches the sprays of whichever pair is chosen. Without a full pair nothing changes.
    /// </summary>
    void ActiveSplayController(bool isOn)
    {
        if (isButtons_ON[0] == true && isButtons_ON[1] == true)
        {
            SplayController(0, isOn);
            SplayController(1, isOn);
        }
        else if (isButtons_ON[0] == true && isButtons_ON[2] == true)
        {
            SplayController(0, isOn);
            SplayController(2, isOn);
        }
        else if (isButtons_ON[1] == true && isButtons_ON[2] == true)
        {
            SplayController(1, isOn);
            SplayController(2, isOn);
        }

    }

    IEnumerator DelayAfterSplayOff(int index, float delay)
    {
        // After the delay this stops the colour's spray and moves its button back by the 0.03 that
        // buttonPushAction pushed it in.
        yield return new WaitForSeconds(delay);
        SplayController(index, false);
        iTween.MoveBy(Action_Buttons[index], iTween.Hash("z", 0.03, "time", 0.2f, "easetype", iTween.EaseType.linear, "isLocal", true));

    }
    /// <summary>
    /// Started and stopped by name so both press paths can cancel it. isSplaying clears 2.5 s after
    /// the last press, which opens the Mix path. One second later the Mix dialog for the current
    /// mode appears if two colours are chosen.
    /// </summary>
    IEnumerator sprayKeyValControll()
    {
        yield return new WaitForSeconds(2.5f);
        isSplaying = false;
        yield return new WaitForSeconds(1f);
        if (isTutorialMode && button_inputCount >= 2)
        {
            Dialog_Tutorial_Mix.SetActive(true);
        }
        else if (!isTutorialMode && button_inputCount >= 2)
        {
            Dialog_Game_Mix.SetActive(true);
        }
    }
    void Release_ButtonAction(bool isAllReleaseMODE, int index)
    {
        if (isAllReleaseMODE)
        {
            for (int i = 0; i < 3; ++i)
            {
            }
        }
        else
        {
        }
    }
    #endregion

    public override void fixedUpdate()
    {
        // Spins the current ball on the base controller's fixed-update hook unless isRotStop is
        // set.
        if (!isRotStop)
        {
            MeargeRotation();
        }

    }

    void MeargeRotation()
    {
        if (rotationSpeed != 0f && currentTarget != null)
        {
            // Scaled by Time.deltaTime, so a speed of 5000 turns the ball about 5000 degrees,
            // nearly 14 turns, per second about its local z.
            currentTarget.transform.Rotate(new Vector3(0, 0, 1) * Time.deltaTime * rotationSpeed);
        }
    }
}

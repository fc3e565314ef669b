/*
 * Runs a three-stage dance game with a step counter, nStep, inside a stage counter, nStage. Stage
 * 0 is a guide: for each button the dragon dances, a cutscene plays, and only that button is
 * accepted. Stage 1 plays nTotalDanceNumber rounds; in each the dragon shows a random dance and
 * the player must tap the matching button before nDanceTimeOut. Stage 2 accepts any dance
 * nTotalFreeDanceNumber times, then returns the camera and plays the clear cutscene. Update passes
 * taps to CheckDance only while isTouchEnable is set, and each coroutine clears it during
 * animations and restores it afterwards.
 */
using UnityEngine;
using System.Collections;

public class EP230_C2_GameManager : MonoBehaviour {

    /// <summary>
    /// nStage selects the tap handler in CheckDance (0 guide, 1 boots, 2 free); nStep resets to 0
    /// whenever nStage advances.
    /// </summary>
    int nStage;
    int nStep;

    // 부츠가 춤추는 순서
    public int nTotalDanceNumber = 5;
    public GameObject Boots;

    // 드래곤이 춤추는 순서
    public int nTotalFreeDanceNumber = 10;
    public GameObject Dragon;

    /// <summary>
    /// Dance the dragon showed in the current stage-1 round; the tapped button index is compared
    /// with it.
    /// </summary>
    int nCurrentDanceNumber;

    /// <summary>
    /// Timeout clock for stage 1; it runs only while touch is enabled and restarts when NextStep
    /// enables input.
    /// </summary>
    float nWaitDance_Time;

    public float nDanceTimeOut = 3f;

    // 각종 이펙트
    public EP230_C2_SEManager SEManager;

    // 힌트에 사용할 변수
    bool isCurrectDance;

    // 타임 이펙트
    bool isShowTime;

    // 연속여부
    int nComboCount;

    // 카메라 이름
    public GameObject MainCamera;
    public GameObject JumpCamera;
    Vector3 StartPosition;
    public Transform MainPosition;
    public Transform JumpPosition;
    public Animation CameraAnimation;

    // 아이콘관련 이름
    public GameObject Icon_BG;
    public GameObject[] Btn_Dances;
    public GameObject[] Icon_Dances;

    // 터치관련
    public Camera UICamera;
    GameObject HitObj;
    bool isTouchEnable;
    float fWait_Time;
    bool isHint;


    // Use this for initialization
    void Start () {
        StartPosition = MainCamera.transform.position;

        StartCoroutine("GuideCoroutine");
	}
	
	// Update is called once per frame
	void Update () {
        if (isTouchEnable)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = UICamera.ScreenPointToRay(Input.mousePosition);
                HitObj = null;
                RaycastHit hitInfo;
                if (Physics.Raycast(ray, out hitInfo))
                {
                    fWait_Time = 0f;
                    // The tag only has to contain "CollisionBox"; other hits merely reset the hint
                    // timer.
                    if (hitInfo.collider.gameObject.tag.Contains("CollisionBox"))
                    {
                        // The first valid tap after a hint hides the hint hand again.
                        if(isHint)
                        {
                            isHint = false;

                            if(nStage != 0)
                                SEManager.HideTouchHand(100);
                        }
                        HitObj = hitInfo.collider.gameObject;
                        CheckDance();
                        return;
                    }
                }
            }


            fWait_Time += Time.deltaTime;
            // Ten seconds without a raycast hit shows a hint; outside the guide stage the touch
            // hand is shown as well.
            if(fWait_Time >= 10f)
            {
                isHint = true;
                fWait_Time = 0f;
                SEManager.Play_CS_Hints();

                if(nStage != 0)
                    SEManager.ShowTouchHand(100);


            }
            //시간초과
            if (nStage == 1)
            {

                nWaitDance_Time += Time.deltaTime;
                // For example, with nDanceTimeOut 3, three seconds of enabled input without a tap
                // counts as a miss: the icon flies out and the round advances with no combo.
                if (nWaitDance_Time >= nDanceTimeOut)
                {
                    nWaitDance_Time = 0f;
                    for (int i = 0; i < Btn_Dances.Length; i++)
                    {
                        Btn_Dances[i].GetComponent<EP230_C2_ActionButton>().StopIdleAction();
                    }
                    Icon_Dances[nCurrentDanceNumber].GetComponent<EP230_C2_ActionButton>().FlyOutIconAction();

                    // Disabling input stops this timeout from firing again before NextStep
                    // re-enables touch.
                    SetIsTouchEnable(false);
                    nStep++;
                    NextStepOrStage();
                }
            }

        }
	
	}

    //터치를 하면 체크하는 것을 진행한다.
    void CheckDance()
    {
        switch (nStage)
        {
            case 0:
                Guide_Touch();
                break;
            case 1:
                BootsDance_Touch();
                break;
            case 2:
                FreeDance_Touch();
                break;

        }
    }

    #region GuideStage

    // 시작시 가이드 CS 출력
    IEnumerator GuideCoroutine()
    {
        yield return new WaitForSeconds(1f);
        SEManager.Play_CS_Guide();

        // The guide cutscene ends when its object deactivates itself.
        while(SEManager.CS_Guide.activeSelf)
        {
            yield return null;
        }

        iTween.MoveTo(MainCamera, MainPosition.position, 1.5f);
        CameraAnimation.Play();

        SEManager.PlayBGM();
        Boots.GetComponent<EP230_C2_BootsActionController>().PlayLoopAction(0);
        Dragon.GetComponent<EP230_C2_Dance>().PlayLoopAction(0);
        Icon_BG.SetActive(true);
        iTween.MoveFrom(Icon_BG, iTween.Hash("y", Icon_BG.transform.position.y - 2f, "time", 1f));
        iTween.RotateBy(Icon_BG, iTween.Hash("x", 1f, "time", 1f));
        yield return new WaitForSeconds(2f);
        StartCoroutine("NextGuideStep");
    }

    // 가이드 단계의 스텝 CS 출력
    IEnumerator NextGuideStep()
    {
        Dragon.GetComponent<EP230_C2_Dance>().PlayAction(nStep);
        Icon_Dances[nStep].GetComponent<EP230_C2_ActionButton>().FlyInIconAction();

        // 점프 액션을 위한 카메라 전환
        if(nStep%3 == 2)
        {
            JumpCamera.SetActive(true);
        }
        // The cutscene object returned by SEManager is passed to WaitCoroutine, which blocks until
        // that object deactivates.
        yield return StartCoroutine("WaitCoroutine", SEManager.Play_CS_Guide_Dragon(nStep));

        JumpCamera.SetActive(false);

        while (Dragon.GetComponent<EP230_C2_Dance>().IsPlayingAction())
        {
            yield return null;
        }

        Btn_Dances[nStep].GetComponent<EP230_C2_ActionButton>().ShowIconAction();
        yield return new WaitForSeconds(0.5f);

        SetIsTouchEnable(true);
        Btn_Dances[nStep].GetComponent<EP230_C2_ActionButton>().StartIdleAction();

        SEManager.ShowTouchHand(nStep);
    }
    
    // 가이드 단계의 터치 체크
    void Guide_Touch()
    {
        // Only the current step's button is accepted; other taps leave input on.
        if(HitObj == Btn_Dances[nStep])
        {
            SetIsTouchEnable(false);
            SEManager.HideTouchHand(nStep);
            StartCoroutine("CheckEndDance");
        }
    }

    IEnumerator CheckEndDance()
    {
        Debug.Log("CheckEndDance");

        SEManager.Play_SE_Touched();
        SEManager.Play_CS_Guide_Boots(nStep);
        SEManager.Show_Eff_Heart();

        Boots.GetComponent<EP230_C2_BootsActionController>().PlayAction(nStep);
        Icon_Dances[nStep].GetComponent<EP230_C2_ActionButton>().FlyOutIconAction();
        Btn_Dances[nStep].GetComponent<EP230_C2_ActionButton>().StrongIconAction();

        yield return new WaitForSeconds(2f);

        nStep++;
        // The guide covers each button once; with three buttons, steps 0–2 run and then stage 1
        // starts.
        if (nStep < Btn_Dances.Length)
        {
            StartCoroutine("NextGuideStep");
        }
        else
        {
            Debug.Log("Next Stage");

            CameraAnimation.Stop();
            SEManager.StopBGM();

            nStep = 0;
            nStage++;
            Boots.GetComponent<EP230_C2_BootsActionController>().StopLoopAction();
            Dragon.GetComponent<EP230_C2_Dance>().StopLoopAction();
            StartCoroutine("NextStage");
        }
    }
    #endregion

    #region BootsStage

    void BootsDance_Touch()
    {
        // The tapped button gets the press animation and every other button stops its idle pulse.
        for (int i = 0; i < Btn_Dances.Length; i++)
        {
            if (HitObj == Btn_Dances[i])
            {
                isTouchEnable = false;
                Btn_Dances[i].GetComponent<EP230_C2_ActionButton>().StrongIconAction();
                StartCoroutine("CheckBootsDance", i);

            }
            else
            {
                Btn_Dances[i].GetComponent<EP230_C2_ActionButton>().StopIdleAction();
            }
        }
    }

    IEnumerator CheckBootsDance(int nIndex)
    {
        Debug.Log("CheckBootsDance");

        if (nCurrentDanceNumber == nIndex)
        {
            SEManager.Play_SE_Touched();
            SEManager.ShowSunShine();

        }
        else
        {
            SEManager.Play_SE_Fail();

        }

        // The dragon's icon flies out whether or not the answer was right.
        Icon_Dances[nCurrentDanceNumber].GetComponent<EP230_C2_ActionButton>().FlyOutIconAction();

        //Boots의 애니메이션 재생
        Boots.GetComponent<EP230_C2_BootsActionController>().PlayAction(nIndex);
        // Waits for the boots cutscene of the tapped dance before judging visibly.
        yield return StartCoroutine("WaitCoroutine", SEManager.Play_CS_Guide_Boots(nIndex));

        //하트 출력
        if (nCurrentDanceNumber == nIndex)
        {
            isCurrectDance = true;
            SEManager.Play_CS_Successs();
            SEManager.Show_Eff_Heart();
            // Only correct answers raise the combo, and misses do not reset it in this stage.
            nComboCount++;
        }
        else
        {
            SEManager.Play_CS_Fails();
        }


        yield return new WaitForSeconds(2f);
        nStep++;
        NextStepOrStage();
    }

    /// <summary>
    /// Shared by correct, wrong and timed-out rounds. The combo is reset for the free stage, and
    /// the ShowTime loop started in NextStage is not stopped here.
    /// </summary>
    void NextStepOrStage()
    {
        if (nStep < nTotalDanceNumber)
        {
            StartCoroutine("NextStep");
        }
        else
        {
            Debug.Log("Next Stage");

            CameraAnimation.Stop();
            SEManager.StopBGM();

            nStep = 0;
            nStage++;
            nComboCount = 0;
            Boots.GetComponent<EP230_C2_BootsActionController>().StopLoopAction();
            Dragon.GetComponent<EP230_C2_Dance>().StopLoopAction();
            StartCoroutine("FreeStage");
        }
    }
    #endregion

    #region FreeStage
    void FreeDance_Touch()
    {

        for (int i = 0; i < Btn_Dances.Length; i++)
        {
            if (HitObj == Btn_Dances[i])
            {
                SetIsTouchEnable(false);
                SEManager.Play_SE_Touched();
                SEManager.ShowSunShine();

                StartCoroutine("FreeDanceCoroutine", i);

                Btn_Dances[i].GetComponent<EP230_C2_ActionButton>().StrongIconAction();
            }
            else
            {
                Btn_Dances[i].GetComponent<EP230_C2_ActionButton>().StopIdleAction();
            }
        }
    }

    IEnumerator FreeDanceCoroutine(int nIndex)
    {
        Debug.Log("FreeDanceCoroutine");

        SEManager.Show_Eff_Heart();
        SEManager.Play_CS_Guide_Boots(nIndex);


        // Free dances use boots actions offset by 3, so button 1 plays boots action 4; the boots
        // fActions array needs Btn_Dances.Length + 3 entries.
        Boots.GetComponent<EP230_C2_BootsActionController>().PlayAction(nIndex + 3);
        Dragon.GetComponent<EP230_C2_Dance>().PlayAction(nIndex);

        if (nIndex % 3 == 2)
        {
            JumpCamera.SetActive(true);
        }

        yield return new WaitForSeconds(2f);
        JumpCamera.SetActive(false);
        // This cutscene started before the 2 s wait; if it has already ended, the wait finishes at
        // once.
        yield return StartCoroutine("WaitCoroutine", SEManager.CS_Guide_Boots[nIndex]);
       
        
        nStep++;
        // The free stage ends after nTotalFreeDanceNumber taps, for example 10; each earlier tap
        // raises the combo.
        if (nStep >= nTotalFreeDanceNumber)
        {
            Debug.Log("Clear Stage");
            nComboCount = 0;
            CameraAnimation.Stop();
            SEManager.StopBGM();

            Boots.GetComponent<EP230_C2_BootsActionController>().StopLoopAction();
            Dragon.GetComponent<EP230_C2_Dance>().StopLoopAction();

            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(MainCamera, StartPosition, 1f);
            // The target height comes from Icon_BG itself, but its parent is the object moved.
            iTween.MoveTo(Icon_BG.transform.parent.gameObject, iTween.Hash("y", Icon_BG.transform.position.y - 2f, "time", 1f));
            SEManager.Play_CS_Clear();
            
        }
        else
        {
            nComboCount++;
            SetIsTouchEnable(true);
            for (int i = 0; i < Btn_Dances.Length; i++)
            {
                // Only visible buttons resume their idle pulse.
                if(Btn_Dances[i].activeSelf)
                    Btn_Dances[i].GetComponent<EP230_C2_ActionButton>().StartIdleAction();
            }

        }
    }


    #endregion

    //GameStage - 춤추기 시작
    IEnumerator NextStage()
    {
        yield return StartCoroutine("WaitCoroutine", SEManager.Play_CS_Start());

        CameraAnimation.Play();
        SEManager.PlayBGM();

        Boots.GetComponent<EP230_C2_BootsActionController>().PlayLoopAction(0);
        Dragon.GetComponent<EP230_C2_Dance>().PlayLoopAction(0);
        
        yield return new WaitForSeconds(1f);

        // ShowTime runs alongside the rounds and keeps its own endless loop.
        StartCoroutine("ShowTime");
        StartCoroutine("NextStep");

    }
    IEnumerator NextStep()
    {

        // A repeat of the previous dance is replaced by (pick + 1) % 3. The first round starts
        // from 0, so a pick of 0 becomes 1.
        int randNum = Random.Range(0, Btn_Dances.Length);
        if (nCurrentDanceNumber == randNum)
        {
            nCurrentDanceNumber = (randNum + 1) % 3;
        }
        else
        {
            nCurrentDanceNumber = randNum;
        }
        Icon_Dances[nCurrentDanceNumber].GetComponent<EP230_C2_ActionButton>().FlyInIconAction();
        Dragon.GetComponent<EP230_C2_Dance>().PlayAction(nCurrentDanceNumber);
        if (nCurrentDanceNumber % 3 == 2)
        {
            JumpCamera.SetActive(true);
        }
        yield return StartCoroutine("WaitCoroutine", SEManager.Play_CS_Guide_Dragon(nCurrentDanceNumber));
        
        
        JumpCamera.SetActive(false);

        while (Dragon.GetComponent<EP230_C2_Dance>().IsPlayingAction())
        {
            yield return null;
        }
        for (int i = 0; i < Btn_Dances.Length; i++)
        {
            if (Btn_Dances[i].activeSelf)
                Btn_Dances[i].GetComponent<EP230_C2_ActionButton>().StartIdleAction();
        }
        SetIsTouchEnable(true);
        // The stage-1 timeout counts from the moment input is enabled.
        nWaitDance_Time = 0f;
    }


    // 자유 춤추기 시작
    IEnumerator FreeStage()
    {

        yield return StartCoroutine("WaitCoroutine", SEManager.Play_CS_Free());

        CameraAnimation.Play();
        SEManager.PlayBGM();

        Boots.GetComponent<EP230_C2_BootsActionController>().PlayLoopAction(0);
        Dragon.GetComponent<EP230_C2_Dance>().PlayLoopAction(0);
        
        yield return new WaitForSeconds(1f);

        for (int i = 0; i < Btn_Dances.Length; i++)
        {
            if (Btn_Dances[i].activeSelf)
                Btn_Dances[i].GetComponent<EP230_C2_ActionButton>().StartIdleAction();
        }
        SetIsTouchEnable(true);

    }

    /// <summary>
    /// Enabling touch also plays the touch sound; disabling is silent.
    /// </summary>
    void SetIsTouchEnable(bool isTouch)
    {
        isTouchEnable = isTouch;
        if (isTouchEnable)
            SEManager.Play_SE_Touch();
    }

    IEnumerator ShowTime()
    {
        int nActiveCount = 0;

        while(true)
        {
            foreach(GameObject child in SEManager.ShowObject)
            {
                if (child.activeSelf)
                {
                    nActiveCount++;
                }
            }

            // The limit is 0 + 1 + … + (combo − 1), capped at 10: combo 3 gives 3, combo 5 gives
            // 10, and combo 6 also gives 10.
            int nMaxActiveCount = 0;
            for (int i = 0; i <= nComboCount - 1; i++)
            {
                nMaxActiveCount += i;
            }
            if (nMaxActiveCount > 10)
                nMaxActiveCount = 10;
           
            if(nComboCount > 1 && nActiveCount < nMaxActiveCount)
            {
                while (true)
                {
                    // Draws a random index each frame until SEManager.ShowTime returns false, then
                    // waits 2 / limit seconds; with a limit of 3 that is about 0.67 s.
                    int ranNum = Random.Range(0, SEManager.ShowObject.Length);

                    if(!SEManager.ShowTime(ranNum))
                    {
                        Debug.Log("ShowTime");
                        yield return new WaitForSeconds(2f /(float) nMaxActiveCount);
                        break;
                    }
                    yield return null;
                }
                
                
            }
 
            yield return null;
            // The active count is rebuilt from zero on every pass.
            nActiveCount = 0;
        }

    }

    /// <summary>
    /// Started by name with the cut object as its single argument; it returns as soon as that
    /// object is inactive.
    /// </summary>
    IEnumerator WaitCoroutine(GameObject Cut)
    {
        while(Cut.activeSelf)
        {
            yield return null;
        }
    }

}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//전체 컨텐츠 컨트롤러
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set by OnTriggerEnter and cleared on exit; null when released means a miss, which plays
    /// sillySound.
    /// </summary>
    public GameObject targetSlot;                       //현재 target으로 잡혀있는 item이 어떤 item인지를 표시해주는 overlap으로 설정된 collider의 트리거를 통해 받아오고 null이면 시그니처 울림(화면 흔들림)
    public GameObject[] npc_snowmans;                   //컨텐츠에 등장되는 snowmans collection
    public GameObject[] minigameItems;                  //컨텐츠에 등장되는 성공시 item(handle 및 기타두개의 item) collection
    public GameObject EffHand;                          //첫번째 item이 후 진행되는 item을 설명하는 손가락 표시
    private int pageIndex;                              //현재 어떤 item이 진행 중인지 판단하는 변수
    private int currentPhase;                           //1차(아빠 눈사람)인지 2차(엄마 눈사람)인지 판단하는 변수
    private int clothIndex;                             //어떤 의상이 어떤 item에서 온 것인지 판단하는 변수
    public GameObject MainCamera;                       //현재 메인 카메라(설명: 2차 진행시 카메라가 시점이 이동되면서 눈사람의 피팅이 어색해지기 때문에 카메라 변경)

    public AudioSource effSound;                        //기본 success 소리(east sound)
    public AudioSource slidePanaelSound;                //success 시 item panal 간 넘어가는 판을 진행시키는 소리(slide panal sound)	
    public AudioSource sillySound;                      //item 해결시 target item은 null 소리(silly sound)	

    public GameObject[] EffGroupMother;                 //1차 시 item의 등장에 대한 성공 연출
    public GameObject[] EffGroupDaddy;                  //2차 시 item의 등장에 대한 성공 연출
    public GameObject finishDialog;                     //컨텐츠 종료 후 나타나는 대화(팝업이 아닌 성우, 나레이션) 카톤 화면
    public float clothDelay;                            //item의 solve 이후 의상이 입혀지는 타이밍의 관한 delay 때문에 timing을 밀어주는 역할

    string[] snowmansClohtArr;                          //입혀진 의상의 이름을 순서대로 저장해 놓은 배열

    static Dictionary<string, int> bpb;

    static Dictionary<string, int> bpc;

    void Start()
    {
        currentPhase = 0;
        pageIndex = 0;
        clothIndex = 0;

        // Eight slots: indexes 0 to 3 are filled in phase 0 and 4 to 7 in phase 1, the ranges that
        // SnowClothing reads back.
        snowmansClohtArr = new string[8];

        //최초 item을 intro 하기 위한 코딩(x 좌표 -0.215로 이동)
        iTween.MoveTo(minigameItems[pageIndex], iTween.Hash("x", -0.215f, "time", 1f, "delay", .5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));

        //처음 item이 어떻게 행동해야 하는지 알려주는 화살표 연출
        StartCoroutine(ActiveEffHand(1.5f));
    }

    //해결시 곧바로 반응하지 않고 대기하고 있다가 각 item의 trigger set 코딩 에서 받아오는 message로 action이 시작되는 함수
    void ActionStart()
    {
        if(EffHand != null)
        {
            DeActiveEffHand();
        }

        // Targets are turned off as they are used, so the same item is only accepted once.
        if (targetSlot != null)
        {
            string targetName = targetSlot.name;                // target으로 인식 된 item의 Name을 저장해놓는 변수
            Transform parent = targetSlot.transform.parent;     // target으로 인식 된 item의 parent 오브젝트를 저장해놓는 변수

            // success 시 키는 소리 실행
            effSound.Play();

            // 의상이 띄어지는 timing에 대한 convert
            ActiveEff(targetName);

            // 의상이 띄어지는 action
            StartCoroutine(ActiveCloth(targetName, clothDelay));

            // 마지막 결과 reset을 위한 target item 삭제 
            StartCoroutine(DeactiveTargetObj(0.7f));

            // item 이동 전 action이 도중 parent 오브젝트 이동시 발생되는 bug fix
            touchDisAbler(parent);

            //다음 step으로 item을 옮겨 주는 세팅	
            iTween.MoveTo(parent.gameObject, iTween.Hash("x", 1.44f, "time", 0.5f, "delay", 0.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInExpo, "oncomplete", "nextStep", "oncompletetarget", gameObject, "oncompleteparams", parent.gameObject));
        }
        else
        {
            sillySound.Play();
        }
    }

    void OnTriggerEnter(Collider targetObj)
    {
        Debug.Log("dev Test" + targetObj.gameObject.name + "Enter");
        targetSlot = targetObj.gameObject;
        // Child 1 of the entered item is made to pulse until the item leaves the trigger.
        AddAction(targetObj.transform.GetChild(1).gameObject);
    }

    void OnTriggerExit(Collider targetObj)
    {
        Debug.Log("dev Test" + targetObj.gameObject.name + "Exit");
        targetSlot = null;
        iTween.Stop(targetObj.transform.GetChild(1).gameObject);
        // Puts back the base scale of 0.13 that AddAction changed.
        targetObj.transform.GetChild(1).localScale = new Vector3(0.13f, 0.13f, 0.13f);
    }

    //match된 정확한 name을 위치시키는 함수
    IEnumerator ActiveCloth(string targetName, float clothDelay)
    {
        // The name and phase are taken before the delay, while currentPhase still points at this
        // snowman, and the name is stored at once.
        string clothName = FindClothName(targetName);
        int phase = currentPhase;

        Debug.Log("dev Test : " + clothName + "  cp : " + currentPhase);

        //item이 입혀지는 순서대로 의상 이름을 저장
        snowmansClohtArr[clothIndex] = clothName;		
        // Counts every success, so more than eight successes would run past the end of the array.
        clothIndex++;

        yield return new WaitForSeconds(clothDelay);
        
        //Active로 보여줌
        npc_snowmans[phase].transform.FindChild(clothName).gameObject.SetActive(true);
    }
    //성공하고 보여지는 트로피를 제거 시키는 함수
    IEnumerator DeactiveTargetObj(float delay)
    {
        // 이동 시 기존에 있던 action에 의해서 생기는 bug fix 코딩
        iTween.Stop(targetSlot.transform.GetChild(1).gameObject);
        // The pulse must stop and the scale return to 0.13 before the children are hidden, or the
        // next show starts mid-tween.
        targetSlot.transform.GetChild(1).localScale = new Vector3(0.13f, 0.13f, 0.13f);

        // Everything except the trail is hidden at once; after the delay the children are shown
        // again and the slot itself is turned off, so a later reuse starts visible.
        foreach (Transform child in targetSlot.transform)
        {
            if (!child.name.Equals("eff_startrail"))
            {
                child.gameObject.SetActive(false);         
            }
        }

        yield return new WaitForSeconds(delay);

        //다음번 동일한 item기 다시 등장 시 문제가 생기기 때문에 active 시킴
        foreach (Transform child in targetSlot.transform)
        {
            if (!child.name.Equals("eff_startrail"))
            {
                child.gameObject.SetActive(true);
            }
        }

        targetSlot.SetActive(false);
        targetSlot = null;
    }

    //matc된 item에 대한 Eff Active 코드
    void ActiveEff(string targetName)
    {
        // Phase 0 uses EffGroupMother and phase 1 uses EffGroupDaddy. Gloves turn on two effects,
        // 0 and 1.
        if (currentPhase == 0)
        {
            switch (targetName.Split('_')[0])
            {
                case "hat":
                    EffGroupMother[3].SetActive(true);
                    break;

                case "gloves":
                    EffGroupMother[0].SetActive(true);
                    EffGroupMother[1].SetActive(true);
                    break;

                case "button":
                    EffGroupMother[2].SetActive(true);
                    break;

                case "muffler":
                    EffGroupMother[4].SetActive(true);
                    break;
            }
        }
        else
        {
            switch (targetName.Split('_')[0])
            {
                case "hat":
                    EffGroupDaddy[3].SetActive(true);
                    break;

                case "gloves":
                    EffGroupDaddy[0].SetActive(true);
                    EffGroupDaddy[1].SetActive(true);
                    break;

                case "button":
                    EffGroupDaddy[2].SetActive(true);
                    break;

                case "muffler":
                    EffGroupDaddy[4].SetActive(true);
                    break;
            }
        }
    }

    //성공시 표시될 의상 item name 검출
    string FindClothName(string targetName)
    {
        string clothName;
        string folderName = "_mother";
        // Names are "<type>_<number>...": the type picks the garment and the number picks the
        // variant.
        clothName = targetName.Split('_')[0];

        // In phase 0, hat_03, gloves_04 and button_07 map to the shared "_mother" object, e.g.
        // "hat_03" becomes "hat_snowman_mother" and "hat_01" becomes "hat_snowman01".
        if (currentPhase == 0) //Dady
        {
            if (clothName.Equals("hat") && targetName.Split('_')[1].Equals("03"))
            {
                clothName = clothName + "_snowman" + folderName;
            }
            else if (clothName.Equals("gloves") && targetName.Split('_')[1].Equals("04"))
            {
                clothName = clothName + "_snowman" + folderName;
            }
            else if (clothName.Equals("button") && targetName.Split('_')[1].Equals("07"))
            {
                clothName = clothName + "_snowman" + folderName;
            }
            else
            {
                clothName = clothName + "_snowman" + targetName.Split('_')[1];
            }
        }
        else
        {
            clothName = clothName + "_snowman" + targetName.Split('_')[1];
        }
        return clothName;
    }

    //item의 결과 창을 비롯한 중간 step을 설정 해 주며 최종 마무리 위한 step도 진행
    void nextStep(GameObject targetParent)
    {
        Debug.Log(" == = = = = = => nextStep");
        // Page order: phase 0 plays 0, 1, 2, 4 (3 is skipped), then moves to phase 1 at 5. Phase 1
        // plays 0, 1, 3, 5 (2 and 4 are skipped) and finishes at 6. That gives four items per
        // snowman.
        pageIndex++;

        //성공시 2차로(엄마 눈사람)으로 진행시킨다

        if ((currentPhase == 0) && (pageIndex == 3))
        {
            pageIndex = 4;
        }
        else if ((currentPhase == 0) && (pageIndex == 5))
        {
            currentPhase = 1;
            pageIndex = 0;
            Debug.Log(" == = = = = = => phase change");

            // The camera shifts toward the second snowman when the phase changes.
            iTween.MoveTo(MainCamera, iTween.Hash("x", -0.56f, "time", 1.5f, "delay", 0.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));
        }
        else if ((currentPhase == 1) && (pageIndex == 2))
        {
            pageIndex = 3;
        }
        else if ((currentPhase == 1) && (pageIndex == 4))
        {
            pageIndex = 5;
        }

        //모든 step이 종료 되었으면 마무리 진행
        if ((currentPhase == 1) && (pageIndex == 6))
        {
            Debug.Log("Finish");
            Debug.Log("snowClothNum : " + snowmansClohtArr.Length);
            // Saves all eight names; ActiveCloth stores each name before its delay, so every slot
            // is filled by now.
            for (int i = 0; i < snowmansClohtArr.Length; i++)
            {
                Debug.Log("snowChoth Name " + i + ": " + snowmansClohtArr[i].ToString());
                PlayerPrefs.SetString("204_C3_snowCloth_" + i, snowmansClohtArr[i].ToString());
            }
            finishDialog.SetActive(true);
        }
        //해당 step이 100% 되었으면 해당 step state로 이동
        else
        {
            targetParent.SetActive(false);

            if (pageIndex == 0)
            {
                // The first item of phase 1 plays its sound with no delay, since itemEnable
                // already waits 3 s.
                minigameItems[pageIndex].GetComponent<DelayPlaySound>().delay = 0;
                StartCoroutine("itemEnable", 3f);               
            }
            else
            {
                StartCoroutine("itemEnable", 0f);
            }
            
            iTween.MoveTo(minigameItems[pageIndex], iTween.Hash("x", -0.215f, "time", 1f, "delay", 0, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));

            // Turns back on the colliders that touchDisAbler turned off, for when this panel is
            // used again.
            touchEnabler(targetParent.transform);
        }
    }

    IEnumerator itemEnable(float delay)
    {
        yield return new WaitForSeconds(delay);

        // The hint hand is shown again only at the start of phase 1.
        if(pageIndex == 0 && currentPhase == 1)
            StartCoroutine(ActiveEffHand(1f));

        minigameItems[pageIndex].SetActive(true);

        foreach (Transform child in minigameItems[pageIndex].transform)
        {
            child.gameObject.SetActive(true);
        }
    }

    void touchEnabler(Transform targetParent)
    {
        foreach (Transform items in targetParent)
        {
            items.gameObject.collider.enabled = true;
        }
    }

    void touchDisAbler(Transform targetParent)
    {
        foreach (Transform items in targetParent)
        {
            items.gameObject.collider.enabled = false;
        }
    }

    IEnumerator ActiveEffHand(float delay)
    {
        yield return new WaitForSeconds(delay);
        Debug.Log("EffHand Enable");
        iTween.MoveTo(EffHand, iTween.Hash("x", -0.1490669f, "time", 1.5f, "delay", 0.5f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.easeOutSine));
        EffHand.SetActive(true);
    }

    void DeActiveEffHand()
    {
        if(EffHand.activeSelf)
        {
            iTween.Stop(EffHand);
            // The hand goes back to its start point so the next ActiveEffHand loop starts from the
            // same place.
            EffHand.transform.position = new Vector3(1.094604f, 0.8448715f, 0);
            EffHand.SetActive(false);            
        }
    }

    void AddAction(GameObject target)
    {
        // The scale is set to 0.17 first, so the pulse always loops toward 0.17 × 1.4 = 0.238,
        // whatever scale is left from before.
        target.transform.localScale = new Vector3(0.17f, 0.17f, 0.17f);
        iTween.ScaleTo(target, iTween.Hash("x", target.transform.localScale.x * 1.4f, "y", target.transform.localScale.y * 1.4f, "z", target.transform.localScale.z * 1.4f, "time", 1f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.easeOutElastic));
    }
}

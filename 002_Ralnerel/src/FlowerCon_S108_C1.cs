/*
 * Runs one flower plot through a repeating cycle. A sprout rises and animates, a randomly chosen
 * flower replaces it, and after the flower's intro and loop animations the plot becomes
 * harvestable. Tapping a carnation sends it to the basket and counts toward the shared total.
 * Tapping any other flower, or leaving it for three seconds, swaps it for its paired result and
 * restarts growth, while taps during growth bring a watering pot. Every animation step goes
 * through AnimatorControl with one shared parameter object, and each outcome is reported to the
 * harvest controller by message.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the Animator values for one AnimatorControl step; SetValue overwrites all six at once.
/// </summary>
public class AnimatorParam_S108_C1
{
    public Animator animator;
    public bool isAction;
    public float actionType;
    public bool isLoopAction;
    public float loopActionType;
    public float moreWaitTime;

    public void SetValue(Animator ani, bool isAct, float actType, bool isLoopAct, float loopActType, float moreWT)
    {
        animator = ani;
        isAction = isAct;
        actionType = actType;
        isLoopAction = isLoopAct;
        loopActionType = loopActType;
        moreWaitTime = moreWT;
    }
}

public class FlowerCon_S108_C1 : MonoBehaviour
{ // S1-08-1
    // Flower Con
    public GameObject flowerHarvestGameCon;

    protected GameObject flower, result, waterPotClone, effAppearClone;

    // SproutGrow
    public GameObject sprout;
    /// <summary>
    /// flowers and results are parallel arrays: when a flower is removed, the result spawned is the
    /// entry at the same index.
    /// </summary>
    public GameObject[] flowers, results;
    protected int index;

    // Raycast
    public Camera cam;
    protected Ray ray;
    protected RaycastHit hit;
    /// <summary>
    /// One instance is reused for every animation step of this plot, including FeedWater, so each
    /// SetValue replaces the previous step's values.
    /// </summary>
    protected AnimatorParam_S108_C1 aniParameter = new AnimatorParam_S108_C1();
    protected bool isTouchEnable = true;

    // Others
    public GameObject[] butterFlyPos;
    public AudioSource[] gameSounds;
    public GameObject basket, waterPot;
    public GameObject effAppear;
    public GameObject[] carnationsInBasket;
    public GameObject reActionCharacter;
    /// <summary>
    /// Stays empty until GrowCoroutine first runs, so taps before the first Grow message do
    /// nothing; it then reads "growing" until the flower's animations finish and "harvestable"
    /// after that.
    /// </summary>
    protected string state = string.Empty;

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && isTouchEnable)
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit, 100f))
            {
                if (hit.transform.gameObject == flower || hit.transform.gameObject == sprout)
                {
                    if (state == "growing")
                    {
                        // Reaction messages are skipped while the reaction character's audio
                        // plays, so voice lines do not overlap; the watering starts either way.
                        if (!reActionCharacter.audio.isPlaying)
                        {
                            flowerHarvestGameCon.SendMessage("FailAction01", SendMessageOptions.DontRequireReceiver);
                        }

                        StartCoroutine("FeedWater");
                    }
                    else if (state == "harvestable")
                    {
                        // Instantiate appends "(Clone)" to the prefab name, so this check picks
                        // out instances of the carnation prefab.
                        if (hit.transform.gameObject.name == "carnation(Clone)")
                        {
                            if (!gameSounds[3].isPlaying)
                            {
                                gameSounds[3].Play();
                            }

                            // Switched off at once so the same carnation cannot be tapped again
                            // while it travels to the basket.
                            hit.transform.gameObject.collider.enabled = false;

                            if (!reActionCharacter.audio.isPlaying)
                            {
                                flowerHarvestGameCon.SendMessage("SuccessAction", SendMessageOptions.DontRequireReceiver);
                            }

                            StartCoroutine("TakeCarnation");
                        }
                        else
                        {
                            if (!gameSounds[4].isPlaying)
                            {
                                gameSounds[4].Play();
                            }

                            Destroy(flower);
                            result = Instantiate(results[index], sprout.transform.position, Quaternion.identity) as GameObject;
                            if (!reActionCharacter.audio.isPlaying)
                            {
                                flowerHarvestGameCon.SendMessage("FailAction02", SendMessageOptions.DontRequireReceiver);
                            }

                            StartCoroutine("FlyAwayButterfly");
                        }

                        // Both harvest outcomes restart growth on this plot straight away.
                        Grow();
                    }
                }
            }
        }
    }

    void Grow()
    {
        StartCoroutine("GrowCoroutine");
    }

    IEnumerator GrowCoroutine()
    {
        // New State
        SetState("growing");

        sprout.SetActive(true);
        // Lowers the sprout by its own collider height so the MoveBy below lifts it back to its
        // place over 2 seconds; example: a height of 0.4 at y 1.0 starts the sprout at 0.6.
        sprout.transform.position = new Vector3(sprout.transform.position.x, sprout.transform.position.y - sprout.collider.bounds.size.y, sprout.transform.position.z);
        iTween.MoveBy(sprout, iTween.Hash("y", sprout.collider.bounds.size.y, "time", 2.0f));

        if (!gameSounds[0].isPlaying)
        {
            gameSounds[0].Play();
        }

        yield return new WaitForSeconds(2.0f);

        Animator sproutAnimator = sprout.GetComponent<Animator>();
        aniParameter.SetValue(sproutAnimator, false, 0f, true, 1f, 2f);

        if (!gameSounds[1].isPlaying)
        {
            gameSounds[1].Play();
        }

        // Plays the sprout's loop animation and waits for its length plus 2 seconds.
        yield return StartCoroutine("AnimatorControl", aniParameter);

        index = Random.Range(0, flowers.Length);

        // 이값이 좌우할텐데 데이타 어떻게 만들어졌는지 바로 알기 쉽지 않으니 경험적으로 하자..
        effAppearClone = Instantiate
            (effAppear, new Vector3(sprout.transform.position.x, sprout.transform.position.y, sprout.transform.position.z - 0.1f), Quaternion.identity) as GameObject;
        effAppearClone.SetActive(true);

        flower = Instantiate(flowers[index], sprout.transform.position, flowers[index].transform.localRotation) as GameObject;
        sprout.SetActive(false);

        yield return new WaitForSeconds(1.5f);

        Destroy(effAppearClone);

        Animator flowerAnimator = flower.GetComponent<Animator>();

        if (flower.name == "carnation(Clone)")
        {
            aniParameter.SetValue(flowerAnimator, true, 1f, false, 0f, 0f);
        }
        else
        {
            aniParameter.SetValue(flowerAnimator, true, 1f, false, 0f, 0f);
        }

        if (!gameSounds[2].isPlaying)
        {
            gameSounds[2].Play();
        }

        yield return StartCoroutine("AnimatorControl", aniParameter);

        flowerAnimator.SetBool("NextLoopAction", true);
        aniParameter.SetValue(flowerAnimator, false, 0f, true, 1f, 0f);
        yield return StartCoroutine("AnimatorControl", aniParameter);

        SetState("harvestable");
        // Harvest window: after 3 seconds, a flower that still exists and is not a carnation is
        // removed as if tapped, but without the FailAction02 message; carnations stay until they
        // are tapped.
        yield return new WaitForSeconds(3f);

        if (flower != null && flower.name != "carnation(Clone)")
        {
            if (!gameSounds[4].isPlaying)
            {
                gameSounds[4].Play();
            }

            Destroy(flower);
            result = Instantiate(results[index], sprout.transform.position, Quaternion.identity) as GameObject;

            StartCoroutine("FlyAwayButterfly");
            Grow();
        }
    }

    /// <summary>
    /// Sets the four Animator parameters, waits one frame so the Animator can enter the new state,
    /// then waits that state's length on layer 0 plus moreWaitTime; example: a 1.2 s state with
    /// moreWaitTime 2 waits 3.2 s.
    /// </summary>
    IEnumerator AnimatorControl(AnimatorParam_S108_C1 aniParam)
    {
        aniParam.animator.SetBool("Action", aniParam.isAction);
        aniParam.animator.SetFloat("ActionType", aniParam.actionType);
        aniParam.animator.SetBool("LoopAction", aniParam.isLoopAction);
        aniParam.animator.SetFloat("LoopActionType", aniParam.loopActionType);
        yield return null;
        yield return new WaitForSeconds(aniParam.animator.GetCurrentAnimatorStateInfo(0).length + aniParam.moreWaitTime);
    }

    IEnumerator FeedWater()
    {
        // Taps stay blocked until the pot finishes, so waterings cannot stack.
        SetIsTouchDisable();

        waterPotClone = Instantiate(waterPot, new Vector3(hit.transform.gameObject.transform.position.x + 0.3f, hit.transform.gameObject.transform.position.y + 0.5f, hit.transform.gameObject.transform.position.z), Quaternion.Euler(0, 270, 0)) as GameObject;

        Animator waterPotCloneAnimator = waterPotClone.GetComponent<Animator>();
        aniParameter.SetValue(waterPotCloneAnimator, true, 0f, false, 0f, 0f);
        yield return StartCoroutine("AnimatorControl", aniParameter);


        // Child 1 of the pot is shown only during the middle (ActionType 1) step.
        waterPotClone.transform.GetChild(1).gameObject.SetActive(true);
        aniParameter.SetValue(waterPotCloneAnimator, true, 1f, false, 0f, 0f);
        yield return StartCoroutine("AnimatorControl", aniParameter);


        waterPotClone.transform.GetChild(1).gameObject.SetActive(false);
        aniParameter.SetValue(waterPotCloneAnimator, true, 0f, false, 0f, 0f);
        yield return StartCoroutine("AnimatorControl", aniParameter);

        Destroy(waterPotClone);

        SetIsTouchEnable();
    }

    IEnumerator FlyAwayButterfly()
    {
        int posIndex = Random.Range(0, butterFlyPos.Length);
        ActorChar checkButterFlyPos = result.GetComponent<ActorChar>();
        checkButterFlyPos.MoveTo(butterFlyPos[posIndex].transform.position, 1f, null);
        // Waits one second per world unit between the result and the chosen point; example: a
        // distance of 4 units waits 4 seconds before the result is destroyed.
        yield return new WaitForSeconds(Vector3.Distance(result.transform.position, butterFlyPos[posIndex].transform.position));

        Destroy(result);
    }

    IEnumerator TakeCarnation()
    {
        // 카네이션을 정해진 횟수만큼 따면 터치를 막고 게임을 끝냄
        FlowerHarvestGameCon_S108_C1.playCnt++;
        if (FlowerHarvestGameCon_S108_C1.playCnt == FlowerHarvestGameCon_S108_C1.playNum)
        {
            // At the final carnation, SetIsTouchDisable is broadcast to the harvest controller and
            // its children, which blocks further taps there.
            flowerHarvestGameCon.BroadcastMessage("SetIsTouchDisable", SendMessageOptions.DontRequireReceiver);
        }

        // Captured before the wait, so this carnation keeps its basket slot even if another one is
        // taken meanwhile; the first carnation uses slot 0, so carnationsInBasket needs at least
        // playNum entries.
        int indexCarnation = FlowerHarvestGameCon_S108_C1.playCnt;
        iTween.MoveTo(flower, iTween.Hash("position", basket.transform.position));
        yield return new WaitForSeconds(Vector3.Distance(flower.transform.position, basket.transform.position));

        carnationsInBasket[indexCarnation - 1].SetActive(true);
        Destroy(flower);

        if (FlowerHarvestGameCon_S108_C1.playNum == indexCarnation)
        {
            flowerHarvestGameCon.SendMessage("FinishGame", SendMessageOptions.DontRequireReceiver);
        }
    }

    void SetIsTouchEnable() { isTouchEnable = true; }
    void SetIsTouchDisable() { isTouchEnable = false; }

    void SetState(string s) { state = s; }

    /// <summary>
    /// Called by FinishGame through a message; hides the sprout and destroys every clone this plot
    /// still holds.
    /// </summary>
    void ObjsDisappear()
    {
        sprout.SetActive(false);
        if (flower) Destroy(flower);
        if (result) Destroy(result);
        if (waterPotClone) Destroy(waterPotClone);
        if (effAppearClone) Destroy(effAppearClone);
    }
}

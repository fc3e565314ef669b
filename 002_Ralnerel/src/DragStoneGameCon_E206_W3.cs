/*
 * Runs a stone-pushing minigame in which each leftward drag on the big stone moves it one stage
 * further, with the touch state and idle-wait timer coming from SHGameBase. Update starts a drag
 * only when the ray hits bigStone and judges the drag on release. A left drag longer than
 * minDragDistance advances gameCnt: the first two successes tween the stone to a fixed position
 * and the third rolls it along bigStonePath. Any other release calls GameSetting to reopen input
 * and restart the wait timer.
 */
using UnityEngine;

public class DragStoneGameCon_E206_W3 : SHGameBase
{
    public GameObject bigStone;
    public GameObject[] pushActionScenes;
    public Transform[] bigStonePositions;
    public LcPath bigStonePath;
    public AudioSource stoneRollingShortSound;
    public AudioSource stoneRollingLongSound;
    private int gameCnt;
    public float bigStoneMoveShortTime = 0.8f;
    public float bigStoneMoveLongTime = 2.5f;
    public float bigStoneShortRotationVal = -0.1f;
    public float bigStoneLongRotationVal = -1f;
    public float minDragDistance = 0.3f;
    private Vector3 touchHitPos;
    private Vector3 releaseHitPos;

    // Use this for initialization
    void Start()
    {
        startScene.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Touching anything other than bigStone is ignored, so a drag can only begin on the stone;
        // input is then locked and the idle timer parked until release.
        if (isTouchEnable && GetTouch(gameCam, out ray))
        {
            if (Physics.Raycast(ray, out hit))
            {
                hitObj = hit.transform.gameObject;
                if (hitObj == bigStone)
                {
                    SetIsTouchDisable();

                    SetWaitCheckTimeFloatMax();

                    StopScene(waitScenes);

                    OffInduceEff();

                    isDrag = true;
                    touchHitPos = hit.point;
                }
            }
        }
        else if (isDrag && GetTouchRelease(gameCam, out ray))
        {
            SetIsTouchEnable();
            // The release point is unprojected at the same screen depth as the touch point, so
            // both points lie in one plane and their x values compare directly.
            releaseHitPos = gameCam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, gameCam.WorldToScreenPoint(touchHitPos).z));

            // Only the x components are compared. For example, touch x 1.0 and release x 0.6 give
            // 0.4, which is over the default 0.3, and since touch x is greater the drag counts as
            // a push to the left.
            if (Vector3.Distance(touchHitPos.x * Vector3.right, releaseHitPos.x * Vector3.right) > minDragDistance)
            {
                if (touchHitPos.x > releaseHitPos.x)
                {
                    // Succeess
                    SetIsTouchDisable();
                    gameCnt++;

                    // After the increment gameCnt is 1 or 2 for the short hops, which use
                    // bigStonePositions[0] and [1]; the third success takes the long path with a
                    // tilt on x as well as y.
                    if (gameCnt < 3)
                    {
                        iTween.MoveTo(bigStone, iTween.Hash("position", bigStonePositions[gameCnt - 1].position, "time", bigStoneMoveShortTime, "easetype", iTween.EaseType.easeInOutQuad));
                        iTween.RotateBy(bigStone, iTween.Hash("y", bigStoneShortRotationVal, "time", bigStoneMoveShortTime, "easetype", iTween.EaseType.easeInOutQuad));

                        stoneRollingShortSound.Play();
                    }
                    else
                    {
                        iTween.MoveTo(bigStone, iTween.Hash("path", bigStonePath.forms, "time", bigStoneMoveLongTime, "easetype", iTween.EaseType.easeInOutQuad));
                        iTween.RotateBy(bigStone, iTween.Hash("y", bigStoneLongRotationVal, "x", bigStoneLongRotationVal * -1, "time", bigStoneMoveLongTime, "easetype", iTween.EaseType.easeInOutQuad));

                        stoneRollingLongSound.Play();
                    }

                    // Shows the push cutscene for this stage, pushActionScenes[0] to [2] for
                    // gameCnt 1 to 3.
                    pushActionScenes[gameCnt - 1].SetActive(true);
                }
                else
                {
                    GameSetting();
                }
            }
            else
            {
                GameSetting();
            }

            isDrag = false;
            hitObj = null;
        }

        CheckWaitTime();
    }

    /// <summary>
    /// Runs after a drag that is too short or goes to the right: it reopens touch, restarts the
    /// idle timer and shows the guide effect again.
    /// </summary>
    void GameSetting()
    {
        SetIsTouchEnable();

        SetWaitCheckTimeNow();

        OnInduceEff();
    }

    void PlayEndScene()
    {
        endScene.SetActive(true);
    }
}

/*
 * Runs a round-based tap game where each round the player must touch the collider_face entry
 * chosen by gameAnswer[gameState]. A correct tap closes input, stops the brush's TweenPosition and
 * tweens magicBrush to the matching trans_PathParents point; on arrival BrushAnim sets bActing so
 * Update can wait for the brush animation. When that ends, BrushMoveOrigin advances gameState,
 * starts the end check and tweens the brush home, and that tween's completion calls
 * BrushTweenStart to reopen input. Taps only count between ActionStart and the next MiniGameItem
 * hit, and an idle timer shows the guide again in the meantime.
 */
using UnityEngine;
using System.Collections;

public class e111w1_Game2_GameController : MonoBehaviour {
    public Camera cam;
    private Ray ray;
    private RaycastHit hit;

    public GameObject startActionItem;
    public GameObject endActionItem;
    public GameObject successActionItem;
    public GameObject failActionItem;
    public GameObject waitActionItem;

    public float waitDelayTime;
    private float limitTime;
    private bool bActionStart;

    public GameObject guide;
    private GameObject target;

    private int gameState;
    private int MaxGameNum;
    public GameObject endEff;
	
	//=========================

    public int[] gameAnswer;
    public GameObject magicBrush;
    public Transform[] trans_PathParents;
    public Transform trans_OriginBrush;
    public GameObject[] collider_face;

    private int curDefault = 5;

    public float moveTime = 1;
    private bool bActing;

    private Animator targetAnimator;

    //=========================

	void Start () {
        Init();
    }

    private void Init()
    {
        // limitTime is the idle countdown; it starts from waitDelayTime here, again in
        // ActionStart, and each time it runs out in Update.
        limitTime = waitDelayTime;

        if (startActionItem != null)
        {
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
        gameState = 0;
        MaxGameNum = gameAnswer.Length;

        // Unity objects convert to bool, so targetAnimator stays null when magicBrush has no
        // Animator, and Update then sends the brush home at once without waiting for an animation.
        if(magicBrush.GetComponent<Animator>())
        {
            targetAnimator = magicBrush.GetComponent<Animator>();
        }
    }

    /// <summary>
    /// Opens input and restarts the idle countdown; in this class it is reached through
    /// BrushTweenStart once the brush is back at trans_OriginBrush.
    /// </summary>
    private void ActionStart()
    {
        limitTime = waitDelayTime;
        bActionStart = true;
        guide.SetActive(true);
    }

	// Update is called once per frame
	void Update () {

        // This runs before the bActionStart gate, so the brush animation is still tracked while
        // input is closed, which it is for the whole of a successful move.
        if(bActing)
        {
            if(targetAnimator == null)
            {
                BrushMoveOrigin();

                bActing = false;
            }
            else
            {
                if (targetAnimator.GetCurrentAnimatorStateInfo(0).IsTag("action"))
                {
                    // Waits until the state tagged action on layer 0 is over 90% played, e.g.
                    // about 1.8 s into a 2 s clip, then clears Action and sends the brush home.
                    if (targetAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f)
                    {
                        targetAnimator.SetBool("Action", false);

                        BrushMoveOrigin();

                        bActing = false;
                    }
                }
            }
        }

        if (!bActionStart)
        {
            return;
        }

        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                {
                    Ray ray = cam.ScreenPointToRay(touch.position);

                    if (Physics.Raycast(ray, out hit))
                    {
                        // While the game is paused (timeScale 0) the tap is ignored, and returning
                        // here also skips the idle countdown for this frame.
                        if (Time.timeScale == 0)
                        {
                            return;
                        }
                        if(hit.transform.gameObject.tag == "MiniGameItem")
                        {
                            target = hit.transform.gameObject;

                            // Input closes before the answer is checked, and the break drops any
                            // other touches this frame, so only the first MiniGameItem hit counts.
                            bActionStart = false;
                            guide.SetActive(false);

                            ObjectTouch(target);
                            break;
                        }
                    }
                }
            }
        }

        // Counts down only while input is open; on expiry it notifies waitActionItem if set, shows
        // the guide, and starts again from waitDelayTime.
        limitTime -= Time.deltaTime;

        if(limitTime < 0)
        {
            limitTime = waitDelayTime;

            if(waitActionItem != null)
            {
                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            }

            guide.SetActive(true);
        }
	}

    private void ObjectTouch(GameObject obj)
    {
        // The expected collider is picked through gameAnswer: with gameAnswer = {2, 0}, round 0
        // wants collider_face[2] and round 1 wants collider_face[0].
        if (obj == collider_face[gameAnswer[gameState]])
        {
            bActionStart = false;

            SuccessAction();
        }
        else
        {
            failActionItem.SendMessage("ActionStart");
        }
    }

    private void SuccessAction()
    {
        successActionItem.SendMessage("ActionStart");

        BrushTweenStop();

        // The brush goes to the path point with the same index as the correct face, and BrushAnim
        // is called on this object when the tween ends.
        ITweenMoveTo(magicBrush, trans_PathParents[gameAnswer[gameState]].position, moveTime, 0, "BrushAnim", gameObject);
    }

    private void NextGame()
    {
        gameState++;

        StartCheckEndGame();
    }

    private void StartCheckEndGame()
    {
        StartCoroutine("CheckEndGame");
    }

    private IEnumerator CheckEndGame()
    {
        // A zero-second wait still yields, so the check runs on a later frame rather than inside
        // the call that started it.
        yield return new WaitForSeconds(0f);

        // MaxGameNum is set from gameAnswer in Init, so this holds once every round has been
        // answered.
        if (gameState - MaxGameNum >= 0)
        {
            yield return new WaitForSeconds(0f);

            endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

            ShowCleanFx();

            yield return new WaitForSeconds(0f);
        }
        else
        {
            yield return new WaitForSeconds(0f);
        }
    }

    private void BrushTweenStart()
    {
        magicBrush.GetComponent<TweenPosition>().enabled = true;

        ActionStart();
    }

    private void BrushTweenStop()
    {
        magicBrush.GetComponent<TweenPosition>().enabled = false;
    }

    private void BrushAnim()
    {
        bActing = true;

        if (targetAnimator != null)
        {
            targetAnimator.SetBool("Action", true);
        }
    }

    private void BrushMoveOrigin()
    {
        // gameState advances as the brush starts back, so the end check runs while it is still
        // moving; with gameAnswer = {2, 0}, the second return makes gameState 2 and CheckEndGame
        // notifies endActionItem.
        NextGame();

        ITweenMoveTo(magicBrush, trans_OriginBrush.position, moveTime, 0, "BrushTweenStart", gameObject);
    }

    private void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
    {
        iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeOutSine, "oncomplete", v_fName, "oncompletetarget", v_fTarget));
    }

    /// <summary>
    /// Clones endEff as a sibling at the same position and activates the clone, leaving endEff
    /// itself as it was.
    /// </summary>
    private void ShowCleanFx()
    {
        GameObject endEffClone = Instantiate(endEff) as GameObject;
        endEffClone.transform.parent = endEff.transform.parent;
        endEffClone.SetActive(true);
        endEffClone.transform.position = endEff.transform.position;
    }
}

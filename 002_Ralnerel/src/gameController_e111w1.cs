/*
 * Runs a swap-two-pictures puzzle over the three Objs: Start picks GameAnswer from 0 to 2, and
 * ChangeFace swaps the positions of the other two objects. The player drags one MiniGameItem up or
 * down onto another; its collider is off meanwhile, so raycasts find the item beneath, record its
 * ObjectType and light its selectEff. On release, checkAnswer succeeds only when neither item has
 * the answer type; the two then trade places and CheckEndGame runs. Otherwise the item tweens back
 * and TouchEnd reopens input. bActionStart gates input, and an idle timer, paused while dragging,
 * notifies waitActionItem.
 */
using UnityEngine;
using System.Collections;

public class gameController_e111w1 : MonoBehaviour {
    public Camera cam;
    private Ray ray;
    private RaycastHit hit;

    public GameObject[] Objs;

    public GameObject startActionItem;
    public GameObject endActionItem;
    public GameObject successActionItem;
    public GameObject failActionItem;
    public GameObject waitActionItem;

    public float waitDelayTime;
    private float limitTime;
	public bool bActionStart;

    private bool isDrag;

    public GameObject touchSound;
    public GameObject meetSound;

    public GameObject guide;

    private int gameState;
    private int MaxGameNum;
    private GameObject target;
    private GameObject colTarget;

    private Vector3 hitPoint;
	
	public GameObject[] selectEff;
	public GameObject endEff;
	
	//==============================

    private bool isFailAction;

    private Vector3 originPos;
    private Vector3 originScale;
    private Vector3 touchScale;
	
	public float tweenTime = 0.5f;
	public float touchScaleRatio = 1.2f;
    private bool bTime = true;

    private int GameAnswer;
    private int curChoiseNumber;
    private int colTargetNumber;

    //==============================

	void Start () {
        Init();

        RandomAnswer();
    }

    private void Init()
    {
        limitTime = waitDelayTime;
        gameState = 0;
    }

    private void RandomAnswer()
    {
        // The int Random.Range excludes its upper bound, so GameAnswer is 0, 1 or 2, one value per
        // branch of ChangeFace.
        GameAnswer = UnityEngine.Random.Range(0, 3);

        ChangeFace();
    }

    private void ChangeFace()
    {
        Vector3 v3;

        // The Objs entry whose index equals GameAnswer keeps its place and the other two trade
        // positions; e.g. GameAnswer 1 swaps Objs[0] and Objs[2].
        if (GameAnswer == 0)
        {
            v3 = Objs[1].transform.position;
            Objs[1].transform.position = Objs[2].transform.position;
            Objs[2].transform.position = v3;
        }
        else if (GameAnswer == 1)
        {
            v3 = Objs[0].transform.position;
            Objs[0].transform.position = Objs[2].transform.position;
            Objs[2].transform.position = v3;
        }
        else if (GameAnswer == 2)
        {
            v3 = Objs[0].transform.position;
            Objs[0].transform.position = Objs[1].transform.position;
            Objs[1].transform.position = v3;
        }
    }

    /// <summary>
    /// Opens input, shows the guide and notifies startActionItem; Start does not call this, so
    /// Update ignores touches until it runs or bActionStart is set from the Inspector.
    /// </summary>
    private void ActionStart()
    {
		bActionStart = true;
        guide.SetActive(true);

        if (startActionItem != null)
        {
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
    }
	
	private void ActionStop()
	{
		bActionStart = false;
	}

	// Update is called once per frame
	
	void Update () {
        if (!bActionStart)
        {
            return;
        }

        if (bActionStart && SHGameBase.GetTouch(cam, out ray))
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (Time.timeScale == 0)
                {
                    return;
                }
                limitTime = waitDelayTime;

                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    bTime = false;

                    touchSound.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

                    target = hit.transform.gameObject;
                    colTarget = null;
                    guide.SetActive(false);

                    ObjectTouch(target);
                    isDrag = true;

                    // originPos is where a failed drag returns to and where the hovered item moves
                    // on success; touchScale enlarges the item while held, e.g. scale 1 with ratio
                    // 1.2 gives 1.2.
                    originPos = target.transform.position;
                    originScale = target.transform.localScale;
                    touchScale = originScale * touchScaleRatio;

                    // ObjectType values outside 0 to 2 leave curChoiseNumber at its previous
                    // value.
                    if (target.GetComponent<objectSetting_122C2>().ObjectType == 0)
                    {
                        curChoiseNumber = 0;
                    }
                    else if (target.GetComponent<objectSetting_122C2>().ObjectType == 1)
                    {
                        curChoiseNumber = 1;
                    }
                    else if (target.GetComponent<objectSetting_122C2>().ObjectType == 2)
                    {
                        curChoiseNumber = 2;
                    }

                    target.transform.localScale = touchScale;

                }
            }
        }
        else if (isDrag && SHGameBase.GetDrag(cam, out ray))
        {
            // Only the screen y follows the drag while the item keeps its screen x and depth; e.g.
            // at screen (300, 200, depth 10) with a drag point y of 450 it moves to the world
            // point of (300, 450, 10).
            target.transform.position = cam.ScreenToWorldPoint(new Vector3(cam.WorldToScreenPoint(target.transform.position).x, SHGameBase.screenPoint.y, cam.WorldToScreenPoint(target.transform.position).z));
            ray = cam.ScreenPointToRay(SHGameBase.screenPoint);

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    colTarget = hit.transform.gameObject;
                    if (colTarget.GetComponent<objectSetting_122C2>().ObjectType == 0)
                    {
                        colTargetNumber = 0;
                    }
                    else if (colTarget.GetComponent<objectSetting_122C2>().ObjectType == 1)
                    {
                        colTargetNumber = 1;
                    }
                    else if (colTarget.GetComponent<objectSetting_122C2>().ObjectType == 2)
                    {
                        colTargetNumber = 2;
                    }

                    meetSound.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    colTarget = null;
                }

                // selectEff[i] pairs with Objs[i]; this loop and the one in SuccessAction index
                // each array by the other's length, so both need the same size.
                for (int i = 0; i < Objs.Length; i++)
                {
                    if (hit.transform.gameObject == Objs[i])
                    {
                        selectEff[i].SetActive(true);
                    }
                    else
                    {
                        selectEff[i].SetActive(false);
                    }
                }
            }
            else
            {
                // Hovering over nothing clears colTarget, so a release there fails in checkAnswer.
                colTarget = null;

                for (int i = 0; i < selectEff.Length; i++)
                {
                    selectEff[i].SetActive(false);
                }
            }
        }
        else if (isDrag && SHGameBase.GetTouchRelease(cam, out ray))
        {
            ObjectRelease(target);
            isDrag = false;
            limitTime = waitDelayTime;

            // Input stays closed after a release; after a failure the return tween reopens it
            // through TouchEnd, and after a success nothing here reopens it.
            bActionStart = false;
        }

        if (!isDrag)
        {
		    limitTime -= Time.deltaTime;
	    }

		if(limitTime < 0)
		{
			limitTime = waitDelayTime;
			
			if(waitActionItem != null)
			{
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                guide.SetActive(true);
			}
		}
	}

    private void StartCheckEndGame()
    {
        StartCoroutine("CheckEndGame");
    }

    private IEnumerator CheckEndGame()
    {
        yield return new WaitForSeconds(0f);

        // With MaxGameNum at its default of 0, the first success makes gameState 1 and 1 - 0 >= 0,
        // so endActionItem is notified and the clear effect spawned.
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

    private void ObjectTouch(GameObject obj)
    {
        // With the dragged item's collider off, the drag raycast reaches the item underneath
        // instead of the one being moved.
        obj.collider.enabled = false;
    }

    private void ObjectRelease(GameObject obj)
    {
        target.transform.localScale = originScale;
        
        obj.collider.enabled = true;

        checkAnswer();
    }

    private void checkAnswer()
    {
        if (colTarget == null)
        {
            FailAction();
        }
        else
        {
            // Success needs both items to differ from the answer; e.g. with GameAnswer 1, dragging
            // type 0 onto type 2 succeeds, while any pairing that involves type 1 fails.
            if (colTargetNumber != GameAnswer && curChoiseNumber != GameAnswer)
            {
                SuccessAction();
            }
            else
            {
                FailAction();
            }

            // colTarget is the item under the finger on the last drag frame; it is cleared on each
            // new touch.
            bTime = true;
        }
    }

    private void SuccessAction()
    {
        gameState++;

		for(int i=0; i<selectEff.Length; i++)
		{
			selectEff[i].SetActive(false);
			// Every object's collider is turned off, so no further item can be grabbed after a
			// success.
			Objs[i].collider.enabled = false;
		}

        // The two items trade places: target moves to colTarget's position and calls
        // StartCheckEndGame on arrival, while colTarget moves to target's starting point.
        ITweenMoveTo(target, colTarget.transform.position, tweenTime, 0, "StartCheckEndGame", gameObject);
        ITweenMoveTo(colTarget, originPos, tweenTime, 0);

        successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    private void FailAction()
    {
		for(int i=0; i<selectEff.Length; i++)
		{
			selectEff[i].SetActive(false);
		}

        // The dragged item eases back to where it was touched, and TouchEnd reopens input when it
        // arrives.
        ITweenMoveTo(target, originPos, tweenTime, 0, "TouchEnd", gameObject);
        
        failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    private void TouchEnd()
    {
        bActionStart = true;
    }

    private void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
    {
        iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.linear));
    }

    private void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
    {
        iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeOutSine, "oncomplete", v_fName, "oncompletetarget", v_fTarget));
    }

    private void ShowCleanFx()
    {
        GameObject go = Instantiate(endEff) as GameObject;
        go.transform.parent = endEff.transform.parent;
        go.SetActive(true);
        go.transform.position = endEff.transform.position;
    }
}

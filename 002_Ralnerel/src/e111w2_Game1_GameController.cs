/*
 * Runs a rub-to-paint game: touching a MiniGameItem sends it EnableTough true and starts a drag
 * with dragSound and touchEff. Each col piece the touch or drag ray then lands on is deactivated
 * and counted. When all col pieces, plus all col_e pieces if bEyes is set, are cleared,
 * SuccessPaint stops the feedback and SuccessAction notifies endActionItem on a later frame.
 * bActionStart and isDrag hold the input state: a release ends the drag and reopens input unless
 * painting has already finished. An idle countdown, paused during a drag, notifies waitActionItem
 * and shows the guide.
 */
using UnityEngine;
using System.Collections;

public class e111w2_Game1_GameController : MonoBehaviour {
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

    private Vector3 curPos;
    private Vector3 targetScreenPos;
    private Vector3 targetOffset;

    private bool bActionStart;

    private bool isDrag;
    public bool bEyes;
	
	public GameObject touchSound;
	public GameObject dragSound;
	
	public GameObject guide;
	
	private int gameState;
	private int MaxGameNum;
    private int cCnt;
    private int cCnt_e;
	
	private GameObject target;
    private GameObject colTarget;
	
	private Vector3 hitPoint;
	
	public GameObject endEff;
	
	//==============================
	
	private bool isFailAction;
	
	private Vector3 originPos;
	private Vector3 originScale;
	private Vector3 touchScale;
	
	public GameObject[] col;
    public GameObject[] col_e;

    public GameObject touchEff;

    public float tweenTime = 0.5f;
	public float touchScaleRatio = 1.2f;

    //==============================

    void Start () {
        Init();
    }

    /// <summary>
    /// Swaps each slot idx with slot rand from the int Random.Range, whose upper bound is
    /// exclusive, so for 4 entries rand is 0, 1 or 2; each resulting entry is then logged.
    /// </summary>
    private void ShuffleArray(GameObject[] shuffleArray)
    {
        GameObject[] tempArray = new GameObject[shuffleArray.Length];
        tempArray = shuffleArray;
        for (int idx = 0; idx < tempArray.Length; idx++)
        {
            GameObject go = tempArray[idx];
            int rand = UnityEngine.Random.Range(0, tempArray.Length - 1);
            tempArray[idx] = tempArray[rand];
            tempArray[rand] = go;
        }

        for (int i = 0; i < shuffleArray.Length; i++)
        {
            shuffleArray[i] = tempArray[i];
            Debug.Log(i + " : " + shuffleArray[i]);
        }
    }

    private void Init()
    {
        limitTime = waitDelayTime;

        if (startActionItem != null)
        {
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
        gameState = 0;
        MaxGameNum = 6;

        PainterInit();
    }

    private void PainterInit()
    {
    }

    /// <summary>
    /// Opens input and shows the guide; Update ignores every touch until this has run.
    /// </summary>
    private void ActionStart()
    {
        bActionStart = true;
        guide.SetActive(true);
    }

    // Update is called once per frame

    void Update () {
        if (!bActionStart)
        {
            return;
        }

        // Only one branch runs per frame: a new touch, or, while isDrag is set, a drag or a
        // release, each as reported by SHGameBase.
        if (bActionStart && SHGameBase.GetTouch(cam, out ray))
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (Time.timeScale == 0)
                {
                    return;
                }
                // Any raycast hit on a new touch restarts the idle countdown, even one that is not
                // a MiniGameItem.
                limitTime = waitDelayTime;


                // The touched MiniGameItem becomes target, the object that is later sent
                // EnableTough false and hidden once the pieces are cleared.
                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    touchSound.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

                    target = hit.transform.gameObject;
                    guide.SetActive(false);

                    ObjectTouch(target);
                    isDrag = true;
					
					dragSound.SetActive(true);
					
                    touchEff.SetActive(true);
                }

                // An inactive object is no longer hit by raycasts, so each col piece is counted at
                // most once; e.g. with 4 col pieces the fourth hit makes cCnt 4 and hides target.
                for(int i=0; i<col.Length; i++)
                {
                    if (hit.transform.gameObject == col[i])
                    {
                        col[i].SetActive(false);

                        cCnt++;

                        if (cCnt == col.Length)
                        {
                            target.SendMessage("EnableTough", false);
                            target.SetActive(false);
                        }
                    }

                    // col_e is read with the loop index over col, so with bEyes set it needs at
                    // least col.Length entries.
                    if(bEyes && hit.transform.gameObject == col_e[i])
                    {
                        col_e[i].SetActive(false);

                        cCnt_e++;

                        if (cCnt_e == col_e.Length)
                        {
                            target.SendMessage("EnableTough", false);
                            target.SetActive(false);
                        }
                    }

                    // Success needs every piece: with bEyes set, 3 col and 2 col_e pieces, it
                    // fires when cCnt + cCnt_e reaches 5; without bEyes, col_e is not counted.
                    // Closing input here makes Update return early from then on, so the release
                    // branch never reopens it.
                    if(bEyes && cCnt + cCnt_e == col.Length + col_e.Length)
                    {
                        SuccessPaint();
                        bActionStart = false;
                        break;
                    }
                    else if(!bEyes && cCnt == col.Length)
                    {
                        SuccessPaint();
                        bActionStart = false;
                        break;
                    }

                }
            }
        }
        else if (isDrag && SHGameBase.GetDrag(cam, out ray))
        {
            // The ray is rebuilt from SHGameBase.screenPoint and then runs the same piece clearing
            // as a new touch, so dragging across the pieces paints them one by one.
            ray = cam.ScreenPointToRay(SHGameBase.screenPoint);

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    colTarget = hit.transform.gameObject;
                    targetScreenPos = cam.WorldToScreenPoint(colTarget.transform.position);

                    // Reads the mouse position rather than the touch, at the item's depth;
                    // targetOffset is never set here, so it stays zero.
                    Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
                    curPos = cam.ScreenToWorldPoint(pos) + targetOffset;

                    touchEff.transform.position = curPos;
                }
                else
                {
                    colTarget = null;
                }

                for (int i = 0; i < col.Length; i++)
                {
                    if (hit.transform.gameObject == col[i])
                    {
                        col[i].SetActive(false);

                        cCnt++;

                        if (cCnt == col.Length)
                        {
                            target.SendMessage("EnableTough", false);
                            target.SetActive(false);
                        }
                    }

                    if (bEyes && hit.transform.gameObject == col_e[i])
                    {
                        col_e[i].SetActive(false);

                        cCnt_e++;

                        if (cCnt_e == col_e.Length)
                        {
                            target.SendMessage("EnableTough", false);
                            target.SetActive(false);
                        }
                    }

                    if (bEyes && cCnt + cCnt_e == col.Length + col_e.Length)
                    {
                        SuccessPaint();
                        bActionStart = false;
                        break;
                    }
                    else if (!bEyes && cCnt == col.Length)
                    {
                        SuccessPaint();
                        bActionStart = false;
                        break;
                    }

                }
            }
        }
        else if (isDrag && SHGameBase.GetTouchRelease(cam, out ray))
        {
            // Releasing over a MiniGameItem sends EnableTough false to target; in every case the
            // drag ends, sound and effect stop, the idle countdown restarts and input stays open.
            if(Physics.Raycast(ray, out hit))
            {
                if(hit.transform.gameObject.tag == "MiniGameItem")
                {
                    target.SendMessage("EnableTough", false);
                }
            }
            isDrag = false;
            limitTime = waitDelayTime;
			
			dragSound.SetActive(false);
			
            touchEff.SetActive(false);

            bActionStart = true;

            
        }



        // The idle countdown pauses during a drag; when it drops below zero it restarts from
        // waitDelayTime, and only if waitActionItem is set is it notified and the guide shown.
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

    /// <summary>
    /// Notifies endActionItem after a zero-second yield without reading gameState, so the first
    /// successful paint ends the game.
    /// </summary>
    private IEnumerator CheckEndGame()
    {
        yield return new WaitForSeconds(0f);

        endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    private void ObjectTouch(GameObject obj)
    {
        // Tells the touched item EnableTough true; the clearing and release code later send false
        // to target.
        obj.SendMessage("EnableTough", true);
    }

    //===================================

    private void SuccessAction()
    {
        gameState++;
        StartCheckEndGame();
    }

    private void FailAction()
    {
        ITweenMoveTo(target, originPos, tweenTime, 0, "TouchEnd", gameObject);

        failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Linear move with no completion callback.
    /// </summary>
    private void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
    {
        iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.linear));
    }

    /// <summary>
    /// easeOutSine move that calls v_fName on v_fTarget when the tween completes.
    /// </summary>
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

    /// <summary>
    /// Stops the drag sound and touch effect before counting the success; isDrag is left set.
    /// </summary>
    private void SuccessPaint()
    {
        Debug.Log("obj paint success!!");

        dragSound.SetActive(false);
        touchEff.SetActive(false);

        SuccessAction();
    }
}

/*
 * Drives a touch-and-drag painting minigame. While started, each frame it reads touch, drag and
 * release through SHGameBase and raycasts them; on a "MiniGameItem" hit it messages that object to
 * start or stop accepting paint. An idle timer fires waitActionItem whenever no drag lasts
 * waitDelayTime seconds. Other objects reach it by message name: ActionStart opens input and shows
 * the guide, ActionStop closes it, and SuccessPaint advances gameState and, after a zero-second
 * wait, starts endActionItem.
 */
using UnityEngine;
using System.Collections;

public class e111_w3_GameController : MonoBehaviour
{
	public Camera cam ;
    Ray ray;
    RaycastHit hit;

    public GameObject startActionItem;
    public GameObject endActionItem;
    public GameObject successActionItem;
    public GameObject failActionItem;
    public GameObject waitActionItem;
    public float waitDelayTime;
    /// <summary>
    /// Idle countdown in seconds; it is reset to waitDelayTime on every touch and release and after
    /// each wait prompt.
    /// </summary>
    private float limitTime;

    private Vector3 curPos;
    private Vector3 targetScreenPos;
    private Vector3 targetOffset;
    private bool bActionStart;
    private bool isDrag;
    public bool bEyes;
    public float tweenTime = 0.5f;
    public float touchScaleRatio = 1.2f;
    public GameObject touchSound;
    public GameObject dragSound;
    public GameObject guide;
		
    int gameState;
    int MaxGameNum;

    int cCnt;
    int cCnt_e;

    /// <summary>
    /// Object grabbed at the last touch start; the release branch and FailAction act on it.
    /// </summary>
    GameObject target;
    GameObject colTarget;

    Vector3 hitPoint;

    public GameObject endEff;
    bool isFailAction;

    /// <summary>
    /// World position of target at the moment it was touched, so FailAction can tween it back
    /// there.
    /// </summary>
    Vector3 originPos;
    Vector3 originScale;
    Vector3 touchScale;
	

   
		
    // Use this for intialization
    void Start()
    {
        Init();
    }

    //섞기 함수
    private void ShuffleArray(GameObject[] shuffleArray)
    {
        // tempArray is then set to the passed array itself, so the swaps below change the caller's
        // array in place and the second loop only copies each slot onto itself while logging it.
        GameObject[] tempArray = new GameObject[shuffleArray.Length];
        tempArray = shuffleArray;

        for (int k = 0; k < tempArray.Length; k++)
        {
            GameObject swapped = tempArray[k];
            //Pick random element to swap.
            int rnd = Random.Range(0, tempArray.Length - 1);
            // Random.Range with int arguments excludes its upper bound, so rnd runs from 0 to
            // Length-2. With 5 items, index 4 is moved only when k reaches it.
            tempArray[k] = tempArray[rnd];
            tempArray[rnd] = swapped;
        }

        for (int i = 0; i < shuffleArray.Length; i++)
        {
            shuffleArray[i] = tempArray[i];
            Debug.Log(i + " : " + shuffleArray[i]);
        }
    }

    void Init()
    {
        // Start the idle countdown full before the start item runs.
        limitTime = waitDelayTime;
        if (startActionItem != null)
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

		gameState = 0;
		MaxGameNum = 6; // 미니게임 6 states

        PainterInit(); // 그림 페인팅 좌표 등록 함수 호출
    }

    void PainterInit()
    { 

    }

    void ActionStart()
    {
        bActionStart = true;
        guide.SetActive(true);

    }

	void ActionStop()
	{
		bActionStart = false;
	}

	// Update is called once per frame
	void Update ()
    {

		////////////////////////////////////////////////////////////////////////////////// // 미니게임 터치 슬라이드 
	  if (!bActionStart)
	  {
		  return;
	  }
	  if (bActionStart && SHGameBase.GetTouch(cam, out ray))
	   {

		  //Raycast를 발사한다
		  
		   if( Physics.Raycast(ray,out hit) )
		   {


               // A zero timeScale counts as paused: the touch is ignored and the rest of Update,
               // including the idle countdown, is skipped for this frame.
               if (Time.timeScale == 0)
                   return;
               limitTime = waitDelayTime;
			// Only objects tagged MiniGameItem start a drag; ObjectTouch sends EnableTough(true)
			// so the hit object begins painting.
			if( hit.transform.gameObject.tag == "MiniGameItem")
			{

				touchSound.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                target = hit.transform.gameObject;
                originPos = target.transform.position;

                guide.SetActive(false);
                ObjectTouch(target);

                isDrag = true;
                dragSound.SetActive(true);

			}


			}
		   
	   }

        else if (isDrag && SHGameBase.GetDrag(cam, out ray))
        {
            // The drag ray is rebuilt from SHGameBase.screenPoint rather than using the ray
            // GetDrag filled.
            ray = cam.ScreenPointToRay(SHGameBase.screenPoint);
            if (Physics.Raycast(ray, out hit))
            {

                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    colTarget = hit.transform.gameObject;
                    Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
                    // curPos is the cursor projected at targetScreenPos depth and shifted by
                    // targetOffset; colTarget is cleared when the drag leaves every MiniGameItem.
                    curPos = cam.ScreenToWorldPoint(screenPos) + targetOffset;
                }
                else
                {
                    colTarget = null;
                }

            }

        }

        else if (isDrag && SHGameBase.GetTouchRelease(cam, out ray))
        {
            
            
            // Painting on the grabbed target is switched off only when the release point lies over
            // a MiniGameItem, but the drag state ends either way.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    target.SendMessage("EnableTough", false);
                }

            }
            
            isDrag = false;
            limitTime = waitDelayTime;
            dragSound.SetActive(false);
            bActionStart = true;
        }
        // The timer runs only between drags, so holding a drag never triggers the wait prompt.
        // With waitDelayTime 3, three untouched seconds start waitActionItem, and it repeats every
        // three seconds after that.
        if(!isDrag)
            limitTime -= Time.deltaTime;


        if (limitTime < 0)
        {
            limitTime = waitDelayTime; // 터치가 홀드x 이면 다시 초기화하자
            if (waitActionItem != null)
            {
                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            }
        }
    }



	void StartCheckEndGame()
	{
		StartCoroutine("CheckEndGame");
	}

	IEnumerator CheckEndGame()
	{
		// A zero-second wait still defers the end action to a later frame, after the success
		// handling has returned.
		yield return new WaitForSeconds (0);
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

    void ObjectTouch(GameObject obj)
    {
		obj.SendMessage("EnableTough",true);
    }

	void SuccessAction()
	{
        gameState++;
		StartCheckEndGame ();
	}
	
	void FailAction()
	{
        // Tweens target back to where it was touched with easeOutSine, then calls TouchEnd on this
        // object.
        ITweenMoveTo(target, originPos, tweenTime, 0f, "TouchEnd", this.gameObject);
		failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

    void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
	{
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.linear));
	}

    void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
        iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeOutSine, "oncomplete", v_fName, "oncompletetarget", v_fTarget));
	}

    void ShowCleanFx()
    {
        // Clones endEff and gives the copy the same parent and position, activated.
        GameObject effect = Instantiate(endEff) as GameObject;
        effect.transform.parent = endEff.transform.parent;
        effect.SetActive(true);
        effect.transform.position = endEff.transform.position;
    }

	void SuccessPaint()
	{
		Debug.Log("obj paint success!!");

        // Stops the drag sound before advancing gameState and queuing the end action.
        dragSound.SetActive(false);
        
		SuccessAction();
	}


}

/*
 * Runs a touch-and-drag minigame where the player wipes over hit zones. Each zone in col, and in
 * col_e when bEyes is set, that a touch or drag ray hits is hidden and counted. When all are
 * counted, it reports success and stops input. A "MiniGameItem" hit picks the target whose
 * painting EnableTough messages switch on and off, a "UFO" hit starts the fail action, and a touch
 * effect follows the drag. Camera methods tween moveCam to preset points and activate a matching
 * scene on arrival.
 */
using UnityEngine;
using System.Collections;

public class e111w2_Game2_GameController : MonoBehaviour
{
	public Camera cam ;

    Ray ray;
    Ray ray2;
    RaycastHit hit;
    RaycastHit hit2;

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
    public float tweenTime = 0.5f;
    public float touchScaleRatio = 1.2f;
    public GameObject touchSound;
    public GameObject dragSound;
    public GameObject guide;
		
    int gameState;
    int MaxGameNum;
		
	/// <summary>
	/// Zones cleared so far. Each zone is hidden when counted and raycasts skip inactive objects,
	/// so each zone adds at most one.
	/// </summary>
	int cCnt;
	int cCnt_e;

    GameObject target;
    GameObject colTarget;
    Vector3 hitPoint;

    public GameObject endEff;
    bool isFailAction;

    Vector3 originPos;
    Vector3 originScale;
    Vector3 touchScale;
	
	/// <summary>
	/// Hit zones to clear. col_e is read at the same index as col whenever bEyes is set, so it then
	/// needs at least col.Length entries.
	/// </summary>
	public GameObject[] col;
	public GameObject[] col_e;

    public GameObject touchEff;
    /// <summary>
    /// World-space offset added to the drag point before placing touchEff; with the defaults the
    /// effect sits 0.75 along x and 0.55 along y from the touch.
    /// </summary>
    public float curX = 0.75f;
    public float curY = 0.55f;
    public float curZ = 0f;

    public GameObject moveCam;

	/// <summary>
	/// Index of the camera stop last started; MoveNext reads it to choose which camScene entry to
	/// show.
	/// </summary>
	private int camNum = 10;
	public GameObject[] camPos;
	public float camOriginTime = 0.2f;
	public float camZoomTime = 0.5f;

    public GameObject[] camScene;
		
    // Use this for intialization
    void Start()
    {
        Init();
    }

    //섞기 함수
    private void ShuffleArray(GameObject[] shuffleArray)
    {
        // tempArray is then set to the passed array itself, so the swaps act on the caller's array
        // in place and the second loop only rewrites and logs each slot.
        GameObject[] tempArray = new GameObject[shuffleArray.Length];
        tempArray = shuffleArray;

        for (int k = 0; k < tempArray.Length; k++)
        {
            GameObject temp = tempArray[k];
            //Pick random element to swap.
            int rnd = Random.Range(0, tempArray.Length - 1);
            // The int overload of Random.Range excludes its upper bound, so rnd never picks the
            // last index.
            tempArray[k] = tempArray[rnd];
            tempArray[rnd] = temp;
        }

        for (int i = 0; i < shuffleArray.Length; i++)
        {
            shuffleArray[i] = tempArray[i];
            Debug.Log(i + " : " + shuffleArray[i]);
        }
    }

    void Init()
    {
        limitTime = waitDelayTime;
		if(startActionItem != null)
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
		
	// Update is called once per frame
	void Update ()
    {
        //현재 시작된 상태가 아니면 갱신 중지
        if(!bActionStart)
            return;
		////////////////////////////////////////////////////////////////////////////////// // 미니게임 터치 슬라이드 
	  
        //키 하나를 누르면
	   if(bActionStart && SHGameBase.GetTouch(cam,out ray))
	   {


            // The touch ray is rebuilt from SHGameBase.screenPoint before raycasting.
            ray = cam.ScreenPointToRay(SHGameBase.screenPoint);
		  //Raycast를 발사한다
		   if( Physics.Raycast(ray,out hit) )
		   {
               // A zero timeScale counts as paused: the touch is ignored and the rest of Update,
               // including the idle countdown, is skipped.
               if (Time.timeScale == 0)
                   return;
               limitTime = waitDelayTime;
               if (hit.transform.gameObject.tag == "MiniGameItem")
               {
                   touchSound.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                   target = hit.transform.gameObject;
                   originPos = target.transform.position;
                   guide.SetActive(false);
                   ObjectTouch(target);

                   isDrag = true;
                   dragSound.SetActive(true);
                   // Records the target's screen depth and the world gap between its position and
                   // the cursor projected at that depth.
                   targetScreenPos = cam.WorldToScreenPoint(hit.transform.gameObject.transform.position);
                   targetOffset = hit.transform.gameObject.transform.position - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
               }
               //만약에 대상이 내 몸에 접촉하면 실패 처리
                if(hit.transform.gameObject.tag == "UFO")
                {
                    // A UFO hit starts the fail action but neither ends the drag nor stops input.
                    failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                }
                // The zone check runs on every touch hit, not only MiniGameItem ones, so tapping
                // straight onto a zone clears it.
                for (int i = 0; i < col.Length; i++)
                {
                    if (hit.transform.gameObject == col[i])
                    {
                        col[i].SetActive(false);
                        cCnt++;
                        // Clearing the last col zone messages and hides target, so an item must
                        // have been grabbed by an earlier touch.
                        if (cCnt == col.Length)
                        {
							target.SendMessage("EnableTough",false);
                            target.SetActive(false);
                        }
                    }

                    // 칸칸 눈화장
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

                    // Success needs every zone in both arrays when bEyes is set, otherwise only
                    // col. With 5 col and 3 col_e zones, the 8th hit calls SuccessPaint and sets
                    // bActionStart false, so Update returns early until ActionStart is received
                    // again.
                    if (bEyes && (cCnt + cCnt_e) == (col.Length + col_e.Length))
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
        else if (isDrag && SHGameBase.GetDrag(cam, out ray))
        {
            ray = cam.ScreenPointToRay(SHGameBase.screenPoint);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    colTarget = hit.transform.gameObject;
					
                    // The drag point is projected into the world at colTarget's screen depth, so
                    // the effect sits at the item's distance from the camera, then shifted by
                    // curX, curY and curZ.
                    curPos = cam.ScreenToWorldPoint(new Vector3(SHGameBase.screenPoint.x, SHGameBase.screenPoint.y, cam.WorldToScreenPoint(colTarget.transform.position).z));
					
					curPos.x += curX;
                    curPos.y += curY;
                    curPos.z += curZ;
                    touchEff.transform.position = curPos;
					touchEff.SetActive(true);

                }
                else
                {
                    colTarget = null;
                }

                // Same zone clearing as on touch, so dragging across zones clears them one after
                // another.
                for (int i = 0; i < col.Length; i++)
                {
                    if (hit.transform.gameObject == col[i])
                    {
                        col[i].SetActive(false);
                        cCnt++;
                        if (cCnt == col.Length)
                        {
							target.SendMessage("EnableTough",false);
                            target.SetActive(false);
                        }
                    }

                    // 칸칸 눈화장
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

                    if (bEyes && (cCnt + cCnt_e) == (col.Length + col_e.Length))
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


             // Painting on the grabbed target is switched off only when the release lands on a
             // MiniGameItem, but the drag ends either way.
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
             // Hides the touch effect and restarts the idle countdown with the drag over.
             touchEff.SetActive(false);
             bActionStart = true;
         }
        // The timer runs only between drags. With waitDelayTime 4, four untouched seconds start
        // waitActionItem and show the guide, and this repeats every four seconds.
        if(!isDrag)
            limitTime -= Time.deltaTime;


        if (limitTime < 0)
        {
            limitTime = waitDelayTime; // 터치가 홀드x 이면 다시 초기화하자
            if (waitActionItem != null)
            {
                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                // The guide is shown again only when a wait item is set.
                guide.SetActive(true);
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
		// handling returns.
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
        // Tweens the target back to originPos, where it was when touched.
        ITweenMoveTo(target, originPos, tweenTime, 0f, "TouchEnd", this.gameObject);
		// The fail item starts at once, without waiting for the tween to finish.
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
        GameObject fx = Instantiate(endEff) as GameObject;
        fx.transform.parent = endEff.transform.parent;
        fx.SetActive(true);
        fx.transform.position = endEff.transform.position;
    }

	void SuccessPaint()
	{
		Debug.Log("obj paint success!!");

        // Sound and effect are stopped here because bActionStart turns false right after success,
        // so Update never reaches the release branch that would hide them.
        dragSound.SetActive(false);
        touchEff.SetActive(false);
        
		SuccessAction();
	}

	void MoveCamOrigin()
	{
		// Returns to the first stop over camOriginTime with no callback, so no scene is activated.
		camNum = 0;
		iTween.MoveTo(moveCam, iTween.Hash("position", camPos[0].transform.position, "time", camOriginTime, "easeType", iTween.EaseType.linear));
	}
	void MoveCamEyes()
	{
		camNum = 1;
		// Each zoom stop sets camNum before tweening so the oncomplete MoveNext shows the camScene
		// entry with the same index; camPos needs at least four entries and camScene entries 1 to
		// 3.
		iTween.MoveTo(moveCam, iTween.Hash("position", camPos[1].transform.position, "time", camZoomTime, "easeType", iTween.EaseType.linear,
												 "oncomplete","MoveNext","oncompletetarget",this.gameObject));
	}

	void MoveCamMouth()
	{
		camNum = 2;
		iTween.MoveTo(moveCam, iTween.Hash("position", camPos[2].transform.position, "time", camZoomTime, "easeType", iTween.EaseType.linear,
												 "oncomplete","MoveNext","oncompletetarget",this.gameObject));
	}        

    void MoveCamNose()
    {
		camNum = 3;
        iTween.MoveTo(moveCam, iTween.Hash("position", camPos[3].transform.position, "time", camZoomTime, "easeType", iTween.EaseType.linear, 
                                                 "oncomplete","MoveNext","oncompletetarget",this.gameObject));
    }

	void MoveNext()
	{
		// Shows the scene for the camNum set by the most recently started move, which is the stop
		// reached when moves do not overlap.
		camScene[camNum].SetActive(true);
	}
}

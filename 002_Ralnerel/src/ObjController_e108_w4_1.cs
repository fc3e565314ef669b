/*
 * Drives a vase-decorating minigame: the player taps a vase, the camera pans and zooms to it, and
 * the player then drags stickers from sliding UI panels onto it. Progress is chained through
 * iTween oncomplete callbacks and Update flags. SelectedVase starts the vase and camera tweens,
 * OnCompleteZoomInCamera lets Update shrink the orthographic size, and panel tweens end in
 * OnCompleteEnalbePanel, which turns on one drag mode. The drag handlers then score drops made on
 * objects tagged TargetPoint. Filling every deco slot of a vase zooms everything back out and
 * reports to the GameController, with selectVaseIndex and selectSticker shared across all these
 * steps.
 */
using UnityEngine;
using System.Collections;

public class ObjController_e108_w4_1 : MonoBehaviour {

    public Camera GameCamera;
    public GameController_e108_w4_game1 GameController;

    public GameObject[] UIPanels;
    public GameObject[] targetObjects;
    public GameObject[] effectWaits;

    public GameObject[] targetEFGs;
    public GameObject[] stickerEFGs;
    public GameObject[] stickerDecos;

    public GameObject handTouchDrag;

    public AudioSource sndWaitTouch;
    public AudioSource sndSuccess;
    public AudioSource sndFail;
    public AudioSource sndFailBk;

    public bool ActiveTouchVase = false;
    public bool ActiveTouchEFG = false;
    public bool ActiveTouchDeco = false;

    public int DECO_MAX = 3;

    /// <summary>
    /// One flag per target vase; it stays true until all of that vase's deco slots are filled, and
    /// ActiveStartVase only offers vases still marked true.
    /// </summary>
    private bool[] isEnableObject;
    /// <summary>
    /// Slot objects per vase, found by child name in Start; the matching isDecoEnable entry is true
    /// while that slot is still free to receive a deco sticker.
    /// </summary>
    private GameObject[,] decoObjects;
    private bool[,] isDecoEnable;

    /// <summary>
    /// Start position of the camera's grandparent transform, which is what the camera tweens move;
    /// zooming out returns it here.
    /// </summary>
    Vector3 posCameraOrg = Vector3.zero;

    public int selectVaseIndex;

    /// <summary>
    /// hit holds the object pressed at drag start and stays the dragged object for the whole drag;
    /// hit2 holds what lies under the pointer during and at the end of the drag.
    /// </summary>
    RaycastHit hit, hit2;
    private bool isMove = false;
    private Vector3 lastMousePosition = Vector3.zero;
	private Vector3 currentMousePosition = Vector3.zero;
    private Vector3 posOrgSticker = Vector3.zero;
    /// <summary>
    /// Index into stickerEFGs or stickerDecos of the sticker being dragged, or -1 when the last
    /// press hit no sticker.
    /// </summary>
    private int selectSticker;

	Vector3 scaleOrg_Vase = Vector3.zero;
    /// <summary>
    /// Vase scale recorded when the zoom-in tween ends; the hover pulse grows from it and returns
    /// to it.
    /// </summary>
    Vector3 scaleOrg_Vase_Zoom = Vector3.zero;
    public float scaleRate_Vase = 1.2f;
    public float scaleRate_Vase_Zoom = 1.1f;
    public float MoveZ_Vase_Zoom = 0.2f;
    public float scaleMovingTime_Vase = 0.2f; 
	/// <summary>
	/// True while no hover pulse runs, so ActiveScaleTargetPoint starts or stops the pulse only
	/// once per change.
	/// </summary>
	bool isScaleStart = true;

	public float cameraSize = 0.4f;
    public float cameraMoveGap_X = 0.4f;
    public float panleMoveSize_X = 0.2f;
    /// <summary>
    /// Direction of the orthographic size change done in Update, set by OnCompleteZoomInCamera;
    /// isZoomInOrthographicSize is true while that change is running.
    /// </summary>
    bool isZoomInCamera = true;
    bool isZoomInOrthographicSize = false;

    public float zoominTimeGap = 0.1f;
    public float zoomInOrthographicSize = 0.4f;
    public float zoomOutOrthographicSize = 0.5f;
    /// <summary>
    /// Divisor of the per-frame size step: the size changes by 1/timeGap per second, so with 10,
    /// going from 0.5 to 0.4 takes about one second.
    /// </summary>
    public float timeGap = 10; 
    private float zoominTime = 0;

    public int ZoomInCount = 0;
    private int zoominCount = 1;

    /// <summary>
    /// Shown and hidden panel positions, rebuilt at the end of the first zoom-in for each vase;
    /// ShowPanel reads them, so it needs that zoom to have finished.
    /// </summary>
    public Vector3[] posUIPanelsMove;
    public Vector3[] posUiPanelsOrg;

    private bool isFirstZoomIn = true;

    // Use this for initialization
	void Start () {

		ActiveTouchVase = ActiveTouchEFG = ActiveTouchDeco = false;
        isMove = false;

        // Every vase starts playable and every slot free; each vase must have children named
        // deco_1 up to deco_DECO_MAX, e.g. deco_1, deco_2 and deco_3 with DECO_MAX 3.
        isEnableObject = new bool[targetObjects.Length];        
        decoObjects = new GameObject[targetObjects.Length, DECO_MAX];
        isDecoEnable = new bool[targetObjects.Length, DECO_MAX];
        for(int i=0; i<targetObjects.Length; i++)
        {
            isEnableObject[i] = true;
            for(int j=0; j<DECO_MAX; j++)
            {
                decoObjects[i, j] = targetObjects[i].transform.FindChild("deco_" + (j + 1)).gameObject;
                isDecoEnable[i, j] = true;
                Debug.Log("decoObject[" + i + "," + j + "]=deco_" + (j + 1));
            }
        }


        // Only the first vase's scale is kept, and ZoomVase uses it for every vase, so all vases
        // are expected to share one base scale.
        posCameraOrg = GameCamera.transform.parent.parent.position;
        scaleOrg_Vase = targetObjects[0].transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {

        // Runs every frame but only changes the camera while a size change is pending.
        CheckZoominCameraSize(isZoomInCamera);

		if(ActiveTouchVase)
        {
            OnTouchVase();            
        }

        // Both drag modes share OnTouchEFG and MoveObjectEFG; the flag picks whether stickerEFGs
        // or stickerDecos are matched and which drop handler runs.
        if(ActiveTouchEFG)
        {
            OnTouchEFG(true);
            MoveObjectEFG(true);
        }

        if(ActiveTouchDeco)
        {
            OnTouchEFG(false);
            MoveObjectEFG(false);
        }		
	}

    private void OnTouchVase()
    {        
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = GameCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (Time.timeScale == 0)
                    return;

                // Only a press on a TargetPoint that is one of targetObjects selects a vase; vase
                // touch is switched off first so further taps are ignored.
                if (hit.transform.gameObject.CompareTag("TargetPoint"))
                {
                    GameController.DeActiveEffHand_Touch();
                    ActiveTouchVase = false;

                    for(int i=0; i<targetObjects.Length; i++)
                    {
                        if(hit.transform.gameObject == targetObjects[i])
                        {
                            SelectedVase(i);
                        }
                    }                    
                }
                else
                {

                }
            }
        }        
    }

    private void OnTouchEFG(bool isEFG)
	{
		// A new press is only read when no drag is running, so one sticker is dragged at a time.
		if(!isMove && Input.GetMouseButtonDown(0))
        {
            Ray ray = GameCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (Time.timeScale == 0)
                    return;

                Debug.Log("CheckTouchInput :: Ray hit object=" + hit.transform.gameObject +" isEFG="+isEFG);
                if (hit.transform.gameObject.CompareTag("CollisionBox"))
				{
                    if(isEFG) {

                        for (int i = 0; i < stickerEFGs.Length; i++)
                        {
                            if (hit.transform.gameObject == stickerEFGs[i]) 
                            {
                                Debug.Log("SelectEFG :: ~~~~~~~~~~~~~~~~~~~~~index=" + i);
                                GameController.ResetWaitTime();
                                GameController.sndClick.Play();
                                selectSticker = i;
                                // The start position is kept so a missed or wrong drop can put the
                                // sticker back.
                                posOrgSticker = stickerEFGs[i].transform.position;
                                // The sticker's collider is turned off so the raycasts during and
                                // after the drag pass through it to the vase underneath.
                                stickerEFGs[selectSticker].GetComponent<BoxCollider>().enabled = false;
                                lastMousePosition = Input.mousePosition;
                                currentMousePosition = Input.mousePosition;
                                isMove = true;

                                isScaleStart = true;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < stickerDecos.Length; i++)
                        {
                            if (hit.transform.gameObject == stickerDecos[i])
                            {
                                Debug.Log("SelectDeco :: ~~~~~~~~~~~~~~~~~~~~~index=" + i);
                                GameController.ResetWaitTime();
                                GameController.sndClick.Play();
                                selectSticker = i;
                                posOrgSticker = stickerDecos[i].transform.position;
                                stickerDecos[selectSticker].GetComponent<BoxCollider>().enabled = false;
                                lastMousePosition = Input.mousePosition;
                                currentMousePosition = Input.mousePosition;
                                isMove = true;

                                isScaleStart = true;
                            }
                        }
                    }
                    // A CollisionBox hit that matches no sticker in the active list selects
                    // nothing.
                    if (!isMove) {
                        selectSticker = -1;
                    }
				}
				else
				{
                    selectSticker = -1;
				}				
			}
		}

		// On release the drop is judged by what lies under the pointer: a TargetPoint counts as on
		// the vase, and any other hit or no hit counts as a miss.
		if(isMove && Input.GetMouseButtonUp(0))
		{
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit2))
			{
                if (hit2.transform.gameObject.CompareTag("TargetPoint"))
				{
                    if (isEFG)
                    {
                        IsSelectedEFG(true);
                    }
                    else
                    {
                        IsSelectedDeco(true);
                    }

				}
				else
				{
                    if (isEFG)
                    {
                        IsSelectedEFG(false);
                    }
                    else
                    {
                        IsSelectedDeco(false);
                    }
				}
			}

			else
			{
                if (isEFG)
                {
                    IsSelectedEFG(false);
                }
                else
                {
                    IsSelectedDeco(false);
                }
			}

			// The drag ends and any hover pulse is stopped, whatever the drop result.
			isMove = false;
            ActiveScaleTargetPoint(false);
		}
		
	}

    private void MoveObjectEFG(bool isEFG)
    { 
        if (isMove)
        {            
            // Moves the sticker by the world distance between the last two pointer positions, both
            // projected at the sticker's own screen depth so it stays in its plane; the positions
            // are advanced afterwards, so each frame applies the previous frame's pointer step.
            hit.transform.position += GameCamera.ScreenToWorldPoint(new Vector3(currentMousePosition.x, currentMousePosition.y, GameCamera.WorldToScreenPoint(hit.transform.position).z)) - GameCamera.ScreenToWorldPoint(new Vector3(lastMousePosition.x, lastMousePosition.y, GameCamera.WorldToScreenPoint(hit.transform.position).z));
            lastMousePosition = currentMousePosition;
            currentMousePosition = Input.mousePosition;


            // Pulses the vase while the pointer is over a TargetPoint and stops the pulse
            // otherwise.
            Ray ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray1, out hit2))
            {
                if (hit2.transform.gameObject.CompareTag("TargetPoint"))
                {
                    ActiveScaleTargetPoint(true);
                }
                else
                {
                    ActiveScaleTargetPoint(false);
                }
            }
            else
            {
                ActiveScaleTargetPoint(false);
            }
        }
    }

	private void ActiveScaleTargetPoint(bool isActive)
	{
		if(isActive)
		{
			if(isScaleStart )
			{
				isScaleStart = false;
				Debug.Log("ActiveScaleTargetPoint : Begin~~~~~~~~~~~~");
                // Ping-pongs the vase between its zoomed scale and that scale times
                // scaleRate_Vase_Zoom, e.g. between 1.0 and 1.1 with the default rate, taking
                // scaleMovingTime_Vase seconds each way.
                iTween.ScaleTo(targetObjects[selectVaseIndex], iTween.Hash("scale", new Vector3(scaleOrg_Vase_Zoom.x * scaleRate_Vase_Zoom,
                                                                                                 scaleOrg_Vase_Zoom.y * scaleRate_Vase_Zoom,
                                                                                                 scaleOrg_Vase_Zoom.z * scaleRate_Vase_Zoom),
                                                                                                 "time", scaleMovingTime_Vase,
                                                                                                 "looptype", iTween.LoopType.pingPong));
			}
		}
		else
		{
			if(!isScaleStart)
			{
				isScaleStart = true;
				Debug.Log("ActiveScaleTargetPoint : End End~~~~~~~~~~~~");
                // Replacing the looping tween with a near-instant one returns the vase to its
                // zoomed scale.
                iTween.ScaleTo(targetObjects[selectVaseIndex], iTween.Hash("scale", scaleOrg_Vase_Zoom,
                                                                     "time", 0.01f,
																     "looptype", iTween.LoopType.none));

			}
		}
	}


    private void IsSelectedEFG(bool isTargetPoint)
    { 

        if (isTargetPoint)
        {
            // The sticker index must equal the vase index: glass sticker 2 only counts on vase 2.
            if (selectSticker == selectVaseIndex)
            {
                ActiveTouchEFG = false;
                // The dialog is chosen by offsetting the enum by the sticker index; a success
                // stops EFG dragging, shows this vase's target effect and slides panel 0 out.
                GameController.ActiveDialog(GameController_e108_w4_game1.SCENE_TYPE.SELECT_EF_GLASS_R1 + selectSticker, 0.1f);

                sndSuccess.Play();
                targetEFGs[selectSticker].SetActive(true);

                ShowPanel(false, 0);
            }
            else
            {
                GameController.ActiveDialog(GameController_e108_w4_game1.SCENE_TYPE.SELECT_EF_GLASS + selectSticker, 0.1f);
                sndFail.Play();
            }

            // On both right and wrong drops the sticker returns to its start and becomes touchable
            // again.
            stickerEFGs[selectSticker].transform.position = posOrgSticker;
            stickerEFGs[selectSticker].GetComponent<BoxCollider>().enabled = true;            
        }
        else
        {
            sndFailBk.Play();
            // For an off-target drop, selectSticker is checked because it is -1 when the press hit
            // no sticker.
            if(selectSticker >=0 )
            {
                stickerEFGs[selectSticker].transform.position = posOrgSticker;
                stickerEFGs[selectSticker].GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    private void IsSelectedDeco(bool isTargetPoint)
    { 

        if (isTargetPoint)
        {
            // Deco dragging stays off while the sticker flies to its slot; OnCompleteDeco turns it
            // back on through ActiveDecoPanel.
            ActiveTouchDeco = false;

            int minIndex = 0;
            int minDecoIndex = 0;
            int minDecoDistanceIndex = 0;
            float minDistance = 0;
            float compareDistance = 0;

            // The first pass finds the first free slot; if the loop runs out, the index equals
            // DECO_MAX and the vase has no free slot left.
            for (minDecoDistanceIndex = 0; minDecoDistanceIndex < DECO_MAX; minDecoDistanceIndex++)
            {
                if (isDecoEnable[selectVaseIndex, minDecoDistanceIndex])
                {
                    minIndex = minDecoIndex = minDecoDistanceIndex;                    
                    break;
                }
            }

            if(minDecoDistanceIndex == DECO_MAX)
            {
                Debug.Log("TargetVase Clear:: Not More Deco....................");
                stickerDecos[selectSticker].transform.position = posOrgSticker;
                stickerDecos[selectSticker].GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                // The free slot nearest the drop point wins, with ties keeping the lower index.
                // Example: slot 0 used, slot 1 at 0.5 and slot 2 at 0.2 gives minIndex 2.
                minDistance = Vector3.Distance(hit2.point, decoObjects[selectVaseIndex, minDecoIndex].transform.position);
                for (minDecoDistanceIndex = minDecoIndex + 1; minDecoDistanceIndex < DECO_MAX; minDecoDistanceIndex++)
                {
                    if (isDecoEnable[selectVaseIndex, minDecoDistanceIndex])
                    {
                        compareDistance = Vector3.Distance(hit2.point, decoObjects[selectVaseIndex, minDecoDistanceIndex].transform.position);
                        if (minDistance > compareDistance) {
                            minDistance = Vector3.Distance(hit2.point, decoObjects[selectVaseIndex, minDecoDistanceIndex].transform.position);
                            minIndex = minDecoDistanceIndex;
                        }
                    }
                }

                sndSuccess.Play();

                // The sticker flies to the slot with an overshoot ease, and OnCompleteDeco
                // receives the slot index when it lands.
                iTween.MoveTo(stickerDecos[selectSticker], iTween.Hash("position", decoObjects[selectVaseIndex, minIndex].transform.position,
                                                                       "time", 0.5f,
                                                                       "looptype", iTween.LoopType.none,
                                                                       "easetype", iTween.EaseType.easeOutBack,
                                                                       "oncomplete", "OnCompleteDeco",
                                                                       "oncompleteparams", minIndex,
                                                                       "oncompletetarget", gameObject));
            }
        }
        else
        {
            sndFailBk.Play();
            if (selectSticker >= 0)
            {
                stickerDecos[selectSticker].transform.position = posOrgSticker;
                stickerDecos[selectSticker].GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    private void OnCompleteDeco(int decoIndex)
    {
        // The slot object is told which sticker landed on it; no receiver is required.
        decoObjects[selectVaseIndex, decoIndex].SendMessage("ActiveSelected", selectSticker, SendMessageOptions.DontRequireReceiver);        
        isDecoEnable[selectVaseIndex, decoIndex] = false;

        // The dragged sticker goes back to the panel so it can be used again on another slot.
        stickerDecos[selectSticker].transform.position = posOrgSticker;
        stickerDecos[selectSticker].GetComponent<BoxCollider>().enabled = true;



        // Looks again for a free slot; reaching DECO_MAX means every slot of this vase is filled.
        int minDecoIndex = 0; 
        for (minDecoIndex = 0; minDecoIndex < DECO_MAX; minDecoIndex++)
        {
            if (isDecoEnable[selectVaseIndex, minDecoIndex])
            {
                break;
            }
        }

        if(minDecoIndex == DECO_MAX)
        {
            Debug.Log("GameClear~~~~~~~~~~~~~~~");
            // The vase is done: it is scaled back, removed from play, and panel 1 slides out,
            // whose callback zooms the camera out.
            ZoomVase(false);

            isEnableObject[selectVaseIndex] = false;
            ShowPanel(false, 1);
        }
        else
        {
            // With slots left, deco dragging is re-enabled through the not-first path, leaving the
            // panel in place.
            StartCoroutine(ActiveDecoPanel(0));
        }
    }

    public void ActiveStartVase()
    {
        // Resets the panel counter so the first AcitveStartPanel call for the new vase shows panel
        // 0.
        ZoomInCount = 0;

        // With one success left, the first vase still in play is chosen automatically instead of
        // waiting for a tap.
        if (GameController.SuccessCount == GameController.SUCCESS_MAX - 1)
        {
            int firstEnable = -1;
            for(int i=0; i<isEnableObject.Length; i++)
            {
                if(isEnableObject[i])
                {
                    firstEnable = i;
                    break;
                }
            }

            if (firstEnable >= 0)
            {
                targetObjects[firstEnable].GetComponent<BoxCollider>().enabled = true;
                SelectedVase(firstEnable);               
            }
            else
            {
                Debug.Log("ActiveStartVase :: Vase Index is Null....................");
            }
        }
        else
        {
            if (sndWaitTouch != null)
                sndWaitTouch.Play();

            // Otherwise each vase still in play gets its wait effect and a touchable collider, and
            // finished ones lose both; effectWaits is indexed together with targetObjects and
            // isEnableObject, so all three need the same length.
            for (int i = 0; i < effectWaits.Length; i++)
            {
                if (isEnableObject[i])
                {
                    targetObjects[i].GetComponent<BoxCollider>().enabled = true;
                    effectWaits[i].SetActive(true);
                }
                else
                {
                    effectWaits[i].SetActive(false);
                    targetObjects[i].GetComponent<BoxCollider>().enabled = false;
                }
            }

            ActiveTouchVase = true;
        }
    }

    public void AcitveStartPanel(bool isFirst)
    {
        if (isFirst)            
        {
            // The first call per vase shows panel ZoomInCount % 2, so successive calls alternate
            // between panel 0 and panel 1.
            ShowPanel(true, ZoomInCount % 2);
            ZoomInCount++;
        }
        else
        {
            // Later calls skip the slide and go straight to enabling deco dragging, since panel 1
            // is already shown.
            OnCompleteEnalbePanel(1);
        }
    }

    IEnumerator ActiveDecoPanel(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Clearing the flag makes AcitveStartPanel take its not-first path.
        GameController.isFirstDecoSticker = false;
        AcitveStartPanel(GameController.isFirstDecoSticker);
    }

    private void SelectedVase(int index)
    {
        selectVaseIndex = index;

        // Hides every wait effect and makes the other vases untouchable; the chosen vase keeps its
        // collider for the drop tests.
        for(int i=0; i<effectWaits.Length; i++)
        {
            effectWaits[i].SetActive(false);

            if(i!=index)
            {
                targetObjects[i].GetComponent<BoxCollider>().enabled = false;
            }
        }       
        
        ZoomVase(true);
        ZoomInCamera(index, true);       
    }

    private void ZoomVase(bool isZoomIn)
    {
        if(isZoomIn)
        {
            // The z shift is near instant, while the scale-up runs for 0.5 s and ends in
            // OnCompleteZoomVase, which records the enlarged scale for the hover pulse.
            iTween.MoveTo(targetObjects[selectVaseIndex], iTween.Hash("z", targetObjects[selectVaseIndex].transform.position.z- MoveZ_Vase_Zoom,                                                                     
                                                                      "time", 0.01f,                                                                      
                                                                      "looptype", iTween.LoopType.none));

            iTween.ScaleTo(targetObjects[selectVaseIndex], iTween.Hash("scale", new Vector3(scaleOrg_Vase.x * scaleRate_Vase, 
                                                                                             scaleOrg_Vase.y * scaleRate_Vase,
                                                                                             scaleOrg_Vase.z * scaleRate_Vase),
                                                                        "time", 0.5f,
                                                                        "looptype", iTween.LoopType.none,
                                                                        "oncomplete", "OnCompleteZoomVase",
                                                                        "oncompletetarget", gameObject));


            // The dialog enum is offset by the vase index.
            GameController.ActiveDialog(GameController_e108_w4_game1.SCENE_TYPE.DEFAULT_VASE + selectVaseIndex);
        }
        else
        {
            iTween.ScaleTo(targetObjects[selectVaseIndex], iTween.Hash("scale", scaleOrg_Vase,                                                                 
                                                                 "time", 0.5f,
                                                                 "looptype", iTween.LoopType.none));

            // The z position is restored only after the 0.5 s scale-down; its target is computed
            // from the z at call time, so the zoom-in shift must have finished.
            iTween.MoveTo(targetObjects[selectVaseIndex], iTween.Hash("z", targetObjects[selectVaseIndex].transform.position.z + MoveZ_Vase_Zoom,
                                                                     "time", 0.01f,
                                                                     "delay", 0.5f,
                                                                     "looptype", iTween.LoopType.none));                                    
                                                                      
        }
    }

    private void ShowPanel(bool isActive, int panelIndex){

        Debug.Log("ShowPanel :: isActive=" + isActive +" panelIndex=" +  panelIndex);

        if (isActive)
        {

            // A shown panel ends in OnCompleteEnalbePanel and a hidden one in
            // OnCompleteDisalbePanel, each receiving the panel index.
            iTween.MoveTo(UIPanels[panelIndex], iTween.Hash("position", posUIPanelsMove[panelIndex],
                                                            "time", 0.7f,
                                                            "looptype", iTween.LoopType.none,
                                                            "easetype", iTween.EaseType.easeOutBack,
                                                            "oncomplete", "OnCompleteEnalbePanel",
                                                            "oncompleteparams", panelIndex,
                                                            "oncompletetarget", gameObject));
        }
        else
        {

            iTween.MoveTo(UIPanels[panelIndex], iTween.Hash("position", posUiPanelsOrg[panelIndex],
                                                            "time", 0.7f,
                                                            "looptype", iTween.LoopType.none,
                                                            "easetype", iTween.EaseType.easeOutBack,
														    "oncomplete", "OnCompleteDisalbePanel",
														    "oncompleteparams", panelIndex,
														    "oncompletetarget", gameObject));


        }
    }


    private void OnCompleteEnalbePanel(int panelIndex)
    {
        if (sndWaitTouch != null)
            sndWaitTouch.Play();

        handTouchDrag.SetActive(true);
        // Panel 0 enables glass-sticker dragging and any other index enables deco dragging; each
        // branch sets one mode and clears the other.
        if (panelIndex == 0)
        {
            
            ActiveTouchEFG = true;
            ActiveTouchDeco = false;
        }
        else
        {
            
            ActiveTouchEFG = false;
            ActiveTouchDeco = true;
        }

    }

    private void OnCompleteDisalbePanel(int panelIndex)
    {
        // Only hiding panel 1, which happens when the vase is finished, triggers the camera
        // return; hiding panel 0 does not.
        if (panelIndex == 1)
        {
            ZoomInCamera(0, false);
        }
    }

    private void OnCompleteZoomVase()
    {
        scaleOrg_Vase_Zoom = targetObjects[selectVaseIndex].transform.localScale;
    }


    private void ZoomInCamera(int index, bool isZoomIn)
    {
        if (isZoomIn)
        {
            // Marks the next size zoom-in as the first for this vase, so panel positions are
            // measured once at the zoomed view.
            isFirstZoomIn = true;
            // x is -0.2 + cameraMoveGap_X * index, so with 0.4 vase 0 sits at -0.2, vase 1 at 0.2
            // and vase 2 at 0.6; y drops 0.1 below the start.
            iTween.MoveTo(GameCamera.transform.parent.parent.gameObject, iTween.Hash("x", -0.2f + cameraMoveGap_X * index, "y", posCameraOrg.y - 0.1f,
                                                                                        "time", 0.5f,
                                                                                        "looptype", iTween.LoopType.none,
                                                                                        "easetype", iTween.EaseType.easeOutBack,
                                                                                        "oncomplete", "OnCompleteZoomInCamera",
                                                                                        "oncompleteparams", isZoomIn,
                                                                                        "oncompletetarget", gameObject));
        }
        else
        {
            // Returns to the stored start; both directions end in OnCompleteZoomInCamera with the
            // direction as its parameter.
            iTween.MoveTo(GameCamera.transform.parent.parent.gameObject, iTween.Hash("position", posCameraOrg,                                                                                        
                                                                                        "time", 0.5f,
                                                                                        "looptype", iTween.LoopType.none,
                                                                                        "easetype", iTween.EaseType.easeOutBack,
                                                                                        "oncomplete", "OnCompleteZoomInCamera",
                                                                                        "oncompleteparams", isZoomIn,
                                                                                        "oncompletetarget", gameObject));
        }        
    }

    private void CheckZoominCameraSize(bool isZoomIn)
    {
        if (isZoomInOrthographicSize)
        {
            zoominTime += Time.deltaTime;
            if (isZoomIn)
            {
                if (GameCamera.orthographicSize > zoomInOrthographicSize)
                {
                    // A step of deltaTime/timeGap can overshoot the target, and the else branch
                    // snaps the size to it.
                    GameCamera.orthographicSize -= Time.deltaTime / timeGap;
                }
                else
                {
                    isZoomInOrthographicSize = false;
                    GameCamera.orthographicSize = zoomInOrthographicSize;
                    Debug.Log(" CheckZoominCameraSize time=" + zoominTime);
                    zoominTime = 0;

                    // Panel positions are taken at the zoomed camera because SetPos depends on the
                    // current camera view.
                    if (isFirstZoomIn)
                    {
                        isFirstZoomIn = false;

						posUIPanelsMove = new Vector3[UIPanels.Length];
						posUiPanelsOrg = new Vector3[UIPanels.Length];
                        for (int i = 0; i < UIPanels.Length; i++)
                        {
                            posUiPanelsOrg[i] = UIPanels[i].transform.position;

                            posUIPanelsMove[i] = SetPos(UIPanels[i], panleMoveSize_X);
                        }
                    }

                    // The end of a zoom-in asks the controller for the next question; the end of a
                    // zoom-out below tells it the target is cleared.
                    GameController.AciveQuestion(true);
                }
            }
            else
            {
                if (GameCamera.orthographicSize < zoomOutOrthographicSize)
                {
                    GameCamera.orthographicSize += Time.deltaTime / timeGap;
                }
                else
                {
                    isZoomInOrthographicSize = false;
                    GameCamera.orthographicSize = zoomOutOrthographicSize;
                    Debug.Log(" zoomOutOrthographicSize time=" + zoominTime);
                    zoominTime = 0;

                    GameController.ClearTarget();
                }
            } 
        }
    }

    private void OnCompleteZoomInCamera(bool isZoomIn)
    {
        // Hands the size change over to Update, so the camera move finishes before the size starts
        // to change.
        isZoomInCamera = isZoomIn;
        isZoomInOrthographicSize = true;
    }
    
    private Vector3 SetPos(GameObject obj, float gapX)
    {
        // Keeps the panel's screen y and depth, moves x to the right screen edge, converts back to
        // world space and steps gapX to the left, e.g. 0.2 units inside the edge.
        Vector3 p = GameCamera.WorldToScreenPoint(obj.transform.position);
        p.x = Screen.width;
        p = GameCamera.ScreenToWorldPoint(p);
        p.x -= gapX;
        return p;
    }
}

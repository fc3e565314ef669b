/*
 * Controls a stage where MAX_SHAPE shapes are traced together. Start shows the hand hint after 0.1
 * s and tells the UI camera to start drawing. Each traced shape reports its index through
 * ClearPaint. Once every index is marked, drawing ends, a clear sound plays, every target receives
 * AcitveClearEffect, and 4 s later the Success dialog appears and sets GameEnd. Until then, each
 * 10 s of idle time brings the hand hint back.
 */
using UnityEngine;
using System.Collections;

public class GameController_e203_w3_2 : MonoBehaviour {
    private readonly float NEXT_WAITTIME = 10.0f;
    private const int MAX_SHAPE = 2;

    public GameObject MainCamera;

    public GameObject[] targetShapes;
    public GameObject EffHand;
    public GameObject effectClear;
    
    public AudioSource sndClear;
    public AudioSource sndShapeClear;

    public GameObject[] DialogData;

    private Vector3 handStartPosition = Vector3.zero;
    
    public bool isDrawing = false;
    public int colorIndex = 0;

    private bool isStart_WaitTime = false;

    public SCENE_TYPE sceneType = SCENE_TYPE.Non;
    public SHAPE_TYPE shapeType = SHAPE_TYPE.Non;
    
    public enum SCENE_TYPE {
        Success = 0,
        Wait,
        GameEnd,
        TheEnd,
        Non,
    }
    public enum SHAPE_TYPE {
        Circle = 0,
        Triangle,
        Square,
        Non,
    }
    
    public bool isActvieTouch;
    public float waitTime;
	
    /// <summary>
    /// One flag per shape index, filled by ClearPaint. Indices reported to ClearPaint must lie
    /// below MAX_SHAPE.
    /// </summary>
    bool[] isPaintShapes = new bool[MAX_SHAPE];
    
    void Awake() {
        handStartPosition = EffHand.transform.position;
    }
    
    void Start () {
        isStart_WaitTime = true;
        isActvieTouch = false;
        isDrawing = false;
        // MainCamera has to be found before IsDrawing(true), which sends its message to it.
        MainCamera = GameObject.Find("UI_Camera");
        StartCoroutine(ActiveEffHand(0.1f));
        IsDrawing(true);
    }
        
    void Update () {
        if(sceneType == SCENE_TYPE.GameEnd) {
            isStart_WaitTime = false;
            return;
        }
    }
    
    void FixedUpdate() {
        if(sceneType == SCENE_TYPE.GameEnd) {
            isStart_WaitTime = false;
            return;
        }
        
        if(isStart_WaitTime) {
            waitTime += Time.fixedDeltaTime;
            if(waitTime >= NEXT_WAITTIME) {
                ActiveDialog(SCENE_TYPE.Wait);
                waitTime = 0.0f;
            }
        }
    }
    
    public void ClearPaint(int index) {
		    isPaintShapes[index] = true;
		    int done = 0;
		    // Stops at the first unmarked index, so done reaches MAX_SHAPE only when all indices
		    // are marked. Flags [true, false] leave done at 1 and nothing happens, and a repeated
		    // index only sets its flag again.
		    for(done=0 ; done<MAX_SHAPE ; done++) {
						    if(!isPaintShapes[done]) {
						        break;
						    }
		    }
				if(done == MAX_SHAPE) {
				    IsDrawing(false);
                    sndShapeClear.Play();
				    for(done=0 ; done<MAX_SHAPE ; done++) {
                        // targetShapes needs at least MAX_SHAPE entries. SendMessage reaches
                        // AcitveClearEffect on each shape's components.
                        targetShapes[done].SendMessage("AcitveClearEffect", SendMessageOptions.DontRequireReceiver);
				    }
				    // Success sets sceneType to GameEnd, after which both update methods stop the
				    // idle timer.
				    ActiveDialog(SCENE_TYPE.Success, 4.0f);
				}
    }
    
    void ResetWaitTime() {
        waitTime = 0.0f;
    }
    
    /// <summary>
    /// Sends StartDrawing or EndDrawing to MainCamera; a receiver is optional.
    /// </summary>
    void IsDrawing(bool bDraw) {
        isDrawing = bDraw;
        if(isDrawing) {
            MainCamera.SendMessage("StartDrawing", SendMessageOptions.DontRequireReceiver);   // Drawing 시작
        } else {
            MainCamera.SendMessage("EndDrawing", SendMessageOptions.DontRequireReceiver);   // Drawing 종료
        }
    }
    
    IEnumerator ActiveEffHand(float delay) {
        yield return new WaitForSeconds(delay);
        
        print("EffHand Enable");
        EffHand.SetActive(true);
    }
    
    public void SetColor(int color) {
        colorIndex = color;
        print("SetColor : " + colorIndex);
    }
    
    public void DeActiveEffHand() {
        if(EffHand.activeSelf) {
            print("EffHand Disable");
            EffHand.transform.position = handStartPosition;
            EffHand.SetActive(false);
        }
    }
    
    IEnumerator ActiveClear(float delay) {
        yield return new WaitForSeconds(delay);
        
        effectClear.SetActive(true);
        sndClear.Play();
        
        // Thank you for play! 화면으로 변경
        ActiveDialog(SCENE_TYPE.TheEnd, 1.5f);
    }
    
    /// <summary>
    /// Runs ActiveDialog(type) after delayTime seconds through a coroutine.
    /// </summary>
    void ActiveDialog(SCENE_TYPE type, float delayTime) {
        StartCoroutine(ActiveWaitingDialog(type, delayTime));
    }
    
    IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime) {
        yield return new WaitForSeconds(delayTime);
        
        ActiveDialog(type);
    }
    
    public void ActiveDialog(SCENE_TYPE type) { 
        print("ActiveDialog type=" + type);
        
        isStart_WaitTime = false;
        waitTime = 0.0f;
        
        switch(type) {
            case SCENE_TYPE.Success:
                DialogData[(int)type].SetActive(true);
                sceneType = SCENE_TYPE.GameEnd;
                break;
            // Wait shows no dialog object; it only brings the hand hint back after 0.1 s.
            case SCENE_TYPE.Wait:
                StartCoroutine(ActiveEffHand(0.1f));
                break;
            case SCENE_TYPE.GameEnd:
                sceneType = SCENE_TYPE.GameEnd;
                print("Game End~~~~~~~~~~~~~~~");
                break;
            case SCENE_TYPE.Non:
                break;
        }
        
        isStart_WaitTime = true;
    }
}

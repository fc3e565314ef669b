/*
 * Drives a shape-tracing game in two rounds: a first ("Pritevio") round on a random shape and a
 * second ("Boots") round on a different random shape. Each round shows its selection dialog and
 * then enables three target shapes one after another. CheckSuccess, called as each target is
 * finished, shows a firework and a random success dialog, then either enables the next target or
 * moves on to the next round. The second round ends with the clear effect and a scene-change
 * dialog. FixedUpdate shows the current shape's wait dialog after every 10 s of idle time.
 * DialogData is indexed by SCENE_TYPE value, and targetShapes and effectFireWorks by shape * 3 +
 * step.
 */
using UnityEngine;
using System.Collections;

public class GameController_e203_w2_2 :  MonoBehaviour {
    private readonly float NEXT_WAITTIME = 10.0f;
    
    public GameObject MainCamera;

    public GameObject[] targetShapes;
    public GameObject[] effectFireWorks;
    public GameObject EffHand;
    public GameObject effectClear;
    
    public AudioSource sndClear;

    public GameObject[] DialogData;

    private Vector3 handStartPosition = Vector3.zero;
    
    public bool isShapePritevio = false;
    public bool isShapeBoots = false;
    public bool isActiveItem = false;
    public bool isDrawing = false;
    public int colorIndex = 0;

    private bool isStart_WaitTime = false;

    public SCENE_TYPE sceneType = SCENE_TYPE.Non;
    public SHAPE_TYPE shapeType = SHAPE_TYPE.Non;
    public readonly int MAX_SUCCESS = 3;
    
    /// <summary>
    /// Values double as DialogData indices, and the offset arithmetic elsewhere depends on this
    /// order: shape select dialogs 0–5, Success 6–8, Wait 9–11, fireworks 12–20 grouped by shape,
    /// ChangeScene 21.
    /// </summary>
    public enum SCENE_TYPE {
        SelectCircle_Pritevio = 0,
        SelectTriangle_Pritevio,
        SelectSquire_Pritevio,
        SelectCircle_Boots,
        SelectTriangle_Boots,
        SelectSquire_Boots,
        Success01,
        Success02,
        Success03,
        WaitCirle,
        WaitTriangle,
        WaitSquire,
        FireWorkCircle01,
        FireWorkCircle02,
        FireWorkCircle03,
        FireWorkTriangle01,
        FireWorkTriangle02,
        FireWorkTriangle03,
        FireWorkSquire01,
        FireWorkSquire02,
        FireWorkSquire03,
        ChangeScene,
        GameEnd,
        Non,
    }
    public enum SHAPE_TYPE {
        Circle = 0,
        Triangle,
        Square,
        Non,
    }
    
    private bool[] isSelectedGuideTypes = new bool[(int)SHAPE_TYPE.Non];
    public bool[] isLargeSizeShapes = new bool[(int)SHAPE_TYPE.Non];
    
    public bool isActvieTouch;
    public float waitTime;
    
    private bool isFirstSelected_UIGuide = false;
    
    public int successCount = 0;
    
    
    
    void Awake() {
        // Saved in Awake so DeActiveEffHand can put the hand back where it started after it has
        // been moved.
        handStartPosition = EffHand.transform.position;
    }
    
    void Start () {
        isStart_WaitTime = true;
        isFirstSelected_UIGuide = false;
        isActvieTouch = false;
        isDrawing = false;
        sndClear = GameObject.Find("Snd_ClearScene").GetComponent<AudioSource>();
        // First call always takes the first branch since isShapePritevio starts false, so the first
        // shape is fully random.
        SelectedShape(4.0f);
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
                // WaitCirle plus the shape index picks that shape's wait dialog, e.g. Triangle (1)
                // gives WaitTriangle. shapeType is already set by then, because Start's
                // SelectedShape call assigns it before starting any coroutine.
                ActiveDialog(SCENE_TYPE.WaitCirle + (int)shapeType);
                waitTime = 0.0f;
            }
        }
    }
    
    public void SelectedShape(float delay) {
        if(!isShapePritevio) {
            isShapePritevio = true;
            shapeType = (SHAPE_TYPE)Random.Range(0, (int)SHAPE_TYPE.Non);
            StartCoroutine(AcitveShape(shapeType, true, delay));
        } else {
            if(!isShapeBoots) {
                isShapeBoots = true;
            }
            // Redraws until the shape differs from the previous round's. With three shapes, each
            // try succeeds two times in three.
            bool isNotSelect = false; 
            do {
                SHAPE_TYPE shape = (SHAPE_TYPE)Random.Range(0, (int)SHAPE_TYPE.Non);
                if(shapeType != shape) {
                    isNotSelect = true;
                    shapeType = shape;    
                }    
            } while(!isNotSelect);
            StartCoroutine(AcitveShape(shapeType, false, delay));
        }
    }
    
    IEnumerator AcitveShape(SHAPE_TYPE shape, bool isPritevio, float delay) {
        yield return new WaitForSeconds(delay);
        
        print("GameController :: AcitveShape shape=" + shape + " isPritevio=" + isPritevio);
        
        // The Pritevio and Boots dialog blocks each list shapes in SHAPE_TYPE order, so adding the
        // shape index selects the matching dialog.
        if(isPritevio) {
            // 도라 선택
            StartCoroutine(ActiveDialog(SCENE_TYPE.SelectCircle_Pritevio + (int)shape, 0.1f));
        } else {
            // 부츠 선택
            StartCoroutine(ActiveDialog(SCENE_TYPE.SelectCircle_Boots + (int)shape, 0.1f));
        }
        
        StartCoroutine(ActiveDrawLine(shape, 8.0f));
    }
    
    public void CheckSuccess(int index) {  
        // 정답 화면 보이기
        SCENE_TYPE successType = (SCENE_TYPE)((int)SCENE_TYPE.FireWorkCircle01 + ((int)shapeType * MAX_SUCCESS) + index);
        ActiveDialog(successType);
        StartCoroutine(DisableFireworkEffect(((int)shapeType * MAX_SUCCESS) + index));
        
        // Random.Range with int bounds excludes the upper bound, hence the + 1 so that Success03
        // can be picked.
        int randValue = Random.Range((int)SCENE_TYPE.Success01, (int)SCENE_TYPE.Success03 + 1);
        StartCoroutine(ActiveDialog((SCENE_TYPE)(randValue), 3.5f));
        waitTime = 0.0f;
        
        successCount++;
        // After the first and second successes, the next target of the same shape appears 5.5 s
        // later. The third success wraps the count to 0 and ends the round.
        if(successCount % MAX_SUCCESS > 0) {
            StartCoroutine(ActiveDrawLine(shapeType, 5.5f));
        } else {
            print("CheckSuccess :: Change Shape");
            successCount = 0;
            isDrawing = false;
            // 다음 도형 랜덤 선택
            if(isShapePritevio && !isShapeBoots) {
                print("Scene Boots");
                SelectedShape(4.0f);
            } else if(isShapePritevio && isShapeBoots) {
                print("Scene Clear");
                StartCoroutine(ActiveClear(5.0f));
                ActiveDialog(SCENE_TYPE.GameEnd);
            }
        }
    }
    
    IEnumerator DisableFireworkEffect(int fireworkIndex) {
        yield return new WaitForSeconds(5.0f);
        
        print("DisableFireworkEffect :: fireworkIndex=" + fireworkIndex + " activeSelf=" + effectFireWorks[fireworkIndex].activeSelf);
        if(effectFireWorks[fireworkIndex].activeSelf) {
            effectFireWorks[fireworkIndex].SetActive(false);
        }
    }
    
    IEnumerator ActiveDrawLine(SHAPE_TYPE shape, float delay) {
        yield return new WaitForSeconds(delay);
        
        // successCount is read when the delay ends, not when the coroutine starts, so it selects
        // the target for the step reached by then. The hand hint appears only before the first
        // target of a round.
        if(successCount % MAX_SUCCESS == 0) {
            StartCoroutine(ActiveEffHand(0.1f));
        }
        // E.g. Triangle (1) on its second step (successCount 1) enables targetShapes[4].
        targetShapes[((int)shape * MAX_SUCCESS) + successCount].SetActive(true);
        waitTime = 0.0f;
        isDrawing = true;
        
        // The camera is looked up by name on each call. DontRequireReceiver makes the message a
        // no-op if nothing handles StartDrawing.
        MainCamera = GameObject.Find("Main Camera");
        MainCamera.SendMessage("StartDrawing", true, SendMessageOptions.DontRequireReceiver);   // Drawing 시작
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
        
        // Runs 5 s after the last success, then 1.5 s later shows the ChangeScene dialog, which
        // also sets GameEnd.
        effectClear.SetActive(true);
        sndClear.Play();
        
        // 클리어씬으로 변경
        StartCoroutine(ActiveDialog(SCENE_TYPE.ChangeScene, 1.5f));
    }
    
    /// <summary>
    /// Delayed form of ActiveDialog. Because it is a coroutine, it must be run through
    /// StartCoroutine, while the one-argument overload acts immediately.
    /// </summary>
    IEnumerator ActiveDialog(SCENE_TYPE type, float delayTime) {
        yield return new WaitForSeconds(delayTime);
        
        ActiveDialog(type);
    }
    
    public void ActiveDialog(SCENE_TYPE type) { 
        print("ActiveDialog type=" + type);
        
        // Every dialog pauses and zeroes the idle timer, then restarts it at the end, so the 10 s
        // wait count starts over from each dialog.
        isStart_WaitTime = false;
        waitTime = 0.0f;
        
        switch(type) {
            case SCENE_TYPE.SelectCircle_Pritevio:
            case SCENE_TYPE.SelectTriangle_Pritevio:
            case SCENE_TYPE.SelectSquire_Pritevio:
            case SCENE_TYPE.SelectCircle_Boots:
            case SCENE_TYPE.SelectTriangle_Boots:
            case SCENE_TYPE.SelectSquire_Boots:
                DialogData[(int)type].SetActive(true);
                // Only the selection dialogs and the two ending cases change sceneType; the others
                // just show their object.
                sceneType = type;
                break;
            case SCENE_TYPE.FireWorkCircle01:
            case SCENE_TYPE.FireWorkCircle02:
            case SCENE_TYPE.FireWorkCircle03:
            case SCENE_TYPE.FireWorkTriangle01:
            case SCENE_TYPE.FireWorkTriangle02:
            case SCENE_TYPE.FireWorkTriangle03:
            case SCENE_TYPE.FireWorkSquire01:
            case SCENE_TYPE.FireWorkSquire02:
            case SCENE_TYPE.FireWorkSquire03:
                DialogData[(int)type].SetActive(true);
                break;
            case SCENE_TYPE.Success01:
            case SCENE_TYPE.Success02:
            case SCENE_TYPE.Success03:
                DialogData[(int)type].SetActive(true);
                break;
            case SCENE_TYPE.WaitCirle:
            case SCENE_TYPE.WaitTriangle:
            case SCENE_TYPE.WaitSquire:
                DialogData[(int)type].SetActive(true);
                break;
            case SCENE_TYPE.ChangeScene:
                DialogData[(int) type].SetActive(true);
                sceneType = SCENE_TYPE.GameEnd;
                print("Change Scene~~~~~~~~~~~~~~~");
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

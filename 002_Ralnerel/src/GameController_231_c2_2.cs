/*
 * Chains the intro dialogs from Start01 to Start02 to GameEnd as each one is closed, and the phase
 * becomes TheEnd at the end. Alongside this, once ActiveStartInput switches spawning on,
 * FixedUpdate periodically spawns a star-dust effect on a random free path and tracks it in
 * StarDust. SuccessCount counts the live effects, and EndStarDust frees the slot when an effect is
 * finished. Spawning stops once the phase reaches GameEnd or TheEnd.
 */
using UnityEngine;
using System.Collections;

public class GameController_231_c2_2 : MonoBehaviour
{
    private const float NEXT_WAITTIME = 10f;
    /// <summary>
    /// Cap on star-dust effects alive at once, since SuccessCount rises per spawn and falls in
    /// EndStarDust.
    /// </summary>
    private const int SUCCESS_MAX = 6;
    private const float SCALE_RATE = 1.1f;
    
    /// <summary>
    /// Seconds of fixed time between spawns; Start begins the count at half, so by default the
    /// first spawn comes after 1.5 s.
    /// </summary>
    public float STARDUST_CREATE_TIME = 3f;
    /// <summary>
    /// Lifetime of each star dust: its path tween and its timer both last this long.
    /// </summary>
    public float STARDUST_LIVE_TIME = 5f;
    
    public enum SCENE_TYPE
    {
        Start01, 
        Start02,
        GameEnd, 
        TheEnd,
        Non
    }
    public SCENE_TYPE sceneType = SCENE_TYPE.Non;
    
    public GameObject[] DialogData;
    public Camera GameCamera;
    public GameObject EffHandTouch;
    public AudioSource sndFail;
    public AudioSource sndClick;
    public AudioSource sndTouchActive;
    public GameObject[] starPath;
    public GameObject effectStarDust;
    public GameObject effTouchDust;
    /// <summary>
    /// One slot per starPath entry, reallocated empty by ActiveStartInput; a slot is free when it
    /// is null or holds an inactive object.
    /// </summary>
    public GameObject[] StarDust;
    public Transform TouchFxPoint;
    
    private float waitTime;
    private bool isStart_WaitTime;
    
    private bool isInputUser;
    /// <summary>
    /// Here this counts star dusts currently alive, not correct answers.
    /// </summary>
    private int SuccessCount;
    private bool isActiveStart;
    private RaycastHit hit;
    private RaycastHit hit2;
    private bool isMove;
    
    private bool isActiveStarDust;
    private float stardustTime;
    /// <summary>
    /// Set once the hand hint has been scheduled; it is only ever set to true, so the hint is
    /// scheduled at most once.
    /// </summary>
    private bool isActiveHand;
    
    // Use this for initialization
    void Start () {
        isInputUser = false;
        isActiveStart = true;
        isStart_WaitTime = true;
        SuccessCount = 0;
        isActiveStarDust = false;
        stardustTime = STARDUST_CREATE_TIME/2f;
        
        ActiveDialog(SCENE_TYPE.Start01, 0.1f);
    }
    
    // Update is called once per frame
    void Update()
    {
        if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
            isStart_WaitTime = false;
            return;
        }
        
        switch (sceneType) {
        case SCENE_TYPE.Start01:
            // When the first intro dialog is closed, set the latch and queue the second after 0.1
            // s.
            if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
                isActiveStart = true;
                ActiveDialog(SCENE_TYPE.Start02, 0.1f);
            }
            break;
        case SCENE_TYPE.Start02:
            // Closing the second intro hides the hand hint and ends the scene 1 s later.
            if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
                isActiveStart = true;
                DeActiveEffHand_Touch();
                ActiveDialog(SCENE_TYPE.GameEnd, 1f);
            }
            break;
        }
    }
    
    void FixedUpdate()
    {
        if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
            isStart_WaitTime = false;
            return;
        }
        
        // Spawning runs on the fixed timestep, and only before the end phase.
        AutoSetStarDust();
        
        if (isStart_WaitTime) {
            waitTime += Time.fixedDeltaTime;
            if (waitTime >= NEXT_WAITTIME) {
                waitTime = 0f;
            }
        }
    }
    
    /// <summary>
    /// Turns on spawning and tapping, and clears all star-dust slots by allocating a new array
    /// sized to starPath.
    /// </summary>
    private void ActiveStartInput() {
        Debug.Log("ActiveStartInput~~~~~~~~~~~~");
        
        isActiveStarDust = true;
        isInputUser = true;
        StarDust = new GameObject[starPath.Length];
    }
    
    /// <summary>
    /// Turns spawning and tapping off; existing star dusts are left in place.
    /// </summary>
    private void ActiveEndInput() {
        Debug.Log("ActiveEndInput~~~~~~~~~~~~");
        
        isInputUser = false;
        isActiveStarDust = false;
    }
    
    private void AutoSetStarDust() {
        if (isActiveStarDust) {
            stardustTime += Time.fixedDeltaTime;
            // A spawn needs both free capacity (SuccessCount below SUCCESS_MAX) and the elapsed
            // interval; stardustTime keeps growing meanwhile, so a spawn follows at once when
            // capacity frees.
            if (SuccessCount < SUCCESS_MAX && stardustTime >= STARDUST_CREATE_TIME) {
                int rNum = 0;
                bool isNot = false;
                
                // Draws random path indices until one has a free slot.
                do {
                    rNum = Random.Range(0, starPath.Length);
                    if (StarDust[rNum] == null || (StarDust[rNum] != null && StarDust[rNum].activeSelf == false)) {
                        isNot = true;
                    }
                } while (isNot == false);
                
                StarDust[rNum] =  Instantiate(effectStarDust, effectStarDust.transform.position, Quaternion.identity) as GameObject;
                StarDust[rNum].transform.parent = TouchFxPoint;
                StarDust[rNum].SetActive(true);
                // Moves the effect linearly along the iTweenPath named after the chosen path
                // object, over its whole lifetime.
                iTween.MoveTo(StarDust[rNum], iTween.Hash("path", iTweenPath.GetPath(starPath[rNum].name), "time", STARDUST_LIVE_TIME, "easetype", iTween.EaseType.linear));
                stardustTime = 0f;
                
                StarDust[rNum].GetComponent<EffectStarTimer_231_c2>().StartTimer(rNum, STARDUST_LIVE_TIME);
                
                // The hand hint delay is two thirds of the lifetime, e.g. 5 s gives about 3.33 s.
                ActiveEffHand_Touch_Once(STARDUST_LIVE_TIME/3f*2f);
                sndTouchActive.Play();
                SuccessCount++;
            }
        }
    }
    
    /// <summary>
    /// Only a failed touch has an effect here: the fail sound plays unless it is already playing,
    /// so rapid misses do not restart it.
    /// </summary>
    public void IsSuccess(bool isSuccess) {
        if (isSuccess == false) {
            if (sndFail.isPlaying == false) {
                Debug.Log("IsSuccess :: Fail Touch~~~~~~~~");
                sndFail.Play();
            }
        }
    }
    
    /// <summary>
    /// Frees the slot and lowers the live count, which allows the next spawn.
    /// </summary>
    public void EndStarDust(int index) {
        StarDust[index] = null;
        SuccessCount--;
    }
    
    private void ResetWaitTime() {
        waitTime = 0f;
    }
    
    private void ActiveEffHand_Touch_Once(float delay) {
        if (isActiveHand == false) {
            isActiveHand = true;
            StartCoroutine(ActiveEffHand_Touch(delay));
        }
    }
    
    private IEnumerator ActiveEffHand_Touch(float delay) {
        yield return new WaitForSeconds(delay);
        Debug.Log("EffHandTouch Enable");
        if (EffHandTouch != null) {
            EffHandTouch.SetActive(true);
        }
    }
    
    public void DeActiveEffHand_Touch() {
        if (EffHandTouch != null) {
            if (EffHandTouch.activeSelf) {
                Debug.Log("EffHandTouch Disable");
                EffHandTouch.SetActive(false);
            }
        }
    }
    
    private void ActiveDialog(SCENE_TYPE type, float delayTime) {
        StartCoroutine(ActiveWaitingDialog(type, delayTime));
    }
    
    private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime) {
        yield return new WaitForSeconds(delayTime);
        ActiveDialog(type);
    }
    
    /// <summary>
    /// Shows the dialog for type; GameEnd stores TheEnd as the phase, which stops Update,
    /// FixedUpdate and spawning.
    /// </summary>
    public void ActiveDialog(SCENE_TYPE type)
    {
        Debug.Log("ActiveDialog type=" + type);
        
        isStart_WaitTime = false;
        waitTime = 0f;
        
        switch (type) {
            
        case SCENE_TYPE.Start01:
            DialogData[(int)type].SetActive(true);
            isActiveStart = false;
            sceneType = type;
            break;
        case SCENE_TYPE.Start02:
            DialogData[(int)type].SetActive(true);
            isActiveStart = false;
            sceneType = type;
            break;
        case SCENE_TYPE.GameEnd:
            sceneType = SCENE_TYPE.TheEnd;
            DialogData[(int)type].SetActive(true);
            break;
        case SCENE_TYPE.TheEnd:
            Debug.Log("Game End~~~~~~~~~~~~~~~");
            break;
        case SCENE_TYPE.Non:
            break;
        }
        
        isStart_WaitTime = true;
    }
}

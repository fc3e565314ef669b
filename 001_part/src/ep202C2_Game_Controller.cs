/*
 * Runs a three-round hippo sorting game as a state machine that Update steps each frame. eStart
 * shuffles the hippos into three slots and moves to eQuestion, which shows the current question
 * scene once and then idles in eNothing until Set_eTouchListner switches on dragging. While
 * listening, a hippo can be dragged and dropped. The right hippo in the drop zone leaves with its
 * stage, advances questionNumber and, a second later, isEnding picks the next question or the
 * final dialog. A wrong drop shows selectFail and sends the hippo back.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ep202C2_Game_Controller : MonoBehaviour
{
    private ep202C1GameSTATE gameSTATE;
    private RaycastHit hit;
    private GameObject hitGameObject;
    private Ray ray;
    private GameObject nowSelectObject;
    private String[] goodAnsure;
    private Vector3 scaleVector;
    /// <summary>
    /// Counts correct answers so far and indexes goodAnsure, question_Scene and stage, so each of
    /// those needs at least three entries.
    /// </summary>
    private int questionNumber;
    private Vector3 targetScreenPos;
    private Vector3 targetOffset;
    private bool onMouseDrag;
    public GameObject[] hippo;
    public GameObject[] stage;
    public GameObject[] question_Scene;
    public GameObject success_Step1_Dialog;
    /// <summary>
    /// Pool of free slots that Random_Hippo_Position empties as it places the hippos.
    /// </summary>
    public UnityScript.Lang.Array hippo_Position;
    public Camera targetCamera;
    public GameObject stage_Center_Position;
    public GameObject stage_Right_Position;
    public GameObject selectFail;
    public GameObject effect01;
    public GameObject successSound;
    public AudioClip move_SE;
    public GUIText debug_Text;
    public ep202C2_Game_Controller() : base()
    {
        gameSTATE = ep202C1GameSTATE.eStart;
        goodAnsure = new String[3];
        hippo_Position = new UnityScript.Lang.Array();
    }

    public virtual void Start()
    {
    }

    public virtual void Update() => GameState();

    public virtual void GameState()
    {
        switch (gameSTATE)
        {
            case ep202C1GameSTATE.eNothing:
                {
                    return;
                }
            case ep202C1GameSTATE.eStart:
                {
                    // Only one touch is then reported, so the mouse-style input used here sees a
                    // single pointer.
                    Input.multiTouchEnabled = false;
                    questionNumber = 0;
                    goodAnsure[0] = "hippo_Big";
                    goodAnsure[1] = "hippo_medium";
                    goodAnsure[2] = "hippo_Small";
                    // Three slots differ only in x.
                    hippo_Position.Push(new Vector3(0.0f - 4.193f, 0.1f, 0.0f - 15.3f));
                    hippo_Position.Push(new Vector3(0.0f - 2.545f, 0.1f, 0.0f - 15.3f));
                    hippo_Position.Push(new Vector3(0.0f - 0.712f, 0.1f, 0.0f - 15.3f));
                    Random_Hippo_Position();
                    nowSelectObject = null;
                    gameSTATE = ep202C1GameSTATE.eQuestion;
                    break;
                }
            case ep202C1GameSTATE.eQuestion:
                {
                    // Shown once. The state then stays eNothing until Set_eTouchListner is called.
                    question_Scene[questionNumber].SetActive(true);
                    gameSTATE = ep202C1GameSTATE.eNothing;
                    break;
                }
            case ep202C1GameSTATE.eTouchListner:
                {
                    Drag_Listener();
                    break;
                }
            case ep202C1GameSTATE.eSuccessStep1:
                {
                    // Shown once, after isEnding sees all three answers.
                    success_Step1_Dialog.SetActive(true);
                    gameSTATE = ep202C1GameSTATE.eNothing;
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    public virtual void Random_Hippo_Position()
    {
        int j;
        j = 0;
        for (; j < hippo.Length; ++j)
        {
            int index;
            // Integer Range excludes the upper bound, and the chosen slot is removed below, so
            // each hippo gets a distinct slot, like drawing without replacement. This needs no
            // more hippos than slots.
            index = UnityEngine.Random.Range(0, hippo_Position.length);
            hippo[j].gameObject.transform.position = (Vector3)hippo_Position[index];
            // Each hippo records its new slot as the place gotoBackPosition returns it to.
            hippo[j].gameObject.SendMessage("SaveBasePosition");
            hippo_Position.RemoveAt(index);
        }
    }

    public virtual void Set_eNothing() => gameSTATE = ep202C1GameSTATE.eNothing;

    public virtual void Set_eTouchListner() => gameSTATE = ep202C1GameSTATE.eTouchListner;

    public virtual void Touch_Listener()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ray = targetCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100f))
            {
                if (Time.timeScale == 0)
                    return; 
                hitGameObject = hit.transform.gameObject;
                String name;
                name = hitGameObject.name;
                if (name == "hippo_Big")
                {
                    return;
                }
                if (name == "hippo_Medium")
                {
                    return;
                }
                if (name == "hippo_Small")
                {
                    return;
                }
                if (name == "grass_Big")
                {
                    return;
                }
            }
        }
    }

    public virtual void Drag_Listener()
    {
        int i = 0;
        Vector3 worldPos;
        float z;
        Vector3 mousePos;
        Vector3 screenPos;
        Vector3 pos;
        // Any press sets onMouseDrag, even a miss. Movement is still gated on nowSelectObject
        // below.
        if (Input.GetMouseButtonDown(0) && null == nowSelectObject)
        {
            ray = targetCamera.ScreenPointToRay(Input.mousePosition);
            onMouseDrag = true;
            if (Physics.Raycast(ray, out hit, 50f))
                if (hit.transform.gameObject.name == "hippo_Big" ||
                hit.transform.gameObject.name == "hippo_medium" ||
                hit.transform.gameObject.name == "hippo_Small")
                {
                    if (Time.timeScale == 0)
                        return; 
                    nowSelectObject = hit.transform.gameObject;
                    targetScreenPos = targetCamera.WorldToScreenPoint(nowSelectObject.gameObject.transform.position);
                    targetOffset = nowSelectObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
                }
        }
        else
        {
            if (Input.GetMouseButtonUp(0) && nowSelectObject)
            {
                onMouseDrag = false;
                // The drop counts only for the hippo named for this round, inside x −3..−1.2 and z
                // −18.66..−16.22, all bounds inclusive. For example, x −2, z −17 passes, while x
                // −1.0 fails.
                if (nowSelectObject.gameObject.name.ToString() == goodAnsure[questionNumber].ToString()
                    && !(nowSelectObject.gameObject.transform.position.x < -3)
                    && !(nowSelectObject.gameObject.transform.position.x > -1.2f)
                    && !(nowSelectObject.gameObject.transform.position.z > -16.22f)
                    && !(nowSelectObject.gameObject.transform.position.z < -18.66f))
                {
                    iTween.MoveTo(nowSelectObject.gameObject, iTween.Hash(new object[]{
                                                "x",
                                                stage_Center_Position.gameObject.transform.position.x,
                                                "y",
                                                0.25f,
                                                "z",
                                                stage_Center_Position.gameObject.transform.position.z,
                                                "time",
                                                0.5f,
                                                "easetype",
                                                "easeOutSine"
                                            }));
                    // Stage index is read before the increment below.
                    stage[questionNumber].gameObject.SendMessage("SizeDown");
                    Success_Effect();
                    // The post-increment passes stage[questionNumber] for the round just answered,
                    // then bumps the count, so Exit_With_Stage sees the new count.
                    this.Exit_With_Stage(nowSelectObject.gameObject, stage[i = questionNumber++].gameObject);
                    // eNothing blocks further drags until isEnding runs.
                    Set_eNothing();
                    Invoke("isEnding", 1f);
                }
                else
                {
                    selectFail.SetActive(true);
                    nowSelectObject.SendMessage("gotoBackPosition");
                }
                // Cleared on both outcomes so the next press can select again.
                nowSelectObject = null;
            }
        }
        // The rest moves the held hippo to the pointer, projected at its grab depth plus the grab
        // offset.
        if (!nowSelectObject || !onMouseDrag)
            return; 
        mousePos = Input.mousePosition;
        screenPos = new Vector3(mousePos.x, mousePos.y, targetScreenPos.z);
        worldPos = targetCamera.ScreenToWorldPoint(screenPos) + targetOffset;
        nowSelectObject.gameObject.transform.position = worldPos;
        z = worldPos.z;
        pos = nowSelectObject.gameObject.transform.position;
        pos.z = z;
        nowSelectObject.gameObject.transform.position = pos;
    }

    public virtual void Exit_With_Stage(GameObject hippo, GameObject stage)
    {
        Vector3 exitPos;
        exitPos = stage_Right_Position.gameObject.transform.position;
        exitPos.y = 0.2f;
        // Each exit lane is 1.5 further along z. After the first answer, questionNumber is 1, so z
        // = right.z + 1.5, and after the third it is right.z + 4.5.
        exitPos.z = exitPos.z + 1.5f * questionNumber;
        iTween.MoveTo(hippo.gameObject, exitPos, 3f);
        // The stage travels just below the hippo, at y −0.1 against 0.2.
        exitPos.y = 0.0f - 0.1f;
        iTween.MoveTo(stage.gameObject, exitPos, 3f);
        // PlayOneShot plays the clip alongside whatever the AudioSource is already playing.
        audio.PlayOneShot(move_SE);
    }

    public virtual void Success_Effect()
    {
        successSound.SetActive(true);
        // The effect clone is made at a fixed point and removed after 2 seconds.
        GameObject return_new = (GameObject)UnityEngine.Object.Instantiate(effect01, new Vector3(0.0f, 0.0f - 50f, 5f), Quaternion.identity);
        return_new.SetActive(true);
        UnityEngine.Object.Destroy(return_new, 2f);
    }

    public virtual void isEnding()
    {
        // Three correct answers end step one. Otherwise the next question scene is shown.
        if (questionNumber >= 3)
            gameSTATE = ep202C1GameSTATE.eSuccessStep1;
        else
            gameSTATE = ep202C1GameSTATE.eQuestion;
    }

}

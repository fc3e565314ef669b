/*
 * Runs a tap round: Init triggers the start item, and ActionStart, called from elsewhere, enables
 * input and shows the guide. A tap that hits a MiniGameItem disables input, while any other hit
 * triggers the fail item once. An idle timer replays the wait prompt when no tap lands for
 * waitDelayTime seconds. CheckEndGame counts finished rounds and either ends the game or reopens
 * input.
 */
using UnityEngine;
using System.Collections;

public class GameController_003_c1_2 : MonoBehaviour {

    public Camera cam;
    Ray ray;
    RaycastHit hit;

    public GameObject startActionItem, endActionItem, successActionItem, failActionItem;
    public GameObject waitActionItem;
    public float waitDelayTime;

    float limitTime;
    bool bActionStart;

    public GameObject touchSound;
    public GameObject guide;

    int gameState;
    int MaxGameNum;

    GameObject target;
    Vector3 hitPoint;

    public GameObject endEff;

    void Start()
    {
        Init();
    }

    void Init()
    {
        limitTime = waitDelayTime;

        if(startActionItem != null)
        {
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }

        gameState = 0;    
    }

    void ActionStart()
    {
        bActionStart = true;
        guide.SetActive(true);
    }

    bool isFailAction;

    void Update()
    {
        if(bActionStart)
        {
            if(Input.touchCount > 0)
            {
                for(int i=0; i<Input.touchCount; ++i)
                {
                    Touch touch = Input.GetTouch(i);
                    if(touch.phase == TouchPhase.Began)
                    {
                        ray = cam.ScreenPointToRay(touch.position);
                        if(Physics.Raycast(ray, out hit))
                        {
                            if(Time.timeScale == 0)
                                return;

                            // Only a touch whose ray hits a collider resets the idle countdown.
                            limitTime = waitDelayTime;

                            touchSound.SendMessage("ActionStart");

                            if(hit.transform.gameObject.tag == "MiniGameItem")
                            {
                                bActionStart = false;
                                target = hit.transform.gameObject;
                                guide.SetActive(false);
                                ObjectTouch(target);
                            }
                            else
                            {
                                // isFailAction is never cleared in this class, so only the first
                                // miss triggers failActionItem.
                                if(!isFailAction)
                                {
                                    isFailAction = true;
                                    failActionItem.SendMessage("ActionStart");
                                }
                            }

                            if(target != null)
                                Debug.Log("target : " + target.name);
                        }
                    }
                }
            }

            // The countdown only runs while input is enabled. With waitDelayTime 5, the wait item
            // fires and the guide reappears every 5 seconds until a tap lands.
            limitTime -= Time.deltaTime;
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
    }

    void StartCheckEndGame()
    {
        StartCoroutine("CheckEndGame");
    }

    /// <summary>
    /// Input stays off while this runs. The game ends once gameState reaches or passes MaxGameNum,
    /// and otherwise ActionStart reopens input. Each zero-second wait still suspends the coroutine,
    /// pushing the next step to a later frame.
    /// </summary>
    IEnumerator CheckEndGame()
    {
        bActionStart = false;

        gameState += 1;

        yield return new WaitForSeconds(0f);

        if(gameState - MaxGameNum >= 0)
        {
            yield return new WaitForSeconds(0f);
            endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            endEff.SetActive(true);

            yield return new WaitForSeconds(0f);
        }
        else
        {
            yield return new WaitForSeconds(0f);

            ActionStart();
        }
    }

    void ObjectTouch(GameObject obj)
    {

    }
}

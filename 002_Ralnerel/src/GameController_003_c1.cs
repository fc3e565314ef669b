/*
 * Swings a target object to alternate sides when the player taps an item tagged MiniGameItem, and
 * passes taps on CollisionBox objects on to a split or grape-fall receiver. A MiniGameItem hit
 * runs OnEnableShake, which picks a random rotationAngle entry, resets the counters and restarts
 * the TimeCheck coroutine. TimeCheck waits startDelayTime and then calls UpdateMotion every speed
 * seconds. When totalcheckCount runs out, UpdateMotion returns the target to its start pose and
 * clears isShaking, and a later Update stops TimeCheck.
 */
using UnityEngine;
using System.Collections;

public class GameController_003_c1 : MonoBehaviour {
    private bool isAlreadyDone;

    public GameObject obj_Target;
    public Vector3[] rotationAngle;

    private int angleNumber, totalcheckCount;
    public float startDelayTime, delayTime = 2.0f, speed = 0.15f;
    /// <summary>
    /// Start doubles this, so the default 3 becomes 6 steps, one swing to each side per configured
    /// shake.
    /// </summary>
    public int shakeCount = 3;
    private bool bSpeedCheck, bStartAction, bDelayTime = true;

    private int count;

    private bool bActionStart;
    private bool isShaking;

    void OnEnableShake()
    {
        angleNumber = Random.Range(0, rotationAngle.Length);
        Debug.Log("ShakeNumber :: " + angleNumber);

        bStartAction = true;
        bDelayTime = true;
        bSpeedCheck = false;
        count = 0;
        totalcheckCount = shakeCount;

        isAlreadyDone = false;

        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    void OnDisableShake()
    {
        StopCoroutine("TimeCheck");
    }


    void Start()
    {
        if(obj_Target == null)
        {
            obj_Target = this.gameObject;
        }

        shakeCount *= 2;
        totalcheckCount = shakeCount;

        ActionStart();
    }

    void ActionStart()
    {
        bActionStart = true;  
    }

    void ActionStop()
    {
        bActionStart = false;
    }

    public Camera cam;
    Ray ray;
    RaycastHit hit;
    GameObject target;

    public GameObject touchSound;
    public bool isGrape;
    public GameObject grapeMove;
    Vector3 hitPoint;

    // Update is called once per frame
    void Update () {
        // Update notices here that UpdateMotion has used up the step budget and stops TimeCheck;
        // the isAlreadyDone flag makes this happen once per shake.
        if(!isAlreadyDone && totalcheckCount <= 0)
        {
            totalcheckCount = 0;
            isAlreadyDone = true;
            OnDisableShake();
        }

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

                            if(touchSound != null)
                            {
                                touchSound.SendMessage("ActionStart");
                            }

                            if(hit.transform.gameObject.tag == "MiniGameItem")
                            {
                                target = hit.transform.gameObject;
                                hitPoint = touch.position;

                                if(!isShaking)
                                {
                                    ObjectTouch(target);
                                }                                
                            }

                            if(hit.transform.gameObject.tag == "CollisionBox")
                            {
                                target = hit.transform.gameObject;
                                hitPoint = hit.point;

                                ObjectFruitTouch(target);
                            }
                        }
                    }
                }
            }
        }
    }

    void ObjectTouch(GameObject touchObject)
    {
        isShaking = true;
        OnEnableShake();
    }

    void ObjectFruitTouch(GameObject touchObject)
    {
        // A non-grape fruit gets SplitActionStart on the touched object itself; for grape,
        // grapeMove gets Falling_Grape with the world hit point stored by the CollisionBox branch.
        if(!isGrape)
        {
            touchObject.SendMessage("SplitActionStart");
        }
        else
        {
            grapeMove.SendMessage("Falling_Grape", hitPoint);
        }

    }

    void SetOrigin()
    {
        obj_Target.transform.Rotate(-rotationAngle[angleNumber].x, -rotationAngle[angleNumber].y, -rotationAngle[angleNumber].z);
    }

    /// <summary>
    /// With A as rotationAngle[angleNumber], the first step rotates by -A, odd counts by +2A and
    /// later even counts by -2A, so the target swings between -A and +A. With shakeCount 6 the
    /// offsets run -A, +A, -A, +A, -A, +A while totalcheckCount drops from 6 to 0, and SetOrigin's
    /// -A then returns a single-axis angle to its start.
    /// </summary>
    void UpdateMotion()
    {
        if(!bSpeedCheck || bDelayTime)
            return;

        if(count == 0)
        {
            obj_Target.transform.Rotate(-rotationAngle[angleNumber].x, -rotationAngle[angleNumber].y, -rotationAngle[angleNumber].z);
        }
        else if(count % 2 == 0)
        {
            obj_Target.transform.Rotate(-rotationAngle[angleNumber].x * 2, -rotationAngle[angleNumber].y * 2, -rotationAngle[angleNumber].z * 2);
        }
        else
        {
            obj_Target.transform.Rotate(rotationAngle[angleNumber].x * 2, rotationAngle[angleNumber].y * 2, rotationAngle[angleNumber].z * 2);
        }

        // At count == shakeCount the +A rotation recentres the target, and count -1 becomes 0
        // after the increment so the next step starts with -A again. bDelayTime makes TimeCheck
        // pause before stepping resumes.
        if(shakeCount <= count)
        {
            obj_Target.transform.Rotate(rotationAngle[angleNumber].x, rotationAngle[angleNumber].y, rotationAngle[angleNumber].z);
            count = -1;
            bDelayTime = true;
        }

        totalcheckCount -= 1;
        count += 1;

        if(totalcheckCount <= 0)
        {
            SetOrigin();
            isShaking = false;
        }
    }

    /// <summary>
    /// Waits startDelayTime once per tap, then runs one step after each speed wait. When bDelayTime
    /// is set, the loop clears it, first waiting delayTime only if isAlreadyDone. The closing yield
    /// ends each pass on a frame boundary.
    /// </summary>
    IEnumerator TimeCheck()
    {
        while( true )
        {
            if(bStartAction)
            {
                yield return new WaitForSeconds(startDelayTime);
                bStartAction = false;
            }
            else
            {
                if(!bDelayTime)
                {
                    yield return new WaitForSeconds(speed);

                    bSpeedCheck = true;

                    UpdateMotion();
                }
                else
                {
                    if(isAlreadyDone)
                    {
                        yield return new WaitForSeconds(delayTime);
                    }
                    bDelayTime = false;
                }
            }
            yield return 0;
        }

    }
}

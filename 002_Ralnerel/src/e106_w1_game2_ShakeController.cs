/*
 * Swings a target back and forth: after startDelayTime, the TimeCheck coroutine calls UpdateMotion
 * every speed seconds, and each step rotates between the minus and plus offsets given by the
 * rotation values. After shakeCount × 2 steps the target goes back to its rest angle. OnEnable
 * restarts the sequence and OnDisable undoes an unfinished swing.
 */
using UnityEngine;
using System.Collections;

public class e106_w1_game2_ShakeController : MonoBehaviour
{
    //if targetObj = null targetObj => transform.gameObject 로 자식 obj들을 다룰 수 있게 한다.
    public GameObject obj_Target;       // 타겟 오브젝트. 이 스크립트가 들어있는 GameObject를 Default값으로 한다.
    public float rotationX;            // 오브젝트가 X축방향으로 움직일 정도
    public float rotationZ;            // 오브젝트가 Z축방향으로 움직일 정도

    public float speed = 0.15f;         // 오브젝트가 움직이는 속도
    public float rotationY = 0.3f;         // 오브젝트가 Y축방향으로 움직일 정도
    public float delayTime = 2f;       // 반복 타임
    public int shakeCount = 3;         // 흔드는 횟수
    int totalcheckCount;        // totalShakeCount
    public float startDelayTime;
    
    bool bSpeedCheck;
    bool bStartAction;
    bool bDelayTime = true;
    bool isAlreadyDone;


    public GameObject sound;

    int count;


    void OnEnable()
    {


        bStartAction = true;
        bDelayTime = true;
        bSpeedCheck = false;
        count = 0;

        // OnEnable runs before Start, so the first time this is the count before doubling, and
        // Start then doubles it. Later enables use the doubled value.
        totalcheckCount = shakeCount;
        isAlreadyDone = false;
        //함수의 중복 실행을 대비한 Stop -> send -> start 순으로 로직 실행
        if (sound != null)
        {
            sound.SetActive(true);
        }
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    
    }
    void OnDisable()
    {
        if (sound != null)
        {
            sound.SetActive(false);
        }
        // Undoes a swing that was interrupted. If count is odd, the last step left the target on
        // the minus side, so it rotates forward; if even, the target is on the plus side.
        if (!isAlreadyDone && totalcheckCount > 0 && count > 0)
        {
            if (count % 2 == 1) obj_Target.transform.Rotate(rotationX, rotationY, rotationZ);
            else SetOrigin();
            count = 0;
        }
        StopCoroutine("TimeCheck");
    }
    // Use this for initialization
    void Start()
    {
        if (obj_Target == null)
        {
            obj_Target = gameObject;
        }
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");

        // Each shake is two steps; the default 3 gives 6 steps.
        shakeCount *= 2;
        totalcheckCount = shakeCount;

    }

    void Update()
    {
        if ( !isAlreadyDone && totalcheckCount <= 0)
        {
            totalcheckCount = 0;

            isAlreadyDone = true;
            OnDisable(); //Stop Coroutine
        }

    }
    void SetOrigin()
    {
        obj_Target.transform.Rotate(-rotationX, -rotationY, -rotationZ);

    }

    void UpdateMotion()
    {
        if (!bSpeedCheck)
            return;
        if (bDelayTime)
            return;
            // With shakeCount 6, the steps go to the minus side, then plus, minus, plus, minus,
            // plus; each later step rotates twice the offset, to cross over rest.
            if (count == 0) obj_Target.transform.Rotate(-rotationX, -rotationY, -rotationZ);
            else if (count % 2 == 0) obj_Target.transform.Rotate(-rotationX * 2, -rotationY * 2, -rotationZ * 2);
            else obj_Target.transform.Rotate(rotationX * 2, rotationY * 2, rotationZ * 2);


            // After a full cycle this returns the target to rest, and setting count to -1 makes
            // the next step start again from rest.
            if (shakeCount <= count)
            {
                obj_Target.transform.Rotate(rotationX, rotationY, rotationZ);
                count = -1;

                bDelayTime = true;

            }

            totalcheckCount--;
            count++;
            // When the last step is used up, SetOrigin brings the target back to rest; Update then
            // marks it done and stops the coroutine.
            if (totalcheckCount <= 0)
            {
                SetOrigin();
            }
    }

    IEnumerator TimeCheck()
    {
        while (true)
        {
            if (bStartAction)
            {
                // Waits startDelayTime only once per enable, before the first step.
                yield return new WaitForSeconds(startDelayTime);
                bStartAction = false;
            }

            else
            {
                if (!bDelayTime) // false
                {
                    yield return new WaitForSeconds(speed);
                    bSpeedCheck = true;
                    UpdateMotion();
                }
                else               //true
                {
                    if (isAlreadyDone)
                    {
                        yield return new WaitForSeconds(delayTime);
                    }
                    bDelayTime = false;
                }
               
            }
            // Yields one frame each pass, so the loop never spins within a frame.
            yield return 0;
        }
    }
}

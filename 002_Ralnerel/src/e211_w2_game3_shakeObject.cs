/*
 * Rocks obj_Target to either side of its rest rotation, driven by the TimeCheck coroutine. After
 * startDelayTime, each tick of speed seconds calls UpdateMotion for one rotation step until
 * totalcheckCount runs out. OnEnableShake starts a run and ignores calls while one is active.
 * Update ends the run once the count reaches zero by stopping the coroutine. Start doubles
 * shakeCount, so each configured shake becomes a pair of opposite swings.
 */
using UnityEngine;
using System.Collections;

public class e211_w2_game3_shakeObject : MonoBehaviour
{
    public GameObject obj_Target;
    public float speed = 0.15f;
    public float rotationX;
    public float rotationY = 0.3f; 
    public float rotationZ;
    public float delayTime = 2; 
    public int shakeCount = 3; 

    private bool bDelayTime = true;
    private int totalcheckCount;

    public float startDelayTime;

    private bool bSpeedCheck = false; 
    private bool bStartAction = false;
    private bool isAlreadyDone = false;
    private bool isShaking = false; 

    private int count = 0; 



	void OnEnableShake()
	{
        if (isShaking == true)
        {
            return;
        }
        isShaking = true; 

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

        StopCoroutine("TimeCheck");

        // Doubling happens only here, so every OnEnableShake reuses the doubled count; the default
        // 3 becomes 6 steps per run.
        shakeCount *= 2;
        totalcheckCount = shakeCount;
    }

	void Update()
	{

        if (isAlreadyDone == false && totalcheckCount <= 0)
        {
            isShaking = false; 
            totalcheckCount = 0; 

            isAlreadyDone = true;

            OnDisableShake();
        }
	}

    void SetOrigin()
    {
        obj_Target.transform.Rotate(-rotationX, -rotationY, -rotationZ);
    }

    void UpdateMotion()
    {
        if (bSpeedCheck == false || bDelayTime == true)
        {
            return;
        }

        // Step 0 turns by one amplitude, then each later step turns by two amplitudes the other
        // way, swinging between the negative and positive amplitude. Example with rotationY 0.3:
        // -0.3, then +0.6 and -0.6 alternately.
        if (count == 0)
        {
            obj_Target.transform.Rotate(-rotationX, -rotationY, -rotationZ);
        }
        else if (count % 2 == 0)
        {
            obj_Target.transform.Rotate(-rotationX * 2, -rotationY * 2, -rotationZ * 2);
        }
        else
        {
            obj_Target.transform.Rotate(rotationX * 2, rotationY * 2, rotationZ * 2);
        }

        // After the last swing, a one-amplitude turn returns to rest, and count -1 becomes 0 after
        // the increment so the next burst starts from step 0.
        if (shakeCount <= count)
        {
            obj_Target.transform.Rotate(rotationX, rotationY, rotationZ);
            count = -1;
            bDelayTime = true;
        }

        totalcheckCount--;
        count++;

        // With the default budget of 6, the sixth step leaves the target at +rotationY, and
        // SetOrigin's -rotationY brings it back to rest.
        if (totalcheckCount <= 0)
        {
            SetOrigin();
        }
    }

	IEnumerator TimeCheck()
	{
		while(true)
		{
            if (bStartAction == true)
            {
                yield return new WaitForSeconds(startDelayTime);
                bStartAction = false; 
            }
			
            else if(true == bDelayTime)
			{
                // The delayTime wait applies only once isAlreadyDone is set; during a run it is
                // false, so a new burst starts without that wait.
                if (isAlreadyDone == true)
                {
                    yield return new WaitForSeconds(delayTime);
                }
                

                bDelayTime = false; 
			}
			else
			{
				yield return new WaitForSeconds(speed);

				bSpeedCheck = true;
				UpdateMotion();
			}
			// Yielding 0 waits one frame per loop, so the branches that do not wait cannot spin
			// within a single frame.
			yield return 0;
		}
	}

	

}

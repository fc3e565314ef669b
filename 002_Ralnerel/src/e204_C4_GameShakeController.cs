/*
 * Shakes a target object back and forth about its own axes when it receives ShakeStart, then
 * returns it to its starting rotation. ShakeStart resets the counters and restarts the TimeCheck
 * coroutine. TimeCheck waits startDelayTime and then calls UpdateMotion once every speed seconds.
 * Update stops the coroutine and the sound once totalcheckCount reaches zero.
 */
using UnityEngine;
using System.Collections;


public class e204_C4_GameShakeController : MonoBehaviour {

	public GameObject obj_Target;

	public float rotationX = 0;
	public float rotationZ;
	private int totalcheckCount;
	
	
	public float speed = 0.15f;
	public float rotationY = 0.3f;
	
	public float delayTime = 2f;
	public int shakeCount = 3;
	
	public float startDelayTime;

	private bool bSpeedCheck;
	private bool bStartAction;
	private bool bDelayTime = true;

	private bool isAlreadyDone;
	

	public GameObject sound;

	private int count;

	void ShakeStart()
	{
		bStartAction = true;
		bDelayTime = true;
		bSpeedCheck = false;

		count = 0;
		totalcheckCount = shakeCount;
		isAlreadyDone = false;
		
		if(sound != null)
			sound.SetActive(true);

		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	private void OnEnable()
	{
	}


	private void OnDisable()
	{
		if(sound != null)
			sound.SetActive(false);
		
		StopCoroutine("TimeCheck");
	}
	
	// Use this for initialization
	void Start () {
		if(obj_Target == null)
		{
			obj_Target = gameObject;
		}
		
		StopCoroutine("TimeCheck");
		// Each shake counts as two swings, so the default 3 becomes 6 steps.
		shakeCount *= 2;
		totalcheckCount = shakeCount;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Runs once per shake; calling OnDisable stops TimeCheck and turns the sound off.
		if(!isAlreadyDone)
			if(totalcheckCount <= 0)
			{
				totalcheckCount = 0;
				isAlreadyDone = true;
				OnDisable();
			}
	}

	void SetOrigin()
	{
		obj_Target.transform.Rotate(-rotationX, -rotationY, -rotationZ);
	}
	/// <summary>
	/// Trace with 6 steps and angle r: step 0 turns -r, odd steps +2r and even steps -2r, so the
	/// object alternates between -r and +r. After 6 steps totalcheckCount is 0 and SetOrigin turns
	/// it from +r back to rest.
	/// </summary>
	void UpdateMotion()
	{
		if(bSpeedCheck == false) return;
		if(bDelayTime == true) return;
		
		if(count == 0)
		{
			obj_Target.transform.Rotate(-rotationX, -rotationY, -rotationZ);
		}		
		else if(count % 2 == 0) // 2의 배수 일때
		{
			obj_Target.transform.Rotate(-rotationX*2, -rotationY*2, -rotationZ*2);
		}
		else
		{
			obj_Target.transform.Rotate(rotationX*2, rotationY*2, rotationZ*2);
		}
		
		// At the end of a cycle the extra +r step returns the object to rest. Count then restarts
		// from 0 after a pause.
		if(count >= shakeCount)
		{

			obj_Target.transform.Rotate(rotationX, rotationY, rotationZ);
			count = -1;
			bDelayTime = true;
		}
		totalcheckCount--;
		count++;

		if(totalcheckCount <= 0)
		{
			//모자라는 각도 조정
			SetOrigin();
		}
	}
	IEnumerator TimeCheck()
	{

		while(true)
		{
			if(bStartAction)
			{
				yield return new WaitForSeconds(startDelayTime);
				bStartAction = false;
				
			}
			else if(bDelayTime == false)
			{
				yield return new WaitForSeconds(speed);
				bSpeedCheck = true;
				UpdateMotion();
			}
			else
			{
				if(isAlreadyDone)
					yield return new WaitForSeconds(delayTime);
				bDelayTime = false;
				
			}
			
			yield return 0;
		}
		
	}

}

/*
 * Rocks a target by small rotations in timed steps. OnEnableShake resets the counters and starts
 * TimeCheck. TimeCheck waits startDelayTime once, then calls UpdateMotion every speed seconds.
 * Each step rotates the target in the opposite direction from the last, and totalcheckCount counts
 * the steps down. At zero, SetOrigin undoes the last offset, and Update stops the coroutine.
 */
using UnityEngine;
using System.Collections;

public class ShakeObjectController : MonoBehaviour
{
	public GameObject obj_Target;
	
	public float speed = 0.15f;
	public float rotationX = 0f;
	public float rotationY = 0.3f;
	public float rotationZ = 0f;
	public float delayTime = 2f;
	public float startDelayTime = 0f;
	
	public int shakeCount = 3;
	
	/// <summary>
	/// Steps left in the current shake; it is reloaded from the doubled shakeCount.
	/// </summary>
	private int totalcheckCount = 0;
	private bool bDelayTime = true;
	
	private bool bSpeedCheck = false;
	private bool bStartAction = false;
	
	/// <summary>
	/// Keeps Update from stopping the coroutine again on every frame after it has finished.
	/// </summary>
	private bool isAlreadyDone = false;
	
	void OnEnableShake()
	{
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
	
	// Use this for initialization
	void Start ()
	{
		if(obj_Target == null)
		{
			obj_Target = gameObject;
		}
		
		StopCoroutine("TimeCheck");
		// Doubling makes the Inspector value count left and right pairs: 3 becomes 6 steps.
		shakeCount = shakeCount * 2;
		totalcheckCount = shakeCount;
	}

	void Update()
	{
		if(!isAlreadyDone && totalcheckCount <= 0)
		{
			totalcheckCount = 0;
			isAlreadyDone = true;
			OnDisableShake();
		}
	}

	void SetOrigin()
	{
		obj_Target.transform.Rotate(-rotationX, -rotationY, -rotationZ);
	}
	
	private int count = 0;
	/// <summary>
	/// With r as the offset and 6 steps, the offsets run -r, +r, -r, +r, -r, +r. The first step
	/// turns by r and later steps turn by 2r. After the sixth step totalcheckCount is 0, and
	/// SetOrigin's -r returns the target to its start rotation.
	/// </summary>
	void UpdateMotion ()
	{
		if(!bSpeedCheck || bDelayTime)
			return;
		
		if(count == 0)
		{
			obj_Target.transform.Rotate(-rotationX, -rotationY, -rotationZ);
		}
		else if(count % 2 == 0)
		{
			obj_Target.transform.Rotate(-(rotationX * 2), -(rotationY * 2), -(rotationZ * 2));
		}
		else
		{
			obj_Target.transform.Rotate(rotationX * 2, rotationY * 2, rotationZ * 2);
		}
		
		if(shakeCount <= count)
		{
			obj_Target.transform.Rotate(rotationX, rotationY, rotationZ);
			count = -1;
			bDelayTime = true;
		}
		
		totalcheckCount --;
		count++;
		
		if(totalcheckCount <= 0)
		{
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
			else if(!bDelayTime)
			{
				yield return new WaitForSeconds(speed);
				// UpdateMotion returns early until this flag is set, so it only steps from inside
				// this loop.
				bSpeedCheck = true;
				UpdateMotion ();
			}
			else
			{
				if(isAlreadyDone)
				{
					yield return new WaitForSeconds(delayTime);
				}
				
				// Ends the pause, so the next pass waits speed seconds and takes a step.
				bDelayTime = false;
			}
			
			yield return null;
		}
	}
}

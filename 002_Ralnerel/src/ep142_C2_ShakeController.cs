/*
 * Swings a target object back and forth around its starting rotation in timed bursts, waiting
 * startDelayTime before the first burst and delayTime between later ones. The TimeCheck coroutine
 * paces every step and calls UpdateMotion, which alternates the rotation direction. Update stops
 * everything once the budgeted step count runs out. OnDisable puts the target back to its start
 * rotation.
 */
using UnityEngine;
using System.Collections;

public class ep142_C2_ShakeController : MonoBehaviour {

	public GameObject obj_Target;

	public float rotationX;
	public float rotationZ;
	public float speed= 0.15f;
	public float rotationY = 0.3f;
	public float delayTime = 2f;

	public int shakeCount = 3;

	int totalcheckCount;

	public float startDelayTime;

	bool bSpeedCheck = false;
	bool bStartAction = false;
	bool isAlreadyDone = false;

	bool bDelayTime = true;

	public GameObject sound;

	int count = 0;

	void OnEnable()
	{	
		bStartAction = true;
		bDelayTime = true;
		bSpeedCheck = false;
		count = 0;
		// OnEnable runs before Start on first activation, so Start overwrites this with the
		// doubled count.
		totalcheckCount = shakeCount;
		isAlreadyDone = false;

		if(sound != null)
		{
			sound.SetActive(true);
		}
	
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void OnDisable()
	{
		if(sound != null)
		{
			sound.SetActive(false);
		}

		// An odd count means the last step left the target at minus one offset, so it is rotated
		// forward. An even count means it sits at plus one offset.
		if(isAlreadyDone == false && totalcheckCount > 0 && count > 0)
		{
			if(count % 2 == 1)
			{
				obj_Target.transform.Rotate(rotationX, rotationY, rotationZ);
			}
			else
			{
				SetOrigin();
			}
			count = 0;
		}

		StopCoroutine("TimeCheck");
	}

	// Use this for initialization
	void Start () {
		if(obj_Target == null)
		{
			obj_Target = gameObject;
		}
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");

		// Each shake is two swings, so 3 shakes become 6 steps.
		shakeCount *= 2;
		totalcheckCount = shakeCount;
	}
	
	// Update is called once per frame
	void Update () {

		if(isAlreadyDone == false)
		{
			if(totalcheckCount <= 0)
			{
				totalcheckCount = 0;
	
				isAlreadyDone = true;

				OnDisable();
			}
		}
	}

	//UI를 원래 자리로 돌려놓음.
	void SetOrigin()
	{
		obj_Target.transform.Rotate(-rotationX, -rotationY, -rotationZ);
	}

	void UpdateMotion()
	{
		// Steps only run after the first speed wait and outside a pause between bursts.
		if(bSpeedCheck == false || bDelayTime == true)
		{
			return;
		}

		// Step 0 moves from rest to minus one offset. Later steps swing two offsets across, e.g.
		// count 1 lands on +1 and count 2 on -1.
		if(count == 0)
		{
			obj_Target.transform.Rotate(-rotationX, -rotationY, -rotationZ);
		}
		else if(count % 2 == 0)
		{
			obj_Target.transform.Rotate(-rotationX * 2f, -rotationY * 2f, -rotationZ * 2f);
		}
		else
		{
			obj_Target.transform.Rotate(rotationX * 2f, rotationY * 2f, rotationZ * 2f);
		}

		// With shakeCount 6, step 6 lands on -1, and this +1 returns to rest. Count becomes 0
		// after the increment, and a pause starts before the next burst.
		if(shakeCount <= count)
		{
			obj_Target.transform.Rotate(rotationX, rotationY, rotationZ);
			count = -1;
			bDelayTime = true;
		}

		totalcheckCount -- ;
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
			if(bStartAction == true)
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
				// The delayTime wait is skipped until isAlreadyDone is set.
				if(isAlreadyDone == true)
				{
					yield return new WaitForSeconds(delayTime);
				}
				bDelayTime = false;
			}

			yield return 0;
		}

	}




}

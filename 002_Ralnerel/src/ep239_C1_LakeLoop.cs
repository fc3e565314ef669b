/*
 * Scrolls two lake segments left on every physics step. Each segment that passes lakePos[2] is
 * wrapped back, which makes an endless background. Messages from the controller and fish set the
 * speed multiplier and also switch beaver animations and the UV scrolling of two water objects.
 * After EndLoopAction, the ending house is attached to whichever segment wraps next.
 */
using UnityEngine;
using System.Collections;

public class ep239_C1_LakeLoop : MonoBehaviour 
{
	public GameObject[] lakeLoopObj;
	
	public Transform[] lakePos;
	
	public GameObject waterUpMoveAni;
	public GameObject waterViewMoveAni;
	
	public GameObject[] beaverActionAni;
	
	
	public GameObject endingHouse;
	
	public Transform[] endingHousePos;
	
	
	bool updateLeftMoveBool;
	bool stopLeftMoveLoopBool;
	
	bool endingBool;
	
	int LoopIndex;
	
	Vector3 tempPos01;
	Vector3 tempPos02;
	
	/// <summary>
	/// Multiplier on the base step of 0.035 per tick; 0 holds the lake still.
	/// </summary>
	float speedIndex = 1.0f;

	void FixedUpdate() 
	{
		
		Vector3 pos01 = lakeLoopObj[0].transform.position;
		Vector3 pos02 = lakeLoopObj[1].transform.position;
		
		if(stopLeftMoveLoopBool == false)
		{
			if(updateLeftMoveBool == false)
			{
				
				float xPos01 = pos01.x - 0.035f * speedIndex;
				float xPos02 = pos02.x - 0.035f * speedIndex;
				
				tempPos01 = new Vector3(xPos01, pos01.y, pos01.z);
				tempPos02 = new Vector3(xPos02, pos02.y, pos02.z);
				
				// Segment 0 wraps to lakePos[3] and segment 1 to lakePos[1], so each has its own
				// restart point.
				if(pos01.x < lakePos[2].position.x)
				{
					tempPos01 = lakePos[3].position;
				
				
					// During the ending, each wrap moves the house onto the wrapping segment so it
					// scrolls in with it.
					if(endingBool == true)
					{
						endingHouse.transform.position = endingHousePos[0].position;
						endingHouse.transform.parent = lakeLoopObj[0].transform;
						
						endingHouse.SetActive(true);
					}
				}
				
				if(pos02.x < lakePos[2].position.x)
				{
					tempPos02 = lakePos[1].position;
					
					if(endingBool == true)
					{
						endingHouse.transform.position = endingHousePos[1].position;
						endingHouse.transform.parent = lakeLoopObj[1].transform;
						
						endingHouse.SetActive(true);
					}
				}
			}
		
			lakeLoopObj[0].transform.position = tempPos01;
			lakeLoopObj[1].transform.position = tempPos02;
		}
	}
	
	
	void Start () 
	{
		Debug.Log("");
	}
	
	
	void Update () 
	{

	}
	
	void OrignalSpeed()
	{
		if(endingBool == true)
		{
			return;
		}
		
		beaverActionAni[0].SetActive(true);
		
		speedIndex = 1.5f;
		
		waterUpMoveAni.SendMessage("OriginalSpeedUv", SendMessageOptions.DontRequireReceiver);
		waterViewMoveAni.SendMessage("OriginalSpeedUv", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Speed rises 20% per index on a base of 1.5: index 0 gives 1.5 and index 5 gives 3.0. The
	/// water UV uses the same factor.
	/// </summary>
	void SpeedUp(int Index)
	{
		if(endingBool == true)
		{
			return;
		}
		
		Debug.Log("LakeLoop SpeedUp SpeedUp");
		
		speedIndex = 1.5f * (1.0f + 0.2f * Index);
		
		if(Index == 5)
		{
			beaverActionAni[1].SetActive(true);
		}
		
		waterUpMoveAni.SendMessage("SpeedUpUv", Index, SendMessageOptions.DontRequireReceiver);
		waterViewMoveAni.SendMessage("SpeedUpUv", Index, SendMessageOptions.DontRequireReceiver);
	}
	
	void BoostUp()
	{
		if(endingBool == true)
		{
			return;
		}
		
		// 5.625 is 1.5 * 3.75, the same ratio as the water UV boost of -1.125 against -0.3.
		speedIndex = 5.625f;
		
		beaverActionAni[2].SetActive(true);
		
		waterUpMoveAni.SendMessage("BoosterActionUV", SendMessageOptions.DontRequireReceiver);
		waterViewMoveAni.SendMessage("BoosterActionUV", SendMessageOptions.DontRequireReceiver);
	}
	
	void EndLoopAction()
	{
		if(endingBool == true)
		{
			return;
		}
		
		endingBool = true;
		
		beaverActionAni[0].SetActive(true);
		
		speedIndex = 2.0f;
		
		waterUpMoveAni.SendMessage("EndStartUV", SendMessageOptions.DontRequireReceiver);
		waterViewMoveAni.SendMessage("EndStartUV", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Unlike the other speed messages, this has no ending guard, so it can stop the lake during
	/// the ending.
	/// </summary>
	void EndLakeStop()
	{
		speedIndex = 0;
		
		beaverActionAni[0].SetActive(true);
		
		waterUpMoveAni.SendMessage("EndingActionUV", SendMessageOptions.DontRequireReceiver);
		waterViewMoveAni.SendMessage("EndingActionUV", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Stops the scroll and, through ActionCheck, returns to the base speed of 1.5 after 0.5 s.
	/// </summary>
	void CrashAction()
	{
		if(endingBool == true)
		{
			return;
		}
		
		
		stopLeftMoveLoopBool = true;
		
		speedIndex = 0;
		
		beaverActionAni[0].SetActive(true);
		
		waterUpMoveAni.SendMessage("CrashAction", SendMessageOptions.DontRequireReceiver);
		waterViewMoveAni.SendMessage("CrashAction", SendMessageOptions.DontRequireReceiver);
	
		StopCoroutine("ActionCheck");
		StartCoroutine("ActionCheck");
	}
	
	IEnumerator ActionCheck()
	{
		while(true)
		{
			if(stopLeftMoveLoopBool == true)
			{
				yield return new WaitForSeconds(0.5f);	
				
				stopLeftMoveLoopBool = false;
				
				
				OrignalSpeed();
			}
			
			yield return null;
		}
	}
}

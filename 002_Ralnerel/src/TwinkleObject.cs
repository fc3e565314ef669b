/*
 * Blinks obj by switching its MeshRenderer every cycleTime seconds after ActiveTwinkleStart. It
 * stops after twinkleCount hidden phases, or runs until ActiveTwinkleEnd when twinkleCount is zero
 * or less. ActiveTwinkleEnd always leaves the renderer on.
 */
using UnityEngine;


public class TwinkleObject : MonoBehaviour
{
	public GameObject obj;
	
	public float cycleTime;
	
	public int twinkleCount;
	
	private bool isAcitve;
	
	private bool isDisappear;
	
	private float delayTime;
	
	private int count = -1;

	// Use this for initialization
	void Start ()
	{
		
	}

	

	void Update()
	{
		if (isAcitve == true)
		{
			delayTime -= Time.deltaTime;
			
			if (delayTime <= 0)
			{
				// When isDisappear is true the renderer is on. Example with twinkleCount 2: hidden
				// at start, shown after one cycle with count 1, hidden again, then count reaches 0
				// and the end call shows it.
				if (isDisappear == true)
				{
					isDisappear = false;
				}
				else
				{
					isDisappear = true;
					
					if (count > 0)
					{
						count--;
						
						if (count == 0)
						{
							ActiveTwinkleEnd();
							
							return;
						}
					}
				}
				
				IsShow(isDisappear);
				
				delayTime = cycleTime;
				
			}
		}
	}
	
	public void ActiveTwinkleStart()
	{
		isDisappear = false;
		
		IsShow(isDisappear);
		
		delayTime = cycleTime;
		
		if (twinkleCount > 0)
		{
			count = twinkleCount;
		}
		else
		{
			count = -1;
		}
		
		isAcitve = true;
	}
	
	
	public void ActiveTwinkleEnd()
	{
		isAcitve = false;
		
		isDisappear = false;
		
		delayTime = 0f;
		
		count = -1;
		
		IsShow(true);
	}
	
	
	private void IsShow(bool isShow)
	{
		obj.GetComponent<MeshRenderer>().enabled = (isShow);
	}
}

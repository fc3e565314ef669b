/*
 * Holds the ring counts per post that the ring and manager scripts share; GetSuccessCount returns
 * how many posts hold at least one ring, not the total number of rings.
 */
using UnityEngine;

public class e208w101_RingGameInfo : MonoBehaviour {
   
    public int[]            ringPostSuccessCount;
    public int              ringMaxCount = 13;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void SetSuccess(int index)
    {
        ringPostSuccessCount[index]++;       
    }

	public int GetSuccessCount()
	{
		int count = 0;

		for(int i=0;i<ringPostSuccessCount.Length;++i)
		{
			if(ringPostSuccessCount[i] > 0)
			{
				count++;
			}
		}

		return count;
	}
    
}

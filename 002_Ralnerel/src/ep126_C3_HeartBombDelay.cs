/*
 * Shows pickupHeart 0.3 seconds after Start, then pickupHeart2 0.3 seconds later.
 */
using UnityEngine;
using System.Collections;

public class ep126_C3_HeartBombDelay : MonoBehaviour {

	public GameObject pickupHeart;
	public GameObject pickupHeart2;
	private bool delayTimeBomb;
	
	void Start () {
		delayTimeBomb = true;
		
		StopCoroutine("BombTimeCheck");
		StartCoroutine("BombTimeCheck");
	}
	
	void Update () {
	
	}
	
	IEnumerator BombTimeCheck()
	{
		while(true)
		{
			if(delayTimeBomb)
			{
				delayTimeBomb = false;
				
				yield return new WaitForSeconds(0.3f);
				pickupHeart.SetActive(true);
				yield return new WaitForSeconds(0.3f);
				pickupHeart2.SetActive(true);				
				
				// Later passes find the flag false and only idle each frame.
				yield return new WaitForSeconds(1f);	
			}
			
			yield return null;
		}
	}
}

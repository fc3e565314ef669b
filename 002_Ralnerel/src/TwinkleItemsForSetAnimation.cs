/*
 * Pulses a set of objects: they grow and shrink in a loop, with an optional sound. Start takes the
 * children of twinkleParent when no items are assigned, and records each item's starting scale.
 * TwinkleStart must therefore come after Start. TwinkleStop ends the loop and snaps the items back
 * to those recorded scales.
 */
using UnityEngine;
using System.Collections;

public class TwinkleItemsForSetAnimation : MonoBehaviour {
	
	public GameObject twinkleParent;
	public GameObject[] twinkleItems;
	public float scaleValue;
	public float scaleTime;
	public AudioSource soundEff;
	
	public iTween.EaseType easeType;
	
	/// <summary>
	/// Indexed in step with twinkleItems; both grow-back and stop restore these values.
	/// </summary>
	Vector3[] itemsOriginScaleArray;

	// Use this for initialization
	void Start () {
		if(twinkleParent && twinkleItems.Length == 0)
		{
			twinkleItems = new GameObject[twinkleParent.transform.childCount];
			for(int i=0; i<twinkleParent.transform.childCount; ++i)
			{
				twinkleItems[i] = twinkleParent.transform.GetChild(i).gameObject;
			}
		}
		
		itemsOriginScaleArray = new Vector3[twinkleItems.Length];
		for(int i = 0; i < twinkleItems.Length; ++i)
		{
			itemsOriginScaleArray[i] = twinkleItems[i].transform.localScale;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void TwinkleStart()
	{
		StartCoroutine("TwinkleStartCoroutine");
	}
	
	/// <summary>
	/// With scaleValue 1.3 and scaleTime 0.5, each pass grows the active items to 1.3 times over
	/// 0.5 s and shrinks them back over 0.5 s. Two extra frames pass between the halves.
	/// </summary>
	public IEnumerator TwinkleStartCoroutine()
	{
		while(true)
		{
			for(int i = 0; i < twinkleItems.Length; ++i)
			{
				// Inactive items are skipped, so they keep whatever scale they had.
				if(twinkleItems[i].activeSelf)
					iTween.ScaleTo(twinkleItems[i], iTween.Hash("scale",itemsOriginScaleArray[i] * scaleValue,"Time",scaleTime,"easeType",easeType));
			}
			
			if(soundEff)
			{
				soundEff.Play();
			}
			
			yield return new WaitForSeconds(scaleTime);
			yield return null;
			
			//Reset
			for(int i = 0; i < twinkleItems.Length; ++i)
			{
				if(twinkleItems[i].activeSelf)
					iTween.ScaleTo(twinkleItems[i], iTween.Hash("scale",itemsOriginScaleArray[i],"Time",scaleTime,"easeType",easeType));
			}
			
			yield return new WaitForSeconds(scaleTime);
			yield return null;
		}
	}
	
	public void TwinkleStop ()
	{
		StopCoroutine("TwinkleStartCoroutine");
		
		// Only active items are stopped and reset, matching the items the loop tweened.
		for(int i = 0; i < twinkleItems.Length; ++i)
		{
			if(twinkleItems[i].activeSelf)
			{
				iTween.Stop(twinkleItems[i]);
				twinkleItems[i].transform.localScale = itemsOriginScaleArray[i];
			}
		}
		
		if(soundEff)
		{
			soundEff.Stop();
		}
		
	}
}

/*
 * Pulses the alpha of every target between 0 and 1 without end once started. FadeOut and FadeIn
 * each tween all targets, and only the first target's tween calls the other method when it
 * completes, so the rest follow its timing.
 */
using UnityEngine;

public class Ep137C2_FadeInOut : MonoBehaviour {

	public GameObject[] 	targets;
	
	public float		playTime = 1.0f;
	public iTween.EaseType 	easetype = iTween.EaseType.easeOutCubic;
	public bool			bAutoPlay;
		
	void 	Start () {
		if(bAutoPlay)
		{
			ActionStart();
		}
	}
	
	/// <summary>
	/// Callback message: 모든 동작 있는 물체를 실행함.
	/// </summary>
	void 	ActionStart()
	{
		FadeOut();
	}

	/// <summary>
	/// Callback message: 모든 동작 있는 물체를 실행을 중지함.
	/// </summary>
	void 	ActionStop()
	{
	}
	
	void FadeIn()
	{
		for(int i = 0; i < targets.Length ; i++)
		{
			if (i == 0)
			{
				// Only targets[0] carries the callback; with an empty array no tween starts and
				// the cycle never begins.
				iTween.ColorTo(targets[i], iTween.Hash("alpha",1 , "time", playTime, "easetype", easetype, "oncomplete", "FadeOut", "oncompletetarget", gameObject));
			}
			else
			{
				iTween.ColorTo(targets[i], iTween.Hash("alpha",1 , "time", playTime, "easetype", easetype));
			}
		}
	}
	
	void FadeOut()
	{
		for(int i = 0; i < targets.Length ; i++)
		{
			if (i == 0)
			{
				iTween.ColorTo(targets[i], iTween.Hash("alpha",0 , "time", playTime, "easetype", easetype, "oncomplete", "FadeIn", "oncompletetarget", gameObject));
			}
			else
			{
				iTween.ColorTo(targets[i], iTween.Hash("alpha",0 , "time", playTime, "easetype", easetype));
			}
		}
	}
}

/*
 * Fades this object's alpha with iTween, to fFadeInValue over fFadeInTime or to fFadeOutValue over
 * fFadeOutTime.
 */
using UnityEngine;

public class EP240_FadeInOutController : MonoBehaviour {

	/// <summary>
	/// With the defaults, fading out reaches alpha 0, fully transparent, and fading in reaches 1,
	/// opaque.
	/// </summary>
	public float fFadeOutValue = 0f;
	
	public string o___________o1 = "--FadeIn----------------------";
	public float fFadeInValue = 1f;
	public float fFadeInTime = 1f;
	
	public string o___________o2 = "--FadeOut----------------------";
	public float fFadeOutTime = 1f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void StartFadeIn() 
	{	
		iTween.FadeTo(gameObject, iTween.Hash("alpha", fFadeInValue, "time", fFadeInTime ));	
	}
		
	public void StartFadeOut() 
	{
		iTween.FadeTo(gameObject, iTween.Hash("alpha", fFadeOutValue, "time", fFadeOutTime ));
	}
}

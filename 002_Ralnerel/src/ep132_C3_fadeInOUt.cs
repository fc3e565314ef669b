/*
 * Animates the alpha of the target's _TintColor between minAlphaValue and maxAlphaValue, keeping
 * its starting RGB. In the default mode Update ramps alpha by speed per second and, with
 * bAutoPlay, bounces between fading in and fading out. In blink mode Update does nothing, and
 * TimeCheck snaps alpha between the two limits every speed seconds.
 */
using UnityEngine;
using System.Collections;

public class ep132_C3_fadeInOUt : MonoBehaviour 
{
	public GameObject target;	
	
	public float maxAlphaValue = 1f;
	public float minAlphaValue = 0f;

	public float speed = 0f;
	
	public bool bAutoPlay = true;
	public bool bBlinkEffectMode;

	bool bFadeInMode;
	bool bFadeOutMode;
	
	float a;
	float r;
	float g;
	float b;
	
	// Use this for initialization
	void Start () 
	{
		if( target == null )
			target = this.gameObject;
		
		r = target.renderer.material.GetColor("_TintColor").r;
		g = target.renderer.material.GetColor("_TintColor").g;
		b = target.renderer.material.GetColor("_TintColor").b;
		a = target.renderer.material.GetColor("_TintColor").a;
		
		if( bAutoPlay )
			FadeIn();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if( bBlinkEffectMode )
			return;
		
		if( bFadeInMode )
		{
			// With speed 0.5, min 0 and max 1, a full ramp takes 2 seconds; without bAutoPlay the
			// fade stops at the limit.
			a += Time.deltaTime * speed;
			
			if( a >= maxAlphaValue )
			{
				a = maxAlphaValue;
				bFadeInMode = false;
				if( bAutoPlay )
					bFadeOutMode = true;
			}
			target.renderer.material.SetColor("_TintColor", new Color(r, g, b, a));
		}
		
		if( bFadeOutMode )
		{
			a -= Time.deltaTime * speed;
			
			if( a <= minAlphaValue )
			{
				a = minAlphaValue;
				bFadeOutMode = false;
				if( bAutoPlay )
					bFadeInMode = true;
			}
			target.renderer.material.SetColor("_TintColor", new Color(r, g, b, a));
		}
	}
	
	void FadeIn()
	{
		// FadeIn and FadeOut start from the opposite limit; in blink mode they start the toggling
		// coroutine instead.
		a = minAlphaValue;
		if( bBlinkEffectMode )
			StartCoroutine( "TimeCheck" );
		else
		{
			bFadeInMode = true;				
			target.renderer.material.SetColor("_TintColor", new Color(r, g, b, a));
		}
	}
	
	void FadeOut()
	{
		a = maxAlphaValue;
		if( bBlinkEffectMode )
			StartCoroutine( "TimeCheck" );
		else
		{
			bFadeOutMode = true;				
			target.renderer.material.SetColor("_TintColor", new Color(r, g, b, a));
		}
	}
	
	void SetTintColorAlphaValue( float alphaValue )
	{
		target.renderer.material.SetColor("_TintColor", new Color(r, g, b, alphaValue));
	}
	
	IEnumerator TimeCheck()
	{
		while( true )
		{
			if( bFadeInMode == true )
			{
				bFadeInMode = false;					
				SetTintColorAlphaValue( maxAlphaValue );	
			}
			else
			{
				bFadeInMode = true;				
				SetTintColorAlphaValue( minAlphaValue );
			}
			
			yield return new WaitForSeconds( speed );
		}
	}
}

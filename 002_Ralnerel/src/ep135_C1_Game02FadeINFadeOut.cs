/*
 * Fades a target's material alpha between minAlphaValue and maxAlphaValue, with Start beginning a
 * fade in. When bAutoPlay is set, Update reverses direction at each limit, so the fade keeps
 * pulsing.
 */
using UnityEngine;

public class ep135_C1_Game02FadeINFadeOut : MonoBehaviour 
{
	public GameObject target;
	private bool bFadeInMode = true;		// for Debug

	public float maxAlphaValue = 1.0f;
	public float minAlphaValue;
	private bool bFadeOutMode = false;
	public float speed;
	public bool bAutoPlay;
	
	private float a;
	private float r;
	private float g;
	private float b;

	void Start () 
	{
		// Switches to a transparent shader so alpha changes are visible.
		target.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		Debug.Log("Start Start Start fadeIn");

		r = target.renderer.material.color.r;
		g = target.renderer.material.color.g;
		b = target.renderer.material.color.b;

		target.renderer.material.color = new Color (r, g, b, 0.0F);

		FadeIn ();
	}
	
	void Update () 
	{
		if(bFadeInMode == true)
		{		
			// Alpha changes by speed per second: at speed 0.5, going from 0 to 1 takes 2 s.
			a = a + (Time.deltaTime * speed);
			target.renderer.material.color = new Color (r, g, b, a);
			
			if (a >= maxAlphaValue)
			{
				a = maxAlphaValue;
				bFadeInMode = false;
				target.renderer.material.color = new Color (r, g, b, a);
				
				if(bAutoPlay)
					bFadeOutMode = true;
			}
		}
		
		if(bFadeOutMode== true)
		{
			a = a - (Time.deltaTime * speed);
			target.renderer.material.color = new Color (r, g, b, a);
			
			if (a <= minAlphaValue)
			{
				a = minAlphaValue;
				bFadeOutMode = false;
				
				target.renderer.material.color = new Color (r, g, b, a);
				
				if(bAutoPlay)
					bFadeInMode = true;
			}
		}
	}	
	
	/// <summary>
	/// Clears bAutoPlay, so the fade now running finishes and does not reverse.
	/// </summary>
	void AutoPaly()
	{
		bAutoPlay = false;
	}
	
	void FadeIn()
	{
		a = minAlphaValue;
		bFadeInMode = true;
	}
	
	void FadeOut()
	{
		a = maxAlphaValue;
		bFadeOutMode = true;
	}
}

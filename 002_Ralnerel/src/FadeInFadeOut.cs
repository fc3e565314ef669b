/*
 * Fades a target's material alpha between minAlphaValue and maxAlphaValue at speed units per
 * second. Update advances the fade each frame from two mode flags that FadeIn and FadeOut set, and
 * the material starts fully transparent and fading in.
 */
using UnityEngine;

public class FadeInFadeOut : MonoBehaviour {

public GameObject target;
	private bool bFadeInMode = true;
private bool bFadeOutMode;
public float maxAlphaValue =1;
public float minAlphaValue;
public float speed;
public bool bAutoPlay;

private float a, r,g,b;

	// Use this for initialization

	void Start () {

		this.target.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		Debug.Log("Start Start Start fadeIn");
		r = this.target.renderer.material.color.r;
		g = this.target.renderer.material.color.g;
		b = this.target.renderer.material.color.b;
		
		// Keeps the material's original RGB and zeroes its alpha, so the first fade-in starts from
		// 0 rather than from minAlphaValue.
		this.target.renderer.material.color = new Color(r,g,b,0);
	}

	// Update is called once per frame
	void Update () {
		if(bFadeInMode){
			// With speed 0.5 and maxAlphaValue 1 a fade takes two seconds; any overshoot on the
			// last frame is clamped below.
			a += Time.deltaTime * speed;
			this.target.renderer.material.color = new Color(r,g,b,a);
			if(a>=maxAlphaValue){
				a = maxAlphaValue;
				bFadeInMode = false;
				this.target.renderer.material.color = new Color(r,g,b,a);
			}
		}
		else if(bFadeOutMode){
			a -= Time.deltaTime * speed;
			this.target.renderer.material.color = new Color(r,g,b,a);
			if(a<=minAlphaValue){
				a = minAlphaValue;
				bFadeOutMode = false;
				this.target.renderer.material.color = new Color(r,g,b,a);
			}
		}
	}

	void FadeIn(){
		a = minAlphaValue;
		bFadeInMode = true;
		bFadeOutMode = false;
	}
	void FadeOut(){
		a = maxAlphaValue;
		bFadeOutMode = true;
	}

}

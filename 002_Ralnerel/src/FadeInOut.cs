/*
 * Fades a material color on this object in, holds it, then fades it out, stepping once per
 * FixedUpdate after an ActionStart message. During the fade-out it sends StartFoundEffect once to
 * returnObject, and at the end it sends InActiveFadeObject. colorType picks which shader color
 * property is driven, and its starting value is read in Awake.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
	public enum COLOR_TYPE : byte			{COLOR = 0, TINT_COLOR = 1, SPEC_COLOR = 2, NON = 3}
	private enum FADE_TYPE : byte		{IN = 0, WAIT = 1, OUT, DISABLE}
	
	/// <summary>
	/// Indexed by the COLOR_TYPE byte value, so both must keep the same order; NON maps to an empty
	/// property name.
	/// </summary>
	private string[] colorPropertyType	= {"_Color", "_TintColor", "_SpecColor", string.Empty};
	public COLOR_TYPE colorType			= COLOR_TYPE.TINT_COLOR;
	private string colorName;
	
	public float speedFadeIn	= 1.0f;
	public float speedFadeOut	= 0.5f;
	/// <summary>
	/// Compared against alpha, not time: the effect message fires once, the first time alpha falls
	/// below this value during fade-out.
	/// </summary>
	public float fadeoutEffectTime	= 0.5f;
	public float showTime	= 0.5f;
	
	private FADE_TYPE fadeType;
	private GameObject enableObject;
	private Color completeColor;
	private bool isEnable;
	private bool isActiveEffect;
	private float waitTime;
	
	public GameObject returnObject;
	private void Awake()
	{
		enableObject		= this.gameObject;
		colorName			= colorPropertyType[(byte)colorType];
		completeColor		= enableObject.renderer.material.GetColor(colorName);

		isEnable			= false;
		isActiveEffect		= false;
	}

	private void Start()
	{}
	
	private void FixedUpdate()
	{
		if(!isEnable)
			return;

		ActiveFadeInOut();
	}
	
	private void ActiveFadeInOut()
	{
		switch(fadeType)
		{
		case FADE_TYPE.IN:
			// With speedFadeIn 1 and a 0.02 s fixed step, alpha rises by 0.02 per step, so fading
			// from 0 to 1 takes about 50 steps, or 1 s.
			completeColor.a		+= Time.fixedDeltaTime * speedFadeIn;
			if(completeColor.a < 1.0f)
				enableObject.renderer.material.SetColor(colorName, completeColor);
			else {
				fadeType			= FADE_TYPE.WAIT;
				waitTime			= 0.0f;
			}

			break;

		case FADE_TYPE.WAIT:
			// Holds for showTime seconds of fixed steps before the fade-out starts.
			if((waitTime += Time.fixedDeltaTime) >= showTime) {
				fadeType				= FADE_TYPE.OUT;
				waitTime				= 0.0f;
			}
			break;
			
		case FADE_TYPE.OUT:
			// With speedFadeOut 0.5, going from alpha 1 to 0 takes about 2 s.
			completeColor.a		-= Time.fixedDeltaTime * speedFadeOut;
			if(completeColor.a > 0.0f)
			{
				enableObject.renderer.material.SetColor(colorName, completeColor);
				
				if(!isActiveEffect && completeColor.a < fadeoutEffectTime)
					StartEffect();
			}
			else {
				fadeType				= FADE_TYPE.DISABLE;
				// DISABLE has no case, and isEnable is cleared, so the fade runs only once per
				// ActionStart.
				ActionEnd();
			}
			break;
		}
	}

	private void ActionStart()
	{
		isEnable				= true;

		if(returnObject != null) {
			Debug.Log("Fade In Out :: ActionStart returnObject=" + returnObject);
		}
	}

	private void ActionEnd()
	{
		isEnable				= false;

		if(returnObject != null) {
			returnObject.SendMessage("InActiveFadeObject", SendMessageOptions.DontRequireReceiver);
		}
	}

	private void StartEffect()
	{
		isActiveEffect			= true;

		if(returnObject != null) {
			returnObject.SendMessage("StartFoundEffect", SendMessageOptions.DontRequireReceiver);
		}
	}

}

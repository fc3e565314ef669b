/*
 * On SuccessNode, the node grows by fSuccessScaleRate while fading to transparent over
 * fSuccessScaleTime, then destroys itself when the scale tween completes.
 */
using UnityEngine;

public class EP240_C2_Node : MonoBehaviour {

	public float fSuccessScaleTime = 0.3f;
	public float fSuccessScaleRate = 1.5f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SuccessNode() 
	{
		// The target is relative to the current scale, so a scale of 1 grows to 1.5 with the
		// default rate.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", gameObject.transform.localScale * fSuccessScaleRate
												, "time", fSuccessScaleTime
												, "oncomplete", "SuccessNodeComplete"
												, "oncompletetarget", gameObject ) );
		
		iTween.FadeTo(gameObject, 0, fSuccessScaleTime);
	}
	
	void SuccessNodeComplete() 
	{
		Destroy(gameObject);
	}
}

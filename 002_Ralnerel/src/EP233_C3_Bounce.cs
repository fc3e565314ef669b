/*
 * Pulses ScaleObj between BaseScale times MaxScaleRate and BaseScale times MinScaleRate. ScaleUp
 * and ScaleDown call each other through iTween oncomplete, so the loop keeps running until
 * StopScale. Start replaces the inspector BaseScale with the object's scale at load.
 */
using UnityEngine;

public class EP233_C3_Bounce : MonoBehaviour
{
	public GameObject ScaleObj;
	public GameObject SE_Scale;
	public Vector3 BaseScale = new Vector3(1,1,1);
	public float MaxScaleRate = 1.1f;
	public float MinScaleRate = 0.8f;
	public float ScaleTime = 1.0f;
	public string ScaleEaseType = "linear";

	void Start()
	{
		BaseScale = ScaleObj.transform.localScale;
	}

	public void StartScale()
	{
		if( SE_Scale != null ) SE_Scale.SetActive(true);
		ScaleUp();
	}

	void ScaleUp()
	{
		// With a base of (1,1,1) and the defaults, this grows to 1.1 over ScaleTime seconds, then
		// ScaleDown shrinks it to 0.8.
		iTween.ScaleTo( ScaleObj, iTween.Hash("scale",BaseScale*MaxScaleRate, "time",ScaleTime,"easetype",ScaleEaseType,"oncomplete", "ScaleDown","oncompletetarget", gameObject ));
	}

	void ScaleDown()
	{
		iTween.ScaleTo( ScaleObj, iTween.Hash("scale",BaseScale*MinScaleRate, "time",ScaleTime,"easetype",ScaleEaseType,"oncomplete", "ScaleUp","oncompletetarget", gameObject ));
	}

	public void StopScale()
	{
		// Stopping every tween on ScaleObj also breaks the oncomplete chain, and the next line
		// puts the scale back to BaseScale.
		iTween.Stop( ScaleObj );
		ScaleObj.transform.localScale = BaseScale;
	}
}

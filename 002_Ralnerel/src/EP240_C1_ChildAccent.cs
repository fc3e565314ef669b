/*
 * Scales one child object between its starting scale and multiples of it with iTween, playing an
 * optional sound on the way up or down. Start records the child's scale, and each later call stops
 * any running tween on the child before starting a new one.
 */
using UnityEngine;

public class EP240_C1_ChildAccent : MonoBehaviour 
{
	public GameObject ChildObj;

	Vector3 vDefaultScaleRate = Vector3.one;
	public float fMaxScaleRate = 1.2f;
	public float fMinScaleRate = 1.0f;

	public float fMaxScaleTime = 0.3f;
	public float fMinScaleTime = 0.3f;

	public float fResetScaleTime = 0.0f;

	public GameObject SE_OnAccent;
	public GameObject SE_OffAccent;

	// Use this for initialization
	void Start () 
	{
		if( ChildObj != null )
		{
			// Captured once; all three targets are multiples of this value, so later changes to
			// the child's scale do not move the targets.
			vDefaultScaleRate = ChildObj.transform.localScale;
		}
	}

	public void ResetChildAccent()
	{
		if( ChildObj != null )
		{
			iTween.Stop ( ChildObj );

			iTween.ScaleTo( ChildObj, iTween.Hash(
				"scale", vDefaultScaleRate,"time",fResetScaleTime ) );
		}
	}

	public void OnChildAccent()
	{
		if( ChildObj != null )
		{
			if( SE_OnAccent != null )
			{
				SE_OnAccent.audio.Play();
			}
			
			iTween.Stop ( ChildObj );
			
			// With the defaults, a child at scale (1,1,1) grows to (1.2,1.2,1.2) over 0.3 s;
			// OffChildAccent returns it to (1,1,1) because fMinScaleRate is 1.
			iTween.ScaleTo( ChildObj, iTween.Hash(
				"scale", (vDefaultScaleRate*fMaxScaleRate),"time",fMaxScaleTime ) );
		}
	}

	public void OffChildAccent()
	{
		if( ChildObj != null )
		{
			if( SE_OffAccent != null )
			{
				SE_OffAccent.audio.Play();
			}
			
			iTween.Stop ( ChildObj );
			
			iTween.ScaleTo( ChildObj, iTween.Hash(
				"scale", (vDefaultScaleRate*fMinScaleRate),"time",fMinScaleTime ) );
		}
	}
}

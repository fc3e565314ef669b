/*
 * Gives an iron piece its reactions to the magnet: a shake while charging, a stop, and a turn to a
 * set rotation when pulled. The magnet component triggers all three by message.
 */
using UnityEngine;

public class EP240_C1_Iron : MonoBehaviour
{
	public GameObject IronObj;
	public GameObject RotationObj;

	public Vector3 vShakeRotation = Vector3.one;
	public float fChargeTime = 3f;

	public Vector3 vMagnetRotation = Vector3.zero;
	public float fChargeRotationTime = 0.5f;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void ShakeIron()
	{
		iTween.Stop( IronObj );
		// The shake lasts twice this component's fChargeTime; with both defaults at 3 s, it
		// outlasts the magnet's charge and is ended by StopShakeIron.
		iTween.ShakeRotation( IronObj, vShakeRotation, fChargeTime*2 );
	}

	public void StopShakeIron()
	{
		iTween.Stop( IronObj );
	}

	public void PullRotation()
	{
		// Rotates this whole object, not IronObj, and easeInQuad makes the turn start slowly.
		iTween.RotateTo( gameObject, iTween.Hash( 
			"rotation", vMagnetRotation, "time", fChargeRotationTime,"easetype",iTween.EaseType.easeInQuad ) );
	}
}

/*
 * Detects objects in the magnet's trigger and holds the first one as the charge target. If that
 * object stays for fChargeTime seconds, it is either pulled (names containing "iron") or reported
 * to the game manager as a fail. isCharge and ChargeObj are set in ChargeObject and cleared by
 * CancelObject or PullObjectComplete.
 */
using UnityEngine;

public class EP240_C1_Magnet : MonoBehaviour
{
	public GameObject GMManager;
	public GameObject PullPosition;
	
	GameObject ChargeObj = null;

	public GameObject Eff_Touch;
	GameObject TouchEff = null;

	public GameObject Eff_Force;

	public GameObject SE_PullObj;
	public GameObject SE_FailObj;

	bool isCharge;
	float fCheckChargeTime;

	public float fChargeTime = 3f;
	public float fPullMoveTime = 0.5f;
	public Vector3 vShakeRotation = Vector3.one;

	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// Only one object charges at a time; another object entering during a charge is ignored here
	/// but cancels the charge in OnTriggerStay.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if( !isCharge )
		{
			isCharge = true;

			ChargeObject( other.gameObject );
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if( isCharge )
		{
			if( ChargeObj != null && other.gameObject.name.Contains( ChargeObj.name ) )
			{
				// Time adds up only from stay events of the charged object; with fChargeTime at 3,
				// the pull happens once the summed frame times reach 3 s.
				fCheckChargeTime += Time.deltaTime;
				
				if( fCheckChargeTime >= fChargeTime )
				{
					PullObject();
				}
			}
			else
			{
				CancelObject();
			}
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		// A pulled piece has its collider disabled, so its exit event must not cancel the pull
		// tween in progress.
		if( ChargeObj != null && ChargeObj.collider != null && !ChargeObj.collider.enabled )
			return;

		fCheckChargeTime = 0f;
		
		CancelObject();
	}

	void FailObject(GameObject obj)
	{
		GMManager.SendMessage( "FailObject", obj.name );
	}

	void ChargeObject( GameObject obj )
	{
		ChargeObj = null;
		
		ChargeObj = obj;
		
		fCheckChargeTime = 0;

		Eff_Force.SetActive(true);
		
		if( obj.name.Contains("iron") )
		{
			ChargeObj.SendMessage("ShakeIron");
		}
	}
	
	void PullObject()
	{
		Eff_Force.SetActive(false);
		
		// A non-iron object fails only after a full charge, not on entry.
		if( ChargeObj.name.Contains( "iron" ) )
		{
			GMManager.SendMessage( "PullObject" , ChargeObj.name );
	
			ChargeObj.collider.enabled = false;
	
			ChargeObj.SendMessage("StopShakeIron");
			ChargeObj.SendMessage("PullRotation");
	
			iTween.MoveTo( ChargeObj, iTween.Hash( 
				"position", PullPosition.transform.position, "time", fPullMoveTime, "easetype",iTween.EaseType.easeInQuad,
				"oncomplete", "PullObjectComplete", "oncompletetarget", gameObject ) );
		}
		else
		{
			SE_FailObj.audio.Play();
			GMManager.SendMessage( "FailObject", ChargeObj.name );
			
			CancelObject();
		}
	}
	
	void PullObjectComplete()
	{
		SE_PullObj.audio.Play();

		// Tells the game manager to show the pulled piece, then frees the magnet to charge again.
		GMManager.SendMessage("ShowObject", ChargeObj.name);
		
		ChargeObj = null;
		
		isCharge = false;
	}
	
	void CancelObject()
	{
		if( ChargeObj != null && ChargeObj.name.Contains( "iron" ) )
		{
			ChargeObj.SendMessage("StopShakeIron");
		}
		
		ChargeObj = null;
		
		isCharge = false;

		Eff_Force.SetActive(false);
	}

	/// <summary>
	/// At most one touch effect is kept. After HideTouchEff destroys it, the Unity reference
	/// compares equal to null, so the next call makes a new one.
	/// </summary>
	public void ShowTouchEff()
	{
		if( TouchEff == null )
		{
			TouchEff = Instantiate( Eff_Touch, Eff_Touch.transform.position, Eff_Touch.transform.rotation ) as GameObject;
			TouchEff.SetActive(true);
		}
	}

	public void HideTouchEff()
	{
		Destroy(TouchEff);
	}
}

/*
 * Drops f_obj from above m_obj at start and keeps lowering it by a fixed step every physics frame.
 * Start also begins sound sensing on the QuickMenu's MicComponent and arms TimeCheck. After
 * delayTime, TimeCheck calls ActionPlay and plays sound_AcornDown once per arming.
 */
using UnityEngine;
using System.Collections;

public class Randomposition2 : MonoBehaviour
{
	public ActorBase actor;
	public ActorChar moveCharacter;
	public bool bJumpMode;
	public float movespeed = 4f;
	/// <summary>
	/// Distance moved per FixedUpdate, so fall speed follows the physics rate: 0.005 at 50 steps
	/// per second is 0.25 units per second.
	/// </summary>
	public float downspeed = 0.005f;
	public float delayTime;
	private bool bActionStart;
	public GameObject[] pos;
	public GameObject m_obj;
	public GameObject f_obj;
	public GameObject pluginObj;
	float time;
	public float oldTime;
	
	public AudioClip sound_AcornDown;
	
	public int temp;

	public bool bSuccessAction = true;
	private MicComponent micCom;

	void Start ()
	{
		actor.Rotate (actor.transform.rotation.eulerAngles);
		
		GameObject quickMenu = GameObject.FindGameObjectWithTag ("QuickMenu");
		micCom = quickMenu.GetComponent<MicComponent> ();
		micCom.StartSoundSenser (1, 100);
		oldTime = Time.time;
		
		f_obj.SetActive(true);
		// Aligns only x with m_obj; height and depth stay as set on f_obj.
		f_obj.transform.position = new Vector3(m_obj.transform.position.x, f_obj.transform.position.y, f_obj.transform.position.z);
		
		bActionStart = true;
		
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}

	void FixedUpdate(){
		// Nothing here stops the descent, so f_obj keeps sinking for as long as this component is
		// enabled.
		f_obj.transform.position = new Vector3 (f_obj.transform.position.x, f_obj.transform.position.y - downspeed, f_obj.transform.position.z);
	}

	void ResetData ()
	{
		actor.Rotate (actor.transform.rotation.eulerAngles);
	}
	
	IEnumerator TimeCheck ()
	{
		while (true) {
			if (bActionStart == true) {
				yield return new WaitForSeconds (delayTime);
				
				ActionPlay ();
				
				if (sound_AcornDown)
					AudioSource.PlayClipAtPoint (sound_AcornDown, Vector3.zero);
				bActionStart = false;
			}
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Arms only when bSuccessAction is true, but always restarts TimeCheck, which cancels a
	/// pending delay.
	/// </summary>
	public void StartSuccessAction ()
	{
		if (bSuccessAction == true) {
			bActionStart = true;
		}
		
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}
	
	public void StartFailAction ()
	{
		if (bSuccessAction == false) {
			bActionStart = true;
		}
		
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}
	
	void ActionPlay ()
	{
		
	}
}

/*
 * Shows a key as pressed, plays its sound, spawns a decoration and releases the key after a delay.
 * In wait mode it presses and releases silently in a loop until StopWaitAction.
 */
using UnityEngine;

public class Ep139C202_XylophoneKey : MonoBehaviour {

	public GameObject normalKey;
	public GameObject pressKey;
	public AudioSource pressSound;
	public GameObject spawnItem;

	public float pressDurationTime = 0.5f;
	public float waitDurationTime = 0.2f;

	bool bKeyPress = false;
	
	bool bWaitMode = false;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void KeyPress()
	{
		bKeyPress = true;

		if( !bWaitMode )
			pressSound.Play ();

		spawnItem.SendMessage( "AttachItem", transform.position, SendMessageOptions.DontRequireReceiver );

		normalKey.SetActive( false );
		pressKey.SetActive( true );

		// Cancelling first makes a repeat press restart the release delay instead of queueing a
		// second release.
		CancelInvoke( "KeyRelease" );

		if( bWaitMode )
			Invoke ("KeyRelease", waitDurationTime);
		else
			Invoke ("KeyRelease", pressDurationTime);

	}

	void KeyDrag()
	{
		if( bKeyPress )
			return;

		KeyPress ();
	}

	void KeyRelease()
	{
		bKeyPress = false;

		normalKey.SetActive( true );
		pressKey.SetActive( false );

		// In wait mode the cycle is press, wait waitDurationTime, release, wait again, so with 0.2
		// one cycle takes 0.4 s.
		if( bWaitMode )
			Invoke( "KeyPress", waitDurationTime );
	}

	void StartWaitAction()
	{
		bWaitMode = true;
		KeyPress ();
	}
	
	void StopWaitAction()
	{
		// The flag is cleared before KeyRelease so that it does not schedule another press.
		bWaitMode = false;
		KeyRelease ();
		
		CancelInvoke( "KeyRelease" );
		CancelInvoke( "KeyPress" );
	}

}

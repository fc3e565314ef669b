/*
 * Shakes ShakeObj (this object when none is set) with iTween and plays ShakeSound while it runs.
 * When the shake ends, iTween calls PinataStopAction, which stops the sound and the tween and puts
 * the object back at the position stored in Start.
 */
using UnityEngine;

public class EP004_C1_ObjectShake : MonoBehaviour {

    public GameObject ShakeObj;
	public GameObject ShakeSound;

    public string O________o1 = "if shakeobj == null ? this.gameobj";

    public Vector3 vDefaultPosition = Vector3.zero;

    public Vector3 vShakeAmount = Vector3.zero;

	// Use this for initialization
	void Start () {
        if (ShakeObj == null)
            ShakeObj = this.gameObject;

        vDefaultPosition = ShakeObj.transform.position;
	}
	
    public void PiantaShake(string strTime)
    {
		if ( ShakeSound != null )
		{
        	ShakeSound.audio.Play();
		}

		// The duration arrives as a string through SendMessage, e.g. "0.5", and float.Parse throws
		// if it is not a number.
		float ftime = float.Parse(strTime);

        iTween.ShakePosition(ShakeObj, iTween.Hash("amount", vShakeAmount, "time", ftime, "oncomplete", "PinataStopAction", "oncompletetarget", this.gameObject));
    }

    public void PinataStopAction()
    {
		if ( ShakeSound != null )
		{
			ShakeSound.audio.Stop();
		}
        iTween.Stop(ShakeObj);

        // Resetting the position undoes any offset left by the shake.
        ShakeObj.transform.position = vDefaultPosition;
    }
}

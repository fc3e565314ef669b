/*
 * Rocks the object about x between 270 and 310 degrees by queuing eleven iTween rotations at once.
 * Each rotation's delay equals the end time of the one before it, so they play back to back. The
 * sequence runs about 2.05 s and ends at 270.
 */
using UnityEngine;

[System.Serializable]
public class e201w3_4_appleShakeEff : MonoBehaviour
{

    public e201w3_4_appleShakeEff()
    {

    }


    public virtual void PlayShake()
    {
    		// A 0.05 s snap to 270 so the swings below start from a known angle.
    		iTween.RotateTo (this.gameObject, iTween.Hash ("x", 270.0f, "time", 0.05f, "delay",0f));

		    // Each delay is the previous delay plus its time: 0.05 + 0.2 gives 0.25 for the next
		    // swing.
		    iTween.RotateTo (this.gameObject, iTween.Hash ("x", 310.0f, "time", 0.2f, "delay",0.05f));

	        iTween.RotateTo (this.gameObject, iTween.Hash ("x", 270.0f, "time", 0.2f, "delay",0.25f));

	        iTween.RotateTo (this.gameObject, iTween.Hash ("x", 310.0f, "time", 0.2f, "delay",0.45f));

	        iTween.RotateTo (this.gameObject, iTween.Hash ("x", 270.0f, "time", 0.2f, "delay",0.65f));

	        iTween.RotateTo (this.gameObject, iTween.Hash ("x", 310.0f, "time", 0.2f, "delay",0.85f));

	        iTween.RotateTo (this.gameObject, iTween.Hash ("x", 270.0f, "time", 0.2f, "delay",1.05f));

	        iTween.RotateTo (this.gameObject, iTween.Hash ("x", 310.0f, "time", 0.2f, "delay",1.25f));

	        iTween.RotateTo (this.gameObject, iTween.Hash ("x", 270.0f, "time", 0.2f, "delay",1.45f));

	        iTween.RotateTo (this.gameObject, iTween.Hash ("x", 310.0f, "time", 0.2f, "delay",1.65f));

	        // The last swing ends at 1.85 + 0.2 = 2.05 s with x at 270.
	        iTween.RotateTo (this.gameObject, iTween.Hash ("x", 270.0f, "time", 0.2f, "delay",1.85f));

    }


}

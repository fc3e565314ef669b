/*
 * Punch-rotates the clock by rotationAmount. The first ActionStart repeats the shake every
 * delayInvokeRepeat seconds. The second doubles the amount, switches the tween to looping and
 * shakes again through Invoke. Later calls only shake once each.
 */
using UnityEngine;

public class e208w201_ClockEffect : MonoBehaviour 
{	
	public GameObject 	clock;
	
	public Vector3	rotationAmount;
	public Vector3	scaleAmount;

    public int totalStep = 3;
    public float delayInvokeRepeat = 1.5f;

    private iTween.LoopType loopType;
    
    int step = 0;

	// Use this for initialization
	void Start () {

        // With no clock assigned, the effect shakes its own object.
        if (clock == null)
        {
            clock = gameObject;
        }

        loopType = iTween.LoopType.none;
	}

    float shakeMotionPlayTime = 1.0f;

    void ActionStart()
    {
        // Together with the zero-delay InvokeRepeating below, the first call starts two shakes at
        // once.
        ShakeMotion();
            
        if (step == 0)
        {

            InvokeRepeating("ShakeMotion", 0.0f, delayInvokeRepeat);            
        }
        else if (step == 1)
        {
            loopType = iTween.LoopType.loop;
            rotationAmount *= 2.0f;

            CancelInvoke("ShakeMotion");
            Invoke("ShakeMotion", 0.0f);
        }
        step++;
    }
	
    void ShakeMotion()
	{		
		iTween.PunchRotation(clock, iTween.Hash("x", rotationAmount.x, "y", rotationAmount.y, "z", rotationAmount.z, "time", shakeMotionPlayTime, "easetype", iTween.EaseType.linear, "looptype", loopType));
	}

    void ScaleMotion()
    {
        iTween.PunchScale(clock, iTween.Hash("x", scaleAmount.x, "y", scaleAmount.y, "z", scaleAmount.z, "time", shakeMotionPlayTime));
    }
}

/*
 * Swings the pinata in two iTween stages. PinataClash turns it to a random local angle between
 * vMinRotation and vMaxRotation over fShakeTimes[0]. PinataClashEnd then turns it back to the
 * angles stored in Start over fShakeTimes[1], and that tween's completion is sent to
 * BackSendMessageObj.
 */
using UnityEngine;

public class EP004_C1_Pinata : MonoBehaviour {

    public GameObject PinataObj;

    public GameObject BackSendMessageObj;

    Vector3 vDefaultRotation = Vector3.zero;

    public Vector3 vMinRotation = Vector3.zero;
    public Vector3 vMaxRotation = Vector3.one;

    public float[] fShakeTimes = new float[2] { 0.3f, 0.5f };

    public string strBackSendMessage = "PinataClashComplete";

    // Use this for initialization
	void Start () {
        vDefaultRotation = PinataObj.transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void PinataClash()
    {
        Debug.Log("PinataObj PinataClash");

        // Each axis is drawn on its own; e.g. min z -10 and max z 10 gives a z anywhere from -10
        // to 10.
        Vector3 tmp = new Vector3(Random.Range(vMinRotation.x, vMaxRotation.x), Random.Range(vMinRotation.y, vMaxRotation.y), Random.Range(vMinRotation.z, vMaxRotation.z));

        // Stopping the running tween lets a new hit restart the swing instead of stacking
        // rotations.
        iTween.Stop(PinataObj);
        iTween.RotateTo(PinataObj, iTween.Hash("rotation", tmp, "time", fShakeTimes[0], "easetype", iTween.EaseType.easeOutCubic, "islocal", true, "oncomplete", "PinataClashEnd", "oncompletetarget", gameObject));
    }

    void PinataClashEnd()
    {
        // The completion callback "PinataClashComplete" is called directly on BackSendMessageObj.
        iTween.RotateTo(PinataObj, iTween.Hash("rotation", vDefaultRotation, "time", fShakeTimes[1], "easetype", iTween.EaseType.easeOutBack, "oncomplete", "PinataClashComplete", "oncompletetarget", BackSendMessageObj));
    }

    void PinataClashComplete()
    {
        if (BackSendMessageObj != null)
        {
            BackSendMessageObj.SendMessage(strBackSendMessage);
        }
    }
}

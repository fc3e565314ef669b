/*
 * Drives one falling treat. StartMove lowers it to TargetPosition's height over fMoveTime while
 * pulsing its scale, ending in MoveComplete. If it is tapped first, SelectCookie flies it to
 * CenterPosition, growing and spinning. SelectComplete then spawns an effect and, after
 * fSelectedDelayTime, sends it to TargetPosition at its normal size, ending in
 * MovedCookieComplete. Both endings play SE_Complete, message CallBackGameObject, show
 * TargetPosition and hide this object.
 */
using UnityEngine;

public class EP004_C3_Cookie : MonoBehaviour {

    public GameObject SEManager;

    public GameObject TargetPosition;

    public GameObject CenterPosition;

    public GameObject CallBackGameObject;
    public GameObject SE_Moved;

    public GameObject SE_Complete;

    public GameObject Eff_Success;

    /// <summary>
    /// The default name matches the C3 game manager's MovedCookieComplete method.
    /// </summary>
    public string CallBackFunction = "MovedCookieComplete";

    public float fCallBackDelayTime = 1;

    public string o___________o1 = "------------------------";

    public float fMoveTime = 5;

    public float fLoopScaleRate = 1.1f;
    public float fLoopScaleTime = 2;
    public float fLoopScaleCompleteTime = 0.5f;

    public string o___________o2 = "------------------------";

    public float fSelectScaleRate = 2.0f;
    public float fSelectScaleTime = 1;
    public Vector3 vSelectRotete = Vector3.zero;

    public string o___________o3 = "------------------------";

    public float fSelectedMoveTime = 1;
    public float fSelectedScaleTime = 1;
    public float fSelectedDelayTime = 1;


    /// <summary>
    /// Stored in Start as the base for every scale tween. For example, scale 1 with fLoopScaleRate
    /// 1.1 pulses between 1 and 1.1, and fSelectScaleRate 2 grows it to 2.
    /// </summary>
    Vector3 vDefaultScale = Vector3.one;

	// Use this for initialization
	void Start () {
        vDefaultScale = transform.localScale;
	}

    public void StartMove()
    {
        // Only y is tweened, so the treat falls straight down from wherever it was placed.
        iTween.MoveTo(gameObject, iTween.Hash("y", TargetPosition.transform.position.y, "time", fMoveTime, "easetype", iTween.EaseType.linear, "oncomplete", "MoveComplete", "oncompletetarget", gameObject));
        // The ping-pong loop never completes on its own; it lasts until iTween.Stop ends it.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", (vDefaultScale * fLoopScaleRate), "time", fLoopScaleTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

    void MoveComplete()
    {
        // With its collider off, a landed treat can no longer be hit by a tap.
        collider.enabled = false;
        iTween.Stop(gameObject);

		// The checks run in order, so a name containing both "candy" and "cookie" gets "0", and a
		// name with no match also stays "0".
		string soundIndex = "0";
		
        if( name.Contains("candy") )
        {
			soundIndex = "0";
        }
        else if( name.Contains("chocolate") )
        {
			soundIndex = "1";
        }
        else if( name.Contains("cookie") )
        {
			soundIndex = "2";
        }

		// The index travels as a string because SendMessage takes one object; the C3 SE manager
		// parses it back to an int.
		SEManager.SendMessage("Play_CS_Success", soundIndex);

        SE_Complete.audio.Play();

		CallBackGameObject.SendMessage(CallBackFunction);

        TargetPosition.SetActive(true);
        // Deactivating the treat keeps it out of later frames, while TargetPosition shows where it
        // landed.
        gameObject.SetActive(false);
    }

    public void SelectCookie()
    {
        collider.enabled = false;

        // Stopping first cancels the fall and the pulse, so the new tweens do not fight them.
        iTween.Stop(gameObject);

        // The move reuses fSelectScaleTime, so moving, scaling and rotating all finish together
        // and only the move reports completion.
        iTween.MoveTo(gameObject, iTween.Hash("position", CenterPosition.transform, "time", fSelectScaleTime, "easetype", iTween.EaseType.linear, "oncomplete", "SelectComplete", "oncompletetarget", gameObject));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", (vDefaultScale * fSelectScaleRate), "time", fSelectScaleTime, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(gameObject, iTween.Hash("amount", vSelectRotete, "time", fSelectScaleTime, "easetype", iTween.EaseType.linear));
    }

    void SelectComplete()
    {
        GameObject eff = Instantiate(Eff_Success, Eff_Success.transform.position, Eff_Success.transform.rotation) as GameObject;
        eff.SetActive(true);

        string soundIndex = "0";

        if (name.Contains("candy"))
        {
            soundIndex = "0";
        }
        else if (name.Contains("chocolate"))
        {
            soundIndex = "1";
        }
        else if (name.Contains("cookie"))
        {
            soundIndex = "2";
        }

        SEManager.SendMessage("Play_CS_Success", soundIndex);

        // Both tweens wait fSelectedDelayTime, so the treat pauses at the centre before returning.
        iTween.MoveTo(gameObject, iTween.Hash("position", TargetPosition.transform, "time", fSelectedMoveTime, "easetype", iTween.EaseType.linear, "delay", fSelectedDelayTime, "oncomplete", "MovedCookieComplete", "oncompletetarget", gameObject));
        // onstart fires when the delayed scale begins, so SE_Moved starts together with the return
        // move.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", vDefaultScale, "time", fSelectedScaleTime, "easetype", iTween.EaseType.linear, "delay", fSelectedDelayTime, "onstart", "Play_SE_Moved", "onstarttarget", gameObject));
    }

    void Play_SE_Moved()
    {
        SE_Moved.audio.Play();
    }

    public void MovedCookieComplete()
    {
        SE_Complete.audio.Play();

        CallBackGameObject.SendMessage(CallBackFunction);

        TargetPosition.SetActive(true);
        gameObject.SetActive(false);
    }
}

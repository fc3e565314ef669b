/*
 * Animates one icon or button with iTween. Each public action starts a coroutine and returns its
 * duration so callers can time their own steps. Start records the scene scale and position, then
 * deactivates the object; FlyIn and the idle and press actions return to those recorded values.
 * Show and FlyIn activate the object and grow it from zero, Hide and FlyOut shrink it and
 * deactivate it after fActionTime, Strong squashes and spins it once, and the idle pair starts or
 * stops a small pulse.
 */
using UnityEngine;
using System.Collections;

public class EP230_C2_ActionButton : MonoBehaviour {

    /// <summary>
    /// Captured once in Start, before the object hides itself.
    /// </summary>
    Vector3 DefaultScale;
    Vector3 DefaultPosition;
    public float fActionTime = 0.5f;

	// Use this for initialization
	void Start () {
        DefaultScale = this.transform.localScale;
        DefaultPosition = this.transform.position;
        gameObject.SetActive(false);

	}

    public void StartIdleAction()
    {
        transform.localScale = DefaultScale;
        // Pulses to 105% and back, each half taking half of fActionTime; with 0.5 s that is 0.25 s
        // each way, looping until stopped.
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", DefaultScale*1.05f, "time", fActionTime * 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

    public void StopIdleAction()
    {
        // iTween.Stop removes every tween on the object, so the scale is reset afterwards to undo
        // a half-finished pulse.
        iTween.Stop(this.gameObject);
        transform.localScale = DefaultScale;
    }

	public float ShowIconAction()
    {
        gameObject.SetActive(true);
        StartCoroutine("ShowCoroutine");

        return fActionTime;


    }

    IEnumerator ShowCoroutine()
    {
        // ScaleFrom starts at zero and grows to the current scale; RotateBy amounts are full
        // turns, so y 1 is one spin.
        iTween.ScaleFrom(this.gameObject, Vector3.zero, fActionTime);
        iTween.RotateBy(this.gameObject, iTween.Hash("y", 1f,"time",fActionTime * 0.5f,"easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(fActionTime);
    }

    public float HideIconAction()
    {
        StartCoroutine("HideCoroutine");
        return fActionTime;
    }

    IEnumerator HideCoroutine()
    {
        iTween.ScaleTo(this.gameObject, Vector3.zero, fActionTime);
        iTween.RotateBy(this.gameObject, iTween.Hash("y", 1f, "time", fActionTime * 0.5f, "easetype", iTween.EaseType.linear));
        // Deactivation waits for the full shrink so the object is hidden only once it reaches
        // zero.
        yield return new WaitForSeconds(fActionTime);
        gameObject.SetActive(false);
    }

    public float StrongIconAction()
    {
        StopIdleAction();
        StartCoroutine("StrongCoroutine");
        // The returned half of fActionTime equals the squash (0.3) plus recovery (0.2); with 0.5 s
        // that is 0.15 + 0.1 = 0.25 s.
        return fActionTime * 0.5f;
    }

    IEnumerator StrongCoroutine()
    {
        iTween.RotateBy(gameObject, iTween.Hash("y", 1f, "time", fActionTime * 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", DefaultScale*0.8f, "time", fActionTime*0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(fActionTime * 0.3f);
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", DefaultScale, "time", fActionTime * 0.2f, "easetype", iTween.EaseType.linear));
    }

    public float FlyInIconAction()
    {
        // Position and scale are reset first because MoveFrom and ScaleFrom animate toward the
        // current transform, which a previous FlyOut left off-screen at zero scale.
        transform.position = DefaultPosition;
        transform.localScale = DefaultScale;
        gameObject.SetActive(true);
        StartCoroutine("FlyInCoroutine");
        return fActionTime;
    }

    IEnumerator FlyInCoroutine()
    {
        // Starts three collider widths left and two heights above the recorded position; with a
        // 1×1 collider that is 3 units left and 2 up. The object needs a Collider for this.
        Vector3 StartPosition = new Vector3(DefaultPosition.x - collider.bounds.size.x * 3, DefaultPosition.y + collider.bounds.size.y*2, transform.position.z);
        iTween.MoveFrom(this.gameObject, iTween.Hash("position", StartPosition, "time", fActionTime));
        iTween.ScaleFrom(this.gameObject, Vector3.zero, fActionTime);
        iTween.RotateBy(this.gameObject, iTween.Hash("y", 1f, "time", fActionTime));
        yield return new WaitForSeconds(fActionTime);
    }

    public float FlyOutIconAction()
    {
        StartCoroutine("FlyOutCoroutine");
        return fActionTime;
    }
    IEnumerator FlyOutCoroutine()
    {
        // Exits to the mirrored point on the right. The tweens take half of fActionTime, but
        // deactivation waits the full time.
        Vector3 EndPosition = new Vector3(DefaultPosition.x + collider.bounds.size.x * 3, DefaultPosition.y + collider.bounds.size.y*2, transform.position.z);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", EndPosition, "time", fActionTime * 0.5f, "easetype", iTween.EaseType.easeInQuad));
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", Vector3.zero, "time", fActionTime*0.5f, "easetype", iTween.EaseType.easeInQuad));
        iTween.RotateBy(this.gameObject, iTween.Hash("y", 1f, "time", fActionTime * 0.5f, "easetype", iTween.EaseType.easeInQuad));
        yield return new WaitForSeconds(fActionTime);
        gameObject.SetActive(false);
    }
}

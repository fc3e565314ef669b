/*
 * Moves one note through a repeating cycle. ShowNote waits a random 0–3 s and moves it along
 * ShowPath, and iTween's oncomplete calls HideNote. HideNote makes the note touchable for 2–3 s,
 * then moves it along HidePath, whose oncomplete calls ShowNote again. The oncomplete values are
 * method names looked up on this object, so those methods must keep their names. FindNote ends the
 * cycle: it sets isFind so later ShowNote and HideNote calls do nothing, stops the pending
 * coroutines and tweens, and plays the find animation. After that the note is replaced by
 * AfterObj.
 */
using UnityEngine;
using System.Collections;

public class EP230_C1_MiniGame_Note : MonoBehaviour {

    public GameObject AfterObj;

    public float ShowActionTime = 1f;
    public float HideActionTime = 1f;
    public float FindActionTime = 1f;

    public LcPath ShowPath;
    public LcPath HidePath;
    public LcPath FindPath;

    /// <summary>
    /// True only from HideNote until HideCoroutine's random wait ends, which is the window in which
    /// FindNote succeeds.
    /// </summary>
    public bool isTouchEnable;
    public bool isFind;

    public float ShowRandomTime;
    public float HideRandomTime;

    public GameObject Eff_Touch;
    public GameObject Eff_Find;

    // SE
    public GameObject SE_ScaleUp;
    public GameObject SE_ScaleDown;
    public GameObject SE_Find;

	// Use this for initialization
	void Start () {
        AfterObj.SetActive(false);
        Eff_Touch.SetActive(false);
	}

    public void ShowNote()
    {
        if(!isFind)
        {
            // Float Random.Range includes both ends, so the delay lies anywhere from 0 to 3
            // seconds.
            ShowRandomTime = Random.Range(0f, 3f);
            StartCoroutine("ShowCoroutine");
        }
    }

    IEnumerator ShowCoroutine()
    {
        yield return new WaitForSeconds(ShowRandomTime);
        iTween.MoveTo(this.gameObject, iTween.Hash("path", ShowPath.forms, "time", ShowActionTime, "easetype", iTween.EaseType.linear, "oncomplete","HideNote"));

    }

    public void HideNote()
    {
        if (!isFind)
        {
            isTouchEnable = true;
            Eff_Touch.SetActive(true);
            HideRandomTime = Random.Range(2f, 3f);
            StartCoroutine("HideCoroutine");
        }
    }

    IEnumerator HideCoroutine()
    {
        yield return new WaitForSeconds(HideRandomTime);
        isTouchEnable = false;
        Eff_Touch.SetActive(false);
        iTween.MoveTo(this.gameObject, iTween.Hash("path", HidePath.forms, "time", HideActionTime, "easetype", iTween.EaseType.linear, "oncomplete","ShowNote"));
    }

    public void FindNote()
    {
        if (isTouchEnable && !isFind)
        {
            isFind = true;
            isTouchEnable = false;

            // Coroutines started by string name can be stopped by the same name; this cancels a
            // pending path move that would otherwise restart after the find.
            StopCoroutine("ShowCoroutine");
            StopCoroutine("HideCoroutine");

            // Stops the running path tween so its oncomplete cannot call ShowNote or HideNote once
            // the note is found.
            iTween.Stop(this.gameObject);

            StartCoroutine("FindCoroutine");

        }
        
    }

    IEnumerator FindCoroutine()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("path", FindPath.forms, "time", FindActionTime, "easetype", iTween.EaseType.linear));
        // The ping-pong scale reaches double size in half of FindActionTime and returns in the
        // other half; with 1 s that is 0.5 s up and 0.5 s down, matching the two waits and sounds
        // below.
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", this.transform.localScale * 2, "time", FindActionTime * 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        SE_ScaleUp.audio.Play();
        yield return new WaitForSeconds(FindActionTime * 0.5f);
        SE_ScaleDown.audio.Play();
        yield return new WaitForSeconds(FindActionTime * 0.5f);

        // Ends the looping scale, which would otherwise keep ping-ponging.
        iTween.Stop(this.gameObject);
        gameObject.SetActive(false);
        AfterObj.SetActive(true);

        SE_Find.audio.Play();
        // Eff_Find is used as a template; a copy is placed where the note vanished.
        GameObject eff = Instantiate(Eff_Find) as GameObject;
        eff.transform.position = this.transform.position;
        eff.SetActive(true);

    }
}

/*
 * Flies a gained-points heart along a curved path and then bursts it. StartAction plays a sound,
 * labels the heart "+point" and starts a 1 s move through three points. On landing it broadcasts
 * "OnChangePointValue", grows by 1.5 over 0.5 s while fading, and destroys itself when the growth
 * ends.
 */
using UnityEngine;

public class HeartGift : MonoBehaviour {

    public UILabel labelPoint;

    private Vector3[] path;
    private float alphaRate = 0f;
    private float actionTime = 1.0f;

    public void StartAction(Vector3 vPos, Vector3 wayPos, Vector3 destination, int point)
    {
        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_POINT);
        gameObject.SetActive(true);
        iTween.Stop(gameObject);
        gameObject.transform.position = vPos;
        gameObject.transform.localScale = Vector3.one;
        path = null;
        path = new Vector3[]{vPos, wayPos, destination};
        labelPoint.text = "+" + point.ToString();

        PathAction();
    }

    private void PathAction()
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", path, "time", 1.0f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "LandingAction", "oncompletetarget", gameObject));
    }

    private void LandingAction()
    {
        Messenger.Broadcast("OnChangePointValue");
        iTween.ScaleAdd(gameObject, iTween.Hash("amount", new Vector3(1.5f, 1.5f, 1.5f), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "ActionEnd", "oncompletetarget", gameObject, "onupdate", "ChangeAlpa", "onupdatetarget", gameObject));
    }

    /// <summary>
    /// Alpha falls with elapsed time over actionTime (1 s), but the growth lasts only 0.5 s, so the
    /// heart is destroyed at about half opacity.
    /// </summary>
    private void ChangeAlpa()
    {
        alphaRate += Time.deltaTime;
        float alphaSet = 1 - (alphaRate / actionTime);
        if(alphaSet >= 0)
        {
            gameObject.GetComponent<UISprite>().alpha = alphaSet;
        }
    }

    private void ActionEnd()
    {
        Destroy(gameObject);
    }

    void Start()
    {
    }
}

/*
 * Base toast that shows itself and then hides after fTime seconds. WaitTime closes it at once;
 * SlowClosePopup first fades it out over 0.3 seconds. Coroutines are started and stopped by name,
 * so StopCoroutine with the same string cancels a pending close. ClosePopup resets fTime to 2,
 * which becomes the delay for the next plain ShowPopup unless changed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToastPopupComponent : MonoBehaviour
{
    public float fTime;
    public float speed;
    public iTween.EaseType easeTypeStart;
    public UILabel uILabel;

    public virtual void SetMessage(string xmlId)
    {
        // Takes the label from this object, replacing any assigned one; nothing changes when none
        // is present.
        uILabel = GetComponent<UILabel>();
        if(uILabel != null)
        {
            uILabel.text = string.Empty;
            uILabel.text = PritevioPlatform.GetLocalizeManager().ReturnId(xmlId);
        }
    }

    public virtual void ShowPopup()
    {
        gameObject.SetActive(true);
        ShowEffect();

        TweenGob();
    }

    /// <summary>
    /// Cancels a pending fade-out, sets alpha to 1 at once with a zero duration, and schedules no
    /// automatic close.
    /// </summary>
    public virtual void ShowPopup(bool typeGateKeeper)
    {
        StopCoroutine("WaitCloseTweenAlphaBegin");
        gameObject.SetActive(true);
        TweenAlpha.Begin(gameObject, 0f, 1f);
        TweenGob();
    }

    public virtual void ClosePopup()
    {
        // Stopping WaitTime keeps a pending timer from closing a later show.
        StopCoroutine("WaitTime");
        fTime = 2f;
        gameObject.SetActive(false);
    }

    public virtual void SlowClosePopup()
    {
        // Waits 1 second, then fades for 0.3 seconds, so ClosePopup runs after about 1.3 seconds.
        fTime = 1f;
        StopCoroutine("WaitCloseTweenAlphaBegin");
        // Coroutines cannot start on an inactive object, so an already hidden toast is left alone.
        if(gameObject.activeInHierarchy == true)
            StartCoroutine("WaitCloseTweenAlphaBegin");
    }

    public virtual void TweenGob()
    {
    }

    private void ShowEffect()
    {
        StartCoroutine("WaitTime");
    }

    private System.Collections.IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(fTime);

        ClosePopup();
    }

    private System.Collections.IEnumerator WaitCloseTweenAlphaBegin()
    {
        yield return new WaitForSeconds(fTime);

        TweenAlpha.Begin(gameObject, 0.3f, 0f);

        yield return new WaitForSeconds(0.3f);

        ClosePopup();
    }
}

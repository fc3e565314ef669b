/*
 * Runs the end-of-episode sequence. A completion panel drops in and plays its star and bar
 * animations. After three seconds, and only once SetNext has also been called, it either returns
 * to the main scene or swaps in a second panel that pops up with the next characters. isNext and
 * isShowNext let the two triggers arrive in either order.
 */
using UnityEngine;

public class NextPlayController : MonoBehaviour
{
    public GameObject[] popObjs;
    public EpCompleteStarView starObj;
    public EpIntellProgressView intellObj;
    public NextCharacterView charObj;

    bool isNext = false;
    bool isShowNext = false;
    string nextEpID = string.Empty;
    void Start()
    {

    }

    void OnEnable()
    {
        isNext = false;
        isShowNext = false;
        // Both panels wait off screen, one above and one below, until they are tweened in.
        popObjs[0].transform.localPosition = new Vector3(0.0f, 1500.0f, 0.0f);
        popObjs[1].transform.localPosition = new Vector3(0.0f, -1500.0f, 0.0f);
    }

    public void StartPopupView(string _CurrentEpId, string _NextEpId)
    {
        // Requests three stars.
        starObj.SetStar(3);
        intellObj.SetEpiSodeInfo(_CurrentEpId);
        nextEpID = _NextEpId;
        iTween.Stop(popObjs[0]);
        iTween.Stop(popObjs[1]);

        iTween.MoveTo(popObjs[0], iTween.Hash("y", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true, "oncomplete", "ShowCompletePopup", "oncompletetarget", gameObject));
    }

    void ShowCompletePopup()
    {
        starObj.StartStarAction();
        intellObj.StartProgressBarAction();
        Invoke("ShowNext", 3.0f);
    }

    void ShowNext()
    {
        isNext = true;

        // Goes on only when the three-second wait has passed and SetNext has been called;
        // whichever of the two comes last triggers this.
        if (isShowNext)
        {
            // An id of "end" or an empty id means there is no next episode, so the sequence
            // returns to the main scene instead.
            if (nextEpID == "end" || nextEpID == string.Empty)
            {
                iTween.Stop(popObjs[0]);
                iTween.Stop(popObjs[1]);
                PritevioPlatform.GetPopupManager().Clear();
                Application.LoadLevel("DLA_Main");
            }
            else
            {
                // Cleared so a later SetNext call does not replay the transition.
                isNext = false;
                // ShowNextPopup fires as this slide-out starts, so the second panel grows while
                // the first one leaves.
                iTween.MoveTo(popObjs[0], iTween.Hash("y", 1500.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad, "islocal", true, "onstart", "ShowNextPopup", "onstarttarget", gameObject));
            }
        }
    }

    void ShowNextPopup()
    {
        popObjs[1].transform.localPosition = Vector3.zero;
        popObjs[1].transform.localScale = Vector3.zero;
        iTween.ScaleTo(popObjs[1], iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true, "oncomplete", "EndPopupView", "oncompletetarget", gameObject));
        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_LETSGO);
    }

    void EndPopupView()
    {
        charObj.SetCharacter();
        charObj.ShowCharacter();
    }

    public void SetNext()
    {
        isShowNext = true;
        if(isNext)
        {
            ShowNext();
        }
    }
}

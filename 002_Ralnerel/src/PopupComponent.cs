/*
 * Popup base class with a type, speed and ease set in the inspector. ShowPopup calls the empty
 * tween hook, and the other virtual methods do nothing here.
 */
using UnityEngine;

public class PopupComponent : MonoBehaviour
{
    public PopupType popupType;
    public float speed;
    public iTween.EaseType easeTypeStart;

    public virtual void ShowPopup()
    {
        TweenGob();
    }

    public virtual void HidePopup()
    {
    }

    public virtual void ClosePopup()
    {
   
    }

    private void TweenGob()
    {
    }

}

/*
 * Shows spent points as a heart labelled "-point" that doubles in size and moves up 0.15 on y over
 * 1 s while fading out. When the scale tween completes, the heart broadcasts "OnChangePointValue"
 * and destroys itself, so the point change is announced only after the whole animation.
 */
using UnityEngine;

public class HeartUse : MonoBehaviour {

    public UILabel labelPoint;

    private float alphaRate = 0f;
    private float actionTime = 1.0f;

    public void StartAction(Vector3 vPos, int point)
    {
        gameObject.SetActive(true);
        iTween.Stop(gameObject);
        gameObject.transform.position = vPos;
        gameObject.transform.localScale = Vector3.one;

        labelPoint.text = "-" + point.ToString();
        StartGiveAction();
    }

    private void StartGiveAction()
    {
        // Resetting the rate makes the fade span the full 1 s, so alpha nears zero just as the
        // scale tween completes.
        alphaRate = 0;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", gameObject.transform.localScale * 2.0f, "time", actionTime, "easetype", iTween.EaseType.linear, "oncomplete", "HeartActionEnd", "oncompletetarget", gameObject, "onupdate", "ChangeAlpa", "onupdatetarget", gameObject));
        iTween.MoveBy(gameObject, iTween.Hash("y", 0.15f, "time", actionTime, "easetype", iTween.EaseType.linear));
    }

    private void ChangeAlpa()
    {
        alphaRate += Time.deltaTime;
        float alphaSet = 1 - (alphaRate / actionTime);
        if(alphaSet >= 0)
        {
            gameObject.GetComponent<UISprite>().alpha = alphaSet;
        }
    }

    private void HeartActionEnd()
    {
        Messenger.Broadcast("OnChangePointValue");
        Destroy(gameObject);
    }

    void Start()
    {
    }
}

/*
 * Plays a squash-and-stretch jump as a chain of iTween steps, each started by the previous step's
 * oncomplete callback. JumpAction squashes JumpObj to MinScaleRate, and Ready stretches it to
 * MaxScaleRate. JumpUp then moves PlayerObj to BasePoint while lifting JumpObj by JumpDistance,
 * JumpDown restores the scale and drops it, and Landing activates CS_Complete. Start must run
 * first, since every scale target is a multiple of the y scale it stores.
 */
using UnityEngine;

public class e211_W3_Player : MonoBehaviour {

    public GameObject PlayerObj;
    public GameObject JumpObj;
    public GameObject BasePoint;

    public GameObject SE_Jump; 
    public GameObject CS_Complete; 

    public float InitTime = 0.2f;
    public float ReadyTime = 0.2f;
    public float MoveTime = 0.7f;
    public float JumpUpTime = 0.4f;
    public float JumpUpScaleTime = 0.2f;
    public float JumpDownTime = 0.3f;
    public float JumpDownScaleTime = 0.3f;

    public string InitEaseType = "easeOutQuad";
    public string ReadyEaseType = "easeInQuad";
    public string MoveEaseType = "linear";
    public string JumpUpEaseType = "easeOutQuad";
    public string JumpUpScaleEaseType = "linear";
    public string JumpDownEaseType = "easeInQuad";
    public string JumpDownScaleEaseType = "linear";

    public float JumpDistance = 2f;

    public float MinScaleRate = 0.8f;
    public float MaxScaleRate = 1.2f;

    public Vector3 InitScaleValue = Vector3.one; 




    void Start()
    {
        if(PlayerObj == null)
        {
            PlayerObj = this.gameObject; 
        }

        // Stored once so each step scales relative to the rest shape; for example, a rest y of 1
        // gives 0.8 when squashed and 1.2 when stretched with the default rates.
        InitScaleValue = JumpObj.transform.localScale;
    }

    
    public void JumpAction()
    {
        if (JumpObj != null)
        {
            // Without JumpObj nothing starts, so none of the later steps in the chain run either.
            iTween.ScaleTo(JumpObj, iTween.Hash("y", InitScaleValue.y * MinScaleRate, "time", InitTime, "easetype", InitEaseType, "oncomplete", "Ready", "oncompletetarget", this.gameObject)); 
        }
    }

    void Ready()
    {
          iTween.ScaleTo(JumpObj, iTween.Hash("y", InitScaleValue.y * MaxScaleRate, "time", ReadyTime, "easetype", ReadyEaseType, "oncomplete", "JumpUp", "oncompletetarget", this.gameObject));
    }

    //Scale으로 점프 준비 완료후에 블럭을 이동하고 점프하는 방식으로 변경
    void JumpUp()
    {
        if (SE_Jump != null)
        {
            SE_Jump.SetActive(true);
        }
        
        // These three tweens run together, but only the MoveAdd's completion continues the chain,
        // so JumpUpTime rather than MoveTime decides when JumpDown starts.
        iTween.MoveTo(PlayerObj, iTween.Hash("position", BasePoint.transform, "time", MoveTime, "easetype", MoveEaseType));
        iTween.ScaleTo(JumpObj, iTween.Hash("y", InitScaleValue.y * MinScaleRate, "time", JumpUpScaleTime, "easetype", JumpUpScaleEaseType));
        iTween.MoveAdd(JumpObj, iTween.Hash("y", JumpDistance, "time", JumpUpTime, "easetype", JumpUpEaseType, "oncomplete", "JumpDown", "oncompletetarget", this.gameObject));
    }

    void JumpDown()
    {
        iTween.ScaleTo(JumpObj, iTween.Hash("y", InitScaleValue.y, "time", JumpDownScaleTime, "easetype", JumpDownScaleEaseType));
        // Moving by -JumpDistance cancels the rise added in JumpUp, and its completion calls
        // Landing.
        iTween.MoveAdd(JumpObj, iTween.Hash("y", -JumpDistance, "time", JumpDownTime, "easetype", JumpDownEaseType, "oncomplete", "Landing", "oncompletetarget", this.gameObject));
    }

    void Landing()
    {
        if (CS_Complete != null)
        {
            CS_Complete.SetActive(true);
        }
    }
}

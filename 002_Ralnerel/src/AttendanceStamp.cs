/*
 * Shows one day's cell on the attendance board: that day's reward, plus whether the day is already
 * stamped, is today, or is still ahead. The board calls Setup and SetupComponent before
 * RefreshView, because RefreshView reads both the card and the target day. For today's cell,
 * ShowStampAction runs an iTween scale-in, and ChangeAlpa fades the stamp in on every tween
 * update. EndStampAction then plays a sound, shakes the cell and starts PopupAttendanceGift. That
 * coroutine opens the gift popup and finally unlocks the board through SetAbleClick.
 */
using UnityEngine;
using System.Collections;

public class AttendanceStamp : MainView
{
    public UILabel labelDay;
    /// <summary>
    /// 확인 안한 애
    /// </summary>
    public UISprite attendanceBox;
    public GameObject stampBox;
    /// <summary>
    /// 스탬프
    /// </summary>
    public UISprite stamp;
    public GameObject heartobj;
    public GameObject epObj;
    public UILabel labelPoint;
    public UITexture texEpImg;
    public UISprite checkBox;
    public GameObject checkIcon;
    public string questID = string.Empty;
    private MissionData mData;
    /// <summary>
    /// Used both as the tween duration and as the fade divisor, so the alpha reaches 1 when the
    /// stamp finishes shrinking.
    /// </summary>
    private float actionTime = 0.5f;
    /// <summary>
    /// Seconds elapsed since the stamp tween began. ShowStampAction resets it to 0, and ChangeAlpa
    /// adds to it.
    /// </summary>
    private float alphaRate;
    public CheckinCardData checkinCardData;
    /// <summary>
    /// Holds the board's day number for today, passed in through SetupComponent and compared
    /// against day in RefreshView.
    /// </summary>
    public int totalCompleteDay;
    public int day;

    void Start()
    {

    }

    public override void ShowView()
    {
        base.ShowView();
    }
    public override void CloseView()
    {
        base.CloseView();
        
    }

    public override void RefreshView()
    {
        QuestController qc = PritevioPlatform.GetQuestManager().GetQuestController();

        // Gets this card's own day number on the board.
        day = qc.GetCheckinQuestDateByQuestId(checkinCardData);

        // Permission holders are shown pu_reward as points. Everyone else sees either an episode
        // thumbnail or npu_reward as points, depending on npu_reward_type.
        if (checkinCardData.havePermission)
        {
            heartobj.SetActive(true);
            epObj.SetActive(false);

            labelPoint.text = "+" + checkinCardData.pu_reward;
        }
        else if (checkinCardData.npu_reward_type == "episode")
        {
            heartobj.SetActive(false);
            epObj.SetActive(true);

            texEpImg.mainTexture = TextureConverter.ThumbNailImageSet(texEpImg, checkinCardData.npu_reward);
        }
        else
        {
            heartobj.SetActive(true);
            epObj.SetActive(false);

            labelPoint.text = "+" + checkinCardData.npu_reward;
        }
        
        // Resets the highlight and stamp state first, so a repeated refresh does not keep the
        // stamped look from an earlier call.
        checkBox.color = DLAColor.white;

        // 스템프 찍힌 날
        stampBox.SetActive(false);
        stamp.gameObject.SetActive(false);

        // 체크 아이콘
        checkIcon.SetActive(false);

        // Example with totalCompleteDay 3: days 1 and 2 get the check and stamp, day 3 gets the
        // check and the highlighted box, and day 4 onward stays blank. Today's stamp is left
        // hidden for ShowStampAction.
        if (totalCompleteDay > day)
        {
            checkIcon.SetActive(true);

            stampBox.SetActive(true);
            stamp.gameObject.SetActive(true);
        }

        if (totalCompleteDay == day)
        {
            checkIcon.SetActive(true);

            attendanceBox.spriteName = "img_popup03";
            checkBox.color = DLAColor.pureYellow;
        }
    }

    //스템프 액션
    public void ShowStampAction()
    {
        stampBox.SetActive(true);
        stamp.gameObject.SetActive(true);

        // Restarts the fade from fully transparent.
        alphaRate = 0f;

        // ScaleFrom starts the stamp at three times its current scale and shrinks it back over
        // actionTime. The onupdate and oncomplete callbacks are found by method name on this
        // object.
        iTween.ScaleFrom(stamp.gameObject, iTween.Hash(
                "scale", stamp.transform.localScale * 3,
                "time", actionTime,
                "easetype", iTween.EaseType.easeInCubic,
                "oncomplete", "EndStampAction",
                "oncompletetarget", gameObject,
                "onupdate", "ChangeAlpa",
                "onupdatetarget", gameObject
                )
            );
    }

    void ChangeAlpa()
    {

        alphaRate += Time.deltaTime;

        // Example: 0.25 s elapsed / 0.5 s gives alpha 0.5. Once the ratio passes 1 the guard stops
        // updating, so the last value set stays.
        float alaph = (alphaRate / actionTime);

        if(alaph <= 1f)
        {
        stamp.gameObject.GetComponent<UISprite>().alpha = alaph;

        }
    }

    private void EndStampAction()
    {
        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_YEA);
        iTween.ShakePosition(gameObject, iTween.Hash("amount", new Vector3(0.01f, 0.01f, 0.01f), "time", 0.3f));

        // Started by name, so this string has to match the coroutine's method name.
        StartCoroutine("PopupAttendanceGift");

    }
    private IEnumerator PopupAttendanceGift()
    {
        // Waits 1.3 s after the stamp lands before the gift popup opens, then 0.5 s more before
        // unlocking the board. The cast expects the current page modal to be PopupAttendanceCheck.
        yield return new WaitForSeconds(1.3f);

        var popup = PritevioPlatform.GetPopupManager().PopupController.Show("Popup_AttendanceGift");
        PopupAttendanceGift popupGift = popup as PopupAttendanceGift;
        popupGift.Setup(checkinCardData, day);
        popupGift.ResetView();

        yield return new WaitForSeconds(0.5f);

        PopupAttendanceCheck att = PritevioPlatform.PopupManager.PageModalController.GetCurrentPopup() as PopupAttendanceCheck;
        att.SetAbleClick();

    }
    //하트 에니메이션
    public void ShowHeartAction()
    {
        if(checkinCardData.havePermission)
        { 
        // The heart animation starts from the stamp. int.Parse throws if pu_reward is not a whole
        // number.
        PritevioPlatform.HeartActionController.GiftHeartAction(stamp.gameObject, int.Parse(checkinCardData.pu_reward));
        }
    }

    /// <summary>
    /// Must be called before RefreshView, which reads this card.
    /// </summary>
    public void Setup(CheckinCardData data)
    {
        checkinCardData = data;
    }

    public void SetupComponent(int totalCompleteDay)
    {
        this.totalCompleteDay = totalCompleteDay;
    }
}

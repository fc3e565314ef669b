/*
 * Runs the daily check-in board. ShowView locks clicks, then loads all cards and today's card. It
 * requests today's quest completion and fills each grid cell. A successful result starts today's
 * stamp animation, and that cell unlocks the board once its gift popup has shown. CloseView is
 * ignored while locked; otherwise it may play the heart action, closes, and advances the flow to
 * platformData_setting_end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopupAttendanceCheck : PageModalView 
{
	public UIGrid grid;
	public ButtonComponent closeRect;

    private List<CheckinCardData> checkinCardDataList = new List<CheckinCardData>();

    private MissionData toDayMission;
    private string toDayQuestID = string.Empty;
	
	/// <summary>
	/// CloseView plays the heart action only when this is true. ShowView resets it to false.
	/// </summary>
	private bool isShowHeart;
    protected bool isClick;

    public CheckinCardData todayCheckinCardData { get; private set; }
    public AttendanceStamp todayStampComponent;

    /// <summary>
    /// Today's day number, used for the log and as every cell's totalCompleteDay.
    /// </summary>
    public int targetDayNum;
    
	public override void SendPopupLog()
	{
		base.SendPopupLog();
        GASendLog.CreateBuilder().SetScreenName("checkin_board")
            .SetCheckInDay(targetDayNum.ToString())
            .SetMissionType(todayCheckinCardData.duplicateUnit)
            .SetMissionID(todayCheckinCardData.questId)
            .SendScreenLog();        
	}

	public override void ShowView()
	{
		base.ShowView ();

        // Clicks are locked until SetAbleClick runs after the stamp and gift sequence, until
        // RequestTodayQuest finds no quest for today, or until the reward request fails.
        isClick = false;
		isShowHeart = false;
        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_POPUP);
		
        // Must run before RequestTodayQuest and ResetView, because both read todayCheckinCardData.
        Setup();
        RequestTodayQuest();

        PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);
        
        SendPopupLog();
        // Sets todayStampComponent. Even if the reward callback returned at once,
        // StampActionCoroutine's 0.1 s wait lets this refresh finish before the stamp is used.
        ResetView();
	}

	public override void CloseView ()
	{
        if (!isClick)
        {
            return;
        }

		isClick = false;

        if(isShowHeart)
		{
			ShowHeartAction();
        }

        DelayNextFlow();
	}

	public override void RefreshView ()
	{
        // Grid children pair with checkinCardDataList by index. For example, with 7 children the
        // list needs at least 7 cards, or the indexer throws.
        int getChildCount = grid.GetChildList().Count;
        AttendanceStamp attendanceStamp;
        for (int i = 0; i < getChildCount; i++)
        {
            attendanceStamp = grid.GetChild(i).GetComponent<AttendanceStamp>();
            attendanceStamp.Setup(checkinCardDataList[i]);
            attendanceStamp.SetupComponent(targetDayNum);
            attendanceStamp.RefreshView();

            // Today's cell is found by matching questId.
            if (attendanceStamp.checkinCardData.questId == todayCheckinCardData.questId)
            {
                todayStampComponent = attendanceStamp;
            }
        }
	}

	public override void ResetView ()
	{
		RefreshView ();
	}

    private void DelayNextFlow()
    {
        // Calls the base close directly, which skips this class's lock check.
        base.CloseView();
        PritevioPlatform.FlowController.NextFlow(FlowName.platformData_setting_end);
    }

	IEnumerator StampActionCoroutine()
	{
		yield return new WaitForSeconds(0.1f);

		todayStampComponent.ShowStampAction();
	}

	public void ShowHeartAction()
	{
        todayStampComponent.ShowHeartAction();
	}

    public virtual void SetAbleClick()
    {
        isClick = true;
    }

    public void Setup()
    {
        checkinCardDataList.Clear();

        CheckinCardData[] checkinCardData = PritevioPlatform.GetQuestManager().GetCheckinCardDataBundle();
        QuestController questController = PritevioPlatform.GetQuestManager().GetQuestController();
        todayCheckinCardData = PritevioPlatform.GetQuestManager().GetTodayCheckinCardData();

        // Today's position on the board, computed by the same quest controller call each cell uses
        // for its own day.
        targetDayNum = questController.GetCheckinQuestDateByQuestId(todayCheckinCardData);

        checkinCardDataList.AddRange(checkinCardData);
    }

	private void RequestTodayQuest()
	{
		// With no quest today, no reward request is sent. The flow advances and clicks unlock
		// right away.
		if (string.IsNullOrEmpty(todayCheckinCardData.questId) == true)
        {
            PritevioPlatform.FlowController.NextFlow(FlowName.platformData_setting_end);
            isClick = true;
            return;
        }
		
		// The reward kind sent mirrors the cell display: "episode" only for a non-permission card
		// with an episode reward, and "point" in every other case.
		if (todayCheckinCardData.havePermission == true)
		{
            PritevioPlatform.GetQuestManager().GetQuestController().RequestQuestComplete(todayCheckinCardData.questId, "point", new BaseApiRequest.delegateCallBackEvent(ResultCallback));
        }
		else if (todayCheckinCardData.npu_reward_type == "episode")
		{
            PritevioPlatform.GetQuestManager().GetQuestController().RequestQuestComplete(todayCheckinCardData.questId, "episode", new BaseApiRequest.delegateCallBackEvent(ResultCallback));
        }
		else
		{
            PritevioPlatform.GetQuestManager().GetQuestController().RequestQuestComplete(todayCheckinCardData.questId, "point", new BaseApiRequest.delegateCallBackEvent(ResultCallback));
        }
	}

	private void ResultCallback(ApiResultData aRd)
	{
		if (aRd.Success() == true) 
		{
            // An episode reward is also registered locally for non-permission users before the
            // stamp plays.
            if (!todayCheckinCardData.havePermission)
            {
                if (todayCheckinCardData.npu_reward_type == "episode")
                {
                    PritevioPlatform.GetPurchaseManager().PermissionController.SetDailyEpisode(todayCheckinCardData.npu_reward);
                }
            }
            
			StartCoroutine ("StampActionCoroutine");
		}
		else
		{
			Debug.LogError ("출석체크 보상 api 실패");
			// On failure the board is unlocked first, so this CloseView call closes it.
			isClick = true;
			CloseView();
		}
	}

    /// <summary>
    /// Does the same as the success branch of ResultCallback, without the episode registration.
    /// </summary>
    private void ResultCallbackList(ApiResultData aRd)
    {
        if (aRd.Success() == true)
        {
            StartCoroutine("StampActionCoroutine");
        }
    }
}

/*
 * Mission popup that lists available quest missions and pays out their points. On enable it
 * refreshes quest data, rebuilds the card list through Setup and hands it to
 * MissionScrollViewController. Claiming a card records the starting point totals and sends a
 * completion request. On success, RequestCallBack runs the card's heart action and
 * MyHeartPointEffect counts the labels toward the new values. scrollViewIndex selects which screen
 * name SendPopupLog reports.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopupMission : PageModalView {
	public	MissionScrollViewController missionScrollView;
	public	Transform anchorLocation;
	
	int scrollViewIndex;

	private List<MissionCardData> missionCardDataList = new List<MissionCardData>();
	
	private GameObject targetMissionCompleteObj;
	private bool isFirstSetup = false;
	
	public UILabel currentMyPoint;
	public UILabel chancePoint;
	public int currentChancePoint = 0;
	public GameObject noMissionUI;
	public int startMyPoint = 0;
	public int startChancePoint = 0;

	public override void SendPopupLog()
	{
		base.SendPopupLog();

		// Index 0 and 1 each add a screen log; any other index sends only the base log.
		if(scrollViewIndex == 0)
		{
			GASendLog.CreateBuilder().SetScreenName("shop_heart_ongoing").SendScreenLog();
		}
		else if(scrollViewIndex == 1)
		{
			GASendLog.CreateBuilder().SetScreenName("shop_heart_completed").SendScreenLog();
		}
	}
	
	void Start () 
	{
	}

	void OnEnable()
	{
		PritevioPlatform.GetQuestManager().Setup();
		Setup();
		
		ShowMissionCardScrollView();
	}
	
	public override void ShowView()
	{
		//ELY-14881 열 때
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_OPEN);
		base.ShowView();
		// Once set, the tab selectors and ShowMissionCardScrollView rebuild the list through Setup
		// on each call.
		isFirstSetup = true;
		RefreshView();
	}

	public override void CloseView()
	{
		
		// The close sound plays 0.2 seconds later from a coroutine on this popup.
		StartCoroutine(WaitClosePlaySound());
		base.CloseView();
		MainUIManager.instance.HeaderController.NoticeBubleOpen();
	}

	IEnumerator WaitClosePlaySound()
	{
		yield return new WaitForSeconds(0.2f);
		//ELY-14881 닫을 때
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_CLOSE);
	}

	public override void RefreshView()
	{
		currentMyPoint.text = PritevioPlatform.PurchaseManager.GetPlatformPoint().ToString();
		chancePoint.text = currentChancePoint.ToString();
	}


	public void OnClickPageLink(GameObject obj)
	{
		MissionCard mc = obj.GetComponent<MissionCard>();
		DLAPageSelector.instance.GotoPage(mc.missionCardData.link, "0");
		PritevioPlatform.GetQuestManager().RefreshMissionData();
		// After moving to the link's page, the quest data is refreshed and the list and scroll
		// view are rebuilt.
		Setup();
		
		GASendLog.CreateBuilder()
				 .SetEventLabel(GATYPE.EVENT.LABEL.mis_ongoing_collect)
				 .SetMissionType(mc.missionCardData.stringkey)
				 .SetMissionID(mc.missionCardData.questId)
				 .SendEventLog();
		missionScrollView.ResetView();
	}
	
	public void OnClickGivePoint(GameObject obj) //클릭하넷을 때 액션 
	{
		MissionCard mc = obj.GetComponent<MissionCard>();
		// Kept for RequestCallBack, which reads this card once the request answers.
		targetMissionCompleteObj = obj;
		
		Setup();
		// Starting values for the count-up animation, taken before the request changes the point
		// total.
		startMyPoint = PritevioPlatform.PurchaseManager.GetPlatformPoint();
		startChancePoint = currentChancePoint;
		PritevioPlatform.GetQuestManager().GetQuestController().SetQuestBubleKey(0);
		PritevioPlatform.GetQuestManager().GetQuestController().RequestQuestComplete(mc.missionCardData.questId, mc.missionCardData.rewartype, RequestCallBack, "default");
		
		GASendLog.CreateBuilder()
				 .SetEventLabel(GATYPE.EVENT.LABEL.mis_completed_collect)
				 .SetMissionType(mc.missionCardData.stringkey)
				 .SetMissionID(mc.missionCardData.questId)
				 .SendEventLog();

	}
	

	public void SetSelectTap(int num)
	{
		scrollViewIndex = num;
	}

	public void SelectProgressMission()
	{
		if(isFirstSetup) { Setup(); }
		else { isFirstSetup = false; }
		scrollViewIndex = 0;
		
		SendPopupLog();
	}
	
	public void SelectCompleteMission()
	{
		if(isFirstSetup) { Setup(); }
		else { isFirstSetup = false; }
		scrollViewIndex = 1;
		SendPopupLog();
	}
	
	//API Callback
	private void RequestCallBack(ApiResultData aRd)
	{
		if(aRd.Success())
		{
			targetMissionCompleteObj.GetComponent<MissionCard>().HeartAction();
			
			int stamp;
			// TryParse leaves stamp at 0 if the point text is not a number.
			int.TryParse(targetMissionCompleteObj.GetComponent<MissionCard>().missionCardData.point, out stamp);

			StartCoroutine(MyHeartPointEffect(stamp));
		}
		else
		{
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
		}
	}
	
	public void Setup()
	{
		// The same list object is handed to the scroll view, so clearing and refilling it here
		// also changes what the scroll view reads.
		missionCardDataList.Clear();
		currentChancePoint = 0;
		QuestServerData[] serverList = PritevioPlatform.GetQuestManager().GetQuestServerDataBundle();
		
		QuestController qc = PritevioPlatform.GetQuestManager().GetQuestController();
		
		MissionCardData[] cardData = PritevioPlatform.GetQuestManager().GetMissionCardDataBundle();
		for(int i = 0; i < cardData.Length; i++)
		{
			if(qc.IsAvailableOfQuestId(cardData[i].questId))
			{
				// int.Parse throws on non-numeric text; for example, available quests with points
				// 10 and 5 give a chance total of 15.
				currentChancePoint = currentChancePoint + int.Parse(cardData[i].point);
				missionCardDataList.Add(cardData[i]);
			}
		}
		
		missionScrollView.Setup(missionCardDataList);
		if(missionCardDataList.Count == 0){
			noMissionUI.SetActive(true);
		}else{
			noMissionUI.SetActive(false);
		}
	}
	
	public void ShowMissionCardScrollView()
	{
		if(isFirstSetup) { Setup(); }
		else { isFirstSetup = false; }
		scrollViewIndex = 0;
		missionScrollView.ShowView();
		missionScrollView.ResetView();

		SendPopupLog();
	}
	
	IEnumerator MyHeartPointEffect(int missionPoint)
	{
		int resultPoint = PritevioPlatform.PurchaseManager.GetPlatformPoint();
		int chanceResultPoint = startChancePoint - missionPoint;
		// The step delay is 1/missionPoint seconds: 20 points wait 0.05 seconds per step, so a
		// gain of 20 takes about one second.
		float waitTime = 1.0f / (float)missionPoint;
		
		float time = Time.fixedTime + 1.0f;
		
		// Runs until the shown point total reaches the current platform total, lowering the chance
		// count by one on each step.
		while(startMyPoint < resultPoint)
		{
			yield return new WaitForSeconds(waitTime);
			startMyPoint = startMyPoint + 1;
			startChancePoint = startChancePoint- 1;
			currentMyPoint.text = startMyPoint.ToString();
			chancePoint.text = startChancePoint.ToString();
			
			if(Time.fixedTime == time)
			{
				startMyPoint = resultPoint;
				startChancePoint = chanceResultPoint;
				currentMyPoint.text = startMyPoint.ToString();
				chancePoint.text = startChancePoint.ToString();
				yield return null;
			}
		}
	}
}

/*
 * Fills one mission card from the MissionCardData given to Setup: its icon and icon size,
 * localized title, reward text, a heart box chosen by point value, and which of the claim button,
 * link button, in-progress label or finished label is shown. ShowView must run before RefreshView,
 * because it fetches the quest controller used for the icon lookup. HeartAction is the claim path:
 * it switches the card to finished, sets a PlayerPrefs flag and starts the heart animation with
 * the card's point count.
 */
using UnityEngine;

public class MissionCard : MainView
{
	/// <summary>
	/// Set only by Setup, and it must be set before RefreshView runs, since every display step
	/// reads it.
	/// </summary>
	public MissionCardData missionCardData { get; private set; }
	public UISprite MissionImg;
	public GameObject tagDaily;
	public GameObject tagWeekly;
	
	public UILabel labelMissionTitle;
	public UILabel labelPoint;

	public GameObject btnPageLink;
	public GameObject btnGivePoint;
	
	public GameObject labelProgress;
	public GameObject labelFinish;
	
	public GameObject HeartPos;

	/// <summary>
	/// Set by HeartAction and never cleared here, so later refreshes of a completed card keep the
	/// finished label instead of the claim button.
	/// </summary>
	public bool isHeartAction;
	private QuestController questController;
	
	public string questId;
	
	public GameObject iconbox0;
	public GameObject iconbox1;
	public GameObject iconbox2;
	/// <summary>
	/// Local positions for the point label, one per heart box, indexed like iconbox0 to iconbox2 in
	/// SetHeartIconBoxUI.
	/// </summary>
	public Vector3[] labelPointPos;
	
	private void Start()
	{
	}
	
	public override void ShowView()
	{
		base.ShowView();
		questController = PritevioPlatform.GetQuestManager().GetQuestController();
	}
	
	public override void CloseView()
	{
		base.CloseView();
	}
	
	public override void RefreshView()
	{
		// Inactive cards are left unfilled until a refresh runs while they are active.
		if (!gameObject.activeInHierarchy)
		{
			return;
		}
		
		// A card with no quest id keeps whatever it showed before.
		if (missionCardData.questId == string.Empty)
		{
			return;
		}
		
		questId = missionCardData.questId;
		MissionImg.spriteName = questController.GetSpriteNameByCode (missionCardData.iconcode.ToLower ());
		labelMissionTitle.text = PritevioPlatform.GetLocalizeManager().ReturnId(missionCardData.stringkey);
		labelPoint.text = "+"+ missionCardData.reward;

		ChangeIconSize ();
		SetHeartIconBoxUI();
		
		// Completed missions show the claim button, or the finished label once hearts were given;
		// unfinished ones show the link button only when link is set and not "N", otherwise the
		// in-progress label.
		if (missionCardData.missionComplete) {
			btnGivePoint.SetActive(true);
			labelFinish.SetActive(false);
			
			btnPageLink.SetActive(false);
			labelProgress.SetActive(false);

			if (isHeartAction)
			{
				GiveHeartActionUI();
			}
		}
		else if (string.IsNullOrEmpty(missionCardData.link) || missionCardData.link == "N")
		{
			btnGivePoint.SetActive(false);
			btnPageLink.SetActive(false);
			labelProgress.SetActive(true);
			labelFinish.SetActive(false);
		}
		else
		{
			btnGivePoint.SetActive(false);
			btnPageLink.SetActive(true);
			labelProgress.SetActive(false);
			labelFinish.SetActive(false);			
		}
	}

	private void GiveHeartActionUI()
	{
		btnGivePoint.SetActive(false);
		labelFinish.SetActive(true);
	}
	
	private void SetHeartIconBoxUI()
	{
		iconbox0.SetActive(false);
		iconbox1.SetActive(false);
		iconbox2.SetActive(false);
		
		// int.Parse throws on a non-numeric point. Example: "1" shows iconbox0 at
		// labelPointPos[0], "5" shows iconbox1, "12" shows iconbox2; "0" or a negative value also
		// falls into the under-10 branch.
		int pointValue = int.Parse(missionCardData.point);
		
		if (pointValue == 1)
		{
			iconbox0.SetActive(true);
			
			labelPoint.transform.localPosition = labelPointPos[0];
		}
		else if (pointValue < 10)
		{
			iconbox1.SetActive(true);			

			labelPoint.transform.localPosition = labelPointPos[1];
		}
		else if (pointValue >= 10)
		{
			iconbox2.SetActive(true);			
			labelPoint.transform.localPosition = labelPointPos[2];
		}		
	}
	
	public void HeartAction()
	{
		isHeartAction = true;
		
		GiveHeartActionUI();
		
		PlayerPrefs.SetInt ("QUEST_COMPLETE_CHECK_ONCE", 1);
		
		// The card's own GameObject is the animation origin, and point is parsed again, so it must
		// be numeric here too.
		PritevioPlatform.HeartActionController.MissionHeartAction(this.gameObject, int.Parse(missionCardData.point));
	}

	public void Setup(MissionCardData missionCardData)
	{
		this.missionCardData = missionCardData;
	}

	private string iconCodeOBBEVO;
	private string iconCodeDLA1;
	private string iconCodeDLA2;
	private string iconCodeDLA3;

	/// <summary>
	/// The four codes are compared with exact, case-sensitive string equality against the enum
	/// names, unlike the sprite lookup, which lowercases the code. Matches get a 55x55 icon; every
	/// other code gets 73x73.
	/// </summary>
	private void ChangeIconSize()
	{
		iconCodeOBBEVO = ImgNameCode.ms_obbevo.ToString();
		iconCodeDLA1 = ImgNameCode.ms_dla1.ToString();
		iconCodeDLA2 = ImgNameCode.ms_dla2.ToString();
		iconCodeDLA3 = ImgNameCode.ms_dla3.ToString();

		if( missionCardData.iconcode == iconCodeOBBEVO
		|| missionCardData.iconcode == iconCodeDLA1
		|| missionCardData.iconcode == iconCodeDLA2
		|| missionCardData.iconcode == iconCodeDLA3
		)
		{
			MissionImg.height = 55;
			MissionImg.width = 55;
		}
		else
		{
			MissionImg.height = 73;
			MissionImg.width = 73;
		}
	}
}

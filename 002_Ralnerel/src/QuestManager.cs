/*
 * Builds and caches the quest cards shown for missions and daily check-ins, and reports whether a
 * finished mission still waits to be claimed. Setup must run first: it creates the QuestController
 * and loads the full quest table list, and every later builder reads that list. Each quest id is
 * matched against the mission and check-in tables, and only the ids found there become cards.
 * Mission completion is decided locally for "once" quests and by the QuestController for the
 * others. The arrays returned to callers are rebuilt on each refresh, while RefreshMissionData
 * rebuilds only the mission side.
 */
using UnityEngine;
using System.Collections.Generic;


public class QuestManager : MonoBehaviour
{
	/// <summary>
	/// Rebuilt by SetCheckinCardDataList. It stays null until Setup runs, so the getters that read
	/// it need Setup first.
	/// </summary>
	private CheckinCardData[] checkinCardDataArr;
	private MissionCardData[] missionCardDataArr;

	/// <summary>
	/// Holds every quest of the current app, taken from the table data in Setup; all card builders
	/// iterate it.
	/// </summary>
	private List<DLAQuestData> totalCurrentAppQuestList = new List<DLAQuestData>();
	private List<MissionCardData> missionCardDataList = new List<MissionCardData>();
	private List<CheckinCardData> checkinCardDataList = new List<CheckinCardData>();
	private List<DLAQuestData> onceQuestlist = new List<DLAQuestData>();

	private QuestController questController;
	private QuestServerData[] questServerDataArr;

	/// <summary>
	/// Must be called before any getter. It replaces the controller, reloads the quest list, and
	/// then builds the "once" list, the mission cards and the check-in cards from it.
	/// </summary>
	public void Setup()
	{
		this.questController = new QuestController();

		this.totalCurrentAppQuestList.Clear();
		this.totalCurrentAppQuestList = PritevioPlatform.GetTableData().GetQuestDataController().GetQuestDataList();

		this.SetOnceMissionQuestList();
		this.SetMissionCardDataList();
		this.SetCheckinCardDataList();
	}

	/// <summary>
	/// Reuses the quest list and controller from Setup and leaves the check-in cards untouched, so
	/// only mission completion states are recomputed.
	/// </summary>
	public void RefreshMissionData()
	{
		this.SetOnceMissionQuestList();
		this.SetMissionCardDataList();
	}

	/// <summary>
	/// Stops at the first mission that is complete and whose id the controller still reports as
	/// available, and sets bubble key 1. If no mission qualifies, the key is left as it was.
	/// </summary>
	public void CheckQuestNotice()
	{
		for(int i = 0; i < this.missionCardDataList.Count; i++)
		{
			if(this.missionCardDataList[i].missionComplete == true)
			{
				if(this.questController.IsAvailableOfQuestId(this.missionCardDataList[i].questId) == true)
				{
					this.questController.SetQuestBubleKey(1);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Returns the first check-in card in table order whose quest id is available. If none is, it
	/// returns a new card whose questId is empty, so callers test for an empty id rather than for
	/// null.
	/// </summary>
	public CheckinCardData GetTodayCheckinCardData()
	{
		CheckinCardData checkinCardData = new CheckinCardData();
		for(int i = 0; i < this.checkinCardDataArr.Length; i++)
		{
			if(this.questController.IsAvailableOfQuestId(this.checkinCardDataArr[i].questId) == true)
			{
				checkinCardData = this.checkinCardDataArr[i];
				return checkinCardData;
			}
		}
		checkinCardData.questId = string.Empty;
		return checkinCardData;
	}

	public QuestController GetQuestController()
	{
		return this.questController;
	}

	public void SetQuestServerDataArr(QuestServerData[] questServerDataArr)
	{
		this.questServerDataArr = questServerDataArr;
	}

	public QuestServerData[] GetQuestServerDataBundle()
	{
		return this.questServerDataArr;
	}

	/// <summary>
	/// On the non-empty path the caller gets the cached array itself. It is replaced, not edited,
	/// on the next rebuild.
	/// </summary>
	public MissionCardData[] GetMissionCardDataBundle()
	{
		if(this.missionCardDataArr.Length == 0)
		{
			MissionCardData[] missionCardData = new MissionCardData[0];
			return missionCardData;
		}
		MissionCardData[] back = new MissionCardData[this.missionCardDataArr.Length];
		back = this.missionCardDataArr;
		return back;
	}

	public CheckinCardData[] GetCheckinCardDataBundle()
	{
		if(this.checkinCardDataArr.Length == 0)
		{
			CheckinCardData[] checkinCardData = new CheckinCardData[0];
			return checkinCardData;
		}
		CheckinCardData[] back = new CheckinCardData[this.checkinCardDataArr.Length];
		back = this.checkinCardDataArr;
		return back;
	}

	/// <summary>
	/// Keeps only quests that the mission table knows, detected by a non-empty questId on the
	/// looked-up row. Each card combines quest fields with mission table fields, then gets its
	/// completion flag.
	/// </summary>
	private void SetMissionCardDataList()
	{
		this.missionCardDataList.Clear();

		MissionDataController missionDataController = PritevioPlatform.GetTableData().GetMissionDataController();
		
		for(int i = 0; i < this.totalCurrentAppQuestList.Count; i++)
		{
			MissionData missionData = missionDataController.GetMissionData(this.totalCurrentAppQuestList[i].questId);
			if(string.IsNullOrEmpty(missionData.questId) == false)
			{
				MissionCardData missionCardData = new MissionCardData();
				missionCardData.questId = this.totalCurrentAppQuestList[i].questId;
				missionCardData.questClass = this.totalCurrentAppQuestList[i].questClass;
				missionCardData.duplicateUnit = this.totalCurrentAppQuestList[i].duplicateUnit;
				missionCardData.point = this.totalCurrentAppQuestList[i].point;
				missionCardData.app_id = this.totalCurrentAppQuestList[i].app_id;
				missionCardData.use = this.totalCurrentAppQuestList[i].use;

				missionCardData.rewartype = missionData.rewardType;
				missionCardData.reward = missionData.reward;
				missionCardData.stringkey = missionData.stringKey;
				missionCardData.iconcode = missionData.iconCode;
				missionCardData.link = missionData.link;

				// Only the exact string "once" takes the local check path. Every other
				// duplicateUnit value is handed to the controller as a daily mission.
				if(missionCardData.duplicateUnit == "once")
				{
					missionCardData.missionComplete = this.IsOnceMissionQuest(missionCardData.questId);
				}
				else
				{
					missionCardData.missionComplete = this.questController.IsDailyMissionClientComplete(missionCardData);
				}
				
				this.missionCardDataList.Add(missionCardData);
			}
		}

		if(this.missionCardDataArr != null)
		{			
			this.missionCardDataArr = null;
		}

		// A fresh array snapshot of the list, so callers holding an earlier array keep the old
		// contents.
		this.missionCardDataArr = new MissionCardData[this.missionCardDataList.Count];
		this.missionCardDataList.CopyTo(this.missionCardDataArr);
	}

	private void SetCheckinCardDataList()
	{
		this.checkinCardDataList.Clear();

		CheckinDataController checkInDataController = PritevioPlatform.GetTableData().GetCheckinDataController();
		// Permission is decided once for all cards: any season pass value other than
		// "Pass_upgrade", including empty, grants it.
		string seasonPassDay = PritevioPlatform.GetPurchaseManager().PurchaseHistoryController.GetSeasonPassDay();
		
		bool havePermission = false;
		if((seasonPassDay == "Pass_upgrade") == false)
		{
			havePermission = true;
		}
		
		for(int i = 0; i < this.totalCurrentAppQuestList.Count; i++)
		{
			CheckinData checkinData = checkInDataController.GetCheckinData(this.totalCurrentAppQuestList[i].questId);
			// The check-in table row is used only when its quest_id is non-empty, which filters
			// out quests that are not check-ins.
			if(string.IsNullOrEmpty(checkinData.quest_id) == false)
			{
				CheckinCardData checkinCardData = new CheckinCardData();
				checkinCardData.questId = this.totalCurrentAppQuestList[i].questId;
				checkinCardData.questClass = this.totalCurrentAppQuestList[i].questClass;
				checkinCardData.duplicateUnit = this.totalCurrentAppQuestList[i].duplicateUnit;
				checkinCardData.point = this.totalCurrentAppQuestList[i].point;
				checkinCardData.app_id = this.totalCurrentAppQuestList[i].app_id;
				checkinCardData.use = this.totalCurrentAppQuestList[i].use;
				checkinCardData.pu_reward_type = checkinData.pu_reward_type;
				checkinCardData.pu_reward = checkinData.pu_reward;
				checkinCardData.npu_reward_type = checkinData.npu_reward_type;
				checkinCardData.npu_reward = checkinData.npu_reward;
				checkinCardData.havePermission = havePermission;
				this.checkinCardDataList.Add(checkinCardData);
			}
		}

		if(this.checkinCardDataArr != null)
		{			
			this.checkinCardDataArr = null;
		}

		this.checkinCardDataArr = new CheckinCardData[this.checkinCardDataList.Count];
		this.checkinCardDataList.CopyTo(this.checkinCardDataArr);
	}

	/// <summary>
	/// Collects the quests whose duplicateUnit is exactly "once", in table order.
	/// </summary>
	private void SetOnceMissionQuestList()
	{
		this.onceQuestlist.Clear();

		for(int i = 0; i < this.totalCurrentAppQuestList.Count; i++)
		{
			if(this.totalCurrentAppQuestList[i].duplicateUnit == "once")
			{
				this.onceQuestlist.Add(totalCurrentAppQuestList[i]);
			}
		}

	}

	/// <summary>
	/// Decides completion for a "once" quest from local account, preference and purchase state. Ids
	/// not matched by any branch, and the branches that find nothing, fall through to false.
	/// </summary>
	private bool IsOnceMissionQuest(string questId)
	{
		if(questId.Equals("m_join") == true)
		{
			return !PritevioPlatform.GetAccountManager().IsGuestIdMember();
		}
		else if(questId.Equals("m_profile_1st") == true)
		{
			// A non-zero stored profile access value counts as complete.
			int profileAccess = PritevioPlatform.GetAccountManager().GetProfileManager().GetPlayerPrefsProfileAccess();

			if(profileAccess != 0)
			{
				return true;
			}

			return false;
		}
		else if
			(
				questId.Equals("m_dla_lv1_down") ||
				questId.Equals("m_dla_lv2_down") ||
				questId.Equals("m_dla_lv3_down") ||
				questId.Equals("m_obbevo_install")
			)
		{
			return this.IsTargetAppsQuestId(questId);
		}
		else if(questId.Equals("m_sns_fb_like") == true)
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so the quest is complete only after
			// the stored value is set to exactly 1.
			int value = PlayerPrefs.GetInt(DLAPageSelector.PageType.mission_goto_webview_fb.ToString());
			if(value == 1)
			{
	      		return true;
	      	}
		}
		else if
			(
				questId.Equals("m_store_lv1_review") ||
				questId.Equals("m_store_lv2_review") ||
				questId.Equals("m_store_lv3_review")
			)
		{
			int value = PlayerPrefs.GetInt(DLAPageSelector.PageType.mission_goto_webview_store.ToString());
			if(value == 1)
			{
	      		return true;
	      	}			
		}
		else if
			(
				questId.Equals("m_buy_month_1st_dla1") ||
				questId.Equals("m_buy_month_1st_dla2") ||
				questId.Equals("m_buy_month_1st_dla3")
			)
		{
			// Complete as soon as any season pass purchase maps to a product with type "all" and
			// period 31.
			List<PurchaseHistoryData> listSeasonPassPurchaseHistoryData = PritevioPlatform.GetPurchaseManager().ListSeasonPassPurchaseHistoryData;

			ProductDataController productDataController = PritevioPlatform.GetTableData().GetProductDataController();

			for(int i = 0 ; i < listSeasonPassPurchaseHistoryData.Count ; i++)
			{
				InAppProductData inAppProductData = productDataController.GetInAppProduct(listSeasonPassPurchaseHistoryData[i].product_id);
				if(inAppProductData.type == "all" && inAppProductData.period == 31)
				{
					return true;
				}
			}
		}
		else if
			(
				questId.Equals("m_buy_month_again_dla1") ||
				questId.Equals("m_buy_month_again_dla2") ||
				questId.Equals("m_buy_month_again_dla3")
			)
		{
			List<PurchaseHistoryData> listSeasonPassPurchaseHistoryData = PritevioPlatform.GetPurchaseManager().ListSeasonPassPurchaseHistoryData;	

			// Needs two qualifying purchases. For example, with history (all,31), (other,31),
			// (all,31), the count reaches 2 at the third entry and returns true.
			int count = 0;
			ProductDataController productDataController = PritevioPlatform.GetTableData().GetProductDataController();

			for(int i = 0 ; i < listSeasonPassPurchaseHistoryData.Count ; i++)
			{
				InAppProductData inAppProductData = productDataController.GetInAppProduct(listSeasonPassPurchaseHistoryData[i].product_id);
				if(inAppProductData.type == "all" && inAppProductData.period == 31)
				{
					count++;
					if(count >= 2)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Maps each download quest id to its own preference key and treats only a stored 1 as done. An
	/// unmatched id keeps value 0 and yields false.
	/// </summary>
	private bool IsTargetAppsQuestId(string questId)
	{
		int value = 0;

		if(questId.Equals("m_dla_lv1_down"))
		{
			value = PlayerPrefs.GetInt(DLAPageSelector.PageType.mission_goto_download_dlalv1.ToString());	
		}
		else if(questId.Equals("m_dla_lv2_down"))
		{
			value = PlayerPrefs.GetInt(DLAPageSelector.PageType.mission_goto_download_dlalv2.ToString());	
		}
		else if(questId.Equals("m_dla_lv3_down"))
		{
			value = PlayerPrefs.GetInt(DLAPageSelector.PageType.mission_goto_download_dlalv3.ToString());	
		}
		else if(questId.Equals("m_obbevo_install"))
		{
			value = PlayerPrefs.GetInt(DLAPageSelector.PageType.mission_goto_download_obbevo.ToString());	
		}
		
		if(value == 1)
		{
			return true;
		}

		return false;
	}
}


/// <summary>
/// Holds the quest id, availability and point as strings. They are written only through the setter
/// methods and read through the public getters.
/// </summary>
public class QuestServerData
{
	public string questId { get; private set; }
	public string available { get; private set; }
	public string point { get; private set; }

	public void SetQuestId(string questId)
	{
		this.questId = questId;
	}

	public void SetAvailable(string available)
	{
		this.available = available;
	}

	public void SetPoint(string point)
	{
		this.point = point;
	}
}

/*
 * Chooses a category, and sometimes an episode, to recommend, and steers the main UI to it as one
 * step of the platform flow. On the first landing it uses the entry rules, which look at play
 * history, completion, rewards and free episodes. Otherwise it uses the play-end rules, driven by
 * the episode ids recorded through AddClearEpisodeId. The chosen RecommendData either scrolls the
 * category list or opens the episode map directly, and then RecommendFlowEnd passes control to the
 * next flow unless a page move is in progress. The reward point, cleared episode list and map
 * flags are session state that ClearEpisodeData resets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RecommendController : MonoBehaviour, IPlatformFlow
{
	/// <summary>
	/// The last computed recommendation. StartEpiActionOfCategory does nothing while it is null.
	/// </summary>
	private RecommendData recommendData;
	/// <summary>
	/// Set by GetRecommendEndPlay. When true, the play-end path opens the episode map directly
	/// instead of scrolling the category list.
	/// </summary>
	private bool isFirstLandDirectMap = true;
	/// <summary>
	/// The episode whose map was last opened directly. If the same episode is recommended again,
	/// the code scrolls instead of reopening the map.
	/// </summary>
	private string lastRmEpisodeId = string.Empty;

	/// <summary>
	/// Holds the distinct episode ids cleared in this session. A non-empty list selects the
	/// completion scenario in GetRecommendEndPlay.
	/// </summary>
	private List<string> clearEpiList = new List<string>();

	/// <summary>
	/// Kept as text and later parsed with int.Parse in ShowGiftHeartAction. An empty value means no
	/// reward is pending.
	/// </summary>
	private string rewardPoint = string.Empty;

	//----------------------------------------------
	// IPlatformFlow
	//----------------------------------------------
	public void FlowStart()
	{
		this.StartRecommendFlow();
	}

	public void FlowEnd(FlowName nextFlowName = FlowName.header_event)
	{
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}

	public void SetFlowControllerCurrentFlowName()
	{
		FlowController.currentFlowName = FlowName.recommend;
	}

	/// <summary>
	/// Does nothing outside the main scene. It also does not advance while the current flow is
	/// pageMove, so the page move keeps control.
	/// </summary>
	private void RecommendFlowEnd()
	{
		if(PritevioPlatform.GetAppManager().IsMainScene() == false)
		{
			return;
		}

		if(FlowController.currentFlowName != FlowName.pageMove)
		{
			FlowEnd(FlowName.header_event);
		}
	}

	//----------------------------------------------
	// RecommendFlow
	//----------------------------------------------
	public void StartRecommendFlow()
	{
		// Which path runs depends on SystemGlobal.firstRecommendLanding, and ClearEpisodeData
		// turns that flag off after the first session.
		if(SystemGlobal.firstRecommendLanding == true)
		{
			this.SetEntryRecommendData();
		}
		else
		{
			this.SetPlayEndRecommendData();
		}
	}

	//----------------------------------------------
	// Entry Case
	//----------------------------------------------
	private void SetEntryRecommendData()
	{
		recommendData = GetRecommendEntryApp();

		// Scrolling needs a non-null recommendation with a category id and no scene change in
		// progress; anything else ends the flow at once.
		if(recommendData != null && string.IsNullOrEmpty(recommendData.recommendCategoryId) == false && DLAPageSelector.instance.IsSceneChange == false)
		{
			this.StartCategoryAction();
		}
		else
		{
			this.RecommendFlowEnd();
		}
	}

	private RecommendData GetRecommendEntryApp()
	{
		RecommendData recommendData = null;

		int historyLn = 0;

		// A null history bundle counts as length 0, which takes the free episode branch.
		if(PritevioPlatform.AccountManager.PlayHistoryController.GetPlayHistoryDataBundle(PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId()) != null)
		{
			historyLn = PritevioPlatform.AccountManager.PlayHistoryController.GetPlayHistoryDataBundle(PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId()).Length;
		}
		if(historyLn <= 0)
		{
			string[] freeEpiIdArr = DLAServiceClient.GetServiceData().freeEp;

			string freeEpiId = string.Empty;

			// Takes the first free id that exists in the episode table. For example, with freeEp
			// ["a","b"] and "a" missing from the table, "b" is recommended.
			for(int i = 0; i < freeEpiIdArr.Length; i++)
			{
				EpisodeData episodeData = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData(freeEpiIdArr[i]);
				if(string.IsNullOrEmpty(episodeData.ep_id) == false)
				{
					freeEpiId = freeEpiIdArr[i];
					break;
				}
			}

			if(string.IsNullOrEmpty(freeEpiId) == false)
			{
				recommendData = new RecommendData();
				recommendData.recommendCategoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(freeEpiId);
				recommendData.recommendEpisodeId = freeEpiId;
				PDebug.HJLog("# 진입1 : 무료 영구 에피소드 추천 ");
			}
		}
		else
		{
			if(PritevioPlatform.AccountManager.PlayHistoryController.IsAllComplete())
			{
				if(SystemGlobal.firstRecommendLanding == false)
				{
					PDebug.HJLog("# 진입2 : 100% 학습현황, 첫 랜딩이 아니라 추천 X.");
					return null;
				}
				else
				{
					int value = 0;
	
					// An unparsable DLA_S returns null. A parsed value other than 1, 2 or 3 still
					// yields a RecommendData, but no category is assigned to it here.
					if(int.TryParse(SystemGlobal.DLA_S, out value))
					{
						recommendData = new RecommendData();
						if(value == 1)
						{
							recommendData.recommendCategoryId = MoreAppsDataController.GetMoreAppsData("1000000003").moreapps_id;
						}
						else if(value == 2)
						{
							recommendData.recommendCategoryId = MoreAppsDataController.GetMoreAppsData("1000000004").moreapps_id;
						}
						else if(value == 3)
						{
							recommendData.recommendCategoryId = MoreAppsDataController.GetMoreAppsData("1000000001").moreapps_id;
						}
						
						PDebug.HJLog("# 진입3 : 100% 학습현황, Recommend More Apps.");
					}
				}
			}
			else
			{
				//-----------------------------------
				// 보상 획득 가능 카테고리 추천
				//-----------------------------------
				string rewardCategoryId = PritevioPlatform.AccountManager.RotationDataController.GetRewardCategoryIdOfAll();

				if(string.IsNullOrEmpty(rewardCategoryId) == false)
				{
					recommendData = new RecommendData();
					recommendData.recommendCategoryId = rewardCategoryId;
					PDebug.HJLog("# 진입4 : 1-99%, Recommned Next Reward");
				}
				else
				{
					//-----------------------------------
					// 다음 에피소드 추천
					//-----------------------------------
					string lastEpisodeId = PritevioPlatform.AccountManager.PlayHistoryController.FindLastPlayEpisodeId();

					if(string.IsNullOrEmpty(lastEpisodeId) == false)
					{
						// 리워드가 뜨고 있지 않기 때문에 마지막 에피소드가 아닌
						// 다음 에피소드가 무조건 있는 다음 에피를 추천.
						string nextEpisodeId = PritevioPlatform.GetTableData().GetSequenceDataController().GetNextEpisodeId(lastEpisodeId);
						string categoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(nextEpisodeId);

						// The next episode is recommended only if its category has no rotation
						// reward yet. Otherwise the first category that is not complete is
						// recommended, and if none exists the result stays null.
						int rotationCount = PritevioPlatform.AccountManager.RotationDataController.GetCategoryRotationRewardCount(PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId(), categoryId);

						if(rotationCount < 1)
						{
							recommendData = new RecommendData();
							recommendData.recommendCategoryId = categoryId;
							recommendData.recommendEpisodeId = nextEpisodeId;
							PDebug.HJLog("# 진입5 :1-99% : Recommend Next Episode.(Not Reward) ");
						}
						else
						{
							categoryId = PritevioPlatform.AccountManager.PlayHistoryController.FindNotCompleteCategory();

							if(string.IsNullOrEmpty(categoryId) == false)
							{
								recommendData = new RecommendData();
								recommendData.recommendCategoryId = categoryId;
								recommendData.recommendEpisodeId = PritevioPlatform.AccountManager.PlayHistoryController.FindNotLearningEpiIdOfCategory(categoryId);
								PDebug.HJLog("# 진입6 :1-99% :  Recommend Next Episode.(already Reward)");
							}
						}
					}
				}
			}
		}

		return recommendData;
	}

	/// <summary>
	/// 추천 기능 에피소드 목록 카테고리 진입
	/// </summary>
	public void StartCategoryAction()
	{
		if(PritevioPlatform.GetAppManager().IsMainScene() == false)
		{
			return;
		}

		// Outside the main scene nothing starts, so the scroll callback and the flow end never run
		// from here.
		StartCoroutine(this.CategoryActionCoroutine());
	}

	private IEnumerator CategoryActionCoroutine()
	{
		this.CameraSetActive(false);
		yield return new WaitForSeconds(0.1f);	// CategoryUI 겹치는 탭이 잇어서...
		this.CameraSetActive(true);

		// When the scroll finishes, CompleteScrollAction turns the camera back on and ends the
		// flow.
		MainUIManager.instance.CategoryUIScrollCard(recommendData.recommendCategoryId, new CategoryCardController.OnCompleteCallBack(CompleteScrollAction));
		MainUIManager.instance.RecommendRefreshCard();
	}

	private void CompleteScrollAction()
	{
		this.CameraSetActive(true);
		this.RecommendFlowEnd();
	}
	
	/// <summary>
	/// Runs only while a recommendation exists and the episode map is open. The checks go in order:
	/// pending play updates, then a claimable reward, then an episode not yet learned, then the
	/// recommended category's episode, and otherwise both markers are hidden. The first branch
	/// starts the completion animation and does not end the flow here.
	/// </summary>
	public void StartEpiActionOfCategory(string categoryID)
	{
		this.CameraSetActive(true);

		if(recommendData != null && MainUIManager.instance.IsOpenEpisodeMap() == true)
		{
			if(PritevioPlatform.AccountManager.PlayHistoryController.HaveUpdateDataOfCategory(categoryID) == true)
			{
				MainUIManager.instance.CategoryUIController.episodeMapController.StartCompleteEpiAction();
			}
			else if(PritevioPlatform.AccountManager.RotationDataController.IsHaveRewardOfCategory(categoryID) == true)
			{
				MainUIManager.instance.CategoryUIController.episodeMapController.ShowRewardRecommendAction();
				MainUIManager.instance.CategoryUIController.episodeMapController.HideEpisodeRecommendAction();
				
				if(FlowController.currentFlowName != FlowName.pageMove)
				{
					this.RecommendFlowEnd();
				}
			}
			else if(PritevioPlatform.AccountManager.PlayHistoryController.FindNotLearningEpiIdOfCategory(categoryID).Equals(string.Empty) == false)
			{
				MainUIManager.instance.CategoryUIController.episodeMapController.HideRewardRecommendAction();
				MainUIManager.instance.CategoryUIController.episodeMapController.ShowEpisodeRecommendAction(PritevioPlatform.AccountManager.PlayHistoryController.FindNotLearningEpiIdOfCategory(categoryID));
				
				if(FlowController.currentFlowName != FlowName.pageMove)
				{
					this.RecommendFlowEnd();
				}
			}
			else if(this.recommendData.recommendCategoryId.Equals(categoryID) == true)
			{
				MainUIManager.instance.CategoryUIController.episodeMapController.HideRewardRecommendAction();
				MainUIManager.instance.CategoryUIController.episodeMapController.ShowEpisodeRecommendAction(this.recommendData.recommendEpisodeId);
				
				if(FlowController.currentFlowName != FlowName.pageMove)
				{
					this.RecommendFlowEnd();
				}
			}
			else
			{
				MainUIManager.instance.CategoryUIController.episodeMapController.HideRewardRecommendAction();
				MainUIManager.instance.CategoryUIController.episodeMapController.HideEpisodeRecommendAction();
				
				if(FlowController.currentFlowName != FlowName.pageMove)
				{
					this.RecommendFlowEnd();
				}
			}
		}
	}

	//----------------------------------------------
	// EndPlay Case
	//----------------------------------------------
	public void SetPlayEndRecommendData()
	{
		// A null result ends the flow. When direct opening is off, the code scrolls unless a scene
		// change is in progress, and then ends the flow.
		recommendData = GetRecommendEndPlay();

		if(recommendData != null)
		{
			if(IsFirstLandDirectMap == false)
			{
				if(DLAPageSelector.instance.IsSceneChange == false)
				{
					this.StartCategoryAction();
					return;
				}
			}
			else
			{
				// Re-recommending the episode that was just opened directly falls back to
				// scrolling, so the same map is not opened twice.
				if(lastRmEpisodeId.Equals(recommendData.recommendEpisodeId))
				{
					this.StartCategoryAction();
					return;
				}

				MainUIManager.instance.OpenEpMapUI(MainUIManager.instance.CategoryUIController.GetCategoryCardDataByID(recommendData.recommendCategoryId));
				lastRmEpisodeId = recommendData.recommendEpisodeId;
			}
		}

		this.RecommendFlowEnd();
	}

	private RecommendData GetRecommendEndPlay()
	{
		IsFirstLandDirectMap = false;		// 잘못된 값 리턴시 false 처리 하도록 false로 초기화.

		if(PritevioPlatform.AccountManager.PlayHistoryController.IsAllComplete() == true)
		{
			PDebug.HJLog("# 에피소드 완료 1 : 100%. Not Recommend, Go to Main.");
			return null;
		}	

		RecommendData recommendData = null;

		// Episodes were cleared this session, so the recommendation follows from the last episode
		// played.
		if(clearEpiList.Count > 0)
		{
			//-----------------------------------
			// 에피소드 완료 시나리오
			//-----------------------------------
			string lastEpisodeId = PritevioPlatform.GetAppManager().GetEpId();
			
			if(string.IsNullOrEmpty(lastEpisodeId) == true)
			{
				lastEpisodeId = PritevioPlatform.AccountManager.PlayHistoryController.FindLastPlayEpisodeId();
			}
			
			string lastCategoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(lastEpisodeId);
			
			if(string.IsNullOrEmpty(lastEpisodeId) == true)
			{
				PDebug.HJLog("# 에피소드 완료 2 : 1개 이상 챕터 완료 -> 최근 에피소드 아이디가 없어 !!!!!!!!!!!!!!!!! ");
				return null;
			}

			// When the reward is already taken, the next incomplete category is recommended
			// without an episode. IsFirstLandDirectMap stays false, so the caller scrolls.
			if(PritevioPlatform.AccountManager.RotationDataController.IsCompleteReward(lastCategoryId))
			{
				string nextCategoryId = PritevioPlatform.AccountManager.PlayHistoryController.FindNotCompleteCategory();	// 다음 카테고리 갯수 체크
				
				if(string.IsNullOrEmpty(nextCategoryId) == true)
				{
					PDebug.HJLog("-# 에피소드 완료3 : 보상 이미 획득 -> 리워드 획득안한 다음 카테고리가 없다 ");
					return null;
				}
				
				recommendData = new RecommendData();
				recommendData.recommendCategoryId = nextCategoryId;
				PDebug.HJLog("# 에피소드 완료4 : 보상 이미 획득 -> 리워드 획득 안한 다음 카테고리 추천 ");
			}
			else if(PritevioPlatform.GetTableData().GetSequenceDataController().IsLastEpisodeOfCategory(lastEpisodeId) == true)
			{
				recommendData = new RecommendData();
				recommendData.recommendCategoryId = lastCategoryId;
				IsFirstLandDirectMap = true;
				PDebug.HJLog("# 에피소드 완료5 : 보상 획득 안했어 -> 방금 한게 마지막 에피소드야 -> 해당 카테고리 추천 ");
			}
			else
			{
				string nextEpisodeId = PritevioPlatform.GetTableData().GetSequenceDataController().GetNextEpisodeId(lastEpisodeId);
				
				recommendData = new RecommendData();
				recommendData.recommendEpisodeId = nextEpisodeId;
				recommendData.recommendCategoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(nextEpisodeId);
				IsFirstLandDirectMap = true;
				PDebug.HJLog("# 에피소드 완료6 : 보상 획득 안했어 -> 방금 한게 마지막 에피소드가 아니다 -> 다음 에피소드 추천 ");
			}
		}
		else
		{
			//-----------------------------------
			// 에피소드 완료 하지 않았을 경우.
			//-----------------------------------
			recommendData = new RecommendData();
			// Nothing was cleared, so the episode currently in play and its category are
			// recommended and opened directly.
			recommendData.recommendCategoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(PritevioPlatform.GetAppManager().GetEpId());
			recommendData.recommendEpisodeId = PritevioPlatform.GetAppManager().GetEpId();
			IsFirstLandDirectMap = true;
			PDebug.HJLog("# 에피소드 완료7 : 중간에 이탈했어 -> 현재 에피소드 추천 ");
		}
	
		return recommendData;
	}

	/// <summary>
	/// 리워드 보상 획득 처리
	/// </summary>
	public void StartRewardAction()
	{
		// Touch is disabled while the reward box runs, and PopupEpisodeReward turns the camera
		// back on.
		if(PritevioPlatform.GetAppManager().IsMainScene() == false)
		{
			return;
		}

		this.CameraSetActive(false);
		MainUIManager.instance.CategoryUIController.episodeMapController.ShowRewardBoxAction();
	}

	public void SetRewardPoint(string point)
	{
		this.rewardPoint = point;
	}

	/// <summary>
	/// Acts only while the episode map is open, and needs SetRewardPoint called first, or only a
	/// log line results.
	/// </summary>
	public void EndRewardAction()
	{
		if(MainUIManager.instance.IsOpenEpisodeMap() == true)
		{
			if(string.IsNullOrEmpty(rewardPoint) == false)
			{
				StartCoroutine(this.PopupEpisodeReward());
			}
			else
			{
				PDebug.HJLog("Reward Point X => Check !!!");
			}			
		}
	}

	/// <summary>
	/// Pauses input for 0.5 seconds before the popup. rewardPoint is not cleared here, so
	/// ShowGiftHeartAction can still use it.
	/// </summary>
	private IEnumerator PopupEpisodeReward()
	{
		this.CameraSetActive(false);
		yield return new WaitForSeconds(0.5f);
		this.CameraSetActive(true);

		PopupEpisodeReward popup = PritevioPlatform.GetPopupManager().PopupController.Show("Popup_EpisodeReward", false) as PopupEpisodeReward;
		popup.ResetView(rewardPoint);

		MainUIManager.instance.CategoryUIController.episodeMapController.HideRewardBoxAction();
		MainUIManager.instance.CategoryUIController.episodeMapController.ResetStarState();		
	}

	//----------------------------------------------
	// Episode Clear Data
	//----------------------------------------------
	public void ShowGiftHeartAction()
	{
		// int.Parse throws on text that is not an integer. The point is cleared after the gift, so
		// a second call gives nothing.
		if(string.IsNullOrEmpty(rewardPoint) == false)
		{
			PritevioPlatform.HeartActionController.GiftHeartAction(gameObject, int.Parse(rewardPoint));
			rewardPoint = string.Empty;
		}
	}

	/// <summary>
	/// Resets every session field and the original play history. Turning off firstRecommendLanding
	/// sends later StartRecommendFlow calls down the play-end path.
	/// </summary>
	public void ClearEpisodeData()
	{
		recommendData = null;
		clearEpiList.Clear();
		IsFirstLandDirectMap = false;
		lastRmEpisodeId = string.Empty;
		rewardPoint = string.Empty;
		PritevioPlatform.AccountManager.PlayHistoryController.ClearOriginPlayHistory();

		if(SystemGlobal.firstRecommendLanding)
		{
			SystemGlobal.firstRecommendLanding = false;
		}		
	}

	public void AddClearEpisodeId(string epiId)
	{
		// Ignores repeated ids, so clearing the same episode twice adds one entry.
		if(clearEpiList.Contains(epiId) == false)
		{
			clearEpiList.Add(epiId);
			PDebug.HJLog("# Clear Episode ID : " + epiId);
		}
	}
	
	//----------------------------------------------
	// Getter & Setter
	//----------------------------------------------
	public void CameraSetActive(bool isTouch)
	{
		// The same flag is passed for both camera arguments, so one switch turns the system UI
		// camera and its input on or off together.
		PlatformUiCamera.Instance.SystemUICameraSetActive(isTouch, isTouch);
		PDebug.HJLog("CAMERA : " + isTouch);
	}

	public bool IsFirstLandDirectMap
	{
		get
		{
			return this.isFirstLandDirectMap;
		}
		set
		{
			this.isFirstLandDirectMap = value;
		}
	}

	public RecommendData GetRecommendData()
	{
		return this.recommendData;
	}
}

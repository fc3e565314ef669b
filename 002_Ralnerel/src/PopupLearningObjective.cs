/*
 * Carousel popup for a category's learning objectives: slot 0 is a category summary and each later
 * slot shows one episode, reached by swiping or by the arrows. ResetView is the entry point: it
 * stores the category and an optional target episode, logs the screen, rebinds the center
 * callbacks and calls RefreshView. RefreshView fills the slots and starts ResetCoroutine, which
 * lays out the grids and jumps to the target episode. Each time a slot is centered,
 * ChangeIndicator updates scrollIndex and the arrows, and TagetEpisodeSendLog logs that slot once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class PopupLearningObjective : PageModalView
{
	public UIScrollView uiSV;
	public UICenterOnChild uiCOC;
	public UIGrid gridIndicator;
	public UIGrid gridCenter;
	public List<EpisodeObjective> listCenterObj = new List<EpisodeObjective>(); // 팝업에 보여질 에피소드 그림 리스트
	
	public GameObject leftBtn;
	public GameObject rightBtn;
	
	/// <summary>
	/// Number of active slots, including the category slot; it is zeroed by ResetView and counted
	/// up in RefreshView.
	/// </summary>
	private int scrollCount = 0; // 팝업에 보여질 에피소드 숫자
	private int scrollIndex = 0; // 팝업에 보여지는 리스트 자료(에피소드 혹은 카테고리)를 지정하기 위한 인덱스
	
	private string categoryID = string.Empty;
	private string epID = string.Empty;
	private List<SequenceEpisodeData> epArry = new List<SequenceEpisodeData>();
	
	private EpisodeObjective playEpisode;// 에피소드 플레이 대상
	
	/// <summary>
	/// Last centered slot; ShowView clears it so the first centering after opening is logged again.
	/// </summary>
	private GameObject beforeObj;  // 이전 GameObject
	public override void SendPopupLog()
	{
		base.SendPopupLog();
		
		GASendLog.CreateBuilder()
			.SetScreenName("category_info")	
			.SetCategoryID(categoryID)
			.SendScreenLog();
	}
	
	private void Start()
	{
	}
	
	public override void ShowView()
	{
		beforeObj = null;
		base.ShowView();
	}
	
	public override void CloseView()
	{
		base.CloseView();
	}
	
	public override void RefreshView()
	{
		epArry.Clear();
		epArry.AddRange(PritevioPlatform.GetTableData().GetSequenceDataController().GetEpisodeIdAtCategoryId(categoryID));
		// Slot 0 repeats the first episode's entry, only so that EpisodeObjective can look up the
		// category from it; an empty episode list makes epArry[0] throw.
		epArry.Insert(0, epArry[0]);
		
		leftBtn.SetActive(false);
		rightBtn.SetActive(true);
		
		// Example: with 3 episodes, epArry has 4 entries, so with 6 slots the first 4 are shown
		// and filled, 2 are hidden and scrollCount ends at 4.
		for(int i = 0; i < listCenterObj.Count; i++)
		{
			//중앙 리스트에 있는 에피소드 갯수만큼 에피소드를 보여준다.
			if(i < epArry.Count)
			{
				listCenterObj[i].gameObject.SetActive(true);//GameObject단위로 켜야 함
				// Only slot 0 is put in category mode.
				listCenterObj[i].ResetView(epArry[i].episode_id, i == 0 ? true : false); //중앙 에피소드 객체에 에피소드 아이디를 리셋해줌.
				listCenterObj[i].SetIndicator(listCenterObj.Count, epArry.Count);//가운데 올려진 리스트 갯수와 에피소드 갯수를 대입하여 인디케이터 갯수 갱신
				scrollCount++;
			}
			else
			{
				listCenterObj[i].gameObject.SetActive(false);
			}
		}
		
		// Started by method name, so the string must match ResetCoroutine.
		StartCoroutine("ResetCoroutine");
	}
	
	public void ResetView(string cateID, string _epID = "")
	{
		scrollCount = 0;
		scrollIndex = 0;
		categoryID = cateID;
		epID = _epID; // 해당 에피소드로 바로 이동
		
		SendPopupLog();
		
		// Clearing the delegate first stops repeated ResetView calls from stacking duplicate
		// handlers.
		uiCOC.onCenter = null;//onCenter에 연결된 모든 객체 삭제
		uiCOC.onCenter += ChangeIndicator;
		uiCOC.onCenter += TagetEpisodeSendLog;
		
		RefreshView();
	}
	
	public void OnClickLeftArrow()
	{
		// scrollIndex is kept current by ChangeIndicator, so the arrows step one slot from
		// whichever slot is centered.
		if (scrollIndex > 0)
		{
			uiCOC.CenterOn(listCenterObj[scrollIndex - 1].transform);
		}
	}
	
	public void OnClickRightArrow()
	{
		// Stops at the last active slot, scrollCount - 1, so the arrows never center a hidden
		// slot.
		if (scrollIndex < scrollCount - 1)
		{
			uiCOC.CenterOn(listCenterObj[scrollIndex + 1].transform);
		}
	}
	
	public void OnClickEpisode(EpisodeObjective episode)
	{
		playEpisode = episode;
		// The clicked slot is stored so that CallBackHeartAction can animate from it after the
		// episode reports its cost.
		PritevioPlatform.EpisodeExecutor.RunEpisode(playEpisode.GetEpisodeData().ep_id, CallBackHeartAction);
	}
	
	private IEnumerator ResetCoroutine()
	{
		// The waits put the grid reposition after RefreshView's slot activations, and the
		// centering on epID after the layout has been reset.
		yield return new WaitForSeconds(0.01f);
		gridIndicator.Reposition();
		
		gridCenter.Reposition();
		uiSV.ResetPosition();//UIScrollView객체를 리셋해줌.
		
		yield return new WaitForSeconds(0.5f);
		
		if (epID.Length > 0)
		{
			// Starting at 1 skips slot 0, which holds the same episode id as slot 1, so the
			// episode slot is centered rather than the category summary.
			for (int i = 1; i < epArry.Count; i++) // 첫 번째는 좌우 연결을 위한 객체이므로 루프는 한 번 더 돌린다.
			{
				if (epArry[i].episode_id.Equals(epID))
				{
					uiCOC.CenterOn(listCenterObj[i].transform);
					RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_FLIPBOOK);
					break;
				}
			}
		}
	}
	
	public int compare(GameObject x, GameObject y)
	{
		return x.name.CompareTo(y.name);
	}
	
	/*
	 * 해당 에피소드 정보 전송
	 */
	public void TagetEpisodeSendLog(GameObject obj)
	{
		// Centering the same slot again sends no second log.
		if (beforeObj != null && beforeObj.Equals (obj)) {return;}
		
		beforeObj = obj;
		
		EpisodeObjective episode = obj.GetComponent<EpisodeObjective> ();
		// The category slot logs an empty episode id.
		if (episode == listCenterObj [0])
		{
			GASendLog.CreateBuilder()
				.SetScreenName("category_epiinfo")
					.SetCategoryID(categoryID)
					.SetEpisodeID(string.Empty)
					.SendScreenLog();
		}
		else
		{
			GASendLog.CreateBuilder()
				.SetScreenName("category_epiinfo")
					.SetCategoryID(categoryID)
					.SetEpisodeID(episode.GetEpisodeData().ep_id)
					.SendScreenLog();
		}
	}
	
	/*
	 * 좌/우 이동 화살표 처리 및 인디게이터 좌표 갱신
	 */
	public void ChangeIndicator(GameObject obj)
	{
		// Only the first scrollCount slots are searched; if obj is not one of them, scrollIndex
		// keeps its previous value.
		for (int i = 0; i < scrollCount; i++)
		{
			if (obj.Equals(listCenterObj[i].gameObject))
			{
				scrollIndex = i;
			}
		}
		
		// Example: with scrollCount 4, index 0 hides the left arrow, index 3 hides the right
		// arrow, and 1 or 2 show both.
		if (scrollIndex <= 0)
		{
			leftBtn.SetActive(false);
			rightBtn.SetActive(true);
		}
		else if (scrollIndex >= scrollCount - 1)
		{
			leftBtn.SetActive(true);
			rightBtn.SetActive(false);
		}
		else
		{
			leftBtn.SetActive(true);
			rightBtn.SetActive(true);
		}
	}
	private void CallBackHeartAction(int cost)
	{
		if(playEpisode == null)
		{
			return;
		}
		PritevioPlatform.HeartActionController.UseHeartAction(playEpisode.gameObject, cost);
	}
}

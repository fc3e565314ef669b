/*
 * Fills a list of RankView rows for the child, local or global ranking chosen by index. ResetView
 * picks the ranking dictionary and assigns rows in dictionary order. For a local or global ranking
 * with too few entries, it swaps in sample data and shows a one-time notice. RefreshView then
 * draws the title and refreshes the assigned rows. RefreshView uses the row count found in
 * ResetView, so ResetView has to run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class RankingViewController : BaseView {
	
	public GameObject titleObj;
	public UISprite rankIcon;
	public UILabel titleLabel;
	public ApplyColor titleColor;
	public UIGrid grid;
	public RankView[] rankViewArray;
	public GameObject noDataObject;
	
	public GameObject sampleObj;
	
	public ComingSoonView comingsoonView;
	
	private int selectIndex;
	
	private int nCount;
	
	/// <summary>
	/// A ranking with this many entries or fewer counts as having no data.
	/// </summary>
	private int MIN_COUNT = 2;
	
	/// <summary>
	/// Gap in units between the title icon and the title label.
	/// </summary>
	private int DISTANCE = 25;
	private Dictionary<string, int> rankDic = new Dictionary<string, int>();
	
	public void ResetView(int index) {
		selectIndex = index;
		
		if(PritevioPlatform.GetAccountManager().IsGuestIdMember() == true || PritevioPlatform.GetReportManager().IsProfileReportData() == false)
		{
			ShowSampleTag(true);
		}
		else
		{
			ShowSampleTag(false);
		}
		
		// Hides any notice left from the previous tab before deciding whether to show it again.
		CloseComingSoonView();
		
		DLAColor.PlatformColor tempColor;
		if(selectIndex == 0) //아이
		{
			rankDic = ReportStaticManager.Instance.GetReportDataManager().GetRankData().kidsEpDic;
			tempColor = DLAColor.PlatformColor.skyBlue2;

			// The child ranking has no sample fallback and shows the no-data object instead.
			if(rankDic.Count <= MIN_COUNT)
			{
				noDataObject.SetActive(true);
				titleObj.SetActive(false);
			}
		}
		else if(selectIndex == 1) //국내
		{
			rankDic = ReportStaticManager.Instance.GetReportDataManager().GetRankData().localEpDic;
			tempColor = DLAColor.PlatformColor.skyBlue3;
			if(rankDic.Count <= MIN_COUNT)
			{
				OpenComingSoonLocalRank();
				ShowSampleTag(true);
				rankDic = ReportStaticManager.Instance.GetReportDataManager().GetSampleLocalDic();
			}
		}
		else //해외
		{
			rankDic = ReportStaticManager.Instance.GetReportDataManager().GetRankData().globalEpDic;
			tempColor = DLAColor.PlatformColor.skyBlue4;
			if(rankDic.Count <= MIN_COUNT)
			{
				OpenComingSoonGlobalRank();
				ShowSampleTag(true);
				rankDic = ReportStaticManager.Instance.GetReportDataManager().GetSampleGlobalDic();
			}
		}
		
		nCount = 0;
		// No rows are filled for a near-empty child ranking, so nCount stays 0 and every row
		// closes.
		if(selectIndex == 0 && rankDic.Count <= MIN_COUNT)
		{
			//pass
		}
		else
		{
			foreach(KeyValuePair<string, int> dic in rankDic)
			{	
				//header 에서 내리고 바로받을 상황에 id를 아직 가지고 오지 못하는 현상... 
				if(PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData(dic.Key).ep_id.Equals(string.Empty))
				{
					
					continue;
				}

				// Ranks start at 1, and each row takes the tab's color.
				rankViewArray[nCount].SetRankIndex(nCount + 1, tempColor);
				rankViewArray[nCount].ResetView(selectIndex, dic.Key, dic.Value);
				nCount++;
			}
		}
		
		for(int i=0; i<rankViewArray.Length; i++)
		{
			if(i < nCount)
			{
				rankViewArray[i].ShowView();
			}
			else
			{
				rankViewArray[i].CloseView();
			}
		}
		
		grid.Reposition();
	}
	
	public override void RefreshView () {
		if(selectIndex == 0 && rankDic.Count <= MIN_COUNT)
		{
			noDataObject.SetActive(true);
			titleObj.SetActive(false);
			return;
		}
		else
		{
			noDataObject.SetActive(false);
			titleObj.SetActive(true);
		}
		
		if(selectIndex == 0) //아이
		{
			rankIcon.spriteName = "rank_mykid_icon";
			titleLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("rank_child_msg");
			titleColor.ChangeColor(DLAColor.PlatformColor.skyBlue2);
		}
		else if(selectIndex == 1) //국내
		{
			rankIcon.spriteName = "rank_domestic_icon";
			titleLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("rank_local_msg");
			titleColor.ChangeColor(DLAColor.PlatformColor.skyBlue3);
		}
		else //해외
		{
			rankIcon.spriteName = "rank_global_icon";
			titleLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("rank_global_msg");
			titleColor.ChangeColor(DLAColor.PlatformColor.skyBlue4);
		}
		
		rankIcon.width = rankIcon.GetAtlasSprite().width;
		rankIcon.height = rankIcon.GetAtlasSprite().height;
		
		// Half the combined width of icon, gap and label, used to center the pair. An icon of 60
		// and a label of 200 give (60 + 25 + 200) / 2 = 142 in integer math. That places the icon
		// at -142 + 30 = -112 and the label at -112 + 30 + 25 = -57.
		int totalWidth = (rankIcon.width + DISTANCE + titleLabel.width) / 2;
		
		Vector3 iconPos = Vector3.zero;
		iconPos.x = 0 - totalWidth + rankIcon.width/2;
		iconPos.y = 5;
		
		rankIcon.transform.localPosition = iconPos;
		
		iconPos.x += rankIcon.width/2 + DISTANCE;
		iconPos.y = 0;
		
		titleLabel.transform.localPosition = iconPos;
		
		for(int i=0; i<rankViewArray.Length; i++)
		{
			if(i < nCount)
			{
				rankViewArray[i].RefreshView();
			}
		}
	}
	
	public override void ShowView() {
		this.gameObject.SetActive(true);
	}
	
	public override void CloseView() {
		this.gameObject.SetActive(false);
	}
	
	public void OnClickStartEpi() {
		DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.main_categorycard.ToString(), "0");
	}
	
	/// <summary>
	/// The notice opens for members only, and only while the first-time flag for that mode is still
	/// set.
	/// </summary>
	private void OpenComingSoonLocalRank() {
		if(!PritevioPlatform.GetAccountManager().IsGuestIdMember())
		{
			if(comingsoonView.GetFirstOpenLocalRank() == true)
			{
				comingsoonView.ResetView(true);
				comingsoonView.ShowView();
			}
		}
	}
	
	private void OpenComingSoonGlobalRank() {
		if(!PritevioPlatform.GetAccountManager().IsGuestIdMember())
		{
			if(comingsoonView.GetFirstOpenGlobalRank() == true)
			{
				comingsoonView.ResetView(false);
				comingsoonView.ShowView();
			}
		}
	}
	
	private void CloseComingSoonView() {
		comingsoonView.gameObject.SetActive(false);
	}
	
	private void ShowSampleTag(bool isSample) {
		sampleObj.SetActive(isSample);
	}
}

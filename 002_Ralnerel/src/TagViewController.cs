/*
 * Shows the tag cloud for one of four tag lists: all, stuff, game or activity. ResetView picks the
 * list by index, sets the sample mark and hands the list to TagCloud. RefreshView then sets the
 * title or, for an empty list, shows the no-data object instead. ResetView has to run first, since
 * RefreshView reads the list and index it stored.
 */
using UnityEngine;
using System.Collections.Generic;

public class TagViewController : BaseView {
	
	public GameObject titleGroup;
	public ApplyColor titleBgColor;
	public UISprite titleIcon;
	public UILabel titleLabel;
	public TagCloud tagCloud;
	public GameObject noDataObject;
	
	public GameObject sampleObj;
	
	private int selectIndex;
	
	private List<TagData> tagDataList = new List<TagData>();
	
	public void ResetView(int index) {
		selectIndex = index;
		
		// Guests and profiles without report data see the sample mark.
		if(PritevioPlatform.GetAccountManager().IsGuestIdMember() == true || PritevioPlatform.GetReportManager().IsProfileReportData() == false)
		{
			ShowSampleTag(true);
		}
		else
		{
			ShowSampleTag(false);
		}
		
		// Any index above 2 falls through to the activity list.
		if(selectIndex == 0) //전체
			tagDataList = ReportStaticManager.Instance.GetReportDataManager().GetRankData().allTagList;
		else if(selectIndex == 1) //사물
			tagDataList = ReportStaticManager.Instance.GetReportDataManager().GetRankData().stuffTagList;
		else if(selectIndex == 2) //놀이
			tagDataList = ReportStaticManager.Instance.GetReportDataManager().GetRankData().gameTagList;
		else //활동
			tagDataList = ReportStaticManager.Instance.GetReportDataManager().GetRankData().activityTagList;
		
		// TagCloud copies the entries into its own list and lays out its slot order here.
		tagCloud.ResetView(tagDataList);
	}
	
	public override void RefreshView() {
		// With no tags, the cloud is not refreshed at all and the title group stays hidden.
		if(tagDataList.Count <= 0)
		{
			titleGroup.SetActive(false);
			noDataObject.SetActive(true);
			return;
		}
		else
		{
			titleGroup.SetActive(true);
			noDataObject.SetActive(false);
		}
		
		// Indices outside 0 to 3 match no case and leave the previous title in place.
		switch(selectIndex)
		{
		case 0:
			titleIcon.spriteName = "tag_all_icon";
			titleLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Tag_all_msg");
			titleBgColor.ChangeColor(DLAColor.PlatformColor.allTagColor);
			break;
		case 1:
			titleIcon.spriteName = "tag_objects_icon";
			titleLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Tag_stuff_msg");
			titleBgColor.ChangeColor(DLAColor.PlatformColor.stuffTagColor);
			break;
		case 2:
			titleIcon.spriteName = "tag_play_icon";
			titleLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Tag_game_msg");
			titleBgColor.ChangeColor(DLAColor.PlatformColor.gameTagColor);
			break;
		case 3:
			titleIcon.spriteName = "tag_edu_icon";
			titleLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Tag_activity_msg");
			titleBgColor.ChangeColor(DLAColor.PlatformColor.activityTagColor);
			break;
		}
		
		tagCloud.Refresh();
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
	
	private void ShowSampleTag(bool isSample) {
		sampleObj.SetActive(isSample);
	}
}

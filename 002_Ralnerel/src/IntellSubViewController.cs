/*
 * Fills a detail page for one item of the report's intell detail list. ResetView picks the item by
 * index and prepares the episode views, sample tags and gauge bars. RefreshView then writes texts,
 * colors and the gauge score, and starts a coroutine that resets the scroll and plays the graph
 * motion. ResetView has to run first, since RefreshView reads the item it stored. The four click
 * handlers each open a question popup for one section of the page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IntellSubViewController : BaseView {
	
	public UIPanel panel;
	public UIScrollView scrollView;
	public UISprite intellIconSprite;
	public UILabel intellTitleLabel;
	public UILabel intellDefineLabel;
	
	public GraphMotion graphMotion;
	
	public UILabel expMsgLabel;
	
	public UILabel jobLabel;
	
	public UILabel celebrityLabel;
	
	public UILabel eduLabel;
	
	public ApplyColor[] colorArray;
	public ApplyColor[] color_a80Array;
	public ApplyColor[] color_a70Array;
	
	public IntellEpisodeView[] epiViewArray;
	public GameObject[] sampleArray;
	
	private IntellDetailData intellData;
	private int selectIndex;
	
	private string stringKey = string.Empty;
	
	/// <summary>
	/// Stretches the panel to the shared background transform, inset 50 units on the left and
	/// right; if that transform is missing, the anchors are left unchanged.
	/// </summary>
	private void Start () {
		Transform trans = ReportUIManager.instance.GetBgStretchTrans();
		if(trans != null)
		{
			panel.leftAnchor.target = trans;
			panel.leftAnchor.Set(0, 50);
			panel.rightAnchor.target = trans;
			panel.rightAnchor.Set(1, -50);
		}
	}
	
	public override void ShowView() {
		this.gameObject.SetActive(true);
	}
	
	public override void CloseView() {
		this.gameObject.SetActive(false);
	}
	
	public override void RefreshView() {
		intellIconSprite.spriteName = intellData.icon;
		intellTitleLabel.text = intellData.title;
		intellDefineLabel.text = intellData.define;
		
		int motionScore = 0;
		
		// Rounds the score up to tens for the gauge: 47 gives 5, 40 gives 4, and zero or a
		// negative score gives 0.
		if(intellData.score > 0)
		{
			if(intellData.score % 10 != 0)
			{
				motionScore = (intellData.score / 10) + 1;
			}
			else
			{
				motionScore = intellData.score / 10;
			}
		}
		else
		{
			motionScore = 0;
		}
		
		graphMotion.SetGaugeData(motionScore);
		graphMotion.SetTextData(intellData.score, string.Empty);
		graphMotion.SetMotionType(GraphMotion.MotionType.GaugeBarGraph);
		
		expMsgLabel.text = intellData.scoreMsg;
		
		jobLabel.text = intellData.jobs;
		celebrityLabel.text = intellData.celebrities;
		eduLabel.text = intellData.edu;
		
		// The three color groups take entries 0, 1 and 2 of the item's color list, so that list
		// needs at least three entries.
		for(int i=0; i<colorArray.Length; i++)
		{
			colorArray[i].ChangeColor(intellData.intellColor[0]);
		}
		
		for(int i=0; i<color_a80Array.Length; i++)
		{
			color_a80Array[i].ChangeColor(intellData.intellColor[1]);
		}
		
		for(int i=0; i<color_a70Array.Length; i++)
		{
			color_a70Array[i].ChangeColor(intellData.intellColor[2]);
		}
		
		// Only views with a matching episode entry are refreshed; ResetView has already closed the
		// rest.
		for(int i=0; i<epiViewArray.Length; i++)
		{
			if(i < intellData.epiList.Count)
			{
				epiViewArray[i].RefreshView();
			}
		}
		
		StartCoroutine(ScrollViewCoroutine());
	}
	
	public void ResetView(int intellIndex) {
		graphMotion.ReadyMotion();
		
		// Guests and profiles without report data see the sample marks.
		if(PritevioPlatform.GetAccountManager().IsGuestIdMember() == true || PritevioPlatform.GetReportManager().IsProfileReportData() == false)
		{
			ShowSampleTag(true);
		}
		else
		{
			ShowSampleTag(false);
		}
		
		selectIndex = intellIndex;
		
		// An out-of-range index keeps whatever item was stored before.
		if(selectIndex < ReportStaticManager.Instance.GetReportDataManager().GetIntellDetailData().Count)
		{
			intellData = ReportStaticManager.Instance.GetReportDataManager().GetIntellDetailData()[selectIndex];
		}
		
		for(int i=0; i<epiViewArray.Length; i++)
		{
			if(i < intellData.epiList.Count)
			{
				epiViewArray[i].ResetView(selectIndex, intellData.epiList[i]);
				epiViewArray[i].ShowView();
			}
			else
			{
				epiViewArray[i].CloseView();
			}
		}

		// The gauge bars are hidden here; RefreshView then sets the gauge data and starts the
		// motion.
		for(int i=0; i<graphMotion.gaugeBarArray.Length; i++)
		{
			graphMotion.gaugeBarArray[i].SetActive(false);
		}
	}
	
	public void OnClickIntellExpRegion() {
		stringKey = "Pop_i_score_msg";
		string title = PritevioPlatform.GetLocalizeManager().ReturnId(stringKey);
		
		PopupQuestion popup = PritevioPlatform.GetPopupManager().GetPopupController().Show(DLAPopup.PopupName.Popup_Question.ToString()) as PopupQuestion;
		
		// The popup gets the section key and its localized title, with the index passed 1-based.
		popup.ResetView(stringKey, selectIndex + 1, stringKey, title);
	}
	
	public void OnClickJobsRegion() {
		stringKey = "Pop_i_jobnceleb_msg";
		string title = PritevioPlatform.GetLocalizeManager().ReturnId(stringKey);
		
		PopupQuestion popup = PritevioPlatform.GetPopupManager().GetPopupController().Show(DLAPopup.PopupName.Popup_Question.ToString()) as PopupQuestion;
		
		popup.ResetView(stringKey, selectIndex + 1, stringKey, title);
	}
	
	public void OnClickReinforceRegion() {
		stringKey = "Pop_i_edu_msg";
		string title = PritevioPlatform.GetLocalizeManager().ReturnId(stringKey);
		
		PopupQuestion popup = PritevioPlatform.GetPopupManager().GetPopupController().Show(DLAPopup.PopupName.Popup_Question.ToString()) as PopupQuestion;
		
		popup.ResetView(stringKey, selectIndex + 1, stringKey, title);
	}
	
	public void OnClickEpisodeRegion() {
		stringKey = "Pop_i_ep_msg";
		string title = PritevioPlatform.GetLocalizeManager().ReturnId(stringKey);
		
		PopupQuestion popup = PritevioPlatform.GetPopupManager().GetPopupController().Show(DLAPopup.PopupName.Popup_Question.ToString()) as PopupQuestion;
		
		popup.ResetView(stringKey, selectIndex + 1, stringKey, title);
	}
	
	private void ShowSampleTag(bool isSample) {
		for(int i=0; i<sampleArray.Length; i++)
		{
			sampleArray[i].SetActive(isSample);
		}
	}
	
	/// <summary>
	/// Waits briefly before scrolling back to the top, then starts the graph after another 0.1
	/// seconds.
	/// </summary>
	private IEnumerator ScrollViewCoroutine() {
		yield return new WaitForSeconds(0.01f);
		scrollView.ResetPosition(); //Scroll 위치 초기화 - Top으로
		
		yield return new WaitForSeconds(0.1f);
		
		graphMotion.StartMotion();
	}
}

/*
 * Shows a promotion popup for another app, chosen by id. ResetView loads that app's data, sets
 * four card textures and moves the cards and tag away from their resting positions. RefreshView
 * then fills the labels and starts a coroutine that slides them in. The start button launches the
 * app if its package is installed; otherwise it opens a kids-lock popup whose callback logs
 * completion and opens the store page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Ralnerel;

public class PopupMoreApps : PageModalView
{
	public UIAnchor	anchor;

	public GameObject tagObj;
	public Transform tagPos;

	public UILabel	msgLabel;
	public UILabel	ageLabel;

	public UITexture[] cardTexture;
	public Transform[] cardDefaultPos;
	
	/// <summary>
	/// This is used only to push the cards below their default positions in ReadyMotion.
	/// </summary>
	[SerializeField] private int cardWidth;
	
	/// <summary>
	/// This starts as an empty MoreAppsData and is replaced by ResetView. RefreshView, the button
	/// handler and the store callback all read the id and package name from it.
	/// </summary>
	private MoreAppsData	moreAppsData = new MoreAppsData();

	public override void SendPopupLog()
	{
		base.SendPopupLog();
		// The screen name is picked by the GameObject name, so each prefab instance logs its own
		// screen. Any other name sends only the base log.
		string objName = transform.name;
		if(objName == "Popup_MoreAppsOBBEVO")
		{
			GASendLog.CreateBuilder()
			.SetScreenName("promo_obbevo")
			.SendScreenLog();
		}
		else if(objName == "Popup_MoreAppsDLA1")
		{
			GASendLog.CreateBuilder()
			.SetScreenName("promo_lwd1")
			.SendScreenLog();
		}
		else if(objName == "Popup_MoreAppsDLA2")
		{
			GASendLog.CreateBuilder()
			.SetScreenName("promo_lwd2")
			.SendScreenLog();
		}
		else if(objName == "Popup_MoreAppsDLA3")
		{
			GASendLog.CreateBuilder()
			.SetScreenName("promo_lwd3")
			.SendScreenLog();
		}
	}
	
	public override void ShowView()
	{
		base.ShowView();

		// popup GA
		SendPopupLog();
	}
	
	public override void CloseView()
	{
		base.CloseView();

		MainUIManager.instance.HeaderController.NoticeBubleOpen();
	}
	
	public override void RefreshView()
	{
		ageLabel.text = moreAppsData.moreapps_age;
		
		// Id 1000000001 takes its message from localization. Every other id shows moreapps_level
		// in the message label.
		if(moreAppsData.moreapps_id.Equals("1000000001"))
		{
			msgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Pop_moreapps_obbevo_t");
		}else
		{
			msgLabel.text = moreAppsData.moreapps_level;
		}
		
		StartCoroutine(StartMotionCoroutine());
	}	
	
	public void ResetView(string _moreAppsId)
	{
		moreAppsData = MoreAppsDataController.GetMoreAppsData(_moreAppsId);
		
		// Every branch builds four names and the loops index them per card, so cardTexture must
		// hold at most four entries or texturePath[i] throws.
		string[]	texturePath;

		if(_moreAppsId.Equals("1000000001"))
		{
			texturePath = new string[] {"more_obbevo_con_icon01",
										"more_obbevo_con_icon02",
										"more_obbevo_con_icon03",
										"more_obbevo_con_icon04"};

			for(int i = 0; i < cardTexture.Length; i++)
			{
				// Id 1000000001 loads from Texture/Popup and all others load from
				// Texture/Category. Ids other than 1000000003 and 1000000004 share the last set.
				cardTexture[i].mainTexture = Resources.Load("Texture/Popup/"+texturePath[i]) as Texture2D;
			}
		}
		else
		{
			if(_moreAppsId.Equals("1000000003"))
			{
				texturePath = new string[] {"c006",
											"c012",
											"c008",
											"c004"};
			}else if(_moreAppsId.Equals("1000000004"))
			{
				texturePath = new string[] {"c101",
											"c105",
											"c102",
											"c113"};
			}else
			{
				texturePath = new string[] {"c205",
											"c202",
											"c203",
											"c204"};
			}
						
			for(int i = 0; i < cardTexture.Length; i++)
			{
				cardTexture[i].mainTexture = Resources.Load("Texture/Category/"+texturePath[i]) as Texture2D;
			}
		}
		
		// ReadyMotion must run before RefreshView, because RefreshView starts the coroutine that
		// animates the cards and tag from the positions set here.
		ReadyMotion();
		RefreshView();
	}
	
	public void OnClickStartBtn()
	{
		// GA
		switch (moreAppsData.moreapps_id)
		{
		case "1000000001":
			GASendLog.CreateBuilder()
			.SetEventLabel(GATYPE.EVENT.LABEL.obbevo_store)
			.SendEventLog();
			break;
		case "1000000003":
			GASendLog.CreateBuilder()
			.SetEventLabel(GATYPE.EVENT.LABEL.lwd1_store)
			.SendEventLog();
			break;
		case "1000000004":
			GASendLog.CreateBuilder()
			.SetEventLabel(GATYPE.EVENT.LABEL.lwd2_store)
			.SendEventLog();
			break;
		case "1000000005":
			GASendLog.CreateBuilder()
			.SetEventLabel(GATYPE.EVENT.LABEL.lwd3_store)
			.SendEventLog();
			break;
		}

		// An installed package is launched directly and the popup closes. Otherwise the store is
		// reached only through the kids-lock popup.
		if (RalnerelApplicationContext.GetConext().native.api.IsInstalledApp(moreAppsData.moreapps_PackageName)) 
		{
			RalnerelApplicationContext.GetConext().native.api.ExecuteApp(moreAppsData.moreapps_PackageName, string.Empty);
			Debug.Log(moreAppsData.moreapps_PackageName);
			CloseView();
		}else{
			// popup GA
			GASendLog.CreateBuilder()
			.SetScreenName("unlock_promo")
			.SendScreenLog();
			
			
			// For example, if SystemGlobal.DLA_S were 1 this would open "Popup_KidsLock_s1". Ids
			// outside the four cases leave the lock popup shown without a ResetView call.
			string popupName = string.Format("{0}_s{1}", "Popup_KidsLock", SystemGlobal.DLA_S);
			PopupKidsLock	popupKidsLock = (PopupKidsLock)PritevioPlatform.GetPopupManager().GetPopupController().Show(popupName, false);
			switch (moreAppsData.moreapps_id) {
			case "1000000001" :
				popupKidsLock.ResetView(KidsLockType.MOREAPPS_OBBEVO, CallBackOpenStore);
				break;
			case "1000000003" :
				popupKidsLock.ResetView(KidsLockType.MOREAPPS_DLA_S1, CallBackOpenStore);
				break;
			case "1000000004" :
				popupKidsLock.ResetView(KidsLockType.MOREAPPS_DLA_S2, CallBackOpenStore);
				break;
			case "1000000005" :
				popupKidsLock.ResetView(KidsLockType.MOREAPPS_DLA_S3, CallBackOpenStore);
				break;
			}
		}
	}
	
	private void ReadyMotion()
	{
		// The tag is parked at (800, 800), away from the layout, until the coroutine moves it to
		// tagPos.
		tagObj.transform.localPosition = new Vector3(800.0f, 800.0f, 0.0f);
	

		for(int i = 0; i < cardTexture.Length; i++)
		{
			// Running tweens are stopped first so an earlier slide-in can't override the reset
			// position.
			iTween.Stop(cardTexture[i].gameObject);

			Vector3	hidePos = cardDefaultPos[i].transform.localPosition;
			// For example, a cardWidth of 200 puts each card 300 units below its default y.
			// cardDefaultPos needs an entry for each card.
			hidePos.y -= cardWidth*1.5f;
			cardTexture[i].transform.localPosition = hidePos;
		}
	}
	
	private IEnumerator StartMotionCoroutine()
	{
		// 씹히는 큠을 위해 이렇게..
		anchor.enabled = false;
		// The anchor is off for 0.3 s and then back on. After 0.02 s the tag starts, and the cards
		// begin 0.1 s later, so the first card moves about 0.42 s after the coroutine starts.
		yield return new WaitForSeconds(0.3f);
		anchor.enabled = true;
		yield return new WaitForSeconds(0.02f);

		iTween.MoveTo(tagObj, iTween.Hash(	"position", tagPos,
											"time", 0.2f,
											"easetype", iTween.EaseType.easeInCubic));
		yield return new WaitForSeconds(0.1f);

		// Cards start 0.05 s apart and each rises over 0.5 s in local space. With four cards, the
		// last starts 0.15 s after the first and finishes 0.65 s after it.
		for(int i = 0; i < cardTexture.Length; i++)
		{
			iTween.MoveTo(cardTexture[i].gameObject, iTween.Hash(	"y", cardDefaultPos[i].localPosition.y,
																	"time", 0.5f,
																	"easetype", iTween.EaseType.easeOutExpo,																	 
																	"islocal", true));
			
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	/// <summary>
	/// This runs whatever _IsSuccess holds: it logs the matching unlock event, opens the store page
	/// with a tracking source and closes the popup.
	/// </summary>
	private void CallBackOpenStore(bool _IsSuccess)
	{
		//unlock
		switch (moreAppsData.moreapps_id)
		{
		case "1000000001":
			GASendLog.CreateBuilder()
			.SetEventLabel(GATYPE.EVENT.LABEL.un_obbevo_complete)
			.SendEventLog();
			break;
		case "1000000003":
			GASendLog.CreateBuilder()
			.SetEventLabel(GATYPE.EVENT.LABEL.un_lwd1_complete)
			.SendEventLog();
			break;
		case "1000000004":
			GASendLog.CreateBuilder()
			.SetEventLabel(GATYPE.EVENT.LABEL.un_lwd2_complete)
			.SendEventLog();
			break;
		case "1000000005":
			GASendLog.CreateBuilder()
			.SetEventLabel(GATYPE.EVENT.LABEL.un_lwd3_complete)
			.SendEventLog();
			break;
		}
		
		
		RalnerelApplicationContext.GetConext().native.api.OpenAppStore(moreAppsData.GetStoreUrlWithTrackingSource(MoreAppsDataController.GetMoreAppsData("1000000005").moreapps_campaign_utm_source));
		CloseView();
	}
}

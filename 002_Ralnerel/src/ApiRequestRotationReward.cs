/*
 * Asks the server for a category rotation reward and reads the outcome into a
 * RotationRewardResultData. The result object is replaced before base.Parsing runs, so the fields
 * set here land on that subclass. A failed request only shows a network error alert.
 */
using UnityEngine;

public class ApiRequestRotationReward : BaseApiRequest
{
	private string profileId;
	private string categoryId;
	
	public ApiRequestRotationReward(string profileId, string categoryId, BaseApiRequest.delegateCallBackEvent callBack) {
		SetUrl ("https://api.learning-service.example/sdla/episode/categoryRotationRewardRequest");
		this.profileId = profileId;
		this.categoryId = categoryId;
		OnCallBackEvent += callBack;
		AddParameter ();
	}
	
	public override void AddParameter ()
	{
		base.AddParameter ();
		AddFieldData("account_id", PritevioPlatform.AccountManager.GetAccountId());
		AddFieldData("access_token", PritevioPlatform.AccountManager.GetAccessToken());
		AddFieldData("profile_id", profileId);	
		AddFieldData ("category_id",categoryId);
	}
	
	public override void Parsing ()
	{	
		RotationRewardResultData resultData = new RotationRewardResultData();
		this.resultData = resultData;
		base.Parsing ();
		
		if (this.resultData.res == "serverRequestFail") {
			PritevioPlatform.GetPopupManager ().GetAlertController ().AllClose();
			PritevioPlatform.GetPopupManager ().GetAlertController ().NetworkErrorAlertPopup ();
			return ;
		}
		PDebug.Log(nodeJ.ToString());
		string strResult = nodeJ ["res"].Value;
		resultData.res = strResult;
		
		// On any res other than "0", the message, points and ratio stay null.
		if (resultData.res != "0")
			return;

		strResult = nodeJ ["MSG"].Value;
		resultData.mSg = strResult;		
			
		strResult = nodeJ ["ACCOUNT_POINT"].Value;
		resultData.accountPoint = strResult;
		
		strResult = nodeJ ["REWARD_POINT"].Value;
		resultData.rewardPoint = strResult;
		
		// Kept as text; RotationRewardResultData.SetPoint later turns ACCOUNT_POINT into a number.
		strResult = nodeJ ["CHAPTER_PLAY_RATIO"].Value;
		resultData.chapterPlayRatio = strResult;
	}
}

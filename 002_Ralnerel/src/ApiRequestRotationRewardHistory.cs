/*
 * Fetches the profile's rotation reward history and stores it in RotationDataController as
 * RotationRewardData entries, each holding a category and a registration time. Successful replies
 * are cached. When the request fails, the cache is used and the app switches to offline mode; with
 * no cache, a first-connection error alert is shown instead.
 */
using UnityEngine;

public class ApiRequestRotationRewardHistory : BaseApiRequest
{
	private string profileId;
	
	public ApiRequestRotationRewardHistory(string profileId, BaseApiRequest.delegateCallBackEvent callBack) {
		SetUrl ("https://api.learning-service.example/sdla/episode/categoryRotationRewardHistory");
		this.profileId = profileId;
		OnCallBackEvent += callBack;
		AddParameter ();
	}
	public override void AddParameter ()
	{
		base.AddParameter ();
		AddFieldData("account_id", PritevioPlatform.AccountManager.GetAccountId());
		AddFieldData("access_token", PritevioPlatform.AccountManager.GetAccessToken());
		AddFieldData("profile_id", profileId);
		
	}
	
	public override void Parsing ()
	{
		base.Parsing ();
		if (resultData.res == "serverRequestFail") {
		// This cache key carries no profile id, so the most recent reply of any profile is what
		// gets reused offline.
		if(EncryptedPlayerPrefs.HasKey("ROTATION_REWARD_HISTORY"))
		{
			nodeJ =	SimpleJSON.JSONNode.Parse(EncryptedPlayerPrefs.GetString("ROTATION_REWARD_HISTORY"));
			PritevioPlatform.ApiRequestController.InstantiateOfflineController();
		}else{
			Debug.Log("최초 플레이시 온라인 상태에서 패치파일을 받아야 원할한 실행이 가능합니다.");
			PritevioPlatform.GetPopupManager ().GetAlertController ().AllClose();
			PritevioPlatform.GetPopupManager ().GetAlertController ().FirstConnectNetError();
			return ;
		}
		
		} else if (nodeJ["res"].Value == "0") {
			EncryptedPlayerPrefs.SetString("ROTATION_REWARD_HISTORY", nodeJ.ToString());	
		}
		
		string strResult = nodeJ ["res"].Value;
		resultData.res = strResult;
		
		if (resultData.res != "0")
			return;
		
		PDebug.Log(nodeJ.ToString());
		int maxCount = nodeJ ["REWARD_HISTORY"].Count;
		// An empty REWARD_HISTORY yields a zero-length array, which is still stored.
		RotationRewardData[] roatasionData = new RotationRewardData[maxCount];
		for (int i = 0; i < roatasionData.Length; i++) {
			RotationRewardData tempData;
			tempData = new RotationRewardData ();
			tempData.categoryId = nodeJ["REWARD_HISTORY"][i]["CATEGORY_ID"].Value;
			tempData.regDate = nodeJ["REWARD_HISTORY"][i]["REG_DATETIME"].Value;
			roatasionData [i] = tempData;
		}	
		PritevioPlatform.GetAccountManager().RotationDataController.SetRotationRewardHistory(profileId, roatasionData);
	}
}

/*
 * Requests the profile's rotation play list and turns the reply into RotationProgressData entries,
 * which are stored in the account manager's RotationDataController. Successful replies are cached
 * in EncryptedPlayerPrefs per profile. A failed request falls back to that cache and switches the
 * app to offline mode.
 */
using SimpleJSON;
using UnityEngine;

public class ApiRequestRotationPlayList : BaseApiRequest
{
	private string profileId;
	public ApiRequestRotationPlayList(string profileId, BaseApiRequest.delegateCallBackEvent callBack)
	{
		SetUrl ("https://api.learning-service.example/sdla/episode/categoryRotationList");
		this.profileId = profileId;
		OnCallBackEvent += callBack;
		AddParameter ();
		
	}
	public override void AddParameter ()
	{
		base.AddParameter ();
		AddFieldData("account_id", PritevioPlatform.GetAccountManager().GetAccountId());
		AddFieldData("access_token", PritevioPlatform.GetAccountManager().GetAccessToken());
		AddFieldData("profile_id",profileId);
	}

	public override void Parsing ()
	{
		base.Parsing ();
		if (resultData.res == "serverRequestFail") {
			// Without a cached copy the app cannot continue offline, so open alerts are closed, a
			// first-connection error alert is shown and nothing is stored.
			if(EncryptedPlayerPrefs.HasKey("ROTATION_PLAY_LIST" + profileId))
			{
				nodeJ =	SimpleJSON.JSONNode.Parse(EncryptedPlayerPrefs.GetString("ROTATION_PLAY_LIST" + profileId));
				PritevioPlatform.ApiRequestController.InstantiateOfflineController();
			}else{
				Debug.Log("최초 플레이시 온라인 상태에서 패치파일을 받아야 원할한 실행이 가능합니다.");
				PritevioPlatform.GetPopupManager ().GetAlertController ().AllClose();
				PritevioPlatform.GetPopupManager ().GetAlertController ().FirstConnectNetError();
				return ;
			}
			
		} else if (nodeJ["res"].Value == "0") {
			EncryptedPlayerPrefs.SetString("ROTATION_PLAY_LIST" + profileId, nodeJ.ToString());
		}
		PDebug.TalrerenLog (nodeJ.ToString ());
		string strResult = nodeJ ["res"].Value;
		resultData.res = strResult;
		
		if (!resultData.Success ()) {
			return;
		}
		
		// Each history entry yields one RotationProgressData, using only the first episode of its
		// EPISODE_LIST.
		int maxCount = nodeJ["rotation_play_history"].Count;
		PDebug.TalrerenLog ("rotation_play_history : " + maxCount);
		RotationProgressData[] roatasionData = new RotationProgressData[maxCount];
		for (int i = 0; i < maxCount; i++){
			RotationProgressData tempData = new RotationProgressData(profileId);
			tempData.categoryId = nodeJ["rotation_play_history"][i]["CATEGORY_ID"].Value;
			tempData.episodeId = nodeJ["rotation_play_history"][i]["EPISODE_LIST"][0]["EPISODE_ID"].Value;
			int chpaterMaxCount = nodeJ["rotation_play_history"][i]["EPISODE_LIST"][0]["CHAPTER"].Count;
			// More than three chapters in any entry ends the parse, so no play list is stored at
			// all.
			if(chpaterMaxCount > 3) return;
			for (int j = 0; j < chpaterMaxCount; j++) {
				  // int.Parse throws on a CHAPTER_ID that is not an integer.
				  int chapterNumber = int.Parse (nodeJ ["rotation_play_history"] [i] ["EPISODE_LIST"] [0] ["CHAPTER"] [j] ["CHAPTER_ID"].Value);
				  tempData.SetChpaterComplete(chapterNumber);
			}
			
			roatasionData [i] = tempData;
		}
		PritevioPlatform.GetAccountManager().RotationDataController.SetRotationPlayList(profileId, roatasionData);
	}
}

/*
 * Fetches the episodes the account may play, each with a begin and end datetime, and hands the
 * list to PurchaseManager. Like the account info request, it caches the last successful reply in
 * encrypted prefs and falls back to that copy offline, starting the offline controller. When built
 * with buyProduct set while online, a failed result flags the permission data for a retry and
 * stops with a first-connect error.
 */
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine;

public class ApiRequestEpisodePermissionList : BaseApiRequest {

	private string accountId;
	private bool buyProduct; 		//구매했을경우 서버에 권한확인 후 기록하여야 하기 때문에 예외처리 가능하도록 bool.

	public ApiRequestEpisodePermissionList(delegateCallBackEvent callBack, bool buyProduct=false)
	{
		SetUrl("https://api.learnapp.example/sdla/episode/permlist");
		OnCallBackEvent += callBack;
		// The account id is captured at construction; it is both sent and stamped into each
		// EpisodePermissionData.
		this.accountId = PritevioPlatform.GetAccountManager().GetAccountId();
		this.buyProduct = buyProduct;
		AddParameter();
	}
	
	public ApiRequestEpisodePermissionList(delegateCallBackEvent callBack, delegateCallBackEvent callBack2, bool buyProduct=false)
	{
		SetUrl("https://api.learnapp.example/sdla/episode/permlist");
		OnCallBackEvent += callBack;
		OnCallBackEvent2 += callBack2;
		this.accountId = PritevioPlatform.GetAccountManager().GetAccountId();
		this.buyProduct = buyProduct;
		AddParameter();
	}
	
	
	public override void AddParameter ()
	{
		base.AddParameter ();
		AddFieldData("account_id",accountId);
		AddFieldData("access_token",PritevioPlatform.GetAccountManager().GetAccessToken());
	}
	
	public override void Parsing ()
	{
		// No result subtype is created, so res lives in the base ApiResultData.
		base.Parsing();

		if(resultData.res=="serverRequestFail")
		{
			if(EncryptedPlayerPrefs.HasKey("EPISODE_PERMISSION_LIST"))
			{
				nodeJ = SimpleJSON.JSONNode.Parse(EncryptedPlayerPrefs.GetString("EPISODE_PERMISSION_LIST"));
				PritevioPlatform.ApiRequestController.InstantiateOfflineController();
			}
			else
			{
				Debug.Log("최초 플레이시 온라인 상태에서 패치파일을 받아야 원할한 실행이 가능합니다.");
				PritevioPlatform.GetPopupManager().GetAlertController().AllClose();
				PritevioPlatform.GetPopupManager().GetAlertController().FirstConnectNetError();
				return;
			}
		}
		else if(nodeJ["res"].Value == "0")
		{
			EncryptedPlayerPrefs.SetString("EPISODE_PERMISSION_LIST",nodeJ.ToString());
		}
		
		// The buyProduct check is skipped in offline mode, so cached data is parsed without
		// touching the retry flag.
		if(SystemGlobal.offlineMode==false)
		{
			if(buyProduct==true)
				if(resultData.Success())
				{
					// A successful result clears the retry flag.
					PritevioPlatform.GetPurchaseManager().SetRetryRequestPermissionData(false);
				}
				else
				{
					PritevioPlatform.GetPurchaseManager().SetRetryRequestPermissionData(true);
					PritevioPlatform.GetPopupManager().GetAlertController().AllClose();
					PritevioPlatform.GetPopupManager().GetAlertController().FirstConnectNetError();
					return;
				}
		}
		
		PDebug.TalrerenLog(nodeJ.ToString());
		
		string resultCode = nodeJ["res"].Value;
		resultData.res = resultCode;
		if(resultData.res!="0")
		{
			return;
		}
		
		// Each ep_list entry becomes one EpisodePermissionData. An empty list still reaches
		// SetEpisodePermissionData as an empty List.
		int epCount = nodeJ["ep_list"].Count;
		List<EpisodePermissionData> epList = new List<EpisodePermissionData>();
		
		for(int i=0;i<epCount; i++)
		{
			EpisodePermissionData data = new EpisodePermissionData(this.accountId);
			data.episodeId = nodeJ["ep_list"][i]["episode_id"].Value;
			data.beginDatetime = nodeJ["ep_list"][i]["begin_datetime"].Value;
			data.endDatetime = nodeJ["ep_list"][i]["end_datetime"].Value;
			
			epList.Add(data);
		}
		
		// resultCode is reused to carry local_date, which is saved through
		// SetPlayerPrefsLastServerDate. Offline, this is the date from the cached reply.
		resultCode = nodeJ ["local_date"].Value;
		PritevioPlatform.GetAppManager().GetLocalSessionController().SetPlayerPrefsLastServerDate(resultCode);
		
		PritevioPlatform.GetPurchaseManager().SetEpisodePermissionData(epList);
	}
}

/*
 * Fetches the account's info and profile list, and keeps an encrypted copy of the last good reply
 * so it can still run offline. On a network failure it replays the cached JSON and starts the
 * offline controller; with no cache it shows a first-connect error and stops. The parsed fields,
 * including one ProfileData per pf_list entry, go into AccountInfoResultData for both callbacks,
 * and the profile count may open profile access.
 */
using UnityEngine;
using SmartLocalization;

public class ApiRequestAccountInfo : BaseApiRequest {

	public ApiRequestAccountInfo(delegateCallBackEvent callBack)
	{
		SetUrl("https://api.learnapp.example/slp.user.account.get.info");
		OnCallBackEvent += callBack;
		AddParameter();
	}

	/// <summary>
	/// Invoke fires both callbacks with the same result, OnCallBackEvent first.
	/// </summary>
	public ApiRequestAccountInfo (delegateCallBackEvent callBack, delegateCallBackEvent callBack2)
	{
		SetUrl("https://api.learnapp.example/slp.user.account.get.info");
		OnCallBackEvent += callBack;
		OnCallBackEvent2 += callBack2;
		AddParameter();
	}

	public override void AddParameter ()
	{
		base.AddParameter ();
		
		// The account id and token are read from AccountManager when the constructor runs, so they
		// must be set before this request is built.
		AddFieldData("account_id", PritevioPlatform.AccountManager.GetAccountId());
		AddFieldData("access_token", PritevioPlatform.AccountManager.GetAccessToken());

	}
	ProfileData[] profileDataArray;
	
	public override void Parsing ()
	{
		AccountInfoResultData data = new AccountInfoResultData();
		this.resultData = data;
		
		base.Parsing();
		
		// After a failed fetch, res starts as "serverRequestFail" while nodeJ is replaced by the
		// cache. The res read below then overwrites it with the cached code, so a cached success
		// is parsed like a live one.
		if(resultData.res=="serverRequestFail")
		{
			if(EncryptedPlayerPrefs.HasKey("ACCOUNT_INFO"))
			{
				nodeJ = SimpleJSON.JSONNode.Parse(EncryptedPlayerPrefs.GetString("ACCOUNT_INFO"));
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
			// Only a live reply with res "0" is cached here.
			EncryptedPlayerPrefs.SetString("ACCOUNT_INFO",nodeJ.ToString());
		}

			PDebug.Log(nodeJ.ToString());
			string resultCode = nodeJ["res"].Value;

			data.res = resultCode;
			if(data.res!="0")
			{
				return;
			}
			
			string email = nodeJ["email"].Value;
			data.email = email;

			string accountId = nodeJ["account_id"].Value;
			data.accountId = accountId;

			string accessToken = nodeJ["access_token"].Value;
			data.accessToken = accessToken;

			string isAllowApp = nodeJ["is_allow_app"].Value;
			data.isAllowApp = isAllowApp;
			string country = nodeJ["country"].Value;
			data.country = country;

			string curPfId = nodeJ["cur_pf_id"].Value;
			data.curPfId = curPfId;

			string star = nodeJ["star"].Value;
			data.star = star;

			string loginType = nodeJ["login_type"].Value;
			data.loginType = loginType;
			string pf_list = nodeJ["pf_list"].Value;
			data.pf_list = pf_list;

			PDebug.TalrerenLog(" pf_list.count :  "+nodeJ["pf_list"].Count);

			// The array is sized from the pf_list count; an empty list gives a zero-length array
			// and the loop is skipped.
			profileDataArray = new ProfileData[nodeJ["pf_list"].Count];
			for(int i=0; i<nodeJ["pf_list"].Count; i++)
			{
				profileDataArray[i] = new ProfileData();

				profileDataArray[i].pf_id = nodeJ["pf_list"][i]["pf_id"].Value;
				profileDataArray[i].name = nodeJ["pf_list"][i]["name"].Value;
				profileDataArray[i].birthday = nodeJ["pf_list"][i]["birthday"].Value;
				profileDataArray[i].gender = nodeJ["pf_list"][i]["gender"].Value;
				profileDataArray[i].img_url = nodeJ["pf_list"][i]["img_url"].Value;
				profileDataArray[i].img_th_url = nodeJ["pf_list"][i]["img_th_url"].Value;
				profileDataArray[i].hidden = nodeJ["pf_list"][i]["hidden"].Value;
				profileDataArray[i].limit_time = nodeJ["pf_list"][i]["limit_time"].Value;
			}
			data.profileDataArray = profileDataArray;

			// Access is decided only while it is still closed. Three or more profiles open it, and
			// so does a second profile that is not the guest born 2015-01-01. For example, two
			// profiles whose second entry is that default guest leave access closed, while a
			// second entry with any other name opens it.
			if(PritevioPlatform.GetAccountManager().GetProfileManager().ProfileAccess()==false)
			{
				//서버에서 추가된 계정이 준 프로필 정보
				if(nodeJ["pf_list"].Count>=3)
				{
					PritevioPlatform.GetAccountManager().GetProfileManager ().SetPlayerPrefsProfileAccess (1);
				}
				//기본 계정과 다를경우 profile access open
				else if(nodeJ["pf_list"][1]["name"].Value=="guest" && nodeJ["pf_list"][1]["birthday"].Value =="2015-01-01")
				{
					PDebug.Log("profile access Guest check : default guest profile");
				}
				else
				{
					PritevioPlatform.GetAccountManager().GetProfileManager().SetPlayerPrefsProfileAccess(1);
				}
			}
	}
}

/*
 * Fetches app version information into an AppVersionCheckResultData and saves the server's date
 * through LocalSessionController.
 */
using UnityEngine;

public class ApiRequestVersionCheck : BaseApiRequest
{
	public ApiRequestVersionCheck(BaseApiRequest.delegateCallBackEvent callBack) {
		SetUrl ("https://api.learning-service.example/sdla/app/ver");
		OnCallBackEvent += callBack;
		AddParameter ();
	}
	
	public override void AddParameter ()
	{
		base.AddParameter ();
	}
	
	public override void Parsing ()
	{	
		AppVersionCheckResultData appVersionCheckResultData = new AppVersionCheckResultData();
		this.resultData = appVersionCheckResultData;
		base.Parsing ();

		// Any res other than "0", including a failed request, leaves every field unset and skips
		// saving the date.
		if (!resultData.Success ()) {
			return;
		}

		string strResult = nodeJ ["latest_ver"].Value;
		appVersionCheckResultData.ver = strResult;
		
		strResult = nodeJ ["summit"].Value;
		appVersionCheckResultData.summit = strResult;
		
		strResult = nodeJ ["cur_force_update"].Value;
		appVersionCheckResultData.forceUpdate = strResult;
	
		strResult = nodeJ ["update_url"].Value;
		appVersionCheckResultData.updateUrl = strResult;
				
		strResult = nodeJ ["cs_email"].Value;
		appVersionCheckResultData.csEmail = strResult;		
		
		strResult = nodeJ ["local_date"].Value;
		appVersionCheckResultData.local_date = strResult;
		//서버 date값을 configController에 각 접속할때마다 담아놓음
		PritevioPlatform.GetAppManager().GetLocalSessionController().SetPlayerPrefsLastServerDate(appVersionCheckResultData.local_date);
		
		strResult = nodeJ ["info"].Value;
		// info arrives Base64-encoded and encrypted; Decrypt throws on text that is not valid
		// Base64 or does not decrypt.
		string encInfo = PritevioPlatform.GetAppManager().GetEncryptionSolveController().Decrypt(strResult);
		appVersionCheckResultData.info = encInfo;
	}
}

/*
 * Posts one usage log entry (action type, start and end dates, p_time, episode and chapter),
 * tagged with the current account, token and selected profile. The reply carries only a result
 * code. A network failure just closes open alerts and shows no error.
 */
using UnityEngine;
using SmartLocalization;
							
public class ApiRequestActionLog : BaseApiRequest {

	
	private string actionType;
	private string startDate;
	private string endDate;
	private string pTime;
	private string epId;
	private string chapter;
	
	public ApiRequestActionLog (string actionType, string startDate, string endDate, string pTime, string epId, string chapter, delegateCallBackEvent callBack)
	{
		SetUrl("https://api.learnapp.example/sdla/action/log");
		
		this.actionType = actionType;
		this.startDate = startDate;
		this.endDate = endDate;
		this.pTime = pTime;
		this.epId = epId;
		this.chapter = chapter;
		
		OnCallBackEvent += callBack;
		AddParameter();
	}
	
	/// <summary>
	/// Without a callback, Invoke has no subscriber to call and the result goes unused.
	/// </summary>
	public ApiRequestActionLog (string actionType, string startDate, string endDate, string pTime, string epId, string chapter)
	{		
		SetUrl("https://api.learnapp.example/sdla/action/log");

		this.actionType = actionType;
		this.startDate = startDate;
		this.endDate = endDate;
		this.pTime = pTime;
		this.epId = epId;
		this.chapter = chapter;
		AddParameter();
	}
	
	public override void AddParameter ()
	{
		base.AddParameter();
		
		AddFieldData("account_id",PritevioPlatform.GetAccountManager().GetAccountId());
		AddFieldData("access_token",PritevioPlatform.GetAccountManager().GetAccessToken());
		// The profile id is read when the request is built, so switching profiles later does not
		// change what is sent.
		AddFieldData("profile_id", PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId());
		AddFieldData("action_type",actionType);
		AddFieldData("start_date",startDate);
		AddFieldData("end_date",endDate);
		AddFieldData("p_time",pTime);
		AddFieldData("episode_id",epId);
		AddFieldData("chapter",chapter);
	}
	
	
	public override void Parsing ()
	{
		base.Parsing();
		
		
		// No result subtype is created, so the code lives in the base ApiResultData instance.
		if(resultData.res=="serverRequestFail")
		{
			PritevioPlatform.GetPopupManager().GetAlertController().AllClose();
			return;
		}
		// res is read again from the reply, which stores the same value base.Parsing already set.
		string resultCode = nodeJ["res"].Value;
		resultData.res = resultCode;
	}
}

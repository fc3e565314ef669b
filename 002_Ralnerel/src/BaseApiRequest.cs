/*
 * Base for each API call: it holds the endpoint URL, the POST form, the response wrapper and the
 * result that callbacks receive. A subclass constructor calls SetUrl, which looks up per-endpoint
 * options, then AddParameter to fill the form. Once the response is in PlatformWWWObject, Parsing,
 * Invoke and Dispose run in that order. Parsing turns the response into nodeJ and res, or sets res
 * to serverRequestFail when the exchange failed; a subclass replaces resultData with its own
 * subtype before calling it.
 */
using System.Collections.Generic;
using UnityEngine;
using Ralnerel;
using SimpleJSON;

public class BaseApiRequest : IApiData {

	#region 핵심데이터

	private string url;

	public string URL {
		get { 
			return url;
		}
	}
	
	#endregion

	/// <summary>
	/// Subclasses swap in a subtype before calling Parsing; the base then writes res into whichever
	/// object is held here.
	/// </summary>
	protected ApiResultData resultData = new ApiResultData();
	
	private Dictionary<string,string> postParameterDic;
	private string totalLog;
	
	/// <summary>
	/// This stays an empty node when the exchange fails, unless a subclass replaces it.
	/// </summary>
	protected JSONNode nodeJ = new JSONNode();
	
	private WWWForm form = new WWWForm();
	public WWWForm WWWForm {
		get { 
			return this.form;
		}
	}

	private PlatformWWWObject platformWWWObject = new PlatformWWWObject();
	
	public PlatformWWWObject PlatformWWWObject{
		get { 
			return this.platformWWWObject;
		}
	}
	
	public ApiResultData ResultData {
		get {return this.resultData;}
	}

	private ApiOptionData apiOptionData = new ApiOptionData();
	public ApiOptionData ApiOptionData {
		get { 
			return this.apiOptionData;
		}
	}
	

	public BaseApiRequest ()
	{
	}

	public void SetUrl(string url)
	{
		this.url = url;
		SetOptionData();
	}
	
	#region 커스텀 이벤트
	
	private void SetOptionData()
	{
		#region url 슬라이스
		Dictionary<string, ApiOptionData> tDic = PritevioPlatform.GetTableData().GetApiOptionDataController().ApiOptionDataTable;
		System.Text.StringBuilder sb = new System.Text.StringBuilder(url);
		sb.Replace("https://api.learnapp.example/", string.Empty);
		string optionUrl = sb.ToString();
		optionUrl = "/"+optionUrl;
		PDebug.TalrerenLog(optionUrl);
		#endregion
		
		// An unknown key falls back to the table's "default" entry, and if that is missing too, to
		// built-in values: retry on, time_out 8 and retry_max_count 2.
		if(tDic.ContainsKey(optionUrl)==false)
		{
			PDebug.TalrerenLog("load default");
			if(tDic.TryGetValue("default",out apiOptionData))
			{
				PDebug.TalrerenLog(" default 불러오기 성공");
			}
			else
			{
				apiOptionData = new ApiOptionData();
				apiOptionData.retry = true;
				apiOptionData.time_out = 8f;
				apiOptionData.retry_max_count = 2;
				apiOptionData.type = "platform VerCheck Api";
			}
		}
		else
		{
			tDic.TryGetValue(optionUrl, out apiOptionData);
		}
	}
	
	public virtual void AddParameter()
	{
		// Every form starts with these shared fields, followed by the country, language and time
		// zone from the service environment; overrides call this first.
		AddFieldData ("app_id", "1000000005");
		AddFieldData ("os", "android");
		AddFieldData ("client_uid", SystemInfo.deviceUniqueIdentifier);
		AddFieldData ("c_ver", "1.1.8");
		RalnerelServiceEnvironments et = RalnerelApplicationContext.GetConext().GetServiceEnvironments();
		AddFieldData("country", et.country);
		AddFieldData("language", et.language);
		AddFieldData ("time_zone", et.GetTimezoneName());
	}
	
	public virtual void Parsing()
	{
		if(platformWWWObject.IsSuccess())	//www 통신이 성공하였다면 json파싱을 진행한다.
		{
			nodeJ = JSONNode.Parse(this.platformWWWObject.SuccessWWWText);
			string resultCode = nodeJ["res"].Value;
			resultData.res = resultCode;
			
			// Only the -200100 code gets handling here, and only in the DLA_Main or
			// DLA_Report_Scene scenes. There it shows a confirm alert, with a message keyed
			// "error" plus the code, whose button leads to RestartApp.
			if(resultData.res == "-200100")
			{
				if(Application.loadedLevelName == "DLA_Main" || Application.loadedLevelName == "DLA_Report_Scene")
				{
					PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);
					AlertPopup.OnSubmitCallback buttonAction = null;
					buttonAction = RestartApp;
					
					PritevioPlatform.GetPopupManager().GetAlertController()
						.Show(false)
							.ResetView(PritevioPlatform.GetLocalizeManager().ReturnId("error"+ResultData.res), PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm"), buttonAction)
								.PreventEasyClose();
					PritevioPlatform.GetPopupManager().GetAlertController().SetSystemPopupOpen(true);
				}
			}
		}//eof if 
		else
		{
			// No response, a timeout or a WWW error all set this value, and subclasses branch on
			// it.
			resultData.res = "serverRequestFail";
		}
	}
	
	/// <summary>
	/// Sets firstMainLanding, firstReportLanding and firstRecommendLanding to true, clears the
	/// system popup flag and reloads the splash scene.
	/// </summary>
	private void RestartApp()
	{
		SystemGlobal.firstMainLanding = 				true;
		SystemGlobal.firstReportLanding = 			true;
		SystemGlobal.firstRecommendLanding = 		true;
		
		PritevioPlatform.GetPopupManager().GetAlertController().SetSystemPopupOpen(false);
		
		Application.LoadLevel ("DLA_SplashScene");
	}
	
	public delegate void delegateCallBackEvent(ApiResultData aRd);
	
	public event delegateCallBackEvent OnCallBackEvent;
	
	public delegate void delegateCallBackEvent2(ApiResultData aRd);
	
	public event delegateCallBackEvent OnCallBackEvent2;

	/// <summary>
	/// CallBack을 수행하는 메소드 이다.
	/// </summary>
	public virtual void Invoke()
	{
		// OnCallBackEvent runs before OnCallBackEvent2, and both receive the same resultData
		// instance.
		if(OnCallBackEvent!=null)
		{
			OnCallBackEvent(resultData);	
		}

		if(OnCallBackEvent2!=null)
		{
			OnCallBackEvent2(resultData);	
		}
	}
	#endregion
	
	#region 파라미터 셋팅
	
	protected void AddFieldData(string key, string value)
	{
		form.AddField(key,value);
	}
	
	protected void AddFieldData(string key, byte[] value)
	{
		form.AddBinaryData (key, value);
	}
	#endregion

	#region LOG
	/// <summary>
	/// Builds totalLog from postParameterDic, starting with the URL and option values and then
	/// adding one key:value line per entry. A null dictionary leaves totalLog untouched.
	/// </summary>
	public void PostParameterLog()
	{
		if(postParameterDic == null)
		{
			return;
		}
		foreach(KeyValuePair<string,string> pair in postParameterDic)
		{
			if(string.IsNullOrEmpty(totalLog))
			{
				totalLog = this.url+"\r\n"+this.apiOptionData.type+", "+this.apiOptionData.retry+", "+
							this.apiOptionData.time_out+", "+this.apiOptionData.retry_max_count;
				totalLog = totalLog+"\r\n"+pair.Key+":"+pair.Value;
			}
			else{
				totalLog = totalLog+"\r\n"+pair.Key+":"+pair.Value;
			}
		}
	}
	#endregion
	
	#region Dispose
	/// <summary>
	/// Dropping all subscribers means the request no longer holds references to them once its
	/// callbacks have run.
	/// </summary>
	public virtual void Dispose()
	{
		OnCallBackEvent = null;
		OnCallBackEvent2 = null;
	}
	#endregion
}

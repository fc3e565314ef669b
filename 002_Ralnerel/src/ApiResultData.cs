/*
 * Holds the result types that API requests fill from server replies. Each derives from
 * ApiResultData, whose res code decides success. Most subclasses are plain fields, and a few add
 * helpers that interpret their string fields.
 */
using UnityEngine;
using System;

public class AccountCreateResultData : ApiResultData
{
	public string accountId;
	public string accessToken;
}

public class AccountInfoResultData : ApiResultData
{
	public ProfileData[] profileDataArray;
	public string email;
	public string accountId;
	public string accessToken;
	public string isAllowApp;
	public string country;
	public string curPfId;
	public string star;
	public string loginType;
	public string pf_list;
}


public class AccountLoginResultData : ApiResultData
{
	public string accountId;
	public string accessToken;
	public string isAllowApp;
	public string email;
	public string password;
	public string signupPath;
	public bool clientTypeToastMessage;	//계정 생성 형태를 보여줄 것인가? 상단에 네이버 계정으로 생성된 계정입니다. 팝업
}

public class AccountSecessionResultData : ApiResultData
{
}

/// <summary>
/// res holds the server's code as a string; Success is true only for exactly "0", so null or "00"
/// count as failure.
/// </summary>
public class ApiResultData{
	public string res{ get; set; }
	
	public bool Success()
	{
		if (this.res == "0") {
			return true;
		}
		return false;
	}
}

public class AppVersionCheckResultData : ApiResultData
{
	public string ver;
	public string summit;
	public string forceUpdate;
	public string updateUrl;
	public string csEmail;
	public string info;
	public string local_date;
	public string testValue;
}


public class BuyProductResultData : ApiResultData
{
	public string accountId;
	public string msg;
	public string account_point;
}

public class CheckPointResultData : ApiResultData
{
	public string account_id;
	public string MSG;
	public string POINT;
}

public class CouponRegisterResultData : ApiResultData
{
	public string successRegi;
	public string msg;
	
	public bool IsSuccessRegi()
	{
		// Null or empty means not registered.
		if (string.IsNullOrEmpty (this.successRegi)) {
			return false;
		}
		
		// Uppercases the stored field itself, so after a call "true" reads back as "TRUE"; any
		// value other than TRUE returns false.
		this.successRegi = this.successRegi.ToUpper ();
		
		if (this.successRegi == "TRUE") {
			return true;
		} else if (this.successRegi == "FALSE")
			return false;
		
		return false;
	}
}

public class CouponUseResultData : ApiResultData
{
	public string successUseRES;
	public string successUseCODE;
	public string msg;

}
public class CreateAccountResultData : ApiResultData
{
	public string accountId;
	public string accessToken;
}

public class DlaBuyProductResultData : ApiResultData
{
	public string accountId;
	public string msg;
}

public class ForgotPasswordResultData : ApiResultData
{
	public string email;
}

public class PlayHistoryResultData : ApiResultData
{	
	public string profileId;
	public PlayHistoryData[] playHistoryBundle;
}

public class PlayTopRankResultData : ApiResultData
{
	public System.Collections.Generic.List<PlayTopRankData> playTopRankDataList;
}

public class ProductListResultData : ApiResultData
{
	public string msg;
}

public class ProfileAddResultData : ApiResultData
{
	public ProfileData profileData{ get; set; }
}

public class ProfileDeleteResultData : ApiResultData
{
	public string pfId{ get; set; }
}

public class ProfileEditResultData : ApiResultData
{
	public ProfileData profileData{ get; set; }
}

public class ProfileImgUploadResultData : ApiResultData
{
	public string pfId{ get; set; }
	public string imgUrl{ get; set; }
	public string imgThUrl{ get; set; }
}

public class QuestCompleteResultData : ApiResultData
{
	public string msg;
	public string code;
	
	public string questId;
	public string accountId;
	public string accountPoint;
	public string profileId;
}

public class RotationRewardResultData : ApiResultData{
	public string accountPoint;
	public string rewardPoint;
	public string chapterPlayRatio;
	public string mSg;
	
	/// <summary>
	/// Exact, case-sensitive match, so "Success" returns false.
	/// </summary>
	public bool IsRewardSuccess(){
		if (mSg == "success")
			return true;
		else 
			return false;
	}
	
	/// <summary>
	/// Passes the parsed account point to the purchase manager; a value that TryParse rejects, such
	/// as "" or "1,200", becomes 0.
	/// </summary>
	public void SetPoint(){
		int accountMoney = 0;int.TryParse(accountPoint,out accountMoney);
		int reward = 0;int.TryParse(rewardPoint,out reward);
		
		PritevioPlatform.GetPurchaseManager().SetPlatformPoint(accountMoney);
	}
	
}

public class SignupPathCheckResultData : ApiResultData
{
	public string signup_path;
	public string secession;
}


/// <summary>
/// Server error codes are kept as strings so they can be compared with res directly.
/// </summary>
public class ServerErrorCode{
	public const string ERROR_NOT_LOGIN_STATUS = "-200100";
	public const string ERROR_WRONG_PASSWORD = "-200010";
	public ServerErrorCode ()
	{
	}
}

/*
 * Edits a profile's name, birthday and gender by id, and writes the returned profile into the
 * profile manager on success. Parsing stops after the network-error popup on a failed request, and
 * also stops on any res other than "0". Otherwise it builds a ProfileData from the response,
 * including limit_time, calls TransformBirth and attaches it to ProfileEditResultData.
 */
using Ralnerel;
using UnityEngine;
using Doozy.Engine.UI;
using SimpleJSON;
using PritevioLabs;

public class ApiRequestProfileEdit : BaseApiRequest
{
    private string profileId;
    private string profileName;
    private string profileBirthday;
    private string profileGender;
    /// <summary>
    /// Filled only in Parsing. The same object is stored in the result and passed to
    /// EditProfileData.
    /// </summary>
    private ProfileData profileData = new ProfileData();

    public ApiRequestProfileEdit(string profileId, string profileName, string profileBirthday, string profileGender, BaseApiRequest.delegateCallBackEvent callback)
    {
        SetUrl("https://api.service.example/slp.user.account.profile.edit");
        this.profileId = profileId;
        this.profileName = profileName;
        this.profileBirthday = profileBirthday;
        this.profileGender = profileGender;
        OnCallBackEvent += callback;

        AddParameter();
    }

    public override void AddParameter()
    {
        base.AddParameter();

        //필드데이타 : 개별 필디이름 : 필드값 이런식으로 추가
        AddFieldData("account_id", PritevioPlatform.AccountManager.GetAccountId());
        AddFieldData("access_token", PritevioPlatform.AccountManager.GetAccessToken());
        AddFieldData("pf_id", profileId);
        // These field names are name, birthday and gender, whereas the add request posts pf_name,
        // pf_birthday and pf_gender.
        AddFieldData("name", profileName);
        AddFieldData("birthday", profileBirthday);
        AddFieldData("gender", profileGender);
    }

    public override void Parsing()
    {
        resultData = new ProfileEditResultData();
        base.Parsing();

        if (resultData.res == "serverRequestFail")
        {
            PritevioPlatform.GetPopupManager().GetAlertController().AllClose();

            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();

            return;
        }

        var res = nodeJ["res"];
        ((ProfileEditResultData)resultData).res = res.Value;
        if (((ProfileEditResultData)resultData).res != "0") return;

        res = nodeJ["pf_id"];
        profileData.pf_id = res.Value;
        res = nodeJ["name"];
        profileData.name = res.Value;
        res = nodeJ["birthday"];
        profileData.birthday = res.Value;
        res = nodeJ["gender"];
        profileData.gender = res.Value;
        res = nodeJ["img_url"];
        profileData.img_url = res.Value;
        res = nodeJ["img_th_url"];
        profileData.img_th_url = res.Value;
        res = nodeJ["hidden"];
        profileData.hidden = res.Value;
        res = nodeJ["limit_time"];
        // limit_time is read here, but the add request's parsing does not read it.
        profileData.limit_time = res.Value;

        profileData.TransformBirth();
        ((ProfileEditResultData)resultData).profileData = profileData;


        if(resultData.Success())
        {
            // The edited data reaches the profile manager only after both the "0" check and
            // Success pass, and 1 is then passed to SetPlayerPrefsProfileAccess.
            PritevioPlatform.GetAccountManager().GetProfileManager().EditProfileData(profileData);
            PritevioPlatform.GetAccountManager().GetProfileManager().SetPlayerPrefsProfileAccess(1);
        }
    }
}

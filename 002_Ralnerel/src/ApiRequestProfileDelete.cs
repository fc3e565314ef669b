/*
 * Deletes a profile by id and removes it from the profile manager when the response has res "0"
 * and Success holds. A failed request closes alerts and shows the network-error popup.
 */
using Ralnerel;
using UnityEngine;
using Doozy.Engine.UI;
using SimpleJSON;
using PritevioLabs;

public class ApiRequestProfileDelete : BaseApiRequest
{
    private string profileId;
    public ApiRequestProfileDelete(string profileId,BaseApiRequest.delegateCallBackEvent callback)
    {
        SetUrl("https://api.service.example/slp.user.account.profile.delete");
        this.profileId = profileId;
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
    }

    public override void Parsing()
    {
        resultData = new ProfileDeleteResultData();
        base.Parsing();

        if (resultData.res == "serverRequestFail")
        {
            PritevioPlatform.GetPopupManager().GetAlertController().AllClose();

            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();

            return;
        }

        var res = nodeJ["res"];
        ((ProfileDeleteResultData)resultData).res = res.Value;

        // Any code other than "0" stops here, leaving pfId unset and the profile manager
        // unchanged.
        if (((ProfileDeleteResultData) resultData).res != "0") return;

        res = nodeJ["pf_id"];
        ((ProfileDeleteResultData) resultData).pfId = res.Value;

        
        if (resultData.Success())
        {
            var pfId = ((ProfileDeleteResultData) resultData).pfId;
            // The id removed is the pf_id returned by the server, not the profileId that was sent,
            // so the local list follows the server's answer.
            PritevioPlatform.GetAccountManager().GetProfileManager().RemoveProfile(pfId);
        }
    }
}

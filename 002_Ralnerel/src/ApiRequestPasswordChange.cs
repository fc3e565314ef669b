/*
 * Changes the signed-in account's password by posting the current and new passwords, and stores
 * the new one through the account manager on success. A failed request instead closes alerts and
 * shows the network-error popup.
 */
using UnityEngine;
using SimpleJSON;
using Doozy.Engine.UI;

public class ApiRequestPasswordChange : BaseApiRequest
{
    /// <summary>
    /// Kept from the constructor so that AddParameter, called at the end of the constructor, can
    /// post them and Parsing can save the new one.
    /// </summary>
    private string curPassword;
    private string newPassword;


    public ApiRequestPasswordChange(string curPassword,string newPassword,BaseApiRequest.delegateCallBackEvent callback)
    {
        SetUrl("https://api.service.example/slp.user.login.account.password.change");

        this.curPassword = curPassword;
        this.newPassword = newPassword;

        OnCallBackEvent += callback;

        AddParameter();
    }

    public override void AddParameter()
    {
        base.AddParameter();

        //필드데이타 : 개별 필디이름 : 필드값 이런식으로 추가
        AddFieldData("account_id",PritevioPlatform.AccountManager.GetAccountId());
        AddFieldData("access_token",PritevioPlatform.AccountManager.GetAccessToken());
        AddFieldData("cur_password", curPassword);
        AddFieldData("password", newPassword);
    }
    public override void Parsing()
    {
        base.Parsing();

        if (resultData.res   == "serverRequestFail")
        {
            PritevioPlatform.GetPopupManager().GetAlertController().AllClose();

            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
        
            return;
        }


        if (resultData.Success())
        {
            // The new password is written locally only after a successful response, so a rejected
            // change leaves the stored one as it was.
            PritevioPlatform.AccountManager.SetAccountNewPasswordPlayerPref(newPassword);
        }
    }
}

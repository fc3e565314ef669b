/*
 * Uploads an image for a profile, posting the raw bytes as the uploadfile field along with the
 * profile id and account credentials. On res "0" it copies the returned profile id and the image
 * and thumbnail URLs into ProfileImgUploadResultData. This class does not update the profile
 * manager.
 */
using Ralnerel;
using UnityEngine;
using Doozy.Engine.UI;
using SimpleJSON;
using PritevioLabs;

public class ApiRequestProfileImgUpload : BaseApiRequest
{
    private string profileId;
    /// <summary>
    /// Held until AddParameter, which the constructor calls, adds it as a field.
    /// </summary>
    private byte[] uploadFile;

    public ApiRequestProfileImgUpload(string pfId, byte[] uploadFile, BaseApiRequest.delegateCallBackEvent callback)
    {
        SetUrl("https://api.service.example/slp.user.account.profile.img.upload");
        profileId = pfId;
        this.uploadFile = uploadFile;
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
        AddFieldData("uploadfile", uploadFile);
    }

    public override void Parsing()
    {
        // Set before base.Parsing, because the casts below rely on resultData still being this
        // type.
        resultData = new ProfileImgUploadResultData();
        base.Parsing();
        if (resultData.res == "serverRequestFail")
        {
            PritevioPlatform.GetPopupManager().GetAlertController().AllClose();

            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();

            return;
        }
 
        var res = nodeJ["res"];
        ((ProfileImgUploadResultData)resultData).res = res.Value;
        if (((ProfileImgUploadResultData)resultData).res != "0") return;

        res = nodeJ["pf_id"];
        ((ProfileImgUploadResultData) resultData).pfId = res.Value;
        res = nodeJ["img_url"];
        ((ProfileImgUploadResultData) resultData).imgUrl = res.Value;
        res = nodeJ["img_th_url"];
        ((ProfileImgUploadResultData) resultData).imgThUrl = res.Value;
    }
}

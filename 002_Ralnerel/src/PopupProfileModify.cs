/*
 * Provides an edit form for an existing profile. The caller passes the profile and its local index
 * through ResetView, which fills the name, birth date, gender and image from that profile.
 * Completing sends an edit request; on success it either uploads a newly picked image and closes
 * in the upload callback, or closes and shows the "revised" toast directly. Deleting first asks
 * for confirmation, then posts a delete request and shifts the selected profile index to match.
 */
using UnityEngine;
using System;
using Pritevio.Obbevo;

using Ralnerel.Util;

public class PopupProfileModify : PageModalView
{
    private byte[] imageData = null;
    public string serverApiParameterGender;
    public UITexture uITexture;
    private Texture2D texture2D = null; // 갤러리에서 가져온 것, 혹은 서버에서 받아온 것(로드는 AWS서버에서 로딩, 서버로 보낼 때 texture2D -> PNG 이미지로 디코딩해 보냄, 이후 디코딩한 byte[]을 texture2D로 다시 만들어서 사용 - 텍스쳐 변형시 저장 목적)
    private bool checkImageChange = false; //이미지 클릭 alpha 체크

    private ProfileData editProfileData;

    public UIInput inputName;
    public UILabel labelBirth;
    public UILabel labelGender;

    public GameObject objImgSeletor;

    public ButtonComponent btnComplete;
    public GameObject deleteButton;


    /// <summary>
    /// The edited profile's position in the profile list, compared with the selected index after a
    /// delete.
    /// </summary>
    private int profileLocalIndex;
    private ProfileData profileData;

    private string strName = string.Empty;
    private string strBirth = string.Empty;
    private string strGender = string.Empty;

    public string transformStrBirth = string.Empty;

    /// <summary>
    /// Localize ids for the gender label, chosen in RefreshView by whether the stored gender is
    /// "f".
    /// </summary>
    public string strMaleKeyGender = string.Empty;
    public string strFemaleKeyGender = string.Empty;

    /// <summary>
    /// Creates an empty profile when none is set, so callers never get null.
    /// </summary>
    public ProfileData GetProfileData()
    {
        if (profileData == null)
        {
            profileData = new ProfileData();
        }

        return profileData;
    }

    public override void SendPopupLog()
    {
        base.SendPopupLog();
        
        GASendLog.CreateBuilder()
            .SetScreenName("profile_edit")
            .SendScreenLog();       
    }

    public override void ShowView()
    {
        base.ShowView();

        SendPopupLog();
    }

    public override void CloseView()
    {
        base.CloseView();
    }

    public override void RefreshView()
    {
        if (profileData == null)
        {
            profileData = new ProfileData();
        }
        // Clears the old image before loading this profile's image.
        uITexture.mainTexture = null;
        texture2D = null;

        checkImageChange = false;
        uITexture.mainTexture = profileData.GetProfileImage();
        strName = profileData.name;
        profileData.TransformBirth(); //Profile Model(서버용 데이터)의 Birth 형식 변환
        strBirth = profileData.profileBirth.year + "/" + profileData.profileBirth.month + "/" + profileData.profileBirth.day; //Profile Model의 Birth(서버용 변환) -> UI 표시용 strBirth 형식 재변환
        strGender = profileData.gender;

        //프로필 수정 시 api 전송용 데이터 업데이트
        transformStrBirth = profileData.profileBirth.year + "-" + profileData.profileBirth.month + "-" + profileData.profileBirth.day;
        serverApiParameterGender = profileData.gender;

        inputName.value = strName;
        labelBirth.text = strBirth;

        imageData = null;

        labelGender.GetComponent<LocalizeIdToText>().stringId = strGender == "f" ? strFemaleKeyGender : strMaleKeyGender;
        labelGender.gameObject.SetActive(false);        // 강제 리프레쉬 처리
        labelGender.gameObject.SetActive(true);

        objImgSeletor.SetActive(false);

        CheckCompleteButton();		//수정버튼을 위한 체크. 이름 생년월일 성별 입력 후 변경 버튼 활성화

        // Hides the delete button when this is the only profile, so the last profile cannot be
        // deleted from here.
        if (PritevioPlatform.GetAccountManager().GetProfileManager().GetProfileCount() == 1)
        {
            deleteButton.SetActive(false);
        }
        else
        {
            deleteButton.SetActive(true);
        }
    }

    public void ResetView(ProfileData pProfileData, int profileIndex)
    {
        if (profileData != null)
        {
            profileData = null;
        }
        // Replaces any earlier profile, and RefreshView then rebuilds the whole form from it.
        profileData = pProfileData;
        profileLocalIndex = profileIndex;

        RefreshView();
    }

    public void OnClickChangeNameText()
    {
        // Unlike the create popup, the name is not checked for overlap.
        strName = inputName.value;

        CheckCompleteButton();
    }


    public void OnClickBirth()
    {
        PopupDatePicker datePicker = (PopupDatePicker)PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_DatePicker");
        // Passes the profile so the picker can start from its stored date.
        datePicker.ResetView(profileData, SetBirth);

    }

    public void OnClickGender()
    {
        PopupGenderPicker genderPicker = (PopupGenderPicker)PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_GenderPicker");
        genderPicker.ResetView(SetGender);
    }

    public void OnClickCompleteButton()
    {
        //네트워크 연결안되어 있을 시 네트워크 에러 팝업
        if (!Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess())
        {
            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
            return;
        }

        // Guards against having no profile to edit.
        if (profileData == null)
        {
            Debug.Log("qqq");
            return;
        }

        // Sends the current form values. Fields the user did not touch keep the values RefreshView
        // loaded from the profile.
        var request = new ApiRequestProfileEdit(profileData.pf_id, strName, transformStrBirth, serverApiParameterGender, ProfileEditApiResultCallback);
        PritevioPlatform.PostRequest(request);

    }

    /// <summary>
    /// 취소 버튼 클릭
    /// </summary>
    public void OnClickCancelButton()
    {
        CloseView();
    }

    /// <summary>
    /// 삭제버튼 클릭
    /// </summary>
    public void OnClickDeleteButton()
    {

        var confirmBodyAlertId = PritevioPlatform.GetLocalizeManager().ReturnId("Pop_profiledelete_msg");
        var cancelBtnId = PritevioPlatform.GetLocalizeManager().ReturnId("btn_cancel");
        var okBtnId = PritevioPlatform.GetLocalizeManager().ReturnId("btn_delete");

        // The cancel button runs the no-op callback, and the delete button runs
        // CallbackDeleteButton.
        PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(
            confirmBodyAlertId,
            cancelBtnId,
            okBtnId,
            FuncCallbackdummy,
            CallbackDeleteButton);
    }

    /// <summary>
    /// 사진 선택기
    /// </summary>
    public void OnClickProfileImg()
    {
        objImgSeletor.SetActive(true);
    }

    /// <summary>
    /// 사진 선택 기창 끄기
    /// </summary>
    public void OnClickCancelProfileImg()
    {
        objImgSeletor.SetActive(false);
    }

    public void OnClickPoto()
    {
        OnClickCancelProfileImg();
        Ralnerel.RalnerelApplicationContext.GetConext().native.api.Camera(ProfileImgCameraTex2d);
    }

    public void OnClickGallery()
    {
        OnClickCancelProfileImg();
        Ralnerel.RalnerelApplicationContext.GetConext().native.api.PhotoGallery(ProfileImgGalleryTex2d);
    }

    #region Utilitys

    /// <summary>
    /// 이름,생일,성별 입력 여부체크해서 완료버튼 활성화(모두 체크 했을시)
    /// </summary>
    public void CheckCompleteButton()
    {

        if (inputName.value.Length > 0 && labelBirth.text.Length > 0 && labelGender.text.Length > 0)
        {
            btnComplete.ButtonEnable();
        }
        else
        {
            btnComplete.ButtonDisable();
        }
    }

    /// <summary>
    /// 생일 날짜형식 설정
    /// </summary>
    /// <param name="month"></param>
    /// <param name="day"></param>
    /// <param name="year"></param>
    /// <returns></returns>
    private string ParserBirthDateForm(string month, string day, string year)
    {
        transformStrBirth = string.Empty;
        if (int.Parse(month) <= 9)
        {
            month = "0" + month;
        }

        if (int.Parse(day) <= 9)
        {
            day = "0" + day;
        }

        return year + "-" + month + "-" + day;
    }

    #endregion

    #region DelegateMethod

    /// <summary>
    /// 생일 선택 delegate 함수
    /// </summary>
    /// <param name="year"></param>
    /// <param name="month"></param>
    /// <param name="day"></param>
    private void SetBirth(int month, int day, int year)
    {
        // The picked date is written straight into the profile object before any request is sent.
        profileData.profileBirth.year = year.ToString();
        profileData.profileBirth.month = month.ToString();
        profileData.profileBirth.day = day.ToString();

        strBirth = year.ToString() + "/" + month.ToString() + "/" + day.ToString();
        labelBirth.text = strBirth;
        transformStrBirth = ParserBirthDateForm(month.ToString(), day.ToString(), year.ToString());
        CheckCompleteButton();
    }

    /// <summary>
    /// 성별 선택 delegate 함수
    /// </summary>
    /// <param name="strLabel"></param>
    private void SetGender(string strType, string strLabel)
    {
        // strType goes to the server while strLabel is shown to the user.
        serverApiParameterGender = string.Empty;

        strGender = strLabel;
        labelGender.text = strGender;

        serverApiParameterGender = strType;
        CheckCompleteButton();
    }
    #endregion

    void FuncCallbackdummy()
    {

    }

    void CallbackDeleteButton()
    {
        //네트워크 연결안되어 있을 시 네트워크 에러 팝업
        if (!Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess())
        {
            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
            return;
        }

	    // Deletes the profile being edited, by its pf_id.
	    var request = new ApiRequestProfileDelete(profileData.pf_id, DeleteResultCallBack);
	    PritevioPlatform.PostRequest(request);
    }

    private void ProfileEditApiResultCallback(ApiResultData aRd)
    {
        var apiResult = aRd as ProfileEditResultData;

        if (apiResult.Success())
        {
            UserLog.RecordProfileModify();
            PlayerPrefs.SetInt("FirstRegisteredProfile", 1);
            Messenger.Broadcast("OnChangePointValue");

            if (checkImageChange == true)
            {
                // Only the upload branch depends on the picked image; without one, the popup
                // closes and shows its toast here.
                Texture2D tex = uITexture.mainTexture as Texture2D;
                byte[] buf = tex.EncodeToPNG();

                // The cache is filled by profile id before the upload, and again in the upload
                // callback by URL or id when the upload succeeds.
                ImageObjectPool.Add(apiResult.profileData.pf_id, texture2D);

                var request = new ApiRequestProfileImgUpload(apiResult.profileData.pf_id, imageData, ImgApiResultCallback);
                PritevioPlatform.PostRequest(request);
            }
            else
            {
                CloseView();

                ToastMessage toast = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message");
                toast.ResetView("alert_profile_revised");
            }
        }
        else
        {
		    // Any failed edit result shows the network error alert, and the popup stays open.
		    PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
        }
    }

    private void ProfileImgCameraTex2d(Texture2D tex2d)
    {
        checkImageChange = true;
        uITexture.mainTexture = tex2d;
        texture2D = tex2d;
        imageData = tex2d.EncodeToPNG(); //POST할 때 이렇게 바꾸어서 보낸다
    }

    private void ProfileImgGalleryTex2d(Texture2D tex2d)
    {
        checkImageChange = true;
        uITexture.mainTexture = tex2d;
        texture2D = tex2d;
        imageData = tex2d.EncodeToPNG(); //POST할 때 이렇게 바꾸어서 보낸다
    }

    private void DeleteResultCallBack(ApiResultData aRd)
    {
        var apiResult = aRd as ProfileDeleteResultData;

        if (apiResult.Success())
        {
            // Example: deleting index 1 while index 2 is selected calls
            // SetSelectProfileIndexByDelete(1). If index 1 itself was selected, the selection
            // resets to 0. A selection below the deleted index is left as is.
            var selectIndex = PritevioPlatform.GetAccountManager().GetProfileManager().GetSelectProfileIndex();

            if (selectIndex == profileLocalIndex)
            {
                PritevioPlatform.GetAccountManager().GetProfileManager().SetSelectProfileIndex(0);
            }
            
            if (selectIndex > profileLocalIndex)
            {
                PritevioPlatform.GetAccountManager().GetProfileManager().SetSelectProfileIndexByDelete(1);
            }

            // Broadcasts before closing, so profile lists refresh without the deleted entry.
            Messenger.Broadcast("OnProfileDataChange");
            CloseView();

	        //프로필 삭제 완료사 토스트 메시지 표시
	        ToastMessage toast = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message");
	        toast.ResetView("alert_profile_deleted");
        }
        else
        {
		    PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
        }
    }

    private void ImgApiResultCallback(ApiResultData aRd)
    {
        var apiResult = aRd as ProfileImgUploadResultData;

        if (apiResult.Success())
        {
            // The cache key is the image URL when one is returned, and the profile id otherwise.
            if (String.IsNullOrEmpty(apiResult.imgUrl))
            {
                ImageObjectPool.Add(apiResult.pfId, texture2D);
            }
            else
            {
                ImageObjectPool.Add(apiResult.imgUrl, texture2D);
            }
        }
        else
        {
            // On failure nothing is cached here, no toast is shown and the popup stays open.
            Messenger.Broadcast("OnProfileDataChange");
            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
            return;
        }
        Messenger.Broadcast("OnProfileDataChange");
        // The "revised" toast appears only after the image upload succeeds.
        CloseView();

        //토스트
        ToastMessage toast = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message");
        toast.ResetView("alert_profile_revised");
    }
}

/*
 * Handles a form for a new profile, with a name, birth date, gender and an optional photo.
 * RefreshView clears the form, and the date and gender pickers report back through SetBirth and
 * SetGender. CheckCompleteButton enables completion only when all three labels are filled. On
 * completion, the lone guest profile is edited in place, or otherwise a new profile is added. A
 * successful request with a picked photo then uploads the PNG bytes, and ImgApiResultCallback
 * caches the texture and closes the popup.
 */
using Ralnerel.Util;
using UnityEngine;
using System;
using Pritevio.Obbevo;


public class PopupProfileCreate : PageModalView
{
    /// <summary>
    /// Copied from the input field only in OnClickChangeNameText.
    /// </summary>
    private string strName = string.Empty;
    /// <summary>
    /// Display form of the birth date, for example "2001/3/7".
    /// </summary>
    public string strBirth = string.Empty;
    public string strGender = string.Empty;
    /// <summary>
    /// Tells the date picker whether it was already opened during this popup's lifetime. CloseView
    /// clears it.
    /// </summary>
    private bool wasOpenDatePicker = false;
    /// <summary>
    /// Server form of the birth date, for example "2001-03-07", sent with the add or edit request.
    /// </summary>
    public string transformStrBirth = string.Empty;

    /// <summary>
    /// Set once a camera or gallery image arrives, and decides whether a successful request is
    /// followed by an image upload.
    /// </summary>
    private bool checkImageChange = false;
    /// <summary>
    /// The gender type key sent to the server, as distinct from the label shown in labelGender.
    /// </summary>
    public string serverApiParameterGender;

    public UITexture uITexture;
    private Texture2D texture2D = null;

    public UIInput inputName;
    public UILabel labelBirth;
    public UILabel labelGender;

    public GameObject objImgSeletor;

    public ButtonComponent btnComplete;

    /// <summary>
    /// PNG bytes of the picked image, and the payload of the upload request.
    /// </summary>
    private byte[] imageData = null;

    //프로필 입력 후 작업 완료시, "프로필이 추가되었습니다" 토스트 메시지 출력
    private bool successProfileCreate = false;

    void Start()
    {
    }

    public override void SendPopupLog()
    {
        base.SendPopupLog();
        GASendLog.CreateBuilder()
            .SetScreenName("profile_new")
            .SendScreenLog();
    }

    public override void ShowView()
    {
        base.ShowView();

        SendPopupLog();

        ResetView();
    }
    public override void CloseView()
    {
        // Closes first, then shows the toast if a profile was added, and resets the flag so it
        // fires once.
        base.CloseView();

        //successProfileCreate가 true일때 토스트 메시지 출력
        if (successProfileCreate)
        {
            ToastMessage toast = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message");
            toast.ResetView("alert_profile_added");
            successProfileCreate = false;
        }

        wasOpenDatePicker = false;
    }

    public override void RefreshView()
    {
        strName = string.Empty;

        strBirth = string.Empty;
        strGender = string.Empty;

        inputName.value = strName;
        labelBirth.text = strBirth;
        labelGender.text = strGender;

        checkImageChange = false;
        // With no image picked, the default profile texture is shown.
        uITexture.mainTexture = Resource.GetProfileDefaultTex(null);
        texture2D = null;

        successProfileCreate = false;

        imageData = null;
        objImgSeletor.SetActive(false);

        // All three labels are empty now, so the complete button ends up disabled.
        CheckCompleteButton();
    }

    public override void ResetView()
    {
        RefreshView();
    }

    public void OnClickChangeNameText()
    {
        strName = inputName.value;

        // A true result lets the name through and only re-checks the button. False shows the
        // failure alert instead.
        if (PritevioPlatform.GetAccountManager().GetProfileManager().CheckProfileNameOverlap(strName) == true)
        {
            CheckCompleteButton();
        }
        else
        {
            string bodyId = PritevioPlatform.GetLocalizeManager().ReturnId("alert_profile_fail");
            string confirmId = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");

            //입력가능한 글자 수는 12자입니다. 확인 버튼 눌렀을 시
            PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(
                bodyId,
                confirmId,
                FuncCallbackdummy);
        }
    }


    public void OnClickBirth()
    {
        PopupDatePicker datePicker = (PopupDatePicker)PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_DatePicker");
        // Copies this popup's flag onto the picker.
        if (!wasOpenDatePicker) //처음
        {
            datePicker.wasOpenDatePicker = false;
        }
        else
        {
            datePicker.wasOpenDatePicker = true;
        }
        datePicker.ResetView(null, SetBirth);
        // Every later open in this session reports the picker as already opened, until CloseView
        // runs.
        wasOpenDatePicker = true;
    }

    public void OnClickGender()
    {
        PopupGenderPicker genderPicker = (PopupGenderPicker)PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_GenderPicker");
        genderPicker.ResetView(SetGender);
    }

    public void OnClickCompleteButton()
    {
        if (PritevioPlatform.GetAccountManager().GetProfileManager().CheckProfileNameOverlap(strName) == true)
        {
            // Guest conversion: this branch is taken when the profile-access pref is 0 and exactly
            // one profile exists. That profile is edited only if it is named "guest"; otherwise no
            // request is sent and the popup stays open.
            if (PritevioPlatform.GetAccountManager().GetProfileManager().GetPlayerPrefsProfileAccess() == 0 && PritevioPlatform.GetAccountManager().GetProfileManager().GetProfileCount() == 1)
            {
                ProfileData[] profiles = PritevioPlatform.GetAccountManager().GetProfileManager().LoadProfileBundle();
                if (profiles[0].name == "guest")
                {
                    string profile_id = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
                    var request = new ApiRequestProfileEdit(profile_id, strName, transformStrBirth, serverApiParameterGender, ProfileEditApiResultCallback);
                    PritevioPlatform.PostRequest(request);
                }
            }
            else
            {
                // In every other case a new profile is added.
                var request = new ApiRequestProfileAdd(strName, transformStrBirth, serverApiParameterGender, ProfileAddApiResultCallback);
                PritevioPlatform.PostRequest(request);
            }
        }
        else
        {
            //입력가능한 글자 수는 12자입니다. 확인 버튼 눌렀을 시
            string bodyId = PritevioPlatform.GetLocalizeManager().ReturnId("alert_profile_fail");
            string confirmId = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
            PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(
                bodyId,
                confirmId,
                FuncCallbackdummy);
        }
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
    /// 생일 날짜형식 설정
    /// </summary>
    /// <param name="month"></param>
    /// <param name="day"></param>
    /// <param name="year"></param>
    /// <returns></returns>
    private string ParserBirthDateForm(string month, string day, string year)
    {
        // The caller assigns the returned string to transformStrBirth, so clearing it here is
        // overwritten.
        transformStrBirth = string.Empty;

        // Zero-pads single digits, for example month "3" becomes "03" while "12" stays the same.
        // The year is not padded, and int.Parse throws on non-numeric input.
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

    /// <summary>
    /// 이름,생일,성별 입력 여부체크해서 완료버튼 활성화(모두 체크 했을시)
    /// </summary>
    public void CheckCompleteButton()
    {
        // Checks the UI texts rather than the stored fields, and every one of the three must be
        // non-empty.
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
    /// A no-op used as the alert's confirm callback.
    /// </summary>
    private void FuncCallbackdummy()
    {

    }

    #endregion

    #region DelegateMethod

    /// <summary>
    /// 생일 선택 delegate 함수
    /// </summary>
    /// <param name="year"></param>
    /// <param name="month"></param>
    /// <param name="day"></param>
    public void SetBirth(int month, int day, int year)
    {
        // Parameter order is month, day, year. Example: SetBirth(3, 7, 2001) gives "2001/3/7" for
        // display and "2001-03-07" for the server.
        strBirth = year.ToString() + "/" + month.ToString() + "/" + day.ToString();
        labelBirth.text = strBirth;
        transformStrBirth = ParserBirthDateForm(month.ToString(), day.ToString(), year.ToString());
        CheckCompleteButton();
    }

    /// <summary>
    /// 성별 선택 delegate 함수
    /// </summary>
    /// <param name="strLabel"></param>
    public void SetGender(string strType, string strLabel)
    {
        // strType goes to the server while strLabel is shown to the user.
        serverApiParameterGender = string.Empty;

        strGender = strLabel;
        labelGender.text = strGender;

        serverApiParameterGender = strType;

        CheckCompleteButton();
    }
    #endregion

    /// <summary>
    /// The camera and gallery callbacks do the same thing: show the image, keep the texture for
    /// caching, and keep its PNG bytes for upload.
    /// </summary>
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

    private void ProfileEditApiResultCallback(ApiResultData aRd)
    {
        // The as cast gives null if the result is of another type.
        var apiResult = aRd as ProfileEditResultData;

        if (apiResult.Success())
        {
            UserLog.RecordProfileModify();
            // Records that a profile has been registered.
            PlayerPrefs.SetInt("FirstRegisteredProfile", 1);
            Messenger.Broadcast("OnChangePointValue");
            if (checkImageChange == true)
            {
                Texture2D tex = uITexture.mainTexture as Texture2D;
                byte[] buf = tex.EncodeToPNG();

                // Caches the picked texture under the current profile id before the upload starts.
                ImageObjectPool.Add(PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId(), texture2D);

                var request = new ApiRequestProfileImgUpload(apiResult.profileData.pf_id, imageData, ImgApiResultCallback);
                PritevioPlatform.PostRequest(request);
            }
            else
            {
                // No toast here, because successProfileCreate stays false on the guest-edit path.
                CloseView();
            }
        }
    }

    private void ProfileAddApiResultCallback(ApiResultData aRd)
    {
        var apiResult = aRd as ProfileAddResultData;

        if (apiResult.Success())
        {
            successProfileCreate = true; //토스트 메시지 출력 enable
            PlayerPrefs.SetInt("FirstRegisteredProfile", 1);
            UserLog.RecordProfileCreate();
            // The upload is only sent when an image was picked. Otherwise CloseView runs and shows
            // the "added" toast.
            if (uITexture != null && checkImageChange == true)
            {
                var request = new ApiRequestProfileImgUpload(apiResult.profileData.pf_id, imageData, ImgApiResultCallback);
                PritevioPlatform.PostRequest(request);
            }
            else
            {
                CloseView();
            }
        }
    }

    private void ImgApiResultCallback(ApiResultData aRd)
    {
        var apiResult = aRd as ProfileImgUploadResultData;

        if (apiResult.Success())
        {
            // Stores the returned image URL with the profile manager before caching.
            PritevioPlatform.GetAccountManager().GetProfileManager().AddProfileImgUrl(apiResult);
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
            // On failure the texture is still added to the cache under imgUrl.
            ImageObjectPool.Add(apiResult.imgUrl, texture2D);
        }
        Messenger.Broadcast("OnProfileDataChange");

        // Calls the base close, so the override's toast and flag reset do not run after an upload.
        base.CloseView();
    }
}

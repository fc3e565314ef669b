using System;

using UnityEngine;

using Ralnerel;

/// <summary>
/// 네이티브 API Facade
/// NativeApiFacade 는 NativeComponentApi 클래스를 wrapping 합니다.
/// 네이티브 API 기능이 추가될 때 이 클래스에 추가만 합니다.
/// NativeComponentApi 의 구조가 변경 돼도 이 클래스만 수정하면 됩니다.
/// </summary>
public class NativeApiFacade {
	/// <summary>
	/// The facade owns one instance of each module and forwards every call unchanged, so null
	/// handling and error codes are whatever the module itself does.
	/// </summary>
	NativeComponentsApi api;
    NativeDeviceStorageApi storageApi;

    NativeGoogleSkuDetailSearcher skuDetailSearcher;

    public NativeApiFacade() {
		api = new NativeComponentsApi();
        storageApi = new NativeDeviceStorageApi();
        // The searcher keeps this string and passes it to the native billing object's "init"
        // inside its OnInitSuccess.
        skuDetailSearcher = new NativeGoogleSkuDetailSearcher("YOUR_GOOGLE_PLAY_LICENSE_KEY");
	}

    /// <summary>
    /// 단말의 Time Zone 정보를 알아내는 함수
    /// </summary>
    /// <returns>The timezone name.</returns>
    public string GetTimezoneName() {
        return this.api.GetTimezoneId();
    }

    /// <summary>
    /// 단말의 카메라 권한을 요청하는 함수
    /// </summary>
    /// <param name="onRequestPermission">On request permission.</param>
    public void RequestCameraPermission(PluginModule.Callback<bool> onRequestPermission) {
        this.api.RequestCameraPermission (onRequestPermission);
    }

    /// <summary>
    /// 네이티브 UI를 보이지 않게 합니다.
    /// </summary>
    public void HideAndroidSystemUI() {
		api.HideSystemUI();
	}

    /// <summary>
    /// 네트워크 접속 상태를 알려줍니다.
    /// </summary>
    /// <returns><c>true</c>, if network access was ised, <c>false</c> otherwise.</returns>
	public bool IsNetworkAccess() {
		return api.IsNetworkAccess();
	}

    /// <summary>
    /// [구글사용 금지] 단말의 국가코드 가져옴
    /// </summary>
    /// <returns>The device country.</returns>
	public string GetCountry() {
		return api.GetCountry();
	}

    /// <summary>
    /// [구글사용 금지] 단말의 언어을 가져옴
    /// </summary> 
    /// <returns>The device language.</returns>
	public string GetLanguage() {
		return api.GetLanguage ();
	}

    /// <summary>
    /// 단말의 로컬 통화 심볼 가져옴
    /// </summary>
    /// <returns>The local currency symbol.</returns>
	public String GetCurrencySymbol() {
		return api.GetCurrencySymbol();
	}

    /// <summary>
    /// Skus are joined with '/' before they reach native code, so a single sku must not contain
    /// '/'. The query runs later on the UI thread.
    /// </summary>
    public void GoogleQueryInventory(String[] skus) {
        this.skuDetailSearcher.QueryInventory(skus);
    }

    /// <summary>
    /// Returns an empty string until the native inventory query reports success.
    /// </summary>
    public String GetGoogleSkuDetail(String sku) {
        return this.skuDetailSearcher.GetSkuDetail(sku);
    }

    /// <summary>
    /// 카메라앱을 호출함
    /// </summary>
    /// <param name="callback">Callback.</param>
	public void Camera(PluginModule.Callback<Texture2D> callback = null) {
		api.Camera (callback);
	}

    /// <summary>
    /// 갤러리 화면을 호출함
    /// </summary>
    /// <param name="callback">Callback.</param>
	public void PhotoGallery(PluginModule.Callback<Texture2D> callback = null) {
		api.PhotoGallery (callback);
	}

    /// <summary>
    /// 날짜 입력 다이얼로그 출력
    /// </summary>
    /// <param name="callback">Callback.</param>
	public void ShowDatePicker(PluginModule.Callback<String> callback = null) {
		api.ShowDatePicker (callback);
	}

    /// <summary>
    /// 카메라앱이나 갤러리 등을 통해 획득한 사진을 바이트로 반환함.
    /// 카메라 획득 오류 해결용 API
    /// </summary>
    /// <returns>The photo data.</returns>
	public byte[] GetPhotoData() {
		return api.GetPhotoData ();
	}

    /// <summary>
    /// 사용자에게 지정한 메일을 발송함
    /// </summary>
    /// <param name="mailTo">Mail to.</param>
    /// <param name="subject">Subject.</param>
    /// <param name="body">Body.</param>
	public void SendEmail(string mailTo, string subject, string body) {
		api.SendEmail (mailTo, subject, body);
	}

    /// <summary>
    /// 지정한 앱을 실행함
    /// </summary>
    /// <param name="androidPackageOrIosBundle">Android package or ios scheme.</param>
	public void ExecuteApp(string androidPackageOrIosBundle, string storeUrl = "") {
		api.ExecuteApp (androidPackageOrIosBundle, storeUrl);
	}

    /// <summary>
    /// 앱스토어 링크 접속
    /// </summary>
    /// <param name="androidPackageOrIosStoreUrl">Android package or ios store URL.</param>
	public void OpenAppStore(string androidPackageOrIosStoreUrl) {
		api.OpenAppStore (androidPackageOrIosStoreUrl);
	}

    /// <summary>
    /// 지정사한 앱이 설치되었는지 알아냅니다.
    /// </summary>
    /// <returns><c>true</c>, if installed app was ised, <c>false</c> otherwise.</returns>
    /// <param name="androidPackageOrIosBundle">Android package or ios bundle.</param>
	public bool IsInstalledApp(string androidPackageOrIosBundle) {
		return api.IsInstalledApp (androidPackageOrIosBundle);
	}

    /// <summary>
    /// 외장 메모리 총 크기 체크
    /// -1IOException : 외장 메모리가 없거나 잘못됨
    /// -2Error : 시스템 에러
    /// </summary>
    /// <returns>The total external storage.</returns>
    public long GetTotalExternalStorage() {
        return storageApi.GetTotalExternalStorage();
    }

    /// <summary>
    /// 내장 메모리 총크기 체크
    /// -1IOException : 외장 메모리가 없거나 잘못됨
    /// -2Error : 시스템 에러
    /// </summary>
    /// <returns>The total internal storage.</returns>
    public long GetTotalInternalStorage() {
        return storageApi.GetTotalInternalStorage();
    }

    /// <summary>
    /// 내장 메모리 남은 크기 체크
    /// -1IOException : 외장 메모리가 없거나 잘못됨
    /// -2Error : 시스템 에러
    /// </summary>
    /// <returns>The remain internal storage.</returns>
    public long GetRemainInternalStorage() {
        return storageApi.GetRemainInternalStorage();
    }

    /// <summary>
    /// 외장 메모리 남은 크기 체크
    /// -1IOException : 외장 메모리가 없거나 잘못됨
    /// -2Error : 시스템 에러
    /// </summary>
    /// <returns>The remain external storage.</returns>
    public long GetRemainExternalStorage() {
        return storageApi.GetRemainExternalStorage();
    }

    /// <summary>
    /// On Android the module's RegisterIosPush has an empty body, so this call does nothing.
    /// </summary>
    public void RegisterIosPush() {
        this.api.RegisterIosPush();
    }

}

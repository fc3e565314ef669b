using UnityEngine;

using System;

using Ralnerel;

/// <summary>
/// 네이티브 컴포넌트 API
/// NativeComponentApi 디바이스의 네이티브 API 를 사용할 수 있는 기능을 제공합니다.
/// </summary>
public class NativeComponentsApi : PluginModule {
    /// <summary>
    /// These fields are static, so they are shared by every instance and replaced by the latest
    /// OnInitSuccess. Apart from IsNetworkAccess and HideSystemUI, every method calls plugin
    /// directly and needs init to have run.
    /// </summary>
    static AndroidJavaObject plugin;
    static AndroidJavaObject appExecuter;

    protected override void OnInitSuccess() {
        plugin = new AndroidJavaObject("com.lanritia.xhina.component.AndroidNativeApi");
        appExecuter = new AndroidJavaObject("com.lanritia.xhina.component.AppExecuter");
        // Registering here lets the receiver call GetPhotoData when the native media activity
        // finishes.
        receiver.nativeComponents = this;
    }

    /// <summary>
    /// 카메라앱을 호출함
    /// </summary>
    /// <param name="callback">카메라에서 획득한 결과물을 Texture2D 로 반환함, 획득 실패시 null</param>
    public void Camera(Callback<Texture2D> callback = null) {
        // The native reply comes back through the receiver as a Unity message. It is handled after
        // this method returns, so setting the callback after the call still comes before the
        // reply.
        plugin.Call("camera");
        receiver.onFinishMediaActivityCallback = callback;
    }

    /// <summary>
    /// 갤러리 화면을 호출함
    /// </summary>
    /// <param name="callback">갤러리에서 획득한 결과물을 Texture2D 로 반환함, 획득 실패시 null</param>
    public void PhotoGallery(Callback<Texture2D> callback = null) {
        plugin.Call("photoGallery");
        receiver.onFinishMediaActivityCallback = callback;
    }

    /// <summary>
    /// 카메라앱이나 갤러리 등을 통해 획득한 사진을 바이트로 반환함.
    /// 카메라 획득 오류 해결용 API
    /// </summary>
    /// <returns>The photo data.</returns>
    public byte[] GetPhotoData() {
        // This is a static call on the Java class, unlike the instance calls used elsewhere.
        return plugin.CallStatic<byte[]>("getPhotoData");
    }

    /// <summary>
    /// 현재 년월일을 기준으로 날짜 입력 다이얼로그 출력
    /// </summary>
    /// <param name="callback">날짜를 스트링으로 반환함.</param>
    public void ShowDatePicker(Callback<String> callback = null) {
        // Today's date is taken on the Unity thread and used as the dialog's initial selection.
        // The dialog itself must be created on the Android UI thread.
        DateTime now = DateTime.Today;
        
        this.unityActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            plugin.Call("showDatePicker", now.Year, now.Month, now.Day);
        }));
        
        // The runnable runs later, so the callback is stored before any date can come back.
        receiver.onDatePickerDataSet = callback;
    }

    /// <summary>
    /// 사용자에게 지정한 메일을 발송함
    /// </summary>
    /// <param name="mailTo">수신메일이 포함된 To 필드</param>
    /// <param name="subject">메일 제목</param>
    /// <param name="body">메일 본문</param>
    public void SendEmail(string mailTo, string subject, string body) {
        plugin.Call("sendEmail", mailTo, subject, body);
    }

    /// <summary>
    /// 지정한 앱을 실행함
    /// </summary>
    /// <param name="androidPackageOrIosBundle">실행할 안드로이드/iOS 앱의 패키지/번들명</param>
    public void ExecuteApp(string androidPackageOrIosBundle, string storeUrl= "") {
        // storeUrl is not forwarded; only the package name reaches native code.
        appExecuter.Call("executeApp", androidPackageOrIosBundle);
    }

    /// <summary>
    /// 앱스토어 링크 접속
    /// </summary>
    /// <param name="androidPackageOrIosStore">URL 패키지/번들명</param>
    public void OpenAppStore(string androidPackageOrIosStore) {
        appExecuter.Call("openAppStore", androidPackageOrIosStore);
    }


    /// <summary>
    /// 지정사한 앱이 설치되었는지 알아냅니다.
    /// </summary>
    /// <returns>설치되었을 경우 true, 그렇지 않은 경우 false</returns>
    /// <param name="androidPackageOrIosBundle">지정사할 앱 패키지/번들명</param>
    public bool IsInstalledApp(string androidPackageOrIosBundle) {
        return appExecuter.Call<bool>("isInstalledApp", androidPackageOrIosBundle);
    }


    public void RegisterIosPush() {
    }


    /// <summary>
    /// 단말의 로컬 통화 심볼 가져옴
    /// </summary>
    /// <returns>로컬 통화 심볼</returns>
    public String GetCurrencySymbol() {
        return plugin.Call<String>("getLocalCurrencySymbol");
    }

    /// <summary>
    /// [구글사용 금지] 단말의 국가코드 가져옴
    /// </summary>
    /// <returns>The device country.</returns>
    public String GetCountry() {
		return plugin.Call<String>("getCountry");
	}

    /// <summary>
    /// [구글사용 금지] 단말의 언어을 가져옴
    /// </summary>
    /// <returns>The device language.</returns>
    public String GetLanguage() {
		return plugin.Call<String>("getLanguage");
	}

    /// <summary>
    /// 네트워크 접속 상태를 알려줍니다.
    /// - 에디터에서 네트워크 접속 상태를 확인할 수 있도록 API 추가
    /// </summary>
    /// <returns><c>true</c>, if network access was ised, <c>false</c> otherwise.</returns>
	public bool IsNetworkAccess() {
        // 에디터 작동 상황에서는 네이티브 플러그인 대신 Unity 의 네트워크 상태를 사용함
        if (plugin == null){
			// plugin is null in the editor or before init, so Unity's own reachability is used
			// instead.
			return Application.internetReachability != NetworkReachability.NotReachable;
		}

		// The Java method name is capitalised, unlike the others, and must match exactly.
		return plugin.Call<bool> ("IsNetworkAccess");
	}

    /// <summary>
    /// 네이티브 UI를 보이지 않게 합니다.
    /// </summary>
    public void HideSystemUI() {
        if(plugin == null) 
			return;

		plugin.Call ("hideSystemUI");
	}

    /// <summary>
    /// 카메라 사용자 권한 요청
    /// </summary>
    /// <param name="onRequestPermission">권한 허용/거부 반환.</param>
    public void RequestCameraPermission(Callback<bool> onRequestPermission) {
        // Here the callback is stored before the native request, so a reply made during the call
        // still finds it.
        receiver.onCompletePermissionRequest = onRequestPermission;
        plugin.Call("permissionRequest");
    }

    /// <summary>
    /// 단말의 Time Zone 정보를 알아내는 함수
    /// </summary>
    /// <returns>The timezone identifier</returns>
    public string GetTimezoneId() {
        return plugin.Call<string>("getTimezoneId");
    }
}

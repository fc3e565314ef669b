/*
 * A persistent singleton MonoBehaviour. It holds the one-shot callbacks that the native API
 * wrappers register before calling into Java, and the handlers that native code invokes by method
 * name with a string argument. Most handlers invoke their callback and then null it; the
 * permission and Facebook handlers leave theirs in place, so they fire again on later messages.
 */
using Ralnerel;

using UnityEngine;

/// <summary>
/// 네이티브 컴포넌트 API를 사용하여 기능 요청시, 네이티브 소스코드는 
/// UnityPlayer.UnitySendMessage 를 이용해 이 리시버에 콜백 된다.
/// 메시지 콜백 후, 각 메시지에 정의된 기능을 수행한다.
/// 관련 요청에 대한 callback 이 있을 시 로직을 수행하고, callback 을 null 처리하여
/// 다음 요청에서 이전에 요청한 callback 이 수행되지 않도록 지정한다.
/// </summary>
public class NativePluginMessageReceiver : MonoBehaviour {
    public PluginModule.Callback<Texture2D> onFinishMediaActivityCallback;
    public PluginModule.Callback<string> onDatePickerDataSet;
    public PluginModule.Callback<bool> onCompleteGooglePlusLogin;
    public PluginModule.Callback<bool> onCompletePermissionRequest;
    public PluginModule.Callback<bool, string, string> onFbLoginComplete;

    public NativeComponentsApi nativeComponents;

    static NativePluginMessageReceiver instance = null;

    /// <summary>
    /// The first instance survives scene loads; any later one destroys its own GameObject.
    /// </summary>
    void Start() {
        if(NativePluginMessageReceiver.instance != null) {
            Destroy(this.gameObject);
            return;
        }
            
        DontDestroyOnLoad(this.gameObject);
        NativePluginMessageReceiver.instance = this;
    }
    
    void OnFinishPermissionRequest(string res) {
        if(this.onCompletePermissionRequest == null)
            return;

        // Only the exact, case-sensitive string "true" counts as granted.
        bool isPermission = res.Equals("true") ? true : false;
        this.onCompletePermissionRequest.Invoke(isPermission);
    }

    void OnFinishMediaActivityAction() {
        if(this.onFinishMediaActivityCallback == null)
            return;

        // Relies on nativeComponents, which NativeComponentsApi assigns when its plugin
        // initializes.
        byte[] bytes = nativeComponents.GetPhotoData();

        // LoadImage resizes the texture to the decoded image, so the 1x1 size does not last.
        Texture2D tex = new Texture2D(1, 1, TextureFormat.ARGB32, false);
        tex.LoadImage(bytes);

        this.onFinishMediaActivityCallback.Invoke(tex);
        this.onFinishMediaActivityCallback = null;
    }

    void OnCancelMediaActivityAction() {
        this.onFinishMediaActivityCallback = null;
    }

    void OnDatePickerDataSet(string date) {
        if(this.onDatePickerDataSet == null)
            return;

        this.onDatePickerDataSet.Invoke(date);
        this.onDatePickerDataSet = null;
    }

    void OnCompleteGooglePlusLogin(string res) {
        if(this.onCompleteGooglePlusLogin != null) {
            bool isLogin = (res == "success") ? true : false;
            this.onCompleteGooglePlusLogin.Invoke(isLogin);
        }

        this.onCompleteGooglePlusLogin = null;
    }

    void OnFbLoginSuccess(string data) {
        string[] dataArr = data.Split(',');
        string email = dataArr[0];
        string uid = dataArr[1];

        // An empty email or uid goes to the failure path instead.
        if(string.IsNullOrEmpty(email) || string.IsNullOrEmpty(uid)) {
            this.OnFbLoginFail();
            return;
        }
        if(this.onFbLoginComplete != null) {
            this.onFbLoginComplete.Invoke(true, email, uid);
        }
    }

    void OnFbLoginFail() {
        if(this.onFbLoginComplete != null) {
            this.onFbLoginComplete.Invoke(false, string.Empty, string.Empty);
        }
    }
}

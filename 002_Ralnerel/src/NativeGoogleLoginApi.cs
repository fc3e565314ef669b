using Ralnerel;

using UnityEngine;

public class NativeGoogleLoginApi : PluginModule {
    AndroidJavaObject plugin;

    protected override void OnInitSuccess() {
        plugin = new AndroidJavaObject("com.lanritia.xhina.google.GooglePlusLogin");
    }

    /// <summary>
    /// 로그인 수행
    /// </summary>
    /// <param name="callback">로그인 결과를 받을 callback</param>
    public void Login(Callback<bool> callback) {
        // The receiver clears this callback after one reply, so every login needs the callback
        // passed again. It is stored before the call so an immediate reply is not lost.
        receiver.onCompleteGooglePlusLogin = callback;
        plugin.Call("login");
    }

    /// <summary>
    /// 로그아웃 수행
    /// </summary>
    public void Logout() {
        plugin.Call("logout");
    }

    /// <summary>
    /// 구글계정 이메일 가져옴
    /// </summary>
    /// <returns>구글계정 이메일</returns>
    public string GetAccountName() {
        return plugin.Call<string>("getAccountName");
    }

    /// <summary>
    /// 구글계정 UID 가져옴
    /// </summary>
    /// <returns>구글계정 UID</returns>
    public string GetUid() {
        return plugin.Call<string>("getUid");
    }
}

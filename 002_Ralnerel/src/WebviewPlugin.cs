/*
 * Holds one shared Java webview object, created at the first plugin init, and uses it to open URLs
 * or start a Facebook login whose result reaches the receiver's onFbLoginComplete.
 */
using Ralnerel;

using UnityEngine;

/// <summary>
/// 공통 웹뷰 API 플러그인 소스.
/// </summary>
public class WebviewPlugin : PluginModule {
    const string FB_AUTH_URL = "https://auth.example/platform/web/facebook/fb_auth.html";

    static AndroidJavaObject plugin;

    protected override void OnInitSuccess() {
        if(plugin == null)
            plugin = new AndroidJavaObject("com.lanritia.RalnerelWebviewActivity");
    }

    public static void Load(string url) {
        plugin.Call("load", url);
    }

    public static void LoadWithNaviBar(string url) {
        plugin.Call("load", url);
    }

    public static void FbLogin(Callback<bool, string, string> callback) {
        // Without the plugin, the callback is never registered and nothing is reported back.
        if(plugin == null)
            return;
        
        plugin.Call("fbLogin", FB_AUTH_URL);
        receiver.onFbLoginComplete = callback;
    }
}

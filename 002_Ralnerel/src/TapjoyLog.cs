/*
 * Connects the Tapjoy SDK and forwards user properties and content events to it. Awake runs Init,
 * which starts a connection and subscribes success and failure handlers that clear tryConnecting.
 * While disconnected, Update retries the connection whenever network reachability changes. Most
 * reporting methods first check IsTrackingEnable and drop the call unless connected with network
 * access.
 */
using System;
using UnityEngine;
using TapjoyUnity;

public class TapjoyLog : MonoBehaviour
{
    public delegate void OnConnected ();
    public static OnConnected onConnected;
    const string SDK_KEY = "YOUR_TAPJOY_SDK_KEY";
    /// <summary>
    /// True from a Connect call until either handler runs; meanwhile it blocks new attempts and all
    /// checked reporting.
    /// </summary>
    static bool tryConnecting = false;

    private static Tapjoy.OnConnectSuccessHandler connectSuccessHandler;
    private static Tapjoy.OnConnectFailureHandler connectFailureHandler;
	void Awake ()
	{
		Init ();

	}

	void Update() {
		// Nothing is done while connected or while an attempt is still pending.
		if (Tapjoy.IsConnected || tryConnecting) {
			return;
		}

		if (Application.internetReachability == NetworkReachability.NotReachable) {
			cNetworkFlag = 0;
		} else {
			cNetworkFlag = 1;
		}

		// -1 means no earlier sample, so the first frame only records the state. After that a
		// change in either direction calls Connect, for example going from 0 (no network) to 1.
		if (pNetworkFlag != -1 && cNetworkFlag != pNetworkFlag) {
			Connect ();
		}
		pNetworkFlag = cNetworkFlag;
	}

	int cNetworkFlag = -1;
	int pNetworkFlag = -1;

	static bool IsTrackingEnable(){
		if (tryConnecting || Application.internetReachability == NetworkReachability.NotReachable || !Tapjoy.IsConnected) {
			return false;
		}

		return true;
	}

	public static void Init(){
		// When there is no network, Connect returns early, but the handlers are still subscribed
		// so that a later Connect from Update is heard.
		if (Tapjoy.IsConnected || tryConnecting) {
			return;
		}

		Connect ();

        Action OnSuccessAction = () =>
        {
            Debug.Log("Tapjoy OnConnectSuccess");
            tryConnecting = false;
            if (onConnected != null)
            {
                // onConnected runs once and is then cleared, so a later reconnection does not
                // repeat it.
                onConnected();
                onConnected = null;
            }
        };

        Action OnFaildAction = () =>
        {
            Debug.Log("Tapjoy OnConnectFailure");
            tryConnecting = false;
        };

        Tapjoy.OnConnectSuccess += new Tapjoy.OnConnectSuccessHandler(OnSuccessAction);
        Tapjoy.OnConnectFailure += new Tapjoy.OnConnectFailureHandler(OnFaildAction);
    }

    public static void Connect(){
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return;
		}

        Tapjoy.SetDebugEnabled(false);
        Tapjoy.Connect(SDK_KEY);
		tryConnecting = true;
	}

	public static void SetUserAccount(string account){
		if (!IsTrackingEnable ()) {
			return;
		}

        Tapjoy.SetUserID (account);
	}

	public static void SetPlayCount(int count){
		if (!IsTrackingEnable ()) {
			return;
		}

        // Cohort slots hold labelled strings: 1 play count, 2 permission, 3 login type, 4 push
        // allow; for example, a count of 3 becomes "PlayCount : 3".
        Tapjoy.SetUserCohortVariable(1, "PlayCount : " + count.ToString());
    }

	public static void SetPlayPermission(bool permission){
		if (!IsTrackingEnable ()) {
			return;
		}

		string permissionStr = permission ? "Yes" : "No";
        Tapjoy.SetUserCohortVariable (2, "Permission : " + permissionStr);
	}

	public static void SetUserType(string loginType){
		if (!IsTrackingEnable ()) {
			return;
		}

        Tapjoy.SetUserCohortVariable(3, "LoginType : " + loginType);
    }

	/// <summary>
	/// Unlike the other setters, this one sends without an IsTrackingEnable check.
	/// </summary>
	public static void SetPushAllow(bool allow){
        Tapjoy.SetUserCohortVariable(4, "PushAllow : " + allow);
    }

	public static void SetAppData(string version){
		if (!IsTrackingEnable ()) {
			return;
		}

        Tapjoy.SetAppDataVersion (version);
	}

	public static void DownloadStart (string stepId){
		if (!IsTrackingEnable ()) {
			return;
		}

        // The download events share the category "Content", differ only by event name, and pass
        // the step id as the parameter.
        Tapjoy.TrackEvent("Content", "Download Start", stepId, null, 0);
    }

	public static void DownloadSuccess (string stepId){
		if (!IsTrackingEnable ()) {
			return;
		}

        Tapjoy.TrackEvent("Content", "Download Success", stepId, null, 0);
    }

	public static void DownloadFail (string stepId){
		if (!IsTrackingEnable ()) {
			return;
		}

        Tapjoy.TrackEvent("Content", "Download Fail", stepId, null, 0);
    }

	public static void EpisodeStart (string epId){
		if (!IsTrackingEnable ()) {
			return;
		}

        Tapjoy.TrackEvent("Content", "Episode Start", epId, null, 0);
    }

	public static void AccountCreate (string loginType){
		if (!IsTrackingEnable ()) {
			return;
		}

        Tapjoy.TrackEvent("Account", "Create", loginType, UserLog.ROUTE_ACCOUNT_JOIN, 0);
    }
}

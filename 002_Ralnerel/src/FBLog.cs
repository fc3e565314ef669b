/*
 * Wraps Facebook SDK event logging behind a network check and a one-time ready flag. Init starts
 * or reuses SDK initialization, OnInitComplete activates the app once and sets the flag, and
 * AppEvent drops events until both the SDK and the flag report ready.
 */
using System.Collections.Generic;
using UnityEngine;

public class FBLog {
	static bool IsInitComplete = false;

	public static void Init() {
		if (!Ralnerel.RalnerelApplicationContext.GetConext ().native.api.IsNetworkAccess ()) {
			return;
		}
		if (FB.IsInitialized) {
			OnInitComplete();
		} else {
			FB.Init (OnInitComplete);
		}
	}

	public static void AppEvent(string eventName, float value = 0, string paramName = "", string paramValue = ""){
		if (!Ralnerel.RalnerelApplicationContext.GetConext ().native.api.IsNetworkAccess ()) {
			return;
		}

		if (!FB.IsInitialized || !IsInitComplete) {
			return;
		}

		// An empty paramName logs the event with only its value; otherwise the one name/value pair
		// is sent as the event's parameters.
		if (string.IsNullOrEmpty (paramName)) {
			FB.AppEvents.LogEvent (eventName , value);
		} else {
			Dictionary<string, object> para = new Dictionary<string, object> ();
			para.Add (paramName, paramValue);
			FB.AppEvents.LogEvent (eventName, value, para);
		}
	}

	static void OnInitComplete(){
		if (IsInitComplete) {
			return;
		}

		FB.ActivateApp ();

		IsInitComplete = true;

		Debug.Log ("FBLog OnInitComplete");
	}
}

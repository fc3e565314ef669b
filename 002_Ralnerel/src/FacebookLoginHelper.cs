/*
 * Routes a Facebook login through WebviewPlugin and packs its success flag, email and uid into an
 * FBLoginResult for the caller's callback, which is stored until the plugin answers.
 */
using UnityEngine;

public class FacebookLoginHelper {
	public delegate void FbLoginHelperCallback(FBLoginResult res);
	static FbLoginHelperCallback onLoginComplete;

	public static void Login(FbLoginHelperCallback onComplete){
		onLoginComplete = onComplete;
		WebviewPlugin.FbLogin(OnFbLoginComplete);
	}

	public static void Logout(){
	}

	static void OnFbLoginComplete(bool success, string email, string uid){
		FBLoginResult res = new FBLoginResult ();
		res.success = success;
		res.email = email;
		res.uid = uid;

		if (onLoginComplete != null) {
			onLoginComplete.Invoke (res);
		}
	}
}

/*
 * Adapts a bound NativeGoogleLoginApi to a callback that receives a GPLoginResult.
 * BindingNativeGoogleLoginApi must run before Login or Logout, since both call the stored
 * instance.
 */
using UnityEngine;

public class GoogleLoginHelper {
	public delegate void GPLoginCallback(GPLoginResult res);
	static NativeGoogleLoginApi nativeApi = null;
	static GPLoginCallback onComplete;

	public static void BindingNativeGoogleLoginApi(NativeGoogleLoginApi nativeApi){
		GoogleLoginHelper.nativeApi = nativeApi;
	}

	public static void Login(GPLoginCallback onComplete){
		nativeApi.Login (OnLoginProcessFinish);
		GoogleLoginHelper.onComplete = onComplete;
	}

	public static void Logout(){
		nativeApi.Logout ();
	}

	static void OnLoginProcessFinish(bool success){
		GPLoginResult res = new GPLoginResult ();
		res.success = success;

		// Account name and uid are read only on success, so on failure they keep their default
		// values; the callback is cleared afterwards so it fires once.
		if (success) {
			res.email = nativeApi.GetAccountName ();
			res.uid = nativeApi.GetUid ();
		}

		if (onComplete != null) {
			onComplete.Invoke (res);
		}
		onComplete = null;
	}
}

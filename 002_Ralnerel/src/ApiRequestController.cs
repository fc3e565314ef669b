/*
 * Sends BaseApiRequest objects over Unity's WWW, which starts each download as soon as it is
 * created, and processes their results one at a time in queue order. Only a request that arrives
 * at an empty queue starts WaitForRequest. Each finished wait then starts on the next request at
 * the head of the queue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ApiRequestController : MonoBehaviour
{
	public GameObject offlineControllerPref;
	/// <summary>
	/// Static, so one offline controller exists across instances; creating it also switches
	/// SystemGlobal.offlineMode on, which stops retries.
	/// </summary>
	public static OfflineModeController offlineController;
	private float sumTime;
	private ApiTaskController apiTaskController = new ApiTaskController ();
	
	public void InstantiateOfflineController ()
	{
		if (offlineController == null) {
			Debug.Log ("offlineController instance");
			SystemGlobal.offlineMode = true;
			
			GameObject offlineObject = Instantiate (offlineControllerPref) as GameObject;
			offlineObject.transform.parent = this.transform;
			offlineObject.transform.localScale = Vector3.one;
			offlineObject.transform.localPosition = Vector3.zero;
			offlineController = offlineObject.GetComponent<OfflineModeController> ();
		}
	}
	
	public void PostRequest (BaseApiRequest baseApiData)
	{
		// Shown only when nothing is pending, outside the splash scene, and not for action-log
		// posts.
		if (ProgressIndicatorController.Instance != null && Application.loadedLevelName != "DLA_SplashScene" && apiTaskController.ApiTaskQueue.Count == 0 && baseApiData.URL != "https://api.learning-service.example/sdla/action/log")
		{
			ProgressIndicatorController.Instance.ShowProgressIndicator ();
		}
		
		WWW www = new WWW (baseApiData.URL, baseApiData.WWWForm);
		if (www == null) {
			Debug.LogError ("www null !");
			return;
		}
		baseApiData.PlatformWWWObject.SetWWWData (www);
		apiTaskController.ApiTaskQueue.Enqueue (baseApiData);
		if (apiTaskController.ApiTaskQueue.Count == 1) {
			StartCoroutine (WaitForRequest (baseApiData));
		}
	}
	
	IEnumerator WaitForRequest (BaseApiRequest apiData)
	{
		sumTime = 0;
		WWW www = apiData.PlatformWWWObject.UnityWWW;
		ApiOptionData oData = apiData.ApiOptionData;
		while (!www.isDone && sumTime < oData.time_out) {
			sumTime += Time.deltaTime;
			yield return null;
		}
		
		if (sumTime > oData.time_out) {
			Debug.Log ("request timeover error");
			apiData.PlatformWWWObject.SetTimeOutError ();
			
			if (ProgressIndicatorController.Instance != null) {
				ProgressIndicatorController.Instance.DestroyImmediateProgressIndicator ();
			}
		}
		
		if (www.error == null && sumTime < oData.time_out) {
			apiTaskController.TaskAction ();
		} else {
			// Retries wait again on the same request with sumTime reset; with retry_max_count 2,
			// two retries run and a third failure falls through to the failure path.
			if (!SystemGlobal.offlineMode && oData.retry) {
				oData.retry_max_count--;
				if (oData.retry_max_count >= 0) {
					StartCoroutine (WaitForRequest (apiData));
					PDebug.TalrerenLog ("stop");
					yield break;
				}
			}
			PDebug.Log ("fail request : " + apiData.URL); 		
			apiTaskController.TaskAction ();
		}
		
		www.Dispose ();
		
		// After TaskAction, whatever request heads the queue is awaited next.
		if (apiTaskController.ApiTaskQueue.Count > 0) {
			StartCoroutine (WaitForRequest (apiTaskController.ApiTaskQueue.Peek ()));
		} 
		
		if (apiTaskController.ApiTaskQueue.Count == 0 && ProgressIndicatorController.Instance != null) {
			ProgressIndicatorController.Instance.DestroyImmediateProgressIndicator ();			
		}
	}
}

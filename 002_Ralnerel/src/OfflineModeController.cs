/*
 * A MonoBehaviour that, while startOffSystem is set, checks for network access every frame and
 * offers a one-time popup to go back online. Confirming closes the alert, clears offline mode,
 * sets tryEscapeOfflineMode, reloads the splash scene and destroys this object. OnDestroy resets
 * startOffSystem.
 */
using UnityEngine;
using Ralnerel;

public class OfflineModeController : MonoBehaviour {

	public bool openPopup = false;
	public static bool startOffSystem = false;
	
	void OnDestroy()
	{
		startOffSystem = false;
	}

	void Update () 
	{
		CheckNetwork();
	}

	void CheckNetwork()
	{
		if (startOffSystem == true)
		{
			// Once an escape has been tried, each frame forces pritevioServerErrorforceOfflineMode
			// on instead of checking the network.
			if(SystemGlobal.tryEscapeOfflineMode)
			{
				SystemGlobal.pritevioServerErrorforceOfflineMode = true;
			}
			else
			{
				// openPopup stops the popup from being shown again on later frames after network
				// access first returns.
				if (openPopup == false)
				{
					bool isNetworkCheck = RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess();
					if (isNetworkCheck == true)
					{
						openPopup = true;

						var alertCtrl = PritevioPlatform.GetPopupManager().GetAlertController();
						string Messages = PritevioPlatform.GetLocalizeManager().ReturnId("restart_network_re");
						string confirmButtonName =PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
						alertCtrl.Show(true).ResetView(Messages,confirmButtonName, ChangeOnlineMode ).PreventEasyClose();
					}
				}
			}
		}
	}

	void StayOfflineMode()
	{
		openPopup = true;
	}

	void ChangeOnlineMode()
	{
		PritevioPlatform.GetPopupManager().GetAlertController().Close();
		SystemGlobal.firstMainLanding = true;
		SystemGlobal.tryEscapeOfflineMode = true;
		SystemGlobal.offlineMode = false;
		
		PritevioPlatform.GetPopupManager().Clear();
		Application.LoadLevel("DLA_SplashScene");
		Destroy(this.gameObject);
	}
}

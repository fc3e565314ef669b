using UnityEngine;

public class AccountManager : MonoBehaviour
{
	private ProfileManager profileManager;
	private PlayHistoryController playHistoryController;
	private RotationDataController rotationDataController;
	private AccountController accountController = new AccountController();

	public ProfileManager ProfileManager
	{
		get { return profileManager; }
	}

	public PlayHistoryController PlayHistoryController
	{
		get { return playHistoryController; }
	}

	public RotationDataController RotationDataController
	{
		get { return rotationDataController; }
	}

	public AccountController AccountController
	{
		get { return accountController; }
	}

	void Awake()
	{
		profileManager = GetComponentInChildren<ProfileManager>();
		playHistoryController = GetComponentInChildren<PlayHistoryController>();
		rotationDataController = GetComponentInChildren<RotationDataController>();
	}

	public ProfileManager GetProfileManager()
	{
		return profileManager;
	}

	public AccountController GetAccountController()
	{
		return accountController;
	}

	// A successful login keeps the account in the saved player settings.
	public void SetAccountData(string accountId, string accessToken, string email, string password, string signupPath)
	{
		PlayerPrefs.SetString(PlayerPrefKeyData.ACCOUNT_ID, accountId);
		PlayerPrefs.SetString(PlayerPrefKeyData.AccessToken, accessToken);
		PlayerPrefs.SetString(PlayerPrefKeyData.Email, email);
		PlayerPrefs.SetString(PlayerPrefKeyData.Password, password);
		PlayerPrefs.SetString(PlayerPrefKeyData.SignPathType, signupPath);
	}

	public void SetAccountNewPasswordPlayerPref(string newPassword)
	{
		PlayerPrefs.SetString(PlayerPrefKeyData.Password, newPassword);
	}

	public string GetAccountId()
	{
		return PlayerPrefs.GetString(PlayerPrefKeyData.ACCOUNT_ID, string.Empty);
	}

	public string GetAccessToken()
	{
		return PlayerPrefs.GetString(PlayerPrefKeyData.AccessToken, string.Empty);
	}

	public string GetEmail()
	{
		return PlayerPrefs.GetString(PlayerPrefKeyData.Email, string.Empty);
	}

	public string GetPassword()
	{
		return PlayerPrefs.GetString(PlayerPrefKeyData.Password, string.Empty);
	}

	public string GetSignPathType()
	{
		return PlayerPrefs.GetString(PlayerPrefKeyData.SignPathType, string.Empty);
	}

	public bool IsCheckLoginRecord()
	{
		return !string.IsNullOrEmpty(GetAccountId()) && !string.IsNullOrEmpty(GetAccessToken());
	}

	public bool IsGuestIdMember()
	{
		return GetEmail().EndsWith(ConstClientData.AccountInfo.UDID_EMAIL);
	}

	public void LogoutAccount()
	{
		PlayerPrefs.DeleteKey(PlayerPrefKeyData.ACCOUNT_ID);
		PlayerPrefs.DeleteKey(PlayerPrefKeyData.AccessToken);
		PlayerPrefs.DeleteKey(PlayerPrefKeyData.Email);
		PlayerPrefs.DeleteKey(PlayerPrefKeyData.Password);
		PlayerPrefs.DeleteKey(PlayerPrefKeyData.SignPathType);

		profileManager.ResetPritevioPlatform();
		playHistoryController.ResetPritevioPlatform();
		rotationDataController.ResetPritevioPlatform();
		PritevioPlatform.GetPurchaseManager().ResetPritevioPlatform();

		Messenger.Broadcast("OnLogout");

		// Callers stop their flow after a logout: the next login starts from the usage agreement,
		// without the automatic login of the recently used account.
		SystemGlobal.LockRalnerelAutoLogin = true;
		PritevioPlatform.FlowController.Initialization();
		PritevioPlatform.FlowController.NextFlow(FlowName.popup_usage_agreement);
	}
}

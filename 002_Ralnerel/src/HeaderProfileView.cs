/*
 * Shows the selected profile's image in the header texture, or the profile_img03 texture when no
 * profile is selected.
 */
using UnityEngine;

public class HeaderProfileView : MainView
{
    private UITexture tex;

    void Awake()
    {
        tex = GetComponent<UITexture>();
    }

	#region Public
	public override void RefreshView()
	{
        ProfileData currentProfile = PritevioPlatform.GetAccountManager().GetProfileManager().GetSelectedProfile();
        if (currentProfile == null)
            tex.mainTexture = Resources.Load("Texture/Main/profile_img03") as Texture;
        else
            tex.mainTexture = currentProfile.GetProfileImage();
	}
	#endregion
}

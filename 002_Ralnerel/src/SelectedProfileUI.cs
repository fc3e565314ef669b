/*
 * Shows the selected profile's image on this object's UITexture and refreshes it whenever
 * "OnProfileSelectedChange" or "OnProfileDataChange" is broadcast while the object is enabled.
 */
using UnityEngine;

public class SelectedProfileUI : MonoBehaviour
{
    private UITexture tex;

    /// <summary>
    /// Awake runs before OnEnable, so tex is set before any message can arrive.
    /// </summary>
    void Awake()
    {
        tex = GetComponent<UITexture>();
    }

    void OnEnable()
    {
        Messenger.AddListener("OnProfileSelectedChange", new Callback(UpdateView));
        Messenger.AddListener("OnProfileDataChange", new Callback(UpdateView));
    }

    void OnDisable()
    {
        Messenger.RemoveListener("OnProfileSelectedChange", new Callback(UpdateView));
        Messenger.RemoveListener("OnProfileDataChange", new Callback(UpdateView));
    }

    public void UpdateView()
    {
        ProfileData profile = PritevioPlatform.GetAccountManager().GetProfileManager().GetSelectedProfile();

        // With no selected profile, a fallback texture from Resources is shown.
        if (profile == null)
        {
            tex.mainTexture = Resources.Load("Texture/Main/profile_img03") as Texture;
        }
        else
        {
            tex.mainTexture = profile.GetProfileImage();
        }
    }
}

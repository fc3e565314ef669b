/*
 * Reads and writes the player's options in PlayerPrefs. Voice and caption language are stored as 0
 * or 1, and caption visibility and background music as 1 for on, 0 for off.
 */
using UnityEngine;

public class ObbevoPreference : MonoBehaviour
{
	// Voice and caption: 0 is the main (original) language, 1 the sub language.
	public int GetVoiceLang()
	{
		// Never set means 0, the main language.
		return PlayerPrefs.GetInt(PlayerPrefKeyData.EpVoiceLanguage, 0);
	}

	public void SetMainVoiceLang()
	{
		PlayerPrefs.SetInt(PlayerPrefKeyData.EpVoiceLanguage, 0);
	}

	public void SetSubVoiceLang()
	{
		PlayerPrefs.SetInt(PlayerPrefKeyData.EpVoiceLanguage, 1);
	}

	public int GetCaptionType()
	{
		return PlayerPrefs.GetInt(PlayerPrefKeyData.CurrentCaption, 0);
	}

	public void SetMainCaption()
	{
		PlayerPrefs.SetInt(PlayerPrefKeyData.CurrentCaption, 0);
	}

	public void SetSubCaption()
	{
		PlayerPrefs.SetInt(PlayerPrefKeyData.CurrentCaption, 1);
	}

	public bool IsCaptionOn()
	{
		// Defaults to 1, so captions show until turned off; any stored value other than 1 counts
		// as off.
		return PlayerPrefs.GetInt(PlayerPrefKeyData.CaptionVisible, 1) == 1;
	}

	public void SetCaptionOn()
	{
		PlayerPrefs.SetInt(PlayerPrefKeyData.CaptionVisible, 1);
	}

	public void SetCaptionOff()
	{
		PlayerPrefs.SetInt(PlayerPrefKeyData.CaptionVisible, 0);
	}

	public bool IsBgmOn()
	{
		// Same default-on rule; RALNERELSoundPlayer.StartPlayBGM asks this before playing.
		return PlayerPrefs.GetInt(PlayerPrefKeyData.BgmOnOff, 1) == 1;
	}

	public void SetBgmOn()
	{
		PlayerPrefs.SetInt(PlayerPrefKeyData.BgmOnOff, 1);
	}

	public void SetBgmOff()
	{
		PlayerPrefs.SetInt(PlayerPrefKeyData.BgmOnOff, 0);
	}
}

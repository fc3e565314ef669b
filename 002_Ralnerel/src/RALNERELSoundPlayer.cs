/*
 * Plays background music and sound effects through two AudioSources added at Awake: one looping
 * for music, one for effects. Static methods reach the most recently awoken instance. Clips load
 * from Resources under Sound/, and each effect's file is named exactly as its SoundName member.
 */
using UnityEngine;

public class RALNERELSoundPlayer : MonoBehaviour
{
	public enum SoundName
	{
		ON_SOUND_ACTIVE,
		ON_SOUND_ALERT,
		ON_SOUND_BACK,
		ON_SOUND_CLICK,
		ON_SOUND_CLICK_FAIL,
		ON_SOUND_CLOSE,
		ON_SOUND_FLIPBOOK,
		ON_SOUND_GIFT,
		ON_SOUND_LETSGO,
		ON_SOUND_OPEN,
		ON_SOUND_POINT,
		ON_SOUND_POPUP,
		ON_SOUND_RECOMMEND,
		ON_SOUND_YEA,
	}

	private const string SOUND_PATH = "Sound/";
	private const string MAIN_BGM = "BGM_Main";

	/// <summary>
	/// Until an instance wakes, every static method returns without playing.
	/// </summary>
	private static RALNERELSoundPlayer instance;

	private AudioSource bgmSource;
	private AudioSource effSource;

	void Awake()
	{
		instance = this;

		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.playOnAwake = false;
		bgmSource.loop = true;

		effSource = gameObject.AddComponent<AudioSource>();
		effSource.playOnAwake = false;
	}

	// Plays the main BGM when the player's option has it on.
	public static void StartPlayBGM()
	{
		if (PritevioPlatform.GetAppManager().GetObbevoPreference().IsBgmOn())
		{
			PlayMainBgm();
		}
	}

	public static void PlayMainBgm()
	{
		// Skipped while playing, so a repeated call does not restart the music from the top.
		if (instance == null || instance.bgmSource.isPlaying)
		{
			return;
		}
		instance.bgmSource.clip = Resources.Load(SOUND_PATH + MAIN_BGM, typeof(AudioClip)) as AudioClip;
		instance.bgmSource.Play();
	}

	public static void StopBgm()
	{
		if (instance == null)
		{
			return;
		}
		instance.bgmSource.Stop();
	}

	public static void PlaySoundEff(SoundName soundName)
	{
		if (instance == null)
		{
			return;
		}
		// PlayOneShot lets effects overlap on one source without replacing its clip.
		instance.effSource.PlayOneShot(Resources.Load(SOUND_PATH + soundName.ToString(), typeof(AudioClip)) as AudioClip);
	}
}

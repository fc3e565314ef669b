/*
 * Restarts a background sound: after EndSound, Update reactivates the sound object once it is
 * inactive, as long as BGMSoundOn was called and BGMSoundOff was not.
 */
using UnityEngine;

public class BGMSoundCon_001_c3 : MonoBehaviour
{
	public bool isBGMSoundOn;
	public bool isEndSound;
	public GameObject bgmBubbleSound;
	// Use this for initialization
	void Start ()
	{

	}

	void Update()
	{
		if( isEndSound && isBGMSoundOn )
		{
			if( !bgmBubbleSound.activeSelf )
			{
				isEndSound = false;
				bgmBubbleSound.SetActive(true);
			}
		}
	}

	void BGMSoundOn()
	{
		isEndSound = true;
		isBGMSoundOn = true;
		bgmBubbleSound.SetActive(true);
	}

	void BGMSoundOff()
	{
		isBGMSoundOn = false;
		isEndSound = false;
	}

	void EndSound()
	{
		isEndSound = true;
	}
}

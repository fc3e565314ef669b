/*
 * Plays a sound at full volume for fChangeTime seconds, then lowers the volume linearly so that it
 * would reach zero at the end of the clip. Once the volume is zero and playback has stopped, it
 * resets the volume and the timer.
 */
using UnityEngine;

public class EP232_C2_DopplerEffect : MonoBehaviour {

	public GameObject DopplerSound;

	private float fTotalPlayTime;

	public float fChangeTime;

	private float fAfterTime;

	private float fCheckTime = 0f;

	private bool isStart = false;

	private float fDefaultVolume = 1f;

	// Use this for initialization
	void Start () {
		if ( DopplerSound != null ) {
			fDefaultVolume = DopplerSound.audio.volume;

			fTotalPlayTime = DopplerSound.audio.clip.length;
			Debug.Log( "fTotalPlayTime : " + fTotalPlayTime );

			// For example, a 5-second clip with fChangeTime at 2 fades over 3 seconds and loses a
			// third of the default volume each second.
			fAfterTime = fTotalPlayTime - fChangeTime;
		}
	}

	void Update () {
	    if(isStart) {
			fCheckTime += Time.deltaTime;

			if ( fCheckTime >= fChangeTime ) {
				DopplerSound.audio.volume -= ( fDefaultVolume / fAfterTime ) * Time.deltaTime;
				Debug.Log( "volume : " + DopplerSound.audio.volume );
				Debug.Log( "fCheckTime : " + fCheckTime );

				if(DopplerSound.audio.volume <= 0 && !DopplerSound.audio.isPlaying) {
					StopDopplerSound();
				}
			}

		}
	}

	public void StartDopplerSound() {
		isStart = true;
		DopplerSound.audio.Play();
	}

	public void StopDopplerSound() {
		isStart = false;
		DopplerSound.audio.Stop();
		DopplerSound.audio.volume = fDefaultVolume;
		fCheckTime = 0f;
	}
}

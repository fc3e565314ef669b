/*
 * Draws an on-screen speed control with a value label, 5x and 1x buttons, and a vertical slider
 * running from 10 at the top to 0 that drives Time.timeScale. Every 3 seconds, and after each
 * slider change, the pitch of the AudioSource on every Player-tagged object is set to match. On
 * Android or iPhone the component removes itself unless useDevice is set.
 */
using UnityEngine;

[System.Serializable]
public class TimeScale_Controller_Js : MonoBehaviour {

	private float vSliderValue = 1.0f;
	public bool dontDestory;
	public bool useDevice;

	private GameObject[] players;
	private AudioSource audios;
	private bool hasAnimationStop = false;

	public virtual void Start ()
	{
		if(!useDevice)
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Destroy (this);
				return;
			}

			InvokeRepeating( "AudioPitchController", 3, 3 );
	}

	public virtual void Update ()
	{
		if(dontDestory)
			DontDestroyOnLoad(transform.gameObject);
	}

	public virtual void OnGUI () {

		string VSliderText = vSliderValue.ToString();
		// Appending ".00" and keeping three characters shows one decimal. For example, 1 becomes
		// "1.00" and shows "1.0", while 2.5 becomes "2.5.00" and shows "2.5".
		VSliderText = VSliderText + ".00";
		GUI.Label (new Rect (25, 25, 50, 20), VSliderText.Substring (0, 3));

		if (GUI.Button (new Rect (25, 50, 50, 50), "5x")) {

			if(hasAnimationStop)
			{
				iTween.Resume();
				hasAnimationStop = false;
			}

			vSliderValue = 5.0f;
			Time.timeScale = 5.0f;
		}

		if (GUI.Button (new Rect (25, 110, 50, 50), "1x")) {

			if(hasAnimationStop)
			{
				iTween.Resume();
				hasAnimationStop = false;
			}

			vSliderValue = 1.0f;
			Time.timeScale = 1.0f;
		}

		vSliderValue = GUI.VerticalSlider(	new Rect(40, 170, 50, 270), vSliderValue, 10.0f,  0.0f);

		if(GUI.changed)
		{
			// At zero, only iTween is paused here. Time.timeScale drops to 0 on the next repeating
			// AudioPitchController call, which copies the slider value.
			if(vSliderValue <= 0)
			{
				if(iTween.Count() != 0)
				{
					iTween.Pause();
					hasAnimationStop = true;
				}
			}
			else
			{
				if(hasAnimationStop)
				{
					iTween.Resume();
					hasAnimationStop = false;
				}

				Time.timeScale = vSliderValue;
				AudioPitchController();
			}
		}
	}



	public virtual void AudioPitchController()
	{
		Time.timeScale = vSliderValue;

		players = GameObject.FindGameObjectsWithTag("Player");

		for(int i = 0; i < players.Length; i++)
		{
			audios = (AudioSource)players[i].gameObject.GetComponent(typeof(AudioSource));
			audios.pitch = Time.timeScale;
		}
	}

}

// Stand-in for the engine's audio types: nothing is heard, they keep state.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	// A sound plays from its start time for its clip's length (or until stopped when it loops).
	public class AudioSource : Behaviour
	{
		private bool playing;
		private float startTime;
		private float oneShotEnd = float.NegativeInfinity;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying
		{
			get
			{
				if (Time.time <= oneShotEnd) return true;
				// Pitch is ignored here: Unity plays a clip at pitch 2 in half its length, but
				// this stub always takes the clip's full length.
				return playing && clip != null && Time.time >= startTime && (loop || Time.time <= startTime + clip.length);
			}
		}
		public float time { get { return playing ? Mathf.Max(0f, Time.time - startTime) : 0f; } set { startTime = Time.time - value; } }
		public void Play() { PlayDelayed(0f); }
		public void Play(ulong delay) { PlayDelayed(delay / 44100f); }
		public void PlayDelayed(float delay) { playing = clip != null; startTime = Time.time + delay; }
		public void Stop() { playing = false; oneShotEnd = float.NegativeInfinity; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) oneShotEnd = Mathf.Max(oneShotEnd, Time.time + clip.length); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(go, clip != null ? clip.length : 0f);
		}
	}
}

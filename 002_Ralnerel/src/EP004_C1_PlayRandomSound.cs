using UnityEngine;

/// <summary>
/// Plays one randomly chosen clip; an empty array is ignored.
/// </summary>
public class EP004_C1_PlayRandomSound : MonoBehaviour {

    public GameObject[] RandomSounds;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlaySound()
    {
        if (RandomSounds.Length > 0)
        {
            int idx = Random.Range(0, RandomSounds.Length);

            RandomSounds[idx].audio.Play();
        }
    }
}

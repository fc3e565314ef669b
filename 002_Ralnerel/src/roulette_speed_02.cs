/*
 * Plays the "roulette_rotate_01" clip at a tenth of normal speed on aniPlay and stops it on
 * aniStop.
 */
using UnityEngine;

public class roulette_speed_02 : MonoBehaviour {

    public GameObject roulette;

    void aniPlay()
    {
        roulette.animation["roulette_rotate_01"].speed = 0.1f;
        roulette.animation.Play();
    }

    void aniStop()
    {
        roulette.animation.Stop();
    }
}

/*
 * Plays the "roulette_rotate_01" clip at half speed, and answers the aniStop and rotateX messages
 * by stopping it and setting roulette02 to a fixed rotation.
 */
using UnityEngine;

public class roulette_speed_01 : MonoBehaviour {

    public GameObject roulette;
    public GameObject roulette02;
	// Use this for initialization
	void Start () {
        roulette.animation["roulette_rotate_01"].speed = 0.5f;
        roulette.animation.Play();
	}

    void aniStop()
    {
        roulette.animation.Stop();
    }

    void rotateX()
    {
        Vector3 angle = new Vector3(360f, 90f, 180f);
        roulette02.transform.rotation= Quaternion.Euler(angle);
    }
}

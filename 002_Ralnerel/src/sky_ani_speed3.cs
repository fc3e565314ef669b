/*
 * Plays skydome_03's sky_rotate_01 clip at one thousandth of normal speed.
 */
using UnityEngine;

public class sky_ani_speed3 : MonoBehaviour {
	public GameObject skydome_03;
	// Use this for initialization
	void Start () {
		skydome_03.animation["sky_rotate_01"].speed = 0.001f;
		skydome_03.animation.Play();
	}
}

/*
 * Slowly spins skydome_01 by playing sky_rotate_01 at 0.002 speed.
 */
using UnityEngine;

public class sky_ani_speed1 : MonoBehaviour {
	
	public GameObject skydome_01;
	
	void Start () {
		skydome_01.animation["sky_rotate_01"].speed = 0.002f;
        skydome_01.animation.Play();
    }
}

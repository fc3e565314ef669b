/*
 * Slowly spins skydome_02 by playing sky_rotate_02 at 0.002 speed.
 */
using UnityEngine;

public class sky_ani_speed2 : MonoBehaviour {
	
	public GameObject skydome_02;
	
	void Start () {
		skydome_02.animation["sky_rotate_02"].speed = 0.002f;
        skydome_02.animation.Play();
    }
}

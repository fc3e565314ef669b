/*
 * Slowly spins skydome by playing sky_rotate at 0.003 speed.
 */
using UnityEngine;

public class sky_ani_speed : MonoBehaviour {
	
	public GameObject skydome;
	
	void Start () {
		skydome.animation["sky_rotate"].speed = 0.003f;
        skydome.animation.Play();
    }
}

/*
 * Shakes a maraca on request: ActionStart plays the shake sound and starts an endless swing of
 * target between 5 degrees either side of its starting z angle. RotateLeft and RotateRight chain
 * into each other through iTween oncomplete callbacks. ActionStop halts the sound and the tweens
 * on both objects.
 */
using UnityEngine;

[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/OutDoor/Drum/Maracas")]
public class Maracas : MonoBehaviour {
	
	public AudioSource shakeSound;
	public GameObject target;
	public float speed = 0.25f;
	
	private float rotationLeft;
	private float rotationRight;
	
	void Start () {
		// Measured once at Start. A starting angle of 30 gives limits of 25 and 35.
		rotationLeft = target.transform.eulerAngles.z - 5.0f;
		rotationRight = target.transform.eulerAngles.z + 5.0f;
	}
	
	void Update () {
	}
	
	void ActionStart() {
		shakeSound.Play();
		
		RotateLeft();
	}
	
	void RotateLeft() {
		// The oncomplete callback is sent to this object, which starts the swing in the other
		// direction.
		iTween.RotateTo(target, iTween.Hash("z", rotationLeft, "time", speed, "easetype", iTween.EaseType.linear, "oncomplete", "RotateRight", "oncompletetarget", gameObject ));
		// This object turns at the same time by an amount with the opposite sign on each
		// half-swing, so it rocks back and forth.
		iTween.RotateBy(gameObject, iTween.Hash("z", 0.10f, "time", speed, "easetype", iTween.EaseType.linear ));
	}
	
	void RotateRight() {
		iTween.RotateTo(target, iTween.Hash("z", rotationRight, "time", speed, "easetype", iTween.EaseType.linear, "oncomplete", "RotateLeft", "oncompletetarget", gameObject ));
		iTween.RotateBy(gameObject, iTween.Hash("z", -0.10f, "time", speed, "easetype", iTween.EaseType.linear ));
	}
	
	void ActionStop() {
		shakeSound.Stop();
		
		// Both objects are stopped, because each half-swing tweens both.
		iTween.Stop(gameObject);
		iTween.Stop(target);
	}
}

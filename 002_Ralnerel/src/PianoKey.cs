/*
 * Animates a piano key: KeyPress plays the sound once and slides the key a small distance along
 * one axis, and KeyRelease slides it back to where it started. A bPress guard drops repeated
 * presses until the next release.
 */
using UnityEngine;

[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/OutDoor/Drum/PianoKey")]
public class PianoKey : MonoBehaviour {
	
	public GameObject key;
	public AudioSource keySound;
	public float keyDownPos = 0.02f;
	/// <summary>
	/// "x" and "y" pick those axes; any other value, including the default "z", moves along
	/// negative z.
	/// </summary>
	public string moveAxis = "z";
	public float moveSpeed = 0.5f;
	
	private Vector3 moveDown;
	private Vector3 originPos;
	
	private bool bPress;
	private GameObject target;
	
	// Use this for initialization
	void Start () {
		if(key != null) {
			target = key;
		} else {
			// Without a separate key object, this object itself moves.
			target = gameObject;
		}
		
		originPos = target.transform.localPosition;
	}
	
	void KeyPress() {
		if(bPress) {
			return;
		}
		
		bPress = true;
		
		if(keySound != null) {
			keySound.Play();
		}
		
		// Any running tween is stopped first, so press and release motions never overlap.
		iTween.Stop(target);
		iTween.MoveTo(target, iTween.Hash("islocal", true, "position", GetMovePos(), "time", moveSpeed, "easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Offsets the resting position. With originPos (0, 0, 0), keyDownPos 0.02 and axis "y", the
	/// result is (0, 0.02, 0); with the default axis it is (0, 0, -0.02).
	/// </summary>
	Vector3 GetMovePos() {
		Vector3 position;
		if(moveAxis == "x") {
			position = originPos + (Vector3.right*keyDownPos);
		} else if(moveAxis == "y") {
			position = originPos + (Vector3.up*keyDownPos);
		} else {
			position = originPos + (Vector3.back*keyDownPos);
		}
		
		return position;
	}
	
	/// <summary>
	/// Always returns the key to originPos, even if no press came first.
	/// </summary>
	void KeyRelease() {
		bPress = false;
		
		iTween.Stop(target);
		iTween.MoveTo(target, iTween.Hash("islocal", true, "position", originPos, "time", moveSpeed, "easetype", iTween.EaseType.linear));
	}
}

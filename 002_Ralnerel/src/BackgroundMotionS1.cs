/*
 * Runs three endless iTween loops for a background scene: leaves that take turns shaking, grass
 * swaying left and right, and characters that take turns bobbing. Each tween names the next step
 * as its "oncomplete" method on this GameObject, so motion continues until OnDisable stops it. The
 * leaf and character loops keep their progress in counters that are reset at the start of each
 * turn, and they pick the next object round-robin.
 */
using UnityEngine;
using System.Collections;

public class BackgroundMotionS1 : MonoBehaviour {

	public GameObject[] leafObj;
	public GameObject grassObj;
	public GameObject[] characterObj;
	/// <summary>
	/// Read by index in parallel with characterObj, so it needs at least as many entries; each
	/// transform is the position a character bobs around and is put back to on disable.
	/// </summary>
	public Transform[] defaultPosObj;

	[SerializeField] float leafMotionTime = 0.5f;
	[SerializeField] float leftAngle = 4.0f;
	[SerializeField] float rightAngle = 14.0f;
	[SerializeField] float moveDistance = 2.0f;
	[SerializeField] float moveTime = 0.5f;
	[SerializeField] float charDistance = 10.0f;
	[SerializeField] float charTime = 0.3f;

	/// <summary>
	/// Cached in Awake, so the sway is measured from the starting position and not from wherever a
	/// tween left the grass.
	/// </summary>
	Vector3 defaultPos;
	int leafIndex;
	int leafShakeCount;
	int leafMaxShakeCount;

	int charIndex;
	int charMoveCount;
	Vector3 charDefaultPos;

	void Awake(){
		defaultPos = grassObj.transform.localPosition;
	}

	void OnEnable(){
		StartMotion ();
	}

	void OnDisable(){
		if (leafObj != null) {
			for(int i = 0; i < leafObj.Length; i++){
				iTween.Stop (leafObj [i]);
			}
		}

		if (grassObj != null) {
			iTween.Stop (grassObj);
		}

		if (characterObj != null) {
			for (int i = 0; i < characterObj.Length; i++) {
				characterObj [i].transform.localPosition = defaultPosObj [i].localPosition;
				iTween.Stop (characterObj [i]);
			}
		}
	}

	void StartMotion(){
		if (leafObj != null) {
			LeafOriginRotate ();
		}

		if (grassObj != null) {
			GrassOriginMove ();
		}

		if (characterObj != null) {
			CharacterOriginMove ();
		}
	}

	void LeafOriginRotate(){
		leafShakeCount = 0;
		// Random.Range on ints excludes the upper bound, so each turn's limit is 3, 4 or 5.
		leafMaxShakeCount = Random.Range (3, 6);

		// With three leaves, leafIndex 0,1,2,3 selects leaves 0,1,2,0; only leaf 0 starts with the
		// left swing.
		int index = leafIndex % leafObj.Length;
		if (index == 0) {
			LeftRotateMotion (leafObj[index]);
		} else {
			RightRotateMotion (leafObj[index]);
		}

		leafIndex ++;
	}

	void LeftRotateMotion(GameObject leafObj){
		iTween.RotateTo (leafObj, iTween.Hash(
			"z", leftAngle,
			"time", leafMotionTime,
			"easetype", iTween.EaseType.easeInOutQuad,
			"oncomplete", "RightRotateMotion",
			"oncompleteparams", leafObj, 
			"oncompletetarget", gameObject
		));
	}

	void RightRotateMotion(GameObject leafObj){
		Hashtable ht = new Hashtable ();
		ht.Add ("z", rightAngle);
		ht.Add ("time", leafMotionTime);
		ht.Add ("easetype", iTween.EaseType.easeInOutQuad);
		ht.Add ("oncompletetarget", gameObject);

		// The count rises after every right swing, so with a limit of 3 the right swing runs four
		// times (counts 0 to 3) before LeafOriginRotate passes the turn on.
		if (leafShakeCount < leafMaxShakeCount) {
			ht.Add ("oncomplete", "LeftRotateMotion");
			ht.Add ("oncompleteparams", leafObj);
		} else {
			ht.Add ("oncomplete", "LeafOriginRotate");
		}

		iTween.RotateTo (leafObj, ht);

		leafShakeCount ++;
	}

	void GrassOriginMove(){
		GrassLeftMove ();
	}

	void GrassLeftMove(){
		// With moveDistance 2 and a rest x of 0, the grass swings between -2 and 2 in local space,
		// each leg taking moveTime.
		iTween.MoveTo (grassObj, iTween.Hash(
			"x", defaultPos.x - moveDistance,
			"time", moveTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "GrassRightMove",
			"oncompletetarget", gameObject,
			"isLocal", true
		));
	}

	void GrassRightMove(){
		iTween.MoveTo (grassObj, iTween.Hash(
			"x", defaultPos.x + moveDistance,
			"time", moveTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "GrassLeftMove",
			"oncompletetarget", gameObject,
			"isLocal", true
		));
	}

	void CharacterOriginMove(){
		charMoveCount = 0;

		int index = charIndex % characterObj.Length;
		charDefaultPos = defaultPosObj [index].transform.localPosition;
		CharacterMoveDown (characterObj[index]);

		charIndex ++;
	}

	void CharacterMoveDown(GameObject _obj){
		iTween.MoveTo (_obj, iTween.Hash(
			"y", charDefaultPos.y - charDistance,
			"time", charTime,
			"easetype", iTween.EaseType.linear, 
			"oncomplete", "CharacterMoveUp",
			"oncompletetarget", gameObject,
			"oncompleteparams", _obj,
			"isLocal", true
		));
	}

	void CharacterMoveUp(GameObject _obj){
		Hashtable ht = new Hashtable ();
		ht.Add ("y", charDefaultPos.y + charDistance);
		ht.Add ("time", charTime); 
		ht.Add ("easetype", iTween.EaseType.linear);
		ht.Add ("isLocal", true);
		ht.Add ("oncompletetarget", gameObject);

		// The counter is 0 at the first upward move, so up and down each run three times before
		// the next character is chosen.
		if (charMoveCount < 2) {
			ht.Add ("oncomplete", "CharacterMoveDown");
			ht.Add ("oncompleteparams", _obj);
		} else {
			ht.Add ("oncomplete", "CharacterOriginMove");
		}

		iTween.MoveTo (_obj, ht);

		charMoveCount ++;
	}

	/// <summary>
	/// Same pattern along x, around charDefaultPos.x ± charDistance and sharing charMoveCount.
	/// </summary>
	void CharacterMoveLeft(GameObject _obj){
		iTween.MoveTo (_obj, iTween.Hash(
			"x", charDefaultPos.x - charDistance,
			"time", charTime,
			"easetype", iTween.EaseType.linear, 
			"oncomplete", "CharacterMoveRight",
			"oncompletetarget", gameObject,
			"oncompleteparams", _obj,
			"isLocal", true
		));
	}

	void CharacterMoveRight(GameObject _obj){
		Hashtable ht = new Hashtable ();
		ht.Add ("x", charDefaultPos.x + charDistance);
		ht.Add ("time", charTime); 
		ht.Add ("easetype", iTween.EaseType.linear);
		ht.Add ("isLocal", true);
		ht.Add ("oncompletetarget", gameObject);

		if (charMoveCount < 2) {
			ht.Add ("oncomplete", "CharacterMoveLeft");
			ht.Add ("oncompleteparams", _obj);
		} else {
			ht.Add ("oncomplete", "CharacterOriginMove");
		}

		iTween.MoveTo (_obj, ht);

		charMoveCount ++;
	}
}

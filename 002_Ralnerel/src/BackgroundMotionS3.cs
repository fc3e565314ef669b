/*
 * Sways a grass object endlessly between two x positions around where it stood at Awake. It also
 * moves the swiper objects one at a time: a random one slides out to a target position and back.
 * Each swiper turn starts after a one-second Invoke delay and runs two chained iTween moves. It
 * then calls SwiperOriginMove again, and nRandom holds the chosen index through every step of the
 * turn.
 */
using UnityEngine;

public class BackgroundMotionS3 : MonoBehaviour {

	public GameObject[] swiperObjs;
	public GameObject grassObj;

	/// <summary>
	/// Local rest positions, indexed like swiperObjs and swiperTargetPos; both arrays need at least
	/// as many entries as there are swipers.
	/// </summary>
	[SerializeField] Vector3[] swiperDefaultPos = new Vector3[]{
		new Vector3(-132.0f, 45.0f, 0.0f),
		new Vector3(-95.0f, 41.0f, 0.0f),
		new Vector3(298.0f, 79.0f, 0.0f),
		new Vector3(-369.0f, -172.0f, 0.0f)
	};

	float intervalTime = 1.0f;
	float swiperUpMotionTime = 0.5f;
	float swiperDownMotionTime = 0.2f;
	float swiperDelayTime = 0.5f;

	[SerializeField] Vector3[] swiperTargetPos = new Vector3[]{
		new Vector3(-132.0f, 150.0f, 0.0f),
		new Vector3(-200.0f, 41.0f, 0.0f),
		new Vector3(298.0f, 184.0f, 0.0f),
		new Vector3(-141.0f, -172.0f, 0.0f)
	};

	[SerializeField] float moveDistance = 2.0f;
	[SerializeField] float moveTime = 0.5f;

	Vector3 defaultPos;
	int nRandom;

	int swiperMoveCount;

	void Awake(){
		defaultPos = grassObj.transform.localPosition;
	}

	void OnEnable(){
		StartMotion ();
	}

	void OnDisable(){
		if (swiperObjs != null) {
			for(int i = 0; i < swiperObjs.Length; i++){
				iTween.Stop (swiperObjs [i]);
				// Snaps each swiper to its rest position so a half-finished slide is not left
				// visible on re-enable.
				swiperObjs [i].transform.localPosition = swiperDefaultPos [i];
			}
		}

		if (grassObj != null) {
			iTween.Stop (grassObj);
		}
	}

	void StartMotion(){
		if (swiperObjs != null) {
			SwiperOriginMove ();
		}

		if (grassObj != null) {
			GrassOriginMove ();
		}
	}
#region motion
	void SwiperOriginMove(){
		swiperMoveCount = 0;

		nRandom = Random.Range (0, swiperObjs.Length);

		// Objects 1 and 3 slide sideways, and every other index moves vertically.
		if (nRandom == 1 || nRandom == 3) {
			Invoke ("SwiperMoveLeft", intervalTime);
		} else {
			Invoke ("SwiperMoveUp", intervalTime);

		}
	}

	void SwiperMoveLeft(){
		// The difference added back to the default gives exactly the target x: for object 1, -200
		// - (-95) = -105, and -95 + -105 = -200.
		float extraXPosition = swiperTargetPos [nRandom].x - swiperDefaultPos [nRandom].x;

		iTween.MoveTo (swiperObjs [nRandom], iTween.Hash(
			"x", swiperDefaultPos [nRandom].x + extraXPosition,
			"time", swiperUpMotionTime,
			"delay", swiperDelayTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "SwiperMoveRight",
			"oncompletetarget", gameObject,
			"isLocal", true
		));
	}

	void SwiperMoveRight(){
		iTween.MoveTo (swiperObjs [nRandom], iTween.Hash(
			"x", swiperDefaultPos [nRandom].x,
			"time", swiperDownMotionTime,
			"delay", swiperDelayTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "SwiperOriginMove",
			"oncompletetarget", gameObject,
			"isLocal", true
		));
	}

	void SwiperMoveUp(){
		float extraYPosition = swiperTargetPos [nRandom].y - swiperDefaultPos [nRandom].y;

		// The outward leg has no delay and eases in. The return leg waits swiperDelayTime and
		// eases out, so the object pauses before coming back.
		iTween.MoveTo (swiperObjs [nRandom], iTween.Hash(
			"y", swiperDefaultPos [nRandom].y + extraYPosition,
			"time", swiperUpMotionTime,
			"easetype", iTween.EaseType.easeInQuad,
			"oncomplete", "SwiperMoveDown",
			"oncompletetarget", gameObject,
			"isLocal", true
		));
	}

	void SwiperMoveDown(){
		iTween.MoveTo (swiperObjs [nRandom], iTween.Hash(
			"y", swiperDefaultPos [nRandom].y,
			"time", swiperDownMotionTime,
			"delay", swiperDelayTime,
			"easetype", iTween.EaseType.easeOutQuad,
			"oncomplete", "SwiperOriginMove",
			"oncompletetarget", gameObject,
			"isLocal", true
		));
		swiperMoveCount ++;
	}

	void GrassOriginMove(){
		GrassLeftMove ();
	}

	void GrassLeftMove(){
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
#endregion
}

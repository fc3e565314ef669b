/*
 * Animates one nut object with iTween and removes it once it is selected. `Start` stores its
 * starting Euler angles in `DefaultAngles`. `ShowObjMove` rotates back to those angles, and
 * `NextObj` restores them before destroying the object. `DropObjMove` starts an endless elastic
 * spin that only `iTween.Stop`, called in `CheckSelectNut` or `NextObj`, ends. `CheckSelectNut`
 * goes through `ClearObj` to `NextObj`, spawning a dialog and a show effect along the way.
 */
using UnityEngine;
using System.Collections;

public class EP233_C1_Nut : MonoBehaviour {
	public GameObject NutObj;

	public GameObject CS_Dialog;

	public GameObject Eff_Show;
	public GameObject Eff_Touch;

	public GameObject SE_Drop;
	public GameObject SE_Show;

	public float MoveTime = 5.0f;
	public string ShowEaseType = "easeInQuad";
	public string HideEaseType = "easeInQuad";

	public Vector3 DefaultAngles = Vector3.zero;

	public float SoundDelayTime = 1.0f;

	void Start () {
		DefaultAngles = NutObj.transform.eulerAngles;
	}

	public void ShowObjMove () {
		iTween.RotateTo(NutObj, iTween.Hash("rotation", DefaultAngles, "time", MoveTime, "easetype", ShowEaseType));
	}

	public void HideObjMove () {
		// `RotateBy` amounts are fractions of a full turn, so 1.0 is one revolution about x over
		// `MoveTime`.
		iTween.RotateBy(NutObj, iTween.Hash("x", 1.0f, "time", MoveTime ,"easetype", HideEaseType));
	}

	public void DropObjMove () {
		float posX = 0.0f;
		float posY = 0.0f;
		float posZ = 0.0f;
		// The integer range excludes 3, so one of three axes is chosen. For example, 1 gives one
		// turn per loop about y.
		int RandIndex = Random.Range(0, 3);
		switch(RandIndex) {
		case 0:
			posX = 1.0f;
			break;
		case 1:
			posY = 1.0f;
			break;
		case 2:
			posZ = 1.0f;
			break;
		}
		iTween.RotateBy(NutObj, iTween.Hash("x", posX, "y", posY, "z", posZ, "time", MoveTime ,"easetype", iTween.EaseType.easeOutElastic, "looptype", iTween.LoopType.loop));
		if ( SE_Drop != null ) {
			StartCoroutine("DropSound");
		}
	}

	/// <summary>
	/// Plays after `SoundDelayTime` through the legacy `audio` property, so `SE_Drop` needs an
	/// AudioSource.
	/// </summary>
	IEnumerator DropSound () {
		yield return new WaitForSeconds(SoundDelayTime);
		SE_Drop.audio.Play();
	}

	public void ShowEffTouch() {
		if( Eff_Touch != null && Eff_Touch.activeSelf == false ) {
			Eff_Touch.SetActive(true);
		}
	}
	
	public void HideEffTouch() {
		if( Eff_Touch != null && Eff_Touch.activeSelf == true ) {
			Eff_Touch.SetActive(false);
		}
	}
	
	public void CheckSelectNut() {
		iTween.Stop(NutObj);
		if( CS_Dialog != null ) {
			GameObject dialog = Instantiate(CS_Dialog) as GameObject;
			dialog.SetActive(true);
		}
		ClearObj("true");
	}

	/// <summary>
	/// The show sound plays only when `strIndex` contains "true". `Eff_Show` is cloned at the
	/// template's own pose, and only while the template itself is inactive.
	/// </summary>
	public void ClearObj(string strIndex) {
		if( NutObj.activeSelf == true ) {
			//파츠가 활성화 되어있을 경우만
			if( strIndex.Contains("true") && SE_Show != null ) {
				SE_Show.SetActive(true);
			}
			if( Eff_Show != null && Eff_Show.activeSelf == false ) {
				GameObject Temp = Instantiate(Eff_Show, Eff_Show.transform.position, Eff_Show.transform.rotation) as GameObject;
				Temp.SetActive(true);
			}
			NextObj();
		}
	}

	public void NextObj () {
		// After the object is deactivated, a repeat call in the same frame finds it inactive and
		// does nothing.
		if( NutObj.activeSelf == true ) {
			HideEffTouch();
			iTween.Stop(NutObj);
			NutObj.transform.eulerAngles = DefaultAngles;
			NutObj.SetActive(false);
			Destroy(NutObj);
		}
	}
}

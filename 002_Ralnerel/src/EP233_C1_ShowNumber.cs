/*
 * Pops `ShowObj` in and out with iTween. `ShowNumber` grows it from `MinScale` to the scale
 * recorded in `Start` while rotating it by `vRotationRate`. `HideNumber` shrinks it back and
 * deactivates it once the rotation completes. Both tweens of each step share `fRotationTime`.
 */
using UnityEngine;

public class EP233_C1_ShowNumber : MonoBehaviour {
	public GameObject ShowObj;

	public GameObject Eff_Show;
	public Vector3 DefaultScale = Vector3.one;
	public Vector3 MinScale = Vector3.zero;
	public string ScaleEaseType = "easeInQuad";
	
	public Vector3 vRotationRate = Vector3.zero;
	public float fRotationTime = 0.5f;
	public string strRotateEaseType = "easeInQuad";

	void Start () {
		DefaultScale = ShowObj.transform.localScale;
	}

	public void ShowNumber() {
		// Acts only on an inactive object, so a call made during a hide, before
		// `HideNumberComplete`, does nothing.
		if( ShowObj != null && ShowObj.activeSelf == false ) {
			ShowObj.transform.localScale = MinScale;
			ShowObj.SetActive(true);
			iTween.ScaleTo(ShowObj, iTween.Hash("scale", DefaultScale, "time", fRotationTime, "easetype", ScaleEaseType));
			iTween.RotateBy(ShowObj, iTween.Hash("amount", vRotationRate, "time", fRotationTime ,"easetype", strRotateEaseType));

			if( Eff_Show != null ) {
				GameObject Temp = Instantiate(Eff_Show, Eff_Show.transform.position, Eff_Show.transform.rotation) as GameObject;
				Temp.SetActive(true);
			}
		}
	}

	public void HideNumber() {
		if( ShowObj != null && ShowObj.activeSelf == true ) {
			iTween.ScaleTo(ShowObj, iTween.Hash("scale", MinScale, "time", fRotationTime, "easetype", ScaleEaseType));
			// This rotation uses iTween's default ease rather than `strRotateEaseType`. Its
			// completion callback runs `HideNumberComplete` on this component's object.
			iTween.RotateBy(ShowObj, iTween.Hash("amount", vRotationRate, "time", fRotationTime, "oncomplete", "HideNumberComplete", "oncompletetarget", gameObject));
		}
	}

	void HideNumberComplete() {
		ShowObj.SetActive(false);
	}
}

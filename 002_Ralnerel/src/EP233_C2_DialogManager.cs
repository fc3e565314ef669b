/*
 * Plays dialog cues by activating objects. The success, fail and hint arrays each activate one
 * random entry, since the integer `Random.Range` excludes its maximum, so three entries give an
 * index from 0 to 2. The clear, clear-step, touch-enable and game-start cues activate their single
 * object when it is assigned, and guides are picked by a parsed index. Every method skips quietly
 * when its array is empty or its object is null. No method here deactivates anything.
 */
using UnityEngine;
using Shared;

public class EP233_C2_DialogManager : MonoBehaviour {
	public GameObject[] CS_Guides;
	public GameObject[] CS_Hints;
	public GameObject CS_Clear;
	public GameObject[] CS_Success;
	public GameObject[] CS_Fail;
	public GameObject CS_ClearStep;
	public GameObject CS_TouchEnable;
	public GameObject CS_GameStart;

	void Start () {
		
	}

	public void Play_CS_Success() {
		if( CS_Success.Length > 0 ) {
			int IndexTemp = Random.Range(0, CS_Success.Length);
			CS_Success[IndexTemp].SetActive(true);
		}
	}

	public void Play_CS_Fail() {
		if( CS_Fail.Length > 0 ) {
			int IndexTemp = Random.Range(0, CS_Fail.Length);
			CS_Fail[IndexTemp].SetActive(true);
		}
	}

	public void Play_CS_Hints () {
		if( CS_Hints.Length > 0 ) {
			int IndexTemp = Random.Range(0, CS_Hints.Length);
			CS_Hints[IndexTemp].SetActive(true);
		}
	}

	public void Play_CS_Clear() {
		if( CS_Clear != null ) {
			CS_Clear.SetActive(true);
		}
	}

	public void Play_CS_Guides(string strIndex) {
		// An index at or above the guide count is ignored, and `strIndex` is parsed once for the
		// check and once for the lookup.
		if(CS_Guides.Length > 0 && int.Parse(strIndex) < CS_Guides.Length ) {
			CS_Guides[int.Parse(strIndex)].SetActive(true);
		}
	}

	public void Play_CS_ClearStep () {
		if( CS_ClearStep != null ) {
			CS_ClearStep.SetActive(true);
		}
	}

	public void Play_CS_TouchEnable () {
		if( CS_TouchEnable != null ) {
			CS_TouchEnable.SetActive(true);
		}
	}

	public void Play_CS_GameStart () {
		if( CS_GameStart != null ) {
			CS_GameStart.SetActive(true);
		}
	}
}

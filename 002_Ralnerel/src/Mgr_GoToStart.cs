/*
 * Clears global scene data on load and blanks the subtitle on the QuickMenu-tagged Global, if one
 * exists.
 */
using UnityEngine;

public class Mgr_GoToStart : MonoBehaviour {
	void Start () {
		Global.ClearSceneData();

		GameObject global = GameObject.FindGameObjectWithTag("QuickMenu");
		if (global != null) {
			Global globalScript = global.GetComponent<Global>();
			if (globalScript != null) {
				globalScript.DisplaySubtitle(string.Empty);
			}
		}
	}
}

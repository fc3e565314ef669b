/*
 * On enable, this sets up a path-choice round by resetting the characters, camera and balloon
 * placement, then Update waits for a click on one of two touch areas. Which area is correct
 * depends on this object's own name. In "choosePath01" and "choosePath03" it is touchArea01, and
 * otherwise it is touchArea02, matching where the real and fake balloons are placed. A correct
 * pick enables correctScene and disables this object. A wrong pick enables wrongScene and hides
 * only the tapped area, so the other area can still be chosen.
 */
using UnityEngine;

public class ChoosePath_107_C3 : MonoBehaviour {

	public Camera		tempCamera;
	public ActorCam		gameCamera_showPath;
	public GameObject	correctScene;
	public GameObject	wrongScene;
	public GameObject	runningGame;
	public GameObject	sayLastTime;

	public ActorChar	pritevio;
	public ActorChar	boots;
	public ActorObject	balloon;
	public GameObject	fake_balloon;

	public ActorChar	bigRedChicken;

	void Start () {
	}

	void OnEnable() {
		if (bigRedChicken) {
			bigRedChicken.LoopAction (5, false);
		}
		gameCamera_showPath.gameObject.SetActive(true);
		Quaternion	temp = Quaternion.identity;
		temp.eulerAngles = new Vector3(0f, 95.14232f, 0f);
		
		pritevio.gameObject.transform.position = new Vector3(-16.34704f, -1.541387f, -15.36493f);
		pritevio.gameObject.transform.rotation = temp;
		boots.gameObject.transform.position = new Vector3(-16.70124f, -1.541387f, -15.36493f);
		boots.gameObject.transform.rotation = temp;
		
		if (this.gameObject.name == "choosePath01" || this.gameObject.name == "choosePath03") {
			balloon.gameObject.transform.position = new Vector3(-11.93832f, -0.7577686f, -12.6003f);
			fake_balloon.transform.position = new Vector3(-12.98294f, -0.7577686f, -16.16568f);
		} else {
			balloon.gameObject.transform.position = new Vector3(-12.98294f, -0.7577686f, -16.16568f);
			fake_balloon.transform.position = new Vector3(-11.93832f, -0.7577686f, -12.6003f);
		}
		
		// Re-enables every child, so touch areas hidden by a wrong pick in an earlier round become
		// clickable again.
		for (int i=0; i<this.transform.childCount; i++) {
			this.transform.GetChild(i).gameObject.SetActive(true);
		}
		
		// When the runner's executeThisScriptCnt is 3, sayLastTime is shown, and Update ignores
		// clicks for as long as it stays active.
		if (runningGame.GetComponent<RunningGame_107_C3>().executeThisScriptCnt == 3 && sayLastTime) {
			sayLastTime.SetActive(true);
		}

	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			if (sayLastTime && sayLastTime.activeSelf)
				return;
			
			RaycastHit hit;
			Ray ray = tempCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 30)) {
				// A hit while the game is paused (timeScale 0) does nothing.
				if (Time.timeScale == 0) {
					return;
				}

				GameObject	touched = hit.transform.gameObject;
				
				if (this.gameObject.name == "choosePath01" || this.gameObject.name == "choosePath03") {
					if (touched.name == "touchArea01") {
						correctScene.SetActive (true);
						this.gameObject.SetActive (false);
					} else if (touched.name == "touchArea02") {
						wrongScene.SetActive (true);
						touched.SetActive (false);
					}
				} else {
					if (touched.name == "touchArea01") {
						wrongScene.SetActive (true);
						touched.SetActive (false);
					} else if (touched.name == "touchArea02") {
						correctScene.SetActive (true);
						this.gameObject.SetActive (false);
					}
				}
			}
		}
	}
}

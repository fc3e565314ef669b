/*
 * Runs a timed touch game over six grape spots. Each tapped collider moves npcObject to that spot
 * and reveals its grape. The game ends when all six spots are marked or when the timer in
 * TimeCheck runs out, and both paths go through EndAction, which starts EndCheck only once.
 * EndCheck sweeps npcObject along every grape position while revealing the grapes one by one, then
 * returns it to where Start found it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ep132_C2_grapeController : MonoBehaviour {
	public GameObject ui_touch001;
	public GameObject npcObject;
	public GameObject[] grapeObject;
	public GameObject[] touchCheckCollider;
	public Transform[] grapePos;
	public Transform npcStartPos;
	public GameObject effTouchHand;
	public GameObject effCenter;
	public GameObject effTouch;
	public GameObject endGrapeObject;
	public GameObject allObject;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	public Camera cam;

	public bool isTouchEnable;
	public float gameDuringTime;
	public float objectAppearTime;

	/// <summary>
	/// Marks which of the six spots were tapped; tapping a spot that is already marked leaves the
	/// count unchanged.
	/// </summary>
	private bool[] checkbool = new bool[6];
	private bool startBool;
	private int waitCount;
	private int selectNumber;
	int countNumber;
	bool endBool;
	bool appearBool;
	Vector3 originalNpc;

	void Start () {
		allObject.SetActive (true);
		originalNpc = npcObject.transform.position;
		startBool = true;
		for (int i = 0; i < 6; i++) {
			checkbool [i] = false;
		}
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}


	void Update () {
		// countNumber can only be 6 here when CheckObject found all six spots marked, because it
		// resets the count to 0 otherwise.
		if (countNumber == 6) {
			countNumber = 0;
			isTouchEnable = false;
			EndAction ();
		}

		if(Input.GetMouseButtonDown(0)&&isTouchEnable){
			ray = cam.ScreenPointToRay(Input.mousePosition);
			effTouchHand.SetActive (false);
			if (Physics.Raycast (ray, out hit, 100.0f)) {
				hitObj = hit.transform.gameObject;
				Debug.Log ("hitObj.name hitObj.name ::" + hitObj.name);
				ui_touch001.SetActive (false);
				for (int i = 0; i < 6; i++) {
					// Matches the hit object to a spot by name.
					if (touchCheckCollider [ i ].name == hitObj.name) {
						Debug.Log ("touchCheckCollider[i].name touchCheckCollider[i].name ::" + i );
						selectNumber = i;
						TouchAction ();
					}
				}
			}
		}
	}

	/// <summary>
	/// Hides endGrapeObject whenever this component is disabled.
	/// </summary>
	void OnDisable(){
		endGrapeObject.SetActive (false);
	}
	private void EndAction(){
		// appearBool makes the end sequence run once even if both the all-marked path and the
		// timer call this method.
		if (!appearBool) {
			
			appearBool = true;
			Debug.Log ("EndAction EndAction");
			endBool = true;
			StopCoroutine ("EndCheck");
			StartCoroutine ("EndCheck");
		}
	}

	private void TouchAction(){
		ui_touch001.SetActive (true);
		checkbool[ selectNumber ] = true;
		npcObject.transform.position = grapePos [ selectNumber ].transform.position;
		grapeObject [ selectNumber ].SetActive (true);

		CheckObject ();

	}

	/// <summary>
	/// Recounts the marked spots from zero. Four marked gives 4, which is reset to 0; six marked
	/// leaves 6 for Update to act on.
	/// </summary>
	private void CheckObject(){
		for (int i = 0; i < 6; i++) {
			if (checkbool [ i ]) {
				countNumber++;
			}
		}
		if (countNumber != 6) {
			countNumber = 0;
		}
	}

	/// <summary>
	/// Moves npcObject along all grape positions as a 1 s path and ping-pongs until EndCheck calls
	/// iTween.Stop.
	/// </summary>
	private void MoveAutoAction(){
		Transform[]  pathArr = new Transform[grapePos.Length];
		for(int i = 0 ; i<grapePos.Length ; i++){
			pathArr [i] = grapePos [i].transform;

		}
		iTween.MoveTo (npcObject, iTween.Hash ("path", pathArr, "time", 1f , "looptype", "pingPong", "easetype", "linear"));
	}
	private void MoveAutoSetActive(){
		for(int i = 0 ; i<grapePos.Length ; i++){
			grapeObject[ i ].SetActive (true);
		}
	}





	IEnumerator  TimeCheck(){
		while (true) {
			if(startBool){
				startBool = false;
				isTouchEnable = true;
				effTouchHand.SetActive (true);
				iTween.MoveTo (npcObject, iTween.Hash ("position", npcStartPos.transform.position, "time", 1f));
				yield return new WaitForSeconds (5.0f);
				effTouchHand.SetActive (false);
				// The end sequence starts gameDuringTime + 4 s after Start (5 s plus
				// gameDuringTime - 1), so 14 s when gameDuringTime is 10.
				yield return new WaitForSeconds (gameDuringTime - 1);
				EndAction ();
				isTouchEnable = false;

			}
			yield return null;
		}
	}
	IEnumerator  EndCheck(){
		while (true) {
			if(endBool){
				endBool = false;
				isTouchEnable = false;
				iTween.MoveTo (npcObject, iTween.Hash ("position", grapePos [ 0 ].transform.position, "time", 0.5f));
				yield return new WaitForSeconds (0.2f);
				MoveAutoAction ();
				yield return new WaitForSeconds (0.2f);
				grapeObject [ 0 ].SetActive (true);
				ui_touch001.SetActive (true);
				yield return new WaitForSeconds (0.2f);
				ui_touch001.SetActive (false);
				// Turning ui_touch001 off and on in the same frame runs its OnDisable and OnEnable
				// again for each grape revealed.
				ui_touch001.SetActive (true);
				grapeObject [ 1 ].SetActive (true);
				yield return new WaitForSeconds (0.2f);
				ui_touch001.SetActive (false);
				ui_touch001.SetActive (true);
				grapeObject [ 2 ].SetActive (true);
				yield return new WaitForSeconds (0.2f);
				ui_touch001.SetActive (false);
				ui_touch001.SetActive (true);
				grapeObject [ 3 ].SetActive (true);
				yield return new WaitForSeconds (0.2f);
				ui_touch001.SetActive (false);
				ui_touch001.SetActive (true);
				grapeObject [ 4 ].SetActive (true);
				yield return new WaitForSeconds (0.2f);
				ui_touch001.SetActive (false);
				ui_touch001.SetActive (true);
				grapeObject [ 5 ].SetActive (true);
				yield return new WaitForSeconds (0.3f);
				yield return new WaitForSeconds (0.3f);
				// Stops the looping path before moving npcObject back to the position saved in
				// Start.
				iTween.Stop (npcObject);
				iTween.MoveTo (npcObject, iTween.Hash ("position", originalNpc, "time", 1.0f));
				yield return new WaitForSeconds (1.5f);

				yield return new WaitForSeconds (objectAppearTime);


			}
			yield return null;
		}
	}


}

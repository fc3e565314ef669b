/*
 * Runs a one-tap choice among the `gameCollider` objects: a pick tagged "CollisionBox" plays the
 * success scene, and any other pick plays the fail scene at its position in the array. Any pick
 * stops input until `ClickEnable` runs, and `TimeCheck` shows a hand hint and dialog after
 * `waitTime` idle seconds while `bTime` is set.
 */
using UnityEngine;

public class touchManager_s111C1 : MonoBehaviour {
	
	public Camera cam;
	public bool bStart = false, bTime;
	public GameObject[] gameCollider;
	public GameObject successScene, touchEff, handEff, waitDialog;
	public GameObject[] failScenes;
	public AudioSource clickSE;
	public float waitTime = 5f;
	
	Ray ray;
	RaycastHit hit;
	float limitTime;
	int hitNum;
	GameObject hitObj;

	// Use this for initialization
	void Start () {
		limitTime = waitTime;
	}
	
	// Update is called once per frame
	void Update () {
		if (bStart) ClickCheck();
		
		if (bTime) TimeCheck();
	}

	
	void ClickCheck() {
		// The ray is rebuilt every frame from the current pointer position.
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if(Input.GetMouseButtonDown(0)) {
			if(Physics.Raycast (ray, out hit, 100)) {
				for(int i = 0; i < gameCollider.Length; i++) {
					if(hit.transform.gameObject == gameCollider[i]) {
						bTime = false;
						limitTime = waitTime;
						
						hitObj = hit.transform.gameObject;
						// The picked object's collider is turned off so it cannot be picked again.
						hitObj.collider.enabled = false;
						handEff.SetActive(false); 
						clickSE.Play();
			
						for(int j = 0; j < gameCollider.Length; j++) {
							gameCollider[j].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
						}
			
						// The tag alone decides success; a success also shows the touch effect and
						// stops the idle countdown.
						if (hit.transform.gameObject.tag == "CollisionBox") {
							touchEff.SetActive(true);
							successScene.SetActive(true);
							
							bStart = false;
							bTime = false;
						} else {
							// The fail scene is chosen by the picked object's position in
							// `gameCollider`.
							hitNum = i;
							if(hitNum == 0) {
								failScenes[hitNum].SetActive(true);
							} else if(hitNum == 1) {
								failScenes[hitNum].SetActive(true);
							}
						}

						for(int j = 0; j < gameCollider.Length; j++) {
							gameCollider[j].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
						}
						hit.transform.gameObject.SendMessage("PlayDisable", SendMessageOptions.DontRequireReceiver);
						// Input stays off after any pick until `ClickEnable` sets `bStart` again.
						bStart = false;
					}
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0)) {
			if(Physics.Raycast (ray, out hit, 100)) {
				for(int i = 0; i < gameCollider.Length; i++) {
					if(hit.transform.gameObject == gameCollider[i]) {

					}
				}
			}
		}
	}
	
	void TimeCheck() {
		limitTime -= Time.deltaTime;
		// Counts down only while `bTime` is set, showing the hint every `waitTime` seconds of idle
		// time.
		if(bTime && limitTime < 0) {
			limitTime = waitTime;
			handEff.SetActive(true);
			waitDialog.SetActive(true);
		}		
	}
	
	void ClickEnable() {
		bStart = true;
		bTime = true;
	}
}

/*
 * Runs a scene in which each of four animals must be visited. A press records the raycast target.
 * A release made while no dialog is open opens the dialog for the pig, cow, sheep group or duck
 * group, once for each animal. It also switches mainCamera to that animal's camera, hides the hint
 * effects and plays the tap sound. While every dialog is closed, an idle timer counts up and shows
 * waitDialog every waitTime seconds. checkClear opens clearDialog once all four animals are
 * visited, or else re-shows the hints for those still unvisited.
 */
using UnityEngine;

public class TouchController : MonoBehaviour {

	public Camera mainCamera;
	GameObject touchTarget = null;
	public GameObject pigDialog;
	public GameObject cowDialog;
	public GameObject sheepDialog;
	public GameObject duckDialog;
	public GameObject clearDialog;
	public Camera pigCamera ;
	public Camera cowCamera ;
	public Camera sheepCamera;
	public Camera duckCamera;

	public GameObject Eff_pig;
	public GameObject Eff_duck;
	public GameObject Eff_sheep;
	public GameObject Eff_cow;

	public GameObject waitDialog;
	public float waitTime = 8.0f;

	/// <summary>
	/// Counts idle seconds while every dialog is closed. It is reset to 0 by each successful tap
	/// and each time waitDialog is shown.
	/// </summary>
	private float sTime = 0.0f;

	//체크 변수
	private bool checkPig;
	private bool checkCow;
	private bool checkDuck;
	private bool checkSheep;
	private bool isClear = false;
	private bool isStart = false;

	public AudioSource Snd_touchSound;

	// Use this for initialization
	void Start () {
		checkPig = false;
		checkCow = false;
		checkDuck = false;
		checkSheep = false;
		isClear = false;
		isStart = false;

	}

	// Update is called once per frame
	void Update () {

		// Update does nothing until startEvent sets isStart or checkClear sets isClear.
		if (!isClear && !isStart) {
			return;
		}

	
		//대화창이 비활성화 상태일 때
		if (!cowDialog.activeSelf && !pigDialog.activeSelf && !sheepDialog.activeSelf && !duckDialog.activeSelf
				&& !isClear) {

			sTime += Time.deltaTime;

		}




		//제한시간 초과
		if (sTime >= waitTime && !isClear) {
			
			// With the default waitTime of 8 at 60 frames per second, this fires after about 480
			// idle frames, and then the count restarts.
			waitDialog.SetActive (true);
			sTime = 0;
		
		}

		//터치 체크
		if (Input.GetMouseButtonDown (0)) {
		
			// Kept across frames so that the later button-up can act on what was pressed. It is
			// null when the ray hits nothing.
			touchTarget = GetTouchObject ();
		}

		//손을 뗄 때 체크
		if (Input.GetMouseButtonUp (0) 
			&& touchTarget != null 
			&& !cowDialog.activeSelf 
			&& !pigDialog.activeSelf && !sheepDialog.activeSelf && !duckDialog.activeSelf) {

			// Each animal is accepted only once, because its check flag stays true after the first
			// visit.
			switch(touchTarget.name){
			case "npc_cow":
				if (!cowDialog.activeSelf && !checkCow) {
				checkCow = true;
					cowDialog.SetActive (true);
					// Later presses are raycast through this camera, since GetTouchObject uses
					// mainCamera.
					mainCamera = cowCamera;
					sTime = 0;
					deActiveEff (touchTarget);
					Snd_touchSound.Play ();
					break;
				}
			break;
				

			case "npc_pig":
				if (!pigDialog.activeSelf && !checkPig) {
					checkPig = true;
					pigDialog.SetActive (true);
					sTime = 0;
					mainCamera = pigCamera;
					deActiveEff (touchTarget);
					Snd_touchSound.Play ();
					break;
				}
				break;

			case "npc_sheepGroup":
				if (!sheepDialog.activeSelf && !checkSheep) {
					checkSheep = true;
					sheepDialog.SetActive (true);
					mainCamera = sheepCamera;
					sTime = 0;
					deActiveEff (touchTarget);
					Snd_touchSound.Play ();
					break;
				}
				break;

			case "npc_duckGroup":
				if (!duckDialog.activeSelf && !checkDuck) {
					checkDuck = true;
					duckDialog.SetActive (true);
					mainCamera = duckCamera;
					sTime = 0;
					deActiveEff (touchTarget);
					Snd_touchSound.Play ();
					break;
				}
				break;

			}

			// Cleared only when the release passes the dialog check. A release made while a dialog
			// is open keeps the old target until the next press replaces it.
			touchTarget = null;

		}
	}

	private void deActiveEff(GameObject target){
		Eff_cow.SetActive (false);
		Eff_duck.SetActive (false);
		Eff_pig.SetActive (false);
		Eff_sheep.SetActive (false);
		// Throws if the target has no eff_starstamp_small child, because FindChild then returns
		// null.
		target.transform.FindChild ("eff_starstamp_small").gameObject.SetActive(true);
	}


	//모두 충족돠었을 때
	private void checkClear(){
		if (checkPig == true
			&& checkSheep == true
			&& checkCow == true
			&& checkDuck == true) {

			clearDialog.SetActive (true);
			isClear = true;
		
		} else {
		
			// Each hint is shown only for an animal whose check flag is still false.
			Eff_cow.SetActive (checkCow == true ? false : true);
			Eff_duck.SetActive (checkDuck == true ? false : true);
			Eff_pig.SetActive (checkPig == true ? false : true);
			Eff_sheep.SetActive (checkSheep == true ? false : true);

		}
	}


	private void startEvent(){

		isStart = true;

	}

	/*  텝텝텝   */
	GameObject GetTouchObject()
	{
		RaycastHit hit;
		GameObject touchTarget = null;
		Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
		// No distance limit is passed, so any collider along the ray counts. The local touchTarget
		// shadows the field of the same name.
		if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
		{
			touchTarget = hit.collider.gameObject;
		}
		return touchTarget;
	}


}

/*
 * Moves the boat with iTween at boatSlowSpeed toward Pos_BoatBottomMax, and each frame glides the
 * camera to a bottom, top or center anchor when the boat's x crosses one of two trigger x
 * positions. A touch stops that drift and pushes the boat right at boatFastSpeed for half a
 * second, never past Pos_BoatTopMax's x, then the slow move toward the bottom resumes.
 */
using UnityEngine;
using System.Collections;

public class GameController_e212w1g2 : MonoBehaviour {

	public Camera ActionCam;

	public Transform CenterCam, BottomCam, TopCam;

	public GameObject Boat;

	public Transform Pos_BoatBottomMax, Pos_BoatTopMax;
	
	public Transform Pos_CamTrigger_Bottom, Pos_CamTrigger_Top, Pos_CamTrigger_Center;


	public float boatSlowSpeed, boatFastSpeed;

	public float CamMoveTime;



	/// <summary>
	/// Each flag records which side of its trigger the boat is on, so a camera move starts once per
	/// crossing rather than every frame.
	/// </summary>
	bool isBottomArea, isTopArea;
	
	bool isMovingTrigger;

	void Start () {

		iTween.MoveTo(Boat, iTween.Hash("position", Pos_BoatBottomMax, "speed", boatSlowSpeed, "easeType", iTween.EaseType.linear));




	}
	
	
	
	void Update () {
	
		if(Boat.transform.position.x < Pos_CamTrigger_Bottom.position.x && isBottomArea == false) {

			isBottomArea = true;

			// Stopping the camera's running tween first keeps an unfinished move from fighting the
			// new one when the boat crosses back quickly.
			iTween.Stop(ActionCam.gameObject);
		
			iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position", BottomCam, "time", CamMoveTime, "easeType", iTween.EaseType.easeOutSine));
		
		}

		if(Boat.transform.position.x > Pos_CamTrigger_Bottom.position.x && isBottomArea == true) {
			
			isBottomArea = false;
			
			iTween.Stop(ActionCam.gameObject);
			
			iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position", CenterCam, "time", CamMoveTime, "easeType", iTween.EaseType.easeOutSine));
		}




		if(Boat.transform.position.x > Pos_CamTrigger_Top.position.x && isTopArea == false) {
			
			isTopArea = true;
			
			iTween.Stop(ActionCam.gameObject);
			
			iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position", TopCam, "time", CamMoveTime, "easeType", iTween.EaseType.easeOutSine));
		}

		if(Boat.transform.position.x < Pos_CamTrigger_Top.position.x && isTopArea == true) {
			
			isTopArea = false;
			
			iTween.Stop(ActionCam.gameObject);
			
			iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position", CenterCam, "time", CamMoveTime, "easeType", iTween.EaseType.easeOutSine));
		}


		if(Input.touchCount > 0) {
			for (int i = 0; i< Input.touchCount; ++i) {	
				Touch touch = Input.GetTouch(i);

				// Only the first touch that began or ended this frame is handled; break skips the
				// rest.
				if(touch.phase == TouchPhase.Began) {
					touchBegan(touch.position);
					break;
				}
				if(touch.phase ==  TouchPhase.Ended) {
					touchRelease(touch.position);
					break;
				}
			}
		}


		if(isMovingTrigger) {

			if(Boat.transform.position.x < Pos_BoatTopMax.position.x) {
			
				Boat.transform.Translate(Vector3.right * Time.deltaTime * boatFastSpeed);

			}
		}
	}

	
	void touchBegan(Vector3 position) {

		// Restarting the coroutine by name means a tap during a push resets the half-second window
		// instead of stacking pushes.
		StopCoroutine("movingTrigger");
		StartCoroutine("movingTrigger");

	}
	
	void touchRelease(Vector3 position) {
		
		
	}


	IEnumerator movingTrigger() {

		iTween.Stop(Boat);

		isMovingTrigger = true;

		yield return new WaitForSeconds(0.5f);

		isMovingTrigger = false;

		iTween.MoveTo(Boat, iTween.Hash("position", Pos_BoatBottomMax, "speed", boatSlowSpeed, "easeType", iTween.EaseType.linear));

	}
}

/*
 * Drives the game camera from the player object's position and animator state. Once the player
 * passes zoomPos along z, the camera zooms in and then follows at height zoomY and a trailing
 * distance zoomZ, with x clamped between the first two CameraLockRange markers; leaving that zone
 * sends it back to OriginCamPos. While the animator sits in one fixed state, the camera zooms out
 * after one second, and leaving that state zooms in again. startZoomAction and endZoomAction pause
 * and resume the following and the state check.
 */
using UnityEngine;
using System.Collections;

public class CameraController_E204_C1 : MonoBehaviour {
	
	private bool isZoomingMode = false;
	public GameObject targetObj;
	public float distance;
	public GameObject gameCamera;
	public GameObject OriginCamPos;
	public Transform zoomPos;

	private bool isCameraTrigger;
	public Transform[] CameraLockRange;

	private bool isEnableTweenAction;
	private bool isDisableTweenAction;
	public float zoomZ;
	public float zoomY;

	private bool isZoomAction;
	private bool modeLockKey;
		
	private int tempIdleCount;
	private Vector3 tempCameraPosition;
	private float posX;
	// Use this for initialization
	void Start () {
		isEnableTweenAction = true;
		isDisableTweenAction = false;


		modeLockKey = true;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 targetPosition = targetObj.transform.position;



		if (zoomPos.position.z < targetPosition.z) {
			AnimatorStateInfo state = targetObj.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);

		
			// The fixed hash is compared with the base layer's current state; modeLockKey starts
			// true, so the first non-matching frame inside the zone triggers a zoom in, and
			// afterwards each branch runs once per change of state.
			if(state.nameHash == -561052489 && !isZoomAction)
			{
				if(!modeLockKey){
					modeLockKey=true;
					Debug.Log("idle");
					// autoZoomOut is stopped and started by name, since the name-based
					// StopCoroutine only cancels coroutines started with that name; restarting
					// also resets the one-second wait.
					StopCoroutine("autoZoomOut");
					StartCoroutine("autoZoomOut");
				}
				

			}else{

				if(modeLockKey){
					modeLockKey = false;
					Debug.Log("No idle");
					
					
					StopCoroutine("autoZoomOut");
					
					isEnableTweenAction = false;
					isDisableTweenAction = true;
					
					zoomIn(targetPosition);
				}

			}
		}

		
		// The two flags let zoomIn run once on entering the zone and zoomOut once on leaving; the
		// block above clears isEnableTweenAction before its own zoomIn so this one does not repeat
		// it in the same frame.
		if(zoomPos.position.z < targetPosition.z)
		{
			if(isEnableTweenAction)
			{
				isEnableTweenAction = false;
				isDisableTweenAction = true;

				zoomIn(targetPosition);
			}
		}
		else
		{
			if(isDisableTweenAction)
			{

				isEnableTweenAction = true;
				isDisableTweenAction = false;

				zoomOut();
			}
		}


		if(!isZoomAction)
		{


			if(isCameraTrigger)
			{
				// Clamps x into the lock range: with markers at x 0 and 10, a player at -2 gives 0
				// and one at 12 gives 10.
				if(targetPosition.x < CameraLockRange[0].position.x)
					posX = CameraLockRange[0].position.x;
				else if(targetPosition.x > CameraLockRange[1].position.x)
					posX = CameraLockRange[1].position.x;
				else
					posX = targetObj.transform.position.x;

				

				if(targetPosition.x > CameraLockRange[0].position.x && 
				   targetPosition.x < CameraLockRange[1].position.x)
				{
					if(targetPosition.z < CameraLockRange[2].position.z)
					{


							gameCamera.transform.rotation = Quaternion.Euler( OriginCamPos.transform.localEulerAngles.x,0.0f,0.0f );

							iTween.MoveUpdate(gameCamera, iTween.Hash("x",targetObj.transform.position.x,"y",zoomY,"z",targetObj.transform.position.z-zoomZ));

					}

					else
					{
						gameCamera.transform.rotation = Quaternion.Euler( OriginCamPos.transform.localEulerAngles.x,0.0f,0.0f );
						
						iTween.MoveUpdate(gameCamera, iTween.Hash("x",posX,"y",zoomY,"z",targetObj.transform.position.z-zoomZ));
					}
				}
				else
				{
					gameCamera.transform.rotation = Quaternion.Euler( OriginCamPos.transform.localEulerAngles.x,0.0f,0.0f );
					
					iTween.MoveUpdate(gameCamera, iTween.Hash("x",posX,"y",zoomY,"z",targetObj.transform.position.z-zoomZ));
				}
			}
		}
	}

	IEnumerator cameraMoveTrigger(bool triggler, float delay)
	{
		yield return new WaitForSeconds(delay);

		isCameraTrigger = triggler;
	}

	IEnumerator autoZoomOut()
	{	
		yield return new WaitForSeconds (1.0f);

		zoomOut ();
	}

	void startZoomAction()
	{
		isZoomAction = true;
		Debug.Log ("startZoomAction");
	}

	void endZoomAction()
	{
		isZoomAction = false;
		Debug.Log ("endZoomAction");
	}
	

	
	void zoomIn(Vector3 targetPos)
	{

		iTween.Stop (gameCamera);
		gameCamera.transform.rotation =  Quaternion.Euler( OriginCamPos.transform.localEulerAngles.x,0.0f,0.0f );
		StartCoroutine (cameraMoveTrigger (true, 0.0f));
		
		Debug.Log ("Zoom in Rangein");
	
			iTween.MoveUpdate (gameCamera, iTween.Hash (
				"x",posX,  "y",zoomY, 
				"z", targetObj.transform.position.z-zoomZ, 
				"time", 2.5f, 
				"looptype", iTween.LoopType.none, 
				"easetype", iTween.EaseType.easeOutExpo
				));

	}
	
	void zoomOut()
	{
		Debug.Log ("Zoom Out");
		StartCoroutine (cameraMoveTrigger (false, 0.0f));



			iTween.MoveTo (gameCamera, 
                       iTween.Hash ("x", OriginCamPos.transform.position.x, "y", OriginCamPos.transform.position.y, "z", OriginCamPos.transform.position.z, "time", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));


	}

}

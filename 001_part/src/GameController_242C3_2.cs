/*
 * Runs a drag-to-screw minigame. While input is enabled, pressing the mouse starts dragging the
 * follow object. Bringing it within myDistance of an unfinished screw in the current half-stage
 * switches to that screw's UI camera, zooms the main view in and sends the screwdriver there. The
 * driver calls back ScrewRotatorReady, which shows the screw's own driver and starts it turning,
 * and releasing the mouse undoes all of this. Input starts disabled and only EnableInput turns it
 * on, called from ReSetScrewDriver and from the end of the NextStage camera move.
 */
using UnityEngine;

public class GameController_242C3_2 : MonoBehaviour 
{
	public float moveSpeed = 0.3f;
	public float myDistance = 0.3f;

	public WaitingMessage 	waitingMessageObject;
	public Transform		fallowObject;

	public Camera	targetCamera;
	public Camera	UIMainCamera;
	public Camera[]	arrUICamera;

	public GameObject 	mainViewCamera;
	public Transform[]	zoomInPosition;
	public Transform[]	zoomOutPosition;

	public Transform[]	stageParent;
	public GameObject 	screwDriver;
	public GameObject 	dialogSuccess;
	public GameObject[] effectSuccess;
	public Transform	positionScrewDriver02;

	public GameObject 	dialogCompleteGame;
	public GameObject 	soundTouchInput;
	public GameObject 	soundScrew;

	public GameObject 	guideHandParent;

	/// <summary>
	/// Indexes stageParent, zoomOutPosition and effectSuccess; starts at 0 and NextStage raises it
	/// to 1.
	/// </summary>
	private int 	halfStageNumber = 0;
	private bool 	enableInput = false;
	private int 	successStageCount = 0;
	private bool 	onMouseDrag = false;
	private Vector3 targetScreenPos;
	/// <summary>
	/// The screw engaged in this drag. While it is set, NearDistance is skipped, so one drag picks
	/// at most one screw. ReSetScrewDriver and SuccessRotation clear it.
	/// </summary>
	private GameObject nowRotateObject;
	private GameObject nowScrewDriverObject;
	
	void Start ()
	{
	
	}

	void Update ()
	{
		if(enableInput == true)
			InputListener();
	}

	public virtual void InputListener()
	{
		if(!onMouseDrag && Input.GetMouseButtonDown(0))
		{
			onMouseDrag = true;
			guideHandParent.SetActive(false);
			soundTouchInput.SetActive(true);
			
			waitingMessageObject.WaitingStop();		
			
			// Only the z of this screen point is reused, so the dragged object keeps the depth it
			// had from the camera active at press time.
			targetScreenPos = targetCamera.WorldToScreenPoint(fallowObject.gameObject.transform.position);
		}

		// Runs on any release, even with no drag started, resetting camera, driver and guide hand.
		if(Input.GetMouseButtonUp(0)) 
		{
			MoveZoomOutCamera();
			RestoreUICamera();
			
			ReSetScrewDriver();
			
			onMouseDrag = false;
			guideHandParent.SetActive(true);

			waitingMessageObject.WaitingStart();
		}
		
		if (onMouseDrag) 
		{
			// Mouse x,y plus the saved depth are turned into a world point. After ChangeUICamera,
			// targetCamera is the screw's UI camera, while the depth still comes from the
			// press-time camera.
			Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			
			Vector3 objPos = targetCamera.ScreenToWorldPoint(mousePos);
			fallowObject.gameObject.transform.position = objPos;
		
			if(nowRotateObject == null)
				NearDistance();
		}		
	}

	public virtual void NearDistance()
	{
		// Scans direct children of the current half-stage. Any child in range must carry
		// ScrewRotateObject_242C3_2. The loop does not break, so with several unfinished screws in
		// range, the last one in child order is kept, and the camera and driver calls run for
		// each.
		foreach(Transform child in stageParent[halfStageNumber].transform)
		{
			float distance = Vector3.Distance(fallowObject.transform.position, child.transform.position);

			if(distance < myDistance )
			{
				if(child.GetComponent<ScrewRotateObject_242C3_2>().GetSuccess())
				{
					
				}
				else
				{
					// 가까운게 있음
					nowRotateObject = child.transform.gameObject;
					
					ChangeUICamera(nowRotateObject);
					MoveZoomInCamera(nowRotateObject.GetComponent<ScrewRotateObject_242C3_2>().GetID());
					ScrewDriverReady();
				}
			}
		}
	}

	public virtual void ChangeUICamera(GameObject go)
	{
		// Reset Current Camera
		targetCamera.gameObject.SetActive(false);
		
		// The screw's ID indexes arrUICamera, zoomInPosition and the driver's tPosition, so these
		// arrays must line up by ID.
		targetCamera = arrUICamera[go.GetComponent<ScrewRotateObject_242C3_2>().GetID()];
		
		targetCamera.gameObject.SetActive(true);
	}

	public virtual void RestoreUICamera()
	{
		// Reset Current Camera
		targetCamera.gameObject.SetActive(false);
		
		targetCamera = UIMainCamera;
		
		targetCamera.gameObject.SetActive(true);
	}
	
	public virtual void MoveZoomInCamera(int i)
	{	
		// moveSpeed is the tween duration in seconds for both move and rotation.
		iTween.MoveTo(mainViewCamera.gameObject, iTween.Hash("position", zoomInPosition[i].position, "time", moveSpeed));
		iTween.RotateTo(mainViewCamera.gameObject, iTween.Hash("rotation", zoomInPosition[i].rotation.eulerAngles, "islocal", true, "time", moveSpeed, "easeType",iTween.EaseType.linear));
	}

	public virtual void MoveZoomOutCamera()
	{	
		iTween.MoveTo(mainViewCamera.gameObject, iTween.Hash("position", zoomOutPosition[halfStageNumber].position, "time", moveSpeed));
		iTween.RotateTo(mainViewCamera.gameObject, iTween.Hash("rotation", zoomOutPosition[halfStageNumber].rotation.eulerAngles, "islocal", true, "time", moveSpeed, "easeType",iTween.EaseType.linear));
	}

	public virtual void PlayScrewRotSound()
	{	
		// Activates only when inactive, so the per-frame calls from a turning screw just leave it
		// on.
		if(!soundScrew.activeSelf)	soundScrew.SetActive(true);
	}
	
	public virtual void StopScrewRotSound()
	{	
		soundScrew.SetActive(false);
	}

	// -- Screwdriver Methods

	public virtual void ScrewDriverReady()
	{

		// When this tween finishes, the driver sends ScrewRotatorReady back to this controller.
		screwDriver.SendMessage("GotoTargetPosition", nowRotateObject.GetComponent<ScrewRotateObject_242C3_2>().GetID());
	}

	public virtual void ScrewRotatorReady()
	{
		// Hides the shared driver and shows the per-screw one while the screw turns.
		nowScrewDriverObject = nowRotateObject.GetComponent<ScrewRotateObject_242C3_2>().GetScrewDriver();
		nowScrewDriverObject.SetActive(true);
		
		screwDriver.SetActive(false);
		
		// StartAction is ignored by a screw already marked successful.
		nowRotateObject.SendMessage("StartAction");
	}

	public virtual void ReSetScrewDriver()
	{
		screwDriver.SetActive(true);

		if(nowRotateObject)
		{
			nowRotateObject.SendMessage("StopAction");
			nowRotateObject = null;
		}
		
		if(nowScrewDriverObject)
		{
			nowScrewDriverObject.SetActive(false);
			nowScrewDriverObject = null;
		}

		// GotoBasePosition also stops the driver's own screw sound.
		screwDriver.SendMessage("GotoBasePosition");
		
		EnableInput();
	}

	public virtual void SuccessRotation()
	{
		// Also clears onMouseDrag, so dragging stops even while the button is still held.
		DisableInput();
		
		dialogSuccess.SetActive(true);
		CreateSuccessEffect();
		
		MoveZoomOutCamera();
		RestoreUICamera();
		
		// Counts across both half-stages, four screws per half.
		successStageCount ++;
		nowRotateObject = null;
		
		// 스테이지 바꿈
		if(successStageCount == 4)	Invoke("NextStage", 2);
		// A count of 4 schedules NextStage in 2 seconds, once, because of the == test. A count of
		// 8 or more schedules End.
		if(successStageCount >= 8)	Invoke("End", 2);
	}
	
	public virtual void CreateSuccessEffect()
	{
		// Create Success Effect
		GameObject effect = (GameObject)Instantiate(effectSuccess[halfStageNumber].gameObject, effectSuccess[halfStageNumber].gameObject.transform.position, effectSuccess[halfStageNumber].gameObject.transform.rotation);
		effect.SetActive(true);
	}
	
	public virtual void CompleteScrewSuccessScene()
	{
		// The screw calls this right after SuccessRotation, so ReSetScrewDriver turns input back
		// on in the same frame the success was found.
		ReSetScrewDriver();
	}
	
	public virtual void NextStage()
	{
		// Fixed indices 0 and 1, so only two half-stages are handled.
		stageParent[0].gameObject.SetActive(false);
		stageParent[1].gameObject.SetActive(true);

		// 드라이버 포지션 바꿈.
		screwDriver.SendMessage("SetBaseTransform", positionScrewDriver02.transform);
		
		// 처음 위치로 이동
		screwDriver.SendMessage("GotoBasePosition");
		
		halfStageNumber ++;
		
		// Tweens only y to -1.7825 over one second, then calls EnableInput on this object.
		iTween.MoveTo(mainViewCamera.gameObject, iTween.Hash("y", -1.7825f, "time", 1f, "oncomplete", "EnableInput", "oncompletetarget", this.gameObject));
	}

	public virtual void MainViewCameraRotate01()
	{	
		iTween.RotateTo(mainViewCamera.gameObject, iTween.Hash("y", 300, "islocal", true, "time", 0.8f, "easeType",iTween.EaseType.linear));
	}
	
	public virtual void MainViewCameraRotate02()
	{	
		iTween.RotateTo(mainViewCamera.gameObject, iTween.Hash("y", 270, "islocal", true, "time", 0.8f, "easeType",iTween.EaseType.linear));
	}

	public virtual void StartGuideBrodcast()
	{
		// Reaches StartGuide on every screw under the current half-stage. Screws already
		// successful keep their guide hidden.
		stageParent[halfStageNumber].BroadcastMessage("StartGuide");
	}

	public virtual void EnableInput()
	{
		enableInput = true;
	}

	public virtual void DisableInput()
	{
		onMouseDrag = false;
		enableInput = false;
	}


	public virtual void End()
	{
		dialogCompleteGame.SetActive(true);
	}
}

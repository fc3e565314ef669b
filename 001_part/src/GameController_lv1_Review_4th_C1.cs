/*
 * Runs the animal search. While input is on, holding the mouse drags moveTargetObject across the
 * camera plane, and each frame of the drag casts a ray under the cursor looking for an animal
 * tagged "Player". A hit plays that animal's sound. A found animal that is not yet complete turns
 * input off, gets its success dialog and reaction, sends the other animals to their default
 * positions and opens the zoom camera for the good slot. Any other hit sends the animal back into
 * hiding and shows a random fail dialog. NextStage asks the question manager for questions until
 * totalStageCount is reached, then shows the end dialog. Input starts off until EnableInput or
 * ReEnableInput is called.
 */
using UnityEngine;

[System.Serializable]
public class GameController_lv1_Review_4th_C1 : MonoBehaviour
{
	public WaitingMessage2 waitingMessageObject;
	public GameObject questionManager;
	public GameObject flashlight;
	public GameObject moveTargetObject;
	public Camera targetCamera;
	public GameObject[] zoomCameraScene;
	public int totalStageCount;
	public GameObject[] failDialog;
	public GameObject endDialog;
	public GameObject returnCamera;
	public GameObject soundParrot;
	public GameObject soundSnake;
	public GameObject soundRacoon;
	public GameObject soundSpider;
	Ray ray;
	RaycastHit hit;
	bool setTargetObjectPosition;
	float targetYpos = -8;
	bool gotoYposComplete;
	bool enableInput;
	bool onMouseDrag;
	Vector3 targetScreenPos;
	Vector3 targetOffset;
	int completeCount;
	/// <summary>
	/// -1 means no good slot has been set; the zoom camera opens only for 0 or above.
	/// </summary>
	int goodSlotNumber = -1;
	public virtual void Start()
	{
		DisableInput();
	}

	public virtual void Update()
	{
		if( enableInput )InputListener();
	}

	public virtual void InputListener()
	{
		if( Input.GetMouseButtonDown(0) )
		{
			onMouseDrag = true;
			waitingMessageObject.WaitingStop();
			// Keeps the target's screen depth so the cursor can later be turned into a world point
			// at the same distance from the camera.
			targetScreenPos = targetCamera.WorldToScreenPoint( moveTargetObject.gameObject.transform.position );
			targetOffset = moveTargetObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z ) );
		}
		if( Input.GetMouseButtonUp(0) )
		{
			onMouseDrag = false;
			gotoYposComplete = false;
			waitingMessageObject.WaitingStart();
		}
		if( onMouseDrag )
		{
			Vector3 _target = new Vector3( Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z );
			Vector3 target = targetCamera.ScreenToWorldPoint( _target );
			ray = targetCamera.ScreenPointToRay( Input.mousePosition );
			// The ray reaches 50 units, and objects named "collider" are skipped even when tagged
			// "Player". This runs on every frame of the drag, not only on the press.
			if( Physics.Raycast( ray, out hit, 50 ) && hit.transform.gameObject.name != "collider" && hit.transform.gameObject.tag == "Player" )
			{
				string animalName = hit.transform.gameObject.name;
				if( animalName == "npc_normal_parrot_02" )OnSoundParrot();
				else if( animalName == "npc_bat" )
				{
					// The bat reuses the parrot sound, which Invoke switches off by name after one
					// second.
					OnSoundParrot();
					Invoke( "OffSoundParrot", 1f );
				}
				else if( animalName == "npc_snake" )soundSnake.SetActive(true);
				else if( animalName == "npc_racoon" )soundRacoon.SetActive(true);
				else if( animalName == "npc_spider" )soundSpider.SetActive(true);
				// Requires the animal component on the hit object. Turning input off first ends
				// the drag, so this path runs once per find. After SetIsComplete, later hits on
				// the same animal take the fail branch.
				if( ((Animal_lv1_Review_4th_C1)hit.transform.gameObject.GetComponent(typeof(Animal_lv1_Review_4th_C1))).GetIsFindAnimal() && !((Animal_lv1_Review_4th_C1)hit.transform.gameObject.GetComponent(typeof(Animal_lv1_Review_4th_C1))).GetIsComplete() )
				{
					DisableInput();
					hit.transform.gameObject.SendMessage("PlaySuccessDialog", SendMessageOptions.DontRequireReceiver);
					hit.transform.gameObject.SendMessage("SetIsComplete", SendMessageOptions.DontRequireReceiver);
					hit.transform.gameObject.SendMessage("Reaction", SendMessageOptions.DontRequireReceiver);
					questionManager.SendMessage("HiddinBadAnimalSlot", SendMessageOptions.DontRequireReceiver);
					if( goodSlotNumber >= 0 )zoomCameraScene[goodSlotNumber].SetActive(true);
				}
				else
				{
					// For a wrong or already completed animal, its slot sends it back into hiding
					// and frees itself. The integer Random.Range excludes the upper bound, so
					// every fail dialog index is valid.
					Transform _mySlot = ((Animal_lv1_Review_4th_C1)hit.transform.gameObject.GetComponent(typeof(Animal_lv1_Review_4th_C1))).GetSlot();
					_mySlot.SendMessage("HiddenAnimal", "hidden", SendMessageOptions.DontRequireReceiver);
					failDialog[Random.Range(0,failDialog.Length)].SetActive(true);
				}
			}
			// The target follows the cursor in X and Y, while its world Z is pinned at -0.5.
			Vector3 position = moveTargetObject.gameObject.transform.position;
			position.x = target.x;
			moveTargetObject.gameObject.transform.position = position;
			position = moveTargetObject.gameObject.transform.position;
			position.y = target.y;
			moveTargetObject.gameObject.transform.position = position;
			position = moveTargetObject.gameObject.transform.position;
			position.z = -0.5f;
			moveTargetObject.gameObject.transform.position = position;
		}
	}

	public virtual void OnSoundParrot()
	{
		soundParrot.SetActive(true);
	}

	public virtual void OffSoundParrot()
	{
		soundParrot.SetActive(false);
	}

	public virtual void SetGoodSlotNumber( int i )
	{
		goodSlotNumber = i;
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

	/// <summary>
	/// Resumes a drag at once, recomputing the screen depth from the current mouse position;
	/// EnableInput instead waits for a new press.
	/// </summary>
	public virtual void ReEnableInput()
	{
		onMouseDrag = true;
		enableInput = true;
		ray = targetCamera.ScreenPointToRay( Input.mousePosition );
		targetScreenPos = targetCamera.WorldToScreenPoint( moveTargetObject.gameObject.transform.position );
		targetOffset = moveTargetObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z ) );
	}

	/// <summary>
	/// CreateQuestion increments completeCount, so it counts questions handed out. With
	/// totalStageCount 3 and the count starting at 0, calls one to three create questions 0, 1 and
	/// 2, and the fourth call shows the end dialog.
	/// </summary>
	public virtual void NextStage()
	{
		if( completeCount < totalStageCount )
		{
			// The old slots are cleared before the new question is placed, so CreateQuestion finds
			// free slots.
			returnCamera.SetActive(true);
			flashlight.SendMessage("ReSetTargetObject", SendMessageOptions.DontRequireReceiver);
			questionManager.SendMessage("ClearSlot", SendMessageOptions.DontRequireReceiver);
			CreateQuestion();
		}
		else
		{
			End();
		}
	}

	public virtual void CreateQuestion()
	{
		int questionIndex = completeCount;
		completeCount++;
		questionManager.SendMessage("CreateQuestion", questionIndex, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void End()
	{
		endDialog.SetActive(true);
	}

	public virtual void Main()
	{
	}

}

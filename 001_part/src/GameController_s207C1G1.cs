/*
 * Runs a two-character mask-decorating game as a fixed sequence of stages. Each frame
 * TouchListener lets the player press a movable "UFO"-tagged item or the check button and drags
 * the item while keeping the grab offset. On release it hands the item to ResultProcess, which
 * either snaps it onto the owner's mask and reparents it under that character's masks-made
 * transform, or returns it with Fail. Releasing on the check button calls PrePlayNextStage and
 * PlayNextStage, which send the finished stage's unplaced items away, lock placed decorations,
 * bring in the next stage's items and advance complete_count. Items are driven through SendMessage
 * calls and getters on ItemController_s207C1G1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameController_s207C1G1 : MonoBehaviour {


	/// <summary>
	/// Face parts, jewels and stickers of both characters are measured against this single anchor.
	/// </summary>
	public Transform mask_position;
	public Transform mask_position_plume;

	public Transform pritevio_masks_made;
	public Transform pritevio_eyebrowPos;
	public Transform pritevio_nosePos;
	public Transform pritevio_lipsPos;
	/// <summary>
	/// A jewel or sticker owned by "pritevio" is refused within 0.2 of any transform in this list
	/// or in boots_can_not_be_placed_here; items of other owners skip both lists.
	/// </summary>
	public Transform[] pritevio_can_not_be_placed_here;
	/// <summary>
	/// Used by Decoration: index 0 is the reference point, index 1 is used for items left of it and
	/// index 2 for items right of it.
	/// </summary>
	public Transform[] pritevio_decoPos;

	public Transform[] boots_can_not_be_placed_here;
	public Transform boots_masks_made;
	public Transform boots_eyebrowPos;
	public Transform boots_nosePos;
	public Transform boots_lipsPos;
	public Transform[] boots_decoPos;


	public Transform[] select_object_position;

	public Camera targetCamera;
	public GameObject check_button;
	public GameObject[] dialog_pritevio_and_boots;
	public GameObject dialog_end_pritevio;
	public GameObject dialog_end_boots;

	/// <summary>
	/// Each sound is triggered by calling SetActive(true) on its GameObject.
	/// </summary>
	public GameObject sound_Eye_Lip;
	public GameObject sound_Jewel;
	public GameObject sound_Mask;
	public GameObject sound_Plume;
	public GameObject sound_Stcikers;
	public GameObject sound_Object_Fail;
	public GameObject sound_Object_Start;
	public GameObject sound_Object_Touch;


	public WaitingMessage wait_pritevio;
	public WaitingMessage wait_boots;
	/// <summary>
	/// Item currently held; it is non-null from press to release, and while it is set no new pick
	/// can start.
	/// </summary>
	private Transform target;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Ray ray;
	private RaycastHit hit;

	private bool onMouseDrag = false;
	private int complete_count = 0;

	/// <summary>
	/// Assigned only when a Mask is placed, yet the jewel and sticker checks read them, so a Mask
	/// stage has to run before those stages.
	/// </summary>
	private GameObject ear_left;
	private GameObject ear_right;

	private bool isTouchEnable = true;

	/// <summary>
	/// Stage order drives everything: complete_count is the 1-based index of the current stage, so
	/// entries 0-6 are the first character and 7-13 the second. Keep this order in step with the
	/// "Object/&lt;name&gt;" parents in the scene and the dialog_pritevio_and_boots array.
	/// </summary>
	private ArrayList arrStageName = new ArrayList() { "Mask_Pritevio", "Eyebrow_Pritevio", "Nose_Pritevio", "Lips_Pritevio", "Sticker_Pritevio", "Plume_Pritevio", "Jewel_Pritevio", "Mask_Boots", "Eyebrow_Boots", "Nose_Boots", "Lips_Boots", "Sticker_Boots", "Plume_Boots", "Jewel_Boots", "End_Game" };
	/// <summary>
	/// Face part placed in the current stage; it is cleared at each stage change so that only one
	/// part per stage stays on the mask.
	/// </summary>
	private GameObject old_selected_object = null;


	// Use this for initialization
	public void Start () {
		// This first call finds complete_count at 0, so it skips retiring a previous stage, brings
		// in the Mask_Pritevio items and leaves complete_count at 1.
		PlayNextStage();


		old_selected_object = null;

	}
	
	// Update is called once per frame
	public void Update () {
		TouchListener();
	}




	public void TouchListener() {
		ray = targetCamera.ScreenPointToRay (Input.mousePosition);

		// A new pick needs an empty hand, a fresh press and touch enabled. DisableTouch blocks
		// only this branch, so a drag already in progress can still be released and processed.
		if(target == null && Input.GetMouseButtonDown(0) && GetTouch()) {
			if(Physics.Raycast(ray, out hit, 50)) {
				if((hit.transform.gameObject.tag == "UFO" && !hit.transform.gameObject.GetComponent<ItemController_s207C1G1>().Get_Immovable()) || hit.transform.gameObject.name == "check_Button") {

					// Clearing completion on pickup lets ZoomIn and ZoomOut react again, and makes
					// MoveAction treat the item as unplaced if the stage ends while it is off the
					// mask.
					if(hit.transform.gameObject.name == "Jewel" || hit.transform.gameObject.name == "Sticker" || hit.transform.gameObject.name == "Plume")
						hit.transform.gameObject.SendMessage("Set_Complete", false);



					onMouseDrag = true;

					sound_Object_Touch.SetActive(true);

					target = hit.transform;

					// Every picked object, including the check button, is held at a fixed z of 6.9
					// while dragged.
					float newZ = 6.9f;
					Vector3 newPos = target.transform.position;
					newPos.z = newZ;
					target.transform.position = newPos;


					// This offset between the item and the cursor's world point at the item's
					// screen depth stops the item from jumping to the cursor when the drag starts.
					targetScreenPos = targetCamera.WorldToScreenPoint (target.position);
					targetOffset = target.transform.position - targetCamera.ScreenToWorldPoint 
						(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));

					// While complete_count is below 7 the first character is active, so its
					// waiting message is paused; otherwise the second one's is paused.
					if(complete_count < 7)
						wait_pritevio.WaitingStop();
					else
						wait_boots.WaitingStop();
				}
			}
		}
		else if (target && Input.GetMouseButtonUp(0)) {
			// ResultProcess runs before the nudge below, so the 0.01 is added to whatever position
			// it leaves, for example to a local z of 0 after Set_Parent.
			ResultProcess(target.gameObject);



			onMouseDrag = false;

			float newZ = target.transform.position.z+0.01f;
			Vector3 newPos = target.transform.position;
			newPos.z = newZ;
			target.transform.position = newPos;

			target = null;

			if(complete_count < 7)
				wait_pritevio.WaitingStart();
			else
				wait_boots.WaitingStart();
		}

		// Runs on every held frame, including the press frame. hit still holds the raycast from
		// the press, which keeps the check button from being dragged.
		if(target && onMouseDrag && hit.transform.gameObject.name != "check_Button") {
			ItemZoomInOut(target.gameObject);

			Vector3 targetPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);

			Vector3 worldTargetPos = targetCamera.ScreenToWorldPoint(targetPos) + targetOffset;

			target.position = worldTargetPos;
		}
	}


	/// <summary>
	/// Inclusive radius test: it returns true when the points are at most dis apart. For example,
	/// points 0.8 apart with dis 1.0 give true, and points 1.2 apart give false.
	/// </summary>
	public bool distance(Vector3 target1, Vector3 target2, float dis) {
		var length = Vector3.Distance(target1, target2);

		if(dis < length)
			return false;
		else
			return true;
	}



	/// <summary>
	/// Picks the outcome by the released item's name. A Mask always places and advances the stage,
	/// face parts and decorations must land within their radius, and check_Button advances the
	/// stage.
	/// </summary>
	public void ResultProcess(GameObject target) {
		string targetName = target.name.ToString();



		// A Mask has no distance test: any release snaps it to mask_position, scales it (4 for
		// "pritevio", 5.5 otherwise) and moves straight on to the next stage.
		if(targetName == "Mask") {

			Set_Parent(target.gameObject);
			target.gameObject.collider.enabled = false;
			sound_Mask.SetActive(true);

			target.gameObject.SendMessage("Goto_Position", mask_position.position);

			// The ear anchors are found under the owner's placed mask, so later jewel and sticker
			// drops can also land on the ears.
			if(string.Equals(target.GetComponent<ItemController_s207C1G1>().Get_Owner(), "pritevio")) {
				ear_left = GameObject.Find("PritevioMasksMade/Mask/EarLeftPos");
				ear_right = GameObject.Find("PritevioMasksMade/Mask/EarRightPos");

				iTween.ScaleTo(target.gameObject, new Vector3(4,4,4), 1.0f);
			}
			else {
				ear_left = GameObject.Find("BootsMasksMade/Mask/EarLeftPos");
				ear_right = GameObject.Find("BootsMasksMade/Mask/EarRightPos");
				
				iTween.ScaleTo(target.gameObject, new Vector3(5.5f, 5.5f, 5.5f), 1.0f);
			}

			target.gameObject.SendMessage("Set_Complete", true);



			PrePlayNextStage();
		}
		else if(targetName == "Eyebrow" || targetName == "Nose" || targetName == "Lips") {
			// Face parts snap when released within 1.0 of mask_position. ItemZoomInOut enlarges
			// them only within 0.75, so a part released between 0.75 and 1.0 is accepted without
			// the zoom hint.
			if(distance(mask_position.transform.position, target.transform.position, 1.0f)) {
				if(string.Equals(target.GetComponent<ItemController_s207C1G1>().Get_Owner(), "pritevio")) {
					string targetObject = target.name.ToString();
					if(targetObject == "Eyebrow")
						target.gameObject.SendMessage("Goto_Position", pritevio_eyebrowPos.position);
					else if(targetObject == "Nose")
						target.gameObject.SendMessage("Goto_Position", pritevio_nosePos.position);
					else if(targetObject == "Lips")
						target.gameObject.SendMessage("Goto_Position", pritevio_lipsPos.position);
				}
				else {
					string targetObject = target.name.ToString();
					if(targetObject == "Eyebrow")
						target.gameObject.SendMessage("Goto_Position", boots_eyebrowPos.position);
					else if(targetObject == "Nose")
						target.gameObject.SendMessage("Goto_Position", boots_nosePos.position);
					else if(targetObject == "Lips")
						target.gameObject.SendMessage("Goto_Position", boots_lipsPos.position);
				}



				// When a second face part is placed in the same stage, the previous one goes back
				// to its base, loses its completion, gets its collider back and returns under
				// Object/<current stage>.
				if(old_selected_object == null) {
					old_selected_object = target.gameObject;
				}
				else {
					old_selected_object.gameObject.SendMessage("Goto_BasePosition");
					old_selected_object.gameObject.SendMessage("Set_Complete", false);
					old_selected_object.gameObject.SendMessage("ZoomOut");
					old_selected_object.gameObject.collider.enabled = true;

					Restore_Parent(arrStageName[complete_count-1].ToString(), old_selected_object.gameObject);

					old_selected_object = target.gameObject;

				}

				// The check button and the current stage's dialog appear on the first successful
				// placement; complete_count-1 indexes the stage being played.
				if(!check_button.active) {
					check_button.SetActive(true);

					if(string.Equals(target.GetComponent<ItemController_s207C1G1>().Get_Owner(), "pritevio"))
						dialog_pritevio_and_boots[complete_count-1].SetActive(true);
					else
						dialog_pritevio_and_boots[complete_count-1].SetActive(true);

				}


				sound_Eye_Lip.SetActive(true);

				// With its collider off, a placed face part can no longer be hit by the raycast in
				// TouchListener, so it cannot be picked up again.
				target.gameObject.collider.enabled = false;
				iTween.ScaleTo(target.gameObject, new Vector3(4,4,4), 1.0f);

				target.gameObject.SendMessage("Set_Complete", true);

				Set_Parent(target.gameObject);
				
			}
			else {
				Fail(target);
			}
		}
		else {
			// The Jewel sound here, and the Sticker sound further down, play on every release,
			// before placement is tested.
			if(targetName == "Jewel")
				sound_Jewel.SetActive(true);
			else if(targetName == "Sticker") {

			}
			else if(targetName == "Plume") {
				// Plumes are tested against their own anchor with radius 0.65. They are then
				// tweened to the same x, a random height between 2.8 and 2.95, and 0.15 further
				// along z.
				if(distance(mask_position_plume.transform.position, target.transform.position, 0.65f)) {
					target.gameObject.SendMessage("Goto_Position", new Vector3(target.transform.position.x, Random.Range(2.8f, 2.95f), target.transform.position.z+0.15f));
					
					// A plume at x of -0.9 or less, or 0.2 or more, has its world z set to 7.2
					// before reparenting.
					if(target.gameObject.transform.position.x <= -0.9f || target.gameObject.transform.position.x >= 0.2f) {				
						var newZ = 7.2f;
						var newPos = target.transform.position;
						newPos.z = newZ;
						target.transform.position = newPos;
					}
					
					if(!check_button.active) {
						check_button.SetActive(true);

						if(string.Equals(target.GetComponent<ItemController_s207C1G1>().Get_Owner(), "pritevio"))
							dialog_pritevio_and_boots[complete_count-1].SetActive(true);
						else
							dialog_pritevio_and_boots[complete_count-1].SetActive(true);

					}


					sound_Plume.SetActive(true);
					
					iTween.ScaleTo(target.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1.0f);
					target.gameObject.SendMessage("Set_Complete", true);
					
					Set_Parent(target.gameObject);
				}
				else {
					Fail(target);
				}
			}
			else if(targetName == "check_Button") {
				check_button.SetActive(false);
				PrePlayNextStage();
			}



			if(targetName == "Jewel" || targetName == "Sticker") {
				// Accepted radius around the mask centre: 0.75 for "pritevio" items, 0.65 otherwise;
				// the ears accept within 0.3.
				float dis = 0;
				if(string.Equals(target.GetComponent<ItemController_s207C1G1>().Get_Owner(), "pritevio"))
					dis = 0.75f;
				else
					dis = 0.65f;

				if(targetName.ToString() == "Sticker")
					sound_Stcikers.SetActive(true);


				// Accepted within the mask radius or within 0.3 of either ear. For example, a
				// "boots" sticker 0.7 from the mask centre but 0.25 from ear_left is accepted.
				if(distance(mask_position.transform.position, target.transform.position, dis) || distance(ear_left.transform.position, target.transform.position, 0.3f) || distance(ear_right.transform.position, target.transform.position, 0.3f)) {
					if(string.Equals(target.GetComponent<ItemController_s207C1G1>().Get_Owner(), "pritevio")) {
						// For "pritevio" items both blocked-spot lists are checked; within 0.2 of any
						// spot the item is already sent back by ModifyObjectPosition, so return
						// here.
						if(!ModifyObjectPosition(target.gameObject, pritevio_can_not_be_placed_here))
							return;
				
						if(!ModifyObjectPosition(target.gameObject, boots_can_not_be_placed_here))
							return;
					}

					// A drop that lands on top of another jewel, sticker or plume is rejected.
					if(CheckOverlap(target)) {
						if(!check_button.active) {
							check_button.SetActive(true);
							
							if(string.Equals(target.GetComponent<ItemController_s207C1G1>().Get_Owner(), "pritevio"))
								dialog_pritevio_and_boots[complete_count-1].SetActive(true);
							else
								dialog_pritevio_and_boots[complete_count-1].SetActive(true);
						}

						iTween.ScaleTo(target.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 1.0f);
						target.gameObject.SendMessage("Set_Complete", true);


						Set_Parent(target.gameObject);
				
						// Decoration runs after Set_Parent and overwrites the world z and the
						// local y rotation.
						Decoration(target.gameObject, target.GetComponent<ItemController_s207C1G1>().Get_Owner());

					}
					else {
						Fail(target);
					}
				}
				else {
					Fail(target);
				}
			}
		}
	}
	

	/// <summary>
	/// Casts from the item along this controller's forward axis for up to 1000 units. It reports an
	/// overlap only when the first thing hit is a Jewel, Sticker or Plume; hitting nothing or
	/// anything else counts as free.
	/// </summary>
	public bool CheckOverlap(GameObject target) {
		var res = true;
		RaycastHit hit;
		var fwd = transform.TransformDirection(Vector3.forward);

		if (Physics.Raycast (target.transform.position, fwd, out hit, 1000)) {
			if(hit.transform.gameObject.name == "Jewel" || hit.transform.gameObject.name == "Sticker" || hit.transform.gameObject.name == "Plume")
				res = false;
		}



		return res;
	}



	/// <summary>
	/// Decorations are first moved back under Object/&lt;current stage&gt;, undoing any earlier
	/// Set_Parent. The mask and face parts reset in place, and any other name, such as
	/// check_Button, returns without effect.
	/// </summary>
	public void Fail(GameObject target) {		
		string targetName = target.name.ToString();
		if(targetName == "Jewel" || targetName == "Sticker" || targetName == "Plume") {
			Restore_Parent(arrStageName[complete_count-1].ToString(), target.gameObject);
		}
		else if(targetName != "Mask" && targetName != "Eyebrow" && targetName != "Nose" && targetName != "Lips") {
			return;
		}

		sound_Object_Fail.SetActive(true);
		// ZoomOut is sent before Set_Complete(false), so it only rescales items that were already
		// not complete.
		target.gameObject.SendMessage("ZoomOut");
		target.gameObject.SendMessage("Goto_BasePosition");
		target.gameObject.SendMessage("Set_Complete", false);
	}


	//target, name
	public void Decoration(GameObject target, string name) {
		// Makes the item follow the mask's curve. It uses anchor 1 when the item is left of anchor
		// 0 and anchor 2 otherwise, and interpolates a depth and a yaw: 180 at anchor 0, up to 210
		// at anchor 1 and down to 150 at anchor 2.
		var arrNum = 0;
		var x_length = 0.0f;
		var r = 0.0f;
		var ang = 180.0f;
		var decoPos = new Transform[3];
		
		// Owners other than "pritevio" or "boots" leave decoPos as three empty slots.
		name = name.ToString();

		if(name == "pritevio")
			decoPos = pritevio_decoPos;
		else if(name == "boots") {
			decoPos = boots_decoPos;
		}



		//left
		if(target.transform.position.x < decoPos[0].position.x) {
			// t = |x - anchor1.x| / (anchor0.x - anchor1.x), and Lerp clamps t to 0..1. Example:
			// anchors at x 0 and -1 with z 7.2 and 7.0, item at x -0.5: t is 0.5, r is 7.2 + 7.1 =
			// 14.3, and the angle is 180 + 15 = 195.
			print("===left===");
			arrNum = 1;
			x_length = decoPos[0].position.x - decoPos[arrNum].position.x;
			r = decoPos[0].position.z;
			r += Mathf.Lerp(decoPos[arrNum].position.z, decoPos[0].position.z, Mathf.Abs(target.transform.position.x - decoPos[arrNum].position.x) / x_length);
			

			ang += Mathf.Lerp(30, 0, Mathf.Abs(target.transform.position.x - decoPos[arrNum].position.x) / x_length);
		}
		//right
		else {
			// Mirrors the left case using anchor 2, but the angle is reduced instead of increased.
			print("===right===");			
			arrNum = 2;
			x_length = decoPos[arrNum].position.x - decoPos[0].position.x;
			r = decoPos[0].position.z;
			r += Mathf.Lerp(decoPos[arrNum].position.z, decoPos[0].position.z, Mathf.Abs(decoPos[arrNum].position.x - target.transform.position.x) / x_length);

			ang -= Mathf.Lerp(30, 0, Mathf.Abs(target.transform.position.x - decoPos[arrNum].position.x) / x_length);
		}


		// In the example above, r goes from 14.3 to a world z of 7.2.
		r = r - 7.1f;

		var newZ = r;
		var newPos = target.transform.position;
		newPos.z = newZ;
		target.transform.position = newPos;
		
		// Only the local y euler angle is replaced; the x and z rotation are kept.
		var newAng = ang;
		var newQua = target.transform.localRotation;
		var newEuler = newQua.eulerAngles;
		newEuler.y = newAng;
		newQua.eulerAngles = newEuler;
		target.transform.localRotation = newQua;
	}

	/// <summary>
	/// Gives drag feedback with the same radii as ResultProcess, except that face parts zoom only
	/// within 0.75 of the mask.
	/// </summary>
	public void ItemZoomInOut(GameObject target) {
		var targetName = target.name.ToString();
		
		
		if(targetName == "Eyebrow" || targetName == "Nose" || targetName == "Lips") {
			if(distance(mask_position.transform.position, target.transform.position, 0.75f)) {
				target.gameObject.SendMessage("ZoomIn");
			}
			else {
				target.gameObject.SendMessage("ZoomOut");
			}
		}
		else if(targetName == "Jewel" || targetName == "Sticker") {
			var dis = 0.0f;
			if(string.Equals(target.GetComponent<ItemController_s207C1G1>().Get_Owner(), "pritevio"))
				dis = 0.75f;
			else
				dis = 0.65f;
			
			if(distance(mask_position.transform.position, target.transform.position, dis) || distance(ear_left.transform.position, target.transform.position, 0.3f) || distance(ear_right.transform.position, target.transform.position, 0.3f)) {
				target.gameObject.SendMessage("ZoomIn");
			}
			else {
				target.gameObject.SendMessage("ZoomOut");
			}
		}
		else if(targetName == "Plume") {
			if(distance(mask_position_plume.transform.position, target.transform.position, 0.65f)) {
				target.gameObject.SendMessage("ZoomIn");
			}
			else {
				target.gameObject.SendMessage("ZoomOut");
			}
		}
	}




	public void Complete_Dara_Mask() {
		dialog_end_pritevio.SetActive(true);
	}

	public void Complete_Boots_Mask() {
		dialog_end_boots.SetActive(true);
	}



	/// <summary>
	/// Returns false if the item is within 0.2 of any listed transform, calling Fail once for each
	/// such transform; an empty list returns true.
	/// </summary>
	public bool ModifyObjectPosition(GameObject target, Transform[] targetCharacter) {
		var res = true;
		foreach(Transform op in targetCharacter) {
			if(distance(op.position,target.transform.position, 0.2f)) {
				res = false;
				Fail(target);
			}
		}		
		return res;
	}



	/// <summary>
	/// Any owner other than "pritevio" goes under boots_masks_made. Zeroing the local z puts the
	/// item in that parent's z plane.
	/// </summary>
	public void Set_Parent(GameObject target) {		
		if(string.Equals(target.GetComponent<ItemController_s207C1G1>().Get_Owner(), "pritevio"))
			target.gameObject.transform.parent = pritevio_masks_made.transform;
		else
			target.gameObject.transform.parent = boots_masks_made.transform;


		var newZ = 0.0f;
		
		var newPos = target.gameObject.transform.localPosition;
		newPos.z = newZ;
		
		target.gameObject.transform.localPosition = newPos;
	}


	/// <summary>
	/// Looks up Object/&lt;stage name&gt; by path on each call, so that parent has to exist in the
	/// scene.
	/// </summary>
	public void Restore_Parent(string targetObjectParent, GameObject target) {
		GameObject target_parent = null;
		string target_obj = null;

		target_obj = "Object/" + targetObjectParent.ToString();

		target_parent = GameObject.Find(target_obj);

		target.gameObject.transform.parent = target_parent.transform;
	}


	/// <summary>
	/// Locks each child of the current character's masks-made transform whose name matches the
	/// finished decoration stage, so TouchListener will not pick it up. Mask and face-part stages
	/// lock nothing.
	/// </summary>
	public void Set_Immovable() {
		string target_object = null;
		Transform decoration = null;
		bool act = false;
		var stageName = arrStageName[complete_count-1].ToString();
		if(stageName == "Sticker_Pritevio") {
			target_object = "Sticker";
			decoration = pritevio_masks_made;
			act = true;
		}
		else if(stageName == "Plume_Pritevio") {
			target_object = "Plume";
			decoration = pritevio_masks_made;
			act = true;
		}
		else if(stageName == "Jewel_Pritevio") {
			target_object = "Jewel";
			decoration = pritevio_masks_made;
			act = true;
		}
		else if(stageName == "Sticker_Boots") {
			target_object = "Sticker";
			decoration = boots_masks_made;
			act = true;
		}
		else if(stageName == "Plume_Boots") {
			target_object = "Plume";
			decoration = boots_masks_made;
			act = true;
		}
		else if(stageName == "Jewel_Boots") {
			target_object = "Jewel";
			decoration = boots_masks_made;
			act = true;
		}


		print("======= " + target_object + " ======");

		if(act) {
			foreach(Transform child in decoration.transform) {
				if(child.gameObject.name == target_object) {
					print("child.SendMessage(Set_Immovable) name = " + child.gameObject.name);
					child.SendMessage("Set_Immovable");
				}
			}
		}

	}
	
	public void PrePlayNextStage() {
		// init old_selected
		old_selected_object = null;


		// The last decoration stage of each character shows its end dialog instead of advancing,
		// and for the second character the mask is also kept across scene loads. Every other stage
		// advances at once.
		var stageName = arrStageName[complete_count-1].ToString();
		if(stageName == "Jewel_Pritevio") {
			dialog_end_pritevio.SetActive(true);
		}
		else if(stageName == "Jewel_Boots") {
			Save_Mask(boots_masks_made.gameObject);
			dialog_end_boots.SetActive(true);
		}
		else {
			PlayNextStage();
		}
	}

	/// <summary>
	/// Retires stage complete_count-1, brings in stage complete_count, then increments the count.
	/// arrStageName[complete_count] is read, so the call is valid only while complete_count is at
	/// most 14.
	/// </summary>
	public void PlayNextStage() {

		if(complete_count > 0) {

			// Unplaced items of the finished stage slide to their end position and then
			// deactivate; placed ones stay where they are.
			MoveAction(arrStageName[complete_count-1].ToString(), "endPos");
			Set_Immovable();
		}


		MoveAction(arrStageName[complete_count].ToString(), "basePos");

		sound_Object_Start.SetActive(true);
		



		var stageName = arrStageName[complete_count].ToString();
		if(stageName == "Mask_Pritevio") {
			dialog_pritevio_and_boots[0].SetActive(true);
		}
		else if(stageName == "Mask_Boots") {
			// Here complete_count is 7, so dialog 7 opens. The first character's finished mask is
			// kept across scene loads and tweened to y 0.
			dialog_pritevio_and_boots[complete_count].SetActive(true);
			Save_Mask(pritevio_masks_made.gameObject);
			iTween.MoveTo(pritevio_masks_made.gameObject, new Vector3(pritevio_masks_made.transform.position.x, 0, pritevio_masks_made.transform.position.z), 0.5f);
		}
		else if(stageName == "End_Game") {
			Save_Mask(boots_masks_made.gameObject);	
			iTween.MoveTo(boots_masks_made.gameObject, new Vector3(boots_masks_made.transform.position.x, 0, boots_masks_made.transform.position.z), 0.5f);
		}



		// After the increment, complete_count-1 is the index of the stage just shown.
		complete_count = complete_count + 1;
	}


	public void Save_Mask(GameObject g) {
		DontDestroyOnLoad(g.gameObject);
	}
	
	/// <summary>
	/// Activates every child of Object/&lt;stage&gt;, then sends only the ones that are not
	/// complete to their base or end position. Any other targetPos moves nothing, and a missing
	/// parent is skipped.
	/// </summary>
	public void MoveAction(string targetObjectParent, string targetPos) {
		
		GameObject target_parent = null;
		string target_obj = null;
		


		target_obj = "Object/" + targetObjectParent.ToString();


		target_parent = GameObject.Find(target_obj);

		if(target_parent) {

			foreach(Transform child in target_parent.transform) {
				child.gameObject.SetActive(true);
				
				if(!child.gameObject.GetComponent<ItemController_s207C1G1>().Get_isComplete()) {


					if(targetPos == "basePos") {
						child.gameObject.SendMessage("Goto_BasePosition");
					} else if(targetPos == "endPos") {
						child.gameObject.SendMessage("Goto_EndPosition");
					}
				}
			}
		}

	}



	/// <summary>
	/// Returns true when every child under Object/&lt;stage&gt; is complete or the parent is
	/// missing. Children are activated as they are scanned, and the scan stops at the first
	/// incomplete one.
	/// </summary>
	public bool EndStage(string targetObjectParent) {
		
		GameObject target_parent = null;
		string target_obj = null;
		

		
		target_obj = "Object/" + targetObjectParent.ToString();
		
		
		target_parent = GameObject.Find(target_obj);
		
		if(target_parent) {
			foreach(Transform child in target_parent.transform) {
				child.gameObject.SetActive(true);
				
				if(!child.gameObject.GetComponent<ItemController_s207C1G1>().Get_isComplete())
					return false;
			}
		}
		
		return true;
		
	}

	public void EnableTouch() {
		isTouchEnable = true;		
	}

	public void DisableTouch() {
		isTouchEnable = false;		
	}

	public bool GetTouch() {
		return isTouchEnable;
	}
}

/*
 * Drives a four-button toy. A touch on a "TouchAble" pad, found by a UICam raycast, shows the next
 * dance object for that body part in a shuffled order, turns on a random action dialog and
 * animates the pad. Start builds one index array per part, fills it with 0..n-1 and shuffles it,
 * and four counters step through those arrays. Input stays off until gameStart sets isTouch, and
 * Scheduler_ButtonAction switches it off for the length of each press.
 */
using UnityEngine;
using System.Collections;

public class GameController_e209W1G2 : MonoBehaviour {

	public Camera UICam;

	public GameObject[] Dance_Arm;
	public GameObject[] Dance_Hand;
	public GameObject[] Dance_Head;
	public GameObject[] Dance_Leg;

	private int[] Dance_ArmIndex;
	private int[] Dance_HandIndex;
	private int[] Dance_HeadIndex;
	private int[] Dance_LegIndex;

	private int IndexArm;
	private int IndexHand;
	private int IndexHead;
	private int IndexLeg;

	public GameObject[] Dialog_ActionHead;
	public GameObject[] Dialog_ActionHand;
	public GameObject[] Dialog_ActionArm;
	public GameObject[] Dialog_ActionLeg;
	public GameObject[] Dialog_Success;

	public GameObject[] Action_Button;
	public Transform[] Pos_PushAction;
	public Transform[] Pos_ReleaseAction;

	public AudioSource Snd_ButtonOn;
	public AudioSource Snd_ButtonOff;
	
	private bool isTouch;

	public GameObject Guide_Hand;

	//=====================
	private void gameStart ()
	{
		// isTouch starts false, so Update ignores every touch until this runs.
		isTouch = true;
	}

	private void gameStop()
	{
		isTouch = false;
	}

	// Use this for initialization
	void Start ()
	{
		Dance_ArmIndex = new int[Dance_Arm.Length];
		Dance_HandIndex = new int[Dance_Hand.Length];
		Dance_HeadIndex = new int[Dance_Head.Length];
		Dance_LegIndex = new int[Dance_Leg.Length];
		
		AutoInputArray(Dance_ArmIndex);
		AutoInputArray(Dance_HandIndex);
		AutoInputArray(Dance_HeadIndex);
		AutoInputArray(Dance_LegIndex);
		
		RandomIndexSorting(Dance_ArmIndex);
		RandomIndexSorting(Dance_HandIndex);
		RandomIndexSorting(Dance_HeadIndex);
		RandomIndexSorting(Dance_LegIndex);
	}

	private void Update()
	{
		if (!isTouch) {
			return;
		}
		if (Input.touchCount > 0) {
			for (int i=0; i<Input.touchCount; i++) {				
				Touch touch = Input.GetTouch(i);				
				if (touch.phase == TouchPhase.Began) {
					touchBegan(touch.position);
					break;
				} else if (touch.phase == TouchPhase.Ended) {					
					touchRelease(touch.position);
					break;
				}
			}
		}
	}

	void touchBegan (Vector3 position)
	{
		GameObject touchTarget = GetTouchObject (position);
		if (touchTarget == null) {
			return;
		}
		
		if (Guide_Hand.activeSelf) {
			Guide_Hand.SetActive(false);
		}
		
		if (touchTarget.name.Equals ("gamepad_1")) {
			// Shows the entry at shuffled position IndexHead; e.g. with the order {2,0,1}, the
			// first press shows Dance_Head[2], then index 0, then index 1.
			Dance_Head [Dance_HeadIndex[IndexHead]].SetActive (true);
			// The length check keeps Random.Range(0, 0), which returns 0, from indexing an empty
			// dialog array.
			if (Dialog_ActionHead.Length > 0) {
				int randomIndex = Random.Range(0, Dialog_ActionHead.Length);
				Dialog_ActionHead[randomIndex].SetActive(true);
			}
			IndexHead = IndexHead + 1;
			// The counter wraps to 0, so the same shuffled order repeats; the arrays are shuffled
			// only in Start.
			if (IndexHead >= Dance_Head.Length) {
				IndexHead = 0;
			}
			ButtonAction (0);

		} else if (touchTarget.name.Equals ("gamepad_2")) {
			Dance_Arm [Dance_ArmIndex[IndexArm]].SetActive (true);
			if (Dialog_ActionArm.Length > 0) {
				int randomIndex = Random.Range(0, Dialog_ActionArm.Length);
				Dialog_ActionArm[randomIndex].SetActive(true);
			}
			IndexArm = IndexArm + 1;
			if (IndexArm >= Dance_Arm.Length) {
				IndexArm = 0;
			}
			ButtonAction (1);

		} else if (touchTarget.name.Equals ("gamepad_3")) {
			Dance_Leg [Dance_LegIndex [IndexLeg]].SetActive (true);
			if (Dialog_ActionLeg.Length > 0) {
				int randomIndex = Random.Range(0, Dialog_ActionLeg.Length);
				Dialog_ActionLeg[randomIndex].SetActive(true);
			}
			IndexLeg = IndexLeg + 1;
			if(IndexLeg >= Dance_Leg.Length){
				IndexLeg = 0;
			}
			ButtonAction (2);

		} else if (touchTarget.name.Equals ("gamepad_4")) {
			Dance_Hand [Dance_HandIndex [IndexHand]].SetActive (true);
			if (Dialog_ActionHand.Length > 0) {
				int randomIndex = Random.Range(0, Dialog_ActionHand.Length);
				Dialog_ActionHand[randomIndex].SetActive(true);
			}
			IndexHand = IndexHand + 1;
			if (IndexHand >= Dance_Hand.Length) {
				IndexHand = 0;
			}
			ButtonAction (3);
		}

	}
	
	void touchRelease (Vector3 position)
	{

	}

	void ButtonAction (int index)
	{
		// Child 0 is hidden before a new press so it starts from off.
		if (Action_Button [index].transform.childCount > 0) {
			Action_Button [index].transform.GetChild (0).gameObject.SetActive (false);
		}
		
		// Stopping running tweens keeps relative MoveBy steps from stacking on a button that is
		// still moving.
		iTween.Stop (Action_Button [index]);
		StartCoroutine ("Scheduler_ButtonAction", index);
	}

	IEnumerator Scheduler_ButtonAction (int index)
	{
		Snd_ButtonOn.Play ();
		// Input stays blocked for the whole press, about 0.5 seconds (0.2 + 0.2 + 0.1).
		isTouch = false;
		// Pushes the button 0.05 down its local z over 0.1 seconds, and the matching 0.05 return
		// starts after 0.2 seconds.
		iTween.MoveBy (Action_Button [index], iTween.Hash ("z", -0.05f, "time", 0.1f, "easeType", iTween.EaseType.easeInQuad, "isLocal", true));
		
		if (Action_Button [index].transform.childCount > 0) {
			Action_Button [index].transform.GetChild (0).gameObject.SetActive (true);
		}
		
		yield return new WaitForSeconds (0.2f);
		Snd_ButtonOff.Play ();
		iTween.MoveBy (Action_Button [index], iTween.Hash ("z", 0.05f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutCubic, "isLocal", true));
		
		yield return new WaitForSeconds (0.2f);
		if (Action_Button [index].transform.childCount > 0) {
			Action_Button [index].transform.GetChild (0).gameObject.SetActive (false);
		}
		
		Dialog_Success [index].SetActive (true);

		yield return new WaitForSeconds (0.1f);
		isTouch = true;
	}

	void AutoInputArray (int[] ary)
	{
		for (int i=0; i<ary.Length; i++) {
			ary [i] = i;
		}
	}
	
	/// <summary>
	/// Inside-out shuffle: each step swaps element i with a random j in [0, i], because the integer
	/// Random.Range excludes its upper bound, which gives every order an equal chance. Example for
	/// {0,1,2}: i=1 with j=0 gives {1,0,2}; i=2 with j=1 gives {1,2,0}.
	/// </summary>
	void RandomIndexSorting (int[] ary)
	{
		for (int i=0; i<ary.Length; i++) {
			//index of a with probability 1/(i+1)
			int j = Random.Range (0, i + 1);
			// swap a[i] and a[j]
			int temp = ary [i];
			ary [i] = ary [j];
			ary [j] = temp;
		}
	}

	private GameObject GetTouchObject (Vector3 position)
	{
		RaycastHit hit = new RaycastHit ();
		GameObject returnVal = null;
		Ray ray = UICam.ScreenPointToRay (position);
		
		if (Physics.Raycast (ray.origin, ray.direction * 10.0f, out hit)) {
			// Only "TouchAble" hits count; touchBegan then tells the pads apart by name.
			if (hit.collider.gameObject.tag.Equals ("TouchAble")) {
				returnVal = hit.collider.gameObject;
			}
		}
		return returnVal;
	}
	
	
}

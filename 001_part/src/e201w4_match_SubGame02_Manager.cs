/*
 * Runs the lock-turning step as a per-frame state machine that stays idle until Set_eSetup is
 * called. Setup shows the chosen letter and the next lock. The start step raises and tilts the
 * lock group, and timed Invoke calls move it through the guide to drag input. While the mouse is
 * held, an input point follows the cursor and the e201w4_match_Drag_Input_Object on it counts
 * triggers; every three counts turn the key a quarter, and twelve counts complete the lock.
 * Releasing early is a failure and unwinds the key, and after the lock animation, iTween callbacks
 * and a two-second delay lead to End.
 */
#pragma warning disable 108, 114, 219, 618
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class e201w4_match_SubGame02_Manager : MonoBehaviour
{
	private e201w4_match_sub02_GameSTATE gameSTATE = e201w4_match_sub02_GameSTATE.eStandBy;

	private RaycastHit hit;

	private GameObject hitGameObject;

	private Ray ray;

	public Camera targetCamera;

	public GameObject mouseInputPoint;

	private bool onMouseDrag;

	public GameObject lock_Object_Group;

	public GameObject[] lock_Object;

	/// <summary>
	/// Number of setups so far. After each setup it is one more than the index of the lock shown,
	/// so code that reads the current lock uses using_Lock_Object - 1.
	/// </summary>
	private int using_Lock_Object = 0;

	public GameObject[] lock_Open_Animation_Dialog;

	public GameObject Game_Manager;

	public GameObject matchGame_Controller;

	public GameObject[] alphabet;

	public GameObject[] Fail_Dialog;

	public GameObject rotation_Key;

	/// <summary>
	/// Set once a quarter turn has played, so the turn and dialog for counts 3, 6 and 9 each happen
	/// once per attempt.
	/// </summary>
	public bool rotation_Step_01;

	public bool rotation_Step_02;

	public bool rotation_Step_03;

	public GameObject[] move_Guide_Hand;

	public GameObject[] start_Dialog;

	public GameObject[] success_Dialog;

	public GameObject end_Action;

	public GameObject drag_Effect;

	/// <summary>
	/// Live copy of drag_Effect for the current press.
	/// </summary>
	public GameObject tmp_Drag_Effect;

	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		GameState();
	}
	public virtual void GameState()
	{
		switch ((int)gameSTATE)
		{
			case (int)e201w4_match_sub02_GameSTATE.eStandBy:
			{
				break;
			}
			case (int)e201w4_match_sub02_GameSTATE.eSetup:
			{
				Setup_Alphabet();
				rotation_Step_01 = false;
				rotation_Step_02 = false;
				rotation_Step_03 = false;
				drag_Effect.SetActive(false);

				// The first setup shows lock 0 and sets the count to 1; the second shows lock 1,
				// hides lock 0 and sets it to 2. lock_Object needs more entries than the number of
				// setups.
				if (using_Lock_Object > 0)
				{
					lock_Object[using_Lock_Object].SetActive(true);
					lock_Object[using_Lock_Object - 1].SetActive(false);
				}
				else
				{
					lock_Object[using_Lock_Object].SetActive(true);
				}

				using_Lock_Object++;
				gameSTATE = e201w4_match_sub02_GameSTATE.eStart;
				break;
			}
			case (int)e201w4_match_sub02_GameSTATE.eStart:
			{
				onMouseDrag = false;
				foreach (GameObject item in Fail_Dialog)
				{
					item.SetActive(false);
				}
				rotation_Step_01 = false;
				rotation_Step_02 = false;
				rotation_Step_03 = false;
				start_Dialog[UnityEngine.Random.Range(0, start_Dialog.Length)].SetActive(true);
				lock_Object_Group.SetActive(true);
				// Snaps the group to y 48, tweens it to y 50 over 0.5s after a 0.25s delay, and
				// tilts it to local x 90 starting at 2.5s.
				lock_Object_Group.gameObject.transform.position = new Vector3(lock_Object_Group.gameObject.transform.position.x, 48f, lock_Object_Group.gameObject.transform.position.z);
				iTween.MoveTo(lock_Object_Group.gameObject, iTween.Hash("y", 50f, "time", 0.5f, "delay", 0.25f));
				iTween.RotateTo(lock_Object_Group, iTween.Hash("islocal", true, "x", 90, "time", 1, "delay", 2.5f));
				// The state drops to eStandBy so this step runs only once; the guide state arrives
				// two seconds later through Invoke.
				Invoke("Set_eGuide", 2f);
				gameSTATE = e201w4_match_sub02_GameSTATE.eStandBy;
				break;
			}
			case (int)e201w4_match_sub02_GameSTATE.eTouchListner:
			{
				// Both run every frame in this state: Drag_Listener moves the input point, and
				// Drag_O reacts to the trigger count.
				Drag_Listener();
				Drag_O();
				break;
			}
			case (int)e201w4_match_sub02_GameSTATE.eGuide:
			{
				// Shows the guide hand for the current lock; drag input starts one second later.
				move_Guide_Hand[using_Lock_Object - 1].SetActive(true);
				Invoke("Set_eTouchListner", 1f);
				break;
			}
			case (int)e201w4_match_sub02_GameSTATE.eStandLockAndAnimation:
			{
				// Runs once: removes the drag effect after half a second and tilts the group back
				// to x 0. When that tween ends, iTween calls Complete_StandLock on this object.
				Invoke("Destroy_Drag_Effect", 0.5f);

				iTween.RotateTo(lock_Object_Group, iTween.Hash("islocal", true, "x", 0, "time", 1, "delay", 1, "oncomplete", "Complete_StandLock", "oncompletetarget", this.gameObject));
				gameSTATE = e201w4_match_sub02_GameSTATE.eImsi_StandBy;
				break;
			}
			case (int)e201w4_match_sub02_GameSTATE.eImsi_StandBy:
			{
				// Still handles a release here without counting it as a failure, because
				// Drag_Listener skips Bad_Reaction in this state; after 0.2s the state goes idle.
				Drag_Listener();
				Invoke("Set_eStandBy", 0.2f);
				break;
			}
			case (int)e201w4_match_sub02_GameSTATE.eEnd:
			{
				Invoke("End", 2f);
				gameSTATE = e201w4_match_sub02_GameSTATE.eStandBy;
				break;
			}
		}
	}
	public virtual void Set_eSetup()
	{
		gameSTATE = e201w4_match_sub02_GameSTATE.eSetup;
	}
	public virtual void Set_eStandBy()
	{
		gameSTATE = e201w4_match_sub02_GameSTATE.eStandBy;
	}
	public virtual void Set_eGuide()
	{
		gameSTATE = e201w4_match_sub02_GameSTATE.eGuide;
	}
	public virtual void Set_eTouchListner()
	{
		gameSTATE = e201w4_match_sub02_GameSTATE.eTouchListner;
	}
	/// <summary>
	/// Called by iTween after the group tilts back. Shows this lock's open animation, lowers the
	/// group to y 48 and enters eEnd, which schedules End.
	/// </summary>
	public virtual void Complete_StandLock()
	{
		lock_Open_Animation_Dialog[using_Lock_Object - 1].SetActive(true);
		iTween.MoveTo(lock_Object_Group.gameObject, iTween.Hash("y", 48f, "time", 0.5f, "delay", 0.25f, "oncomplete", "Close_Lock", "oncompletetarget", this.gameObject));
		gameSTATE = e201w4_match_sub02_GameSTATE.eEnd;
	}
	public virtual void Close_Lock()
	{
		Debug.Log("======Close_Lock()=======");
	}
	/// <summary>
	/// A press starts a drag and spawns the effect. A release ends it, clears the trigger count and
	/// puts the input point back at local (0, 0, 5). While dragging, the point and the effect
	/// follow the cursor.
	/// </summary>
	public virtual void Drag_Listener()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			onMouseDrag = true;
			Create_Drag_Effect();
		}
		if (UnityEngine.Input.GetMouseButtonUp(0) && onMouseDrag)
		{
			onMouseDrag = false;
			Destroy_Drag_Effect();
			mouseInputPoint.gameObject.GetComponent<e201w4_match_Drag_Input_Object>().ReSet_complete_Trigger_Counter();
			int tmpVal = 0;
			mouseInputPoint.gameObject.transform.localPosition = new Vector3(tmpVal, mouseInputPoint.gameObject.transform.localPosition.y, mouseInputPoint.gameObject.transform.localPosition.z);
			tmpVal = 0;
			mouseInputPoint.gameObject.transform.localPosition = new Vector3(mouseInputPoint.gameObject.transform.localPosition.x, tmpVal, mouseInputPoint.gameObject.transform.localPosition.z);
			tmpVal = 5;
			mouseInputPoint.gameObject.transform.localPosition = new Vector3(mouseInputPoint.gameObject.transform.localPosition.x, mouseInputPoint.gameObject.transform.localPosition.y, tmpVal);
			// Outside eImsi_StandBy, a release before twelve counts is a failed attempt.
			if (gameSTATE != e201w4_match_sub02_GameSTATE.eImsi_StandBy)
			{
				Bad_Reaction();
			}
		}
		if (onMouseDrag)
		{
			// Takes x and y from the ray's origin, the point on the camera's near plane under the
			// cursor, and fixes world z at 5.
			ray = targetCamera.ScreenPointToRay(UnityEngine.Input.mousePosition);
			float tmpX = ray.origin.x;
			mouseInputPoint.gameObject.transform.position = new Vector3(tmpX, mouseInputPoint.gameObject.transform.position.y, mouseInputPoint.gameObject.transform.position.z);
			float tmpY = ray.origin.y;
			mouseInputPoint.gameObject.transform.position = new Vector3(mouseInputPoint.gameObject.transform.position.x, tmpY, mouseInputPoint.gameObject.transform.position.z);
			int tmpZ = 5;
			mouseInputPoint.gameObject.transform.position = new Vector3(mouseInputPoint.gameObject.transform.position.x, mouseInputPoint.gameObject.transform.position.y, tmpZ);
			if (tmp_Drag_Effect)
			{
				float tmpValX = ray.origin.x;
				tmp_Drag_Effect.gameObject.transform.position = new Vector3(tmpValX, tmp_Drag_Effect.gameObject.transform.position.y, tmp_Drag_Effect.gameObject.transform.position.z);
				float tmpValY = ray.origin.y;
				tmp_Drag_Effect.gameObject.transform.position = new Vector3(tmp_Drag_Effect.gameObject.transform.position.x, tmpValY, tmp_Drag_Effect.gameObject.transform.position.z);
				int tmpValZ = 5;
				tmp_Drag_Effect.gameObject.transform.position = new Vector3(tmp_Drag_Effect.gameObject.transform.position.x, tmp_Drag_Effect.gameObject.transform.position.y, tmpValZ);

			}
		}
	}
	public virtual void Create_Drag_Effect()
	{
		// drag_Effect is a hidden template, turned off during setup; each press makes and shows a
		// copy.
		tmp_Drag_Effect = (GameObject)Instantiate(drag_Effect.gameObject, drag_Effect.gameObject.transform.position, drag_Effect.gameObject.transform.rotation);
		tmp_Drag_Effect.SetActive(true);
	}
	public virtual void Destroy_Drag_Effect()
	{
		if (tmp_Drag_Effect) Destroy(tmp_Drag_Effect);
	}
	/// <summary>
	/// Reads the trigger count each frame. Counts 3, 6 and 9 turn the key to local y -90, -180 and
	/// -270 with a success dialog, once each because of the step flags. Count 12 turns it to 0,
	/// hides the fail dialogs and leaves this state, so it fires once. Counts in between do
	/// nothing.
	/// </summary>
	public virtual void Drag_O()
	{
		if (mouseInputPoint.gameObject.GetComponent<e201w4_match_Drag_Input_Object>().Get_complete_Trigger_Counter() == 3)
		{
			if (!rotation_Step_01)
			{
				iTween.RotateTo(rotation_Key.gameObject, iTween.Hash("y", -90, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0f, "time", 0.5f));
				success_Dialog[UnityEngine.Random.Range(0, success_Dialog.Length)].SetActive(true);
				rotation_Step_01 = true;
			}
		}
		else if (mouseInputPoint.gameObject.GetComponent<e201w4_match_Drag_Input_Object>().Get_complete_Trigger_Counter() == 6)
		{
			if (!rotation_Step_02)
			{
				iTween.RotateTo(rotation_Key.gameObject, iTween.Hash("y", -180, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0f, "time", 0.5f));
				success_Dialog[UnityEngine.Random.Range(0, success_Dialog.Length)].SetActive(true);
				rotation_Step_02 = true;
			}
		}
		else if (mouseInputPoint.gameObject.GetComponent<e201w4_match_Drag_Input_Object>().Get_complete_Trigger_Counter() == 9)
		{
			if (!rotation_Step_03)
			{
				iTween.RotateTo(rotation_Key.gameObject, iTween.Hash("y", -270, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0f, "time", 0.5f));
				success_Dialog[UnityEngine.Random.Range(0, success_Dialog.Length)].SetActive(true);
				rotation_Step_03 = true;
			}
		}
		else if (mouseInputPoint.gameObject.GetComponent<e201w4_match_Drag_Input_Object>().Get_complete_Trigger_Counter() == 12)
		{
			iTween.RotateTo(rotation_Key.gameObject, iTween.Hash("y", 0, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0f, "time", 0.5f));
			success_Dialog[UnityEngine.Random.Range(0, success_Dialog.Length)].SetActive(true);
			foreach (GameObject item in Fail_Dialog)
			{
				item.SetActive(false);
			}
			gameSTATE = e201w4_match_sub02_GameSTATE.eStandLockAndAnimation;
		}
	}
	public virtual void Setup_Alphabet()
	{
		string tmpString = Game_Manager.gameObject.GetComponent<e201w4_match_Game_Manager>().Get_choice_Alphabet();
		Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("===== choiceAlphabet : ", tmpString));
		// Letters a to d show alphabet entries 0 to 3; any other value shows none.
		if (tmpString == "a")
		{
			alphabet[0].SetActive(true);
		}
		else if (tmpString == "b")
		{
			alphabet[1].SetActive(true);
		}
		else if (tmpString == "c")
		{
			alphabet[2].SetActive(true);
		}
		else if (tmpString == "d")
		{
			alphabet[3].SetActive(true);
		}
	}
	/// <summary>
	/// Unwinds the key to y 0. If the third step was reached, three tweens starting at 0, 0.17 and
	/// 0.34s pass through -180 and -90; otherwise a single half-second tween goes straight to 0.
	/// </summary>
	public virtual void ReSet_Rotation_Key()
	{
		if (rotation_Step_03)
		{
			iTween.RotateTo(rotation_Key.gameObject, iTween.Hash("y", -180, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0f, "time", 0.17f));
			iTween.RotateTo(rotation_Key.gameObject, iTween.Hash("y", -90, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0.17f, "time", 0.34f));
			iTween.RotateTo(rotation_Key.gameObject, iTween.Hash("y", 0, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0.34f, "time", 0.51f));
		}
		else
		{
			iTween.RotateTo(rotation_Key.gameObject, iTween.Hash("y", 0, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0f, "time", 0.5f));
		}
	}
	public virtual void Bad_Reaction()
	{
		Fail_Dialog[UnityEngine.Random.Range(0, Fail_Dialog.Length)].SetActive(true);
		// Must run before the flags are cleared, because it reads rotation_Step_03 to choose how
		// to unwind.
		ReSet_Rotation_Key();
		rotation_Step_01 = false;
		rotation_Step_02 = false;
		rotation_Step_03 = false;
	}
	/// <summary>
	/// Hides every letter and shows the closing action.
	/// </summary>
	public virtual void End()
	{
		foreach (GameObject item in alphabet)
		{
			item.gameObject.SetActive(false);
		}
		end_Action.SetActive(true);
		Debug.Log("===== end_Action.SetActive( true ) =====");
	}
	public virtual void Main()
	{
	}
}

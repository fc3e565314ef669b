/*
 * Runs the first step of a key-matching game as a per-frame state machine that stays idle until
 * Set_eSetup is called. Setup puts the keys on random slots, and the start step shows the guide
 * and arms a repeating ten-second hint. While touch is on, the player drags a key with the mouse.
 * Dropping the key whose letter matches the letter from e201w4_match_Game_Manager far enough to
 * the right is a success, and control passes to the drag game two seconds later; other drops send
 * the key back. Touch stays off until Enable_Touch is called, and setup turns it off again.
 */
#pragma warning disable 108, 114, 219, 618
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class e201w4_match_SubGame01_Manager : MonoBehaviour
{
	/// <summary>
	/// Starts idle, so Update does nothing until Set_eSetup moves the state to eSetup.
	/// </summary>
	private e201w4_match_sub_GameSTATE gameSTATE = e201w4_match_sub_GameSTATE.eStandBy;

	private RaycastHit hit;

	private GameObject hitGameObject;

	/// <summary>
	/// Stored as object and cast back to Ray at each raycast.
	/// </summary>
	private object ray;

	/// <summary>
	/// The key being dragged, or null when no drag is in progress; a new grab is only allowed while
	/// it is null.
	/// </summary>
	private GameObject nowSelectObject;

	private bool onMouseDrag;

	/// <summary>
	/// Screen-space position of the grabbed key; only its z (depth) is used, to keep the key at the
	/// same distance from the camera during the drag.
	/// </summary>
	private Vector3 targetScreenPos;

	/// <summary>
	/// Offset from the cursor's world point to the key's centre at grab time, added back each frame
	/// so the key's centre does not snap to the cursor.
	/// </summary>
	private Vector3 targetOffset;

	private bool onTouch;

	public GameObject[] key_Positions;

	/// <summary>
	/// Pool of free slots that Shuffle_Key rebuilds and then empties.
	/// </summary>
	private UnityScript.Lang.Array random_key_Positions = new UnityScript.Lang.Array();

	public GameObject[] key;

	public Camera targetCamera;

	public GameObject[] Fail_Dialog;

	public GameObject[] success_Alphabet_Dialog;

	public GameObject[] Wait_Dialog;

	public Camera dragGame_Camera;

	public GameObject dragGame_Controller;

	public GameObject Game_Manager;

	public GameObject success_Effect;

	public GameObject guide_Hand;

	public GameObject[] guide_Hand_Obect;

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
			case (int)e201w4_match_sub_GameSTATE.eStandBy:
			{
				break;
			}
			case (int)e201w4_match_sub_GameSTATE.eSetup:
			{
				Disable_Touch();
				// Shuffle_Key refills random_key_Positions from scratch, so each setup starts
				// from the full set of slots.
				Shuffle_Key();
				gameSTATE = e201w4_match_sub_GameSTATE.eStart;
				break;
			}
			case (int)e201w4_match_sub_GameSTATE.eStart:
			{
				// Once it fires, the hint reschedules itself every ten seconds; a press cancels it
				// and a release re-arms it.
				Invoke("Play_Wait_Dialog", 10f);
				targetCamera.gameObject.SetActive(true);
				guide_Hand.SetActive(true);
				for (int i = 0; i < guide_Hand_Obect.Length; i++)
				{
					// Puts every guide-hand object at x = -0.9 and keeps its y and z.
					guide_Hand_Obect[i].gameObject.transform.position = new Vector3(-0.9f, guide_Hand_Obect[i].gameObject.transform.position.y, guide_Hand_Obect[i].gameObject.transform.position.z);
				}
				gameSTATE = e201w4_match_sub_GameSTATE.eTouchListner;
				break;
			}
			case (int)e201w4_match_sub_GameSTATE.eTouchListner:
			{
				// Drag input is read only while onTouch is true.
				if (Get_Touch())
				{
					Drag_Listener();
				}
				break;
			}
			case (int)e201w4_match_sub_GameSTATE.eEnd:
			{
				break;
			}
		}
	}
	public virtual void Set_eSetup()
	{
		gameSTATE = e201w4_match_sub_GameSTATE.eSetup;
	}
	public virtual void Set_eTouchListner()
	{
		gameSTATE = e201w4_match_sub_GameSTATE.eTouchListner;
	}
	/// <summary>
	/// Called each frame in eTouchListner. A press grabs a key, a release judges the drop, and a
	/// held key follows the cursor; only one key is held at a time.
	/// </summary>
	public virtual void Drag_Listener()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0) && nowSelectObject == null)
		{
			ray = targetCamera.ScreenPointToRay(UnityEngine.Input.mousePosition);
			onMouseDrag = true;

			// Any press while nothing is held stops the hint, even if the ray misses.
			CancelInvoke("Play_Wait_Dialog");
			if (Physics.Raycast((Ray)ray, out hit, 50f))
			{
				if (hit.transform.gameObject.name == "treasure_key_a" || hit.transform.gameObject.name == "treasure_key_b" || hit.transform.gameObject.name == "treasure_key_c" || hit.transform.gameObject.name == "treasure_key_d")
				{
					// While the game is paused (timeScale 0) a grab is ignored.
					if (Time.timeScale == 0f)
					{
						return;
					}
					nowSelectObject = hit.transform.gameObject;

					targetScreenPos = targetCamera.WorldToScreenPoint(nowSelectObject.gameObject.transform.position);
					// Example: if the cursor hits 0.3 units left of the key's centre, the offset
					// is +0.3 on x, and it is kept for the whole drag.
					targetOffset = nowSelectObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, targetScreenPos.z));
				}
			}
		}
		else if (UnityEngine.Input.GetMouseButtonUp(0) && nowSelectObject)
		{
			onMouseDrag = false;
			Invoke("Play_Wait_Dialog", 10f);



			// Success needs both a local x of at least 6.5 and the key's letter equal to the
			// chosen letter; for example, the matching key dropped at x 7 succeeds, but at x 6 it
			// takes the else branch.
			if (nowSelectObject.gameObject.transform.localPosition.x >= 6.5f && Game_Manager.gameObject.GetComponent<e201w4_match_Game_Manager>().Get_choice_Alphabet() == nowSelectObject.gameObject.GetComponent<e201w4_match_Key>().Get_Alphabet())
			{
				string tmpString = Game_Manager.gameObject.GetComponent<e201w4_match_Game_Manager>().Get_choice_Alphabet();
				// Letters a to d show success dialogs 0 to 3; any other letter shows none.
				if (tmpString == "a")
				{
					success_Alphabet_Dialog[0].SetActive(true);
				}
				else if (tmpString == "b")
				{
					success_Alphabet_Dialog[1].SetActive(true);
				}
				else if (tmpString == "c")
				{
					success_Alphabet_Dialog[2].SetActive(true);
				}
				else if (tmpString == "d")
				{
					success_Alphabet_Dialog[3].SetActive(true);
				}
				GameObject tmpObj = (GameObject)Instantiate(success_Effect.gameObject, success_Effect.gameObject.transform.position, success_Effect.gameObject.transform.rotation);
				tmpObj.SetActive(true);
				// The effect copy removes itself after one second; the template remains.
				Destroy(tmpObj, 1f);
				// Moves the matched key to local x 100 instead of sending it back.
				nowSelectObject.gameObject.transform.localPosition = new Vector3(100, nowSelectObject.gameObject.transform.localPosition.y, nowSelectObject.gameObject.transform.localPosition.z);
				Invoke("Goto_Drag_Game", 2f);
			}
			else
			{
				// The fail dialog shows only when the key's own component reports that it is far
				// from its base; a short drag just returns silently.
				if (nowSelectObject.gameObject.GetComponent<e201w4_match_Key>().BasePosition_IsDistant())
				{
					Fail_Dialog[UnityEngine.Random.Range(0, Fail_Dialog.Length)].SetActive(true);
				}
				nowSelectObject.SendMessage("gotoBackPosition");
			}
			nowSelectObject = null;
		}
		if (nowSelectObject && onMouseDrag)
		{
			Vector3 screenPos = new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, targetScreenPos.z);
			Vector3 worldPos = targetCamera.ScreenToWorldPoint(screenPos) + targetOffset;
			nowSelectObject.gameObject.transform.position = worldPos;
			float tmpZ = worldPos.z;
			nowSelectObject.gameObject.transform.position = new Vector3(nowSelectObject.gameObject.transform.position.x, nowSelectObject.gameObject.transform.position.y, tmpZ);
		}
	}
	/// <summary>
	/// On a press while touch is on, casts a ray up to 100 units. A hit on any of the four keys
	/// turns touch off and returns to eStandBy; other hits are ignored.
	/// </summary>
	public virtual void TouchListener()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0) && Get_Touch())
		{
			ray = targetCamera.ScreenPointToRay(UnityEngine.Input.mousePosition);
			if (Physics.Raycast((Ray)ray, out hit, 100f))
			{
				if (Time.timeScale == 0f)
				{
					return;
				}
				hitGameObject = hit.transform.gameObject;
				switch (hitGameObject.name)
				{
					case "treasure_key_a":
					{
						Disable_Touch();
						gameSTATE = e201w4_match_sub_GameSTATE.eStandBy;
						break;
					}
					case "treasure_key_b":
					{
						Disable_Touch();
						gameSTATE = e201w4_match_sub_GameSTATE.eStandBy;
						break;
					}
					case "treasure_key_c":
					{
						Disable_Touch();
						gameSTATE = e201w4_match_sub_GameSTATE.eStandBy;
						break;
					}
					case "treasure_key_d":
					{
						Disable_Touch();
						gameSTATE = e201w4_match_sub_GameSTATE.eStandBy;
						break;
					}
				}
			}
		}
	}
	public virtual void Enable_Touch()
	{
		onTouch = true;
	}
	public virtual void Disable_Touch()
	{
		onTouch = false;
	}
	public virtual bool Get_Touch()
	{
		return onTouch;
	}

	/// <summary>
	/// Puts each key on a different random slot: the pool is filled with every slot, and each
	/// chosen slot is removed so it can't be picked twice. With four slots and four keys, the picks
	/// come from 4, 3, 2 and then 1 remaining. Needs at least as many slots as keys.
	/// </summary>
	public virtual void Shuffle_Key()
	{
		int i = 0;
		random_key_Positions.Clear();
		for (i = 0; i < key_Positions.Length; i++)
		{
			random_key_Positions.Push(key_Positions[i].gameObject);
		}
		for (i = 0; i < key.Length; i++)
		{
			int tmpIndex = UnityEngine.Random.Range(0, random_key_Positions.length);
			object slot = random_key_Positions[tmpIndex];
			// The pool holds untyped elements, so an element that is not already a GameObject is
			// converted to one.
			if (!(slot is GameObject)) slot = RuntimeServices.Coerce(slot, typeof(GameObject));
			GameObject tmpObj = (GameObject)slot;
			key[i].gameObject.transform.position = tmpObj.gameObject.transform.position;
			random_key_Positions.RemoveAt(tmpIndex);
			// Each key receives Set_eSetup after it has been placed.
			key[i].gameObject.SendMessage("Set_eSetup");
		}
	}
	/// <summary>
	/// Re-arms itself before it shows a random wait dialog and makes every key pulse, so it repeats
	/// every ten seconds until cancelled.
	/// </summary>
	public virtual void Play_Wait_Dialog()
	{
		Invoke("Play_Wait_Dialog", 10f);
		Wait_Dialog[UnityEngine.Random.Range(0, Wait_Dialog.Length)].SetActive(true);
		for (int i = 0; i < key.Length; i++)
		{
			key[i].gameObject.SendMessage("SizeUpAndDown");
		}
	}
	/// <summary>
	/// Stops the hint loop so it doesn't keep firing during the drag game, shows the drag camera,
	/// starts the drag controller's setup, and then hides this step's camera.
	/// </summary>
	public virtual void Goto_Drag_Game()
	{
		CancelInvoke("Play_Wait_Dialog");
		dragGame_Camera.gameObject.SetActive(true);
		dragGame_Controller.SendMessage("Set_eSetup");
		targetCamera.gameObject.SetActive(false);
	}
	public virtual void Main()
	{
	}
}

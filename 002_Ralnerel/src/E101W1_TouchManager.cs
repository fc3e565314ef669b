/*
 * Handles taps on check items, reporting each to successActionItem and sliding the boots under it
 * with iTween. When the boots arrive, or when another item is tapped first, the tapped item gets
 * gravity and falls. TimerStart and TimerStop gate both tapping and the wait countdown. Reaching
 * successTotalCount ends the game, and AutoPlay can later send each collected item to its basket
 * in tap order.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tap-to-collect game: each check item counts once toward successTotalCount, and a wait action
/// fires whenever no tap lands within waitDelayTime while the timer runs.
/// </summary>
public class E101W1_TouchManager : MonoBehaviour
{
	public	Camera	cam;
	public	int		successTotalCount = 3;

	public	GameObject[]	checkItem;
	public	GameObject		boots;
	public	GameObject		successActionItem;
	public	GameObject		waitActionItem;
	public	float			waitDelayTime;
	public	GameObject		endActionItem;
	public	GameObject		countActionItem;
	public	GameObject[]	touchWaitEffect;
	public	GameObject		successEffect;

	public	Transform[]		basketPos;

	private	GameObject	hitObj;
	private	int			successCount;
	private	float		limitTime;

	private bool	bGameEnd;
	private	bool	bTouchEnable = true;
	private	bool	bTimerStart;
	private	bool	bBootsMoving;

	/// <summary>
	/// One flag per check item and wait effect, by index, where 0 means not yet tapped. Its fixed
	/// size of 6 caps how many checkItem and touchWaitEffect entries can be used.
	/// </summary>
	private int[]	selectedIndex = new int[6];

	/// <summary>
	/// Tapped items in tap order; AutoPlay and AppleGravityOff both walk this list.
	/// </summary>
	private	List<GameObject>		apples;

	void Start()
	{
		apples = new List<GameObject>();
	}

	void Update ()
	{
		if (bGameEnd == true)
			return;

		if (bTouchEnable == false)
			return;

		if (Input.GetMouseButtonDown (0))
		{
			if (isCheckItemClick() == true)
			{
				// SetIndex gets the count before the increment, so the first tap reports 0.
				successActionItem.SendMessage("SetIndex", successCount, SendMessageOptions.DontRequireReceiver);
				successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

				successCount++;
				if (successCount >= successTotalCount)
				{
					// Resetting to 0 lets AutoPlay, which reuses successCount, start from the
					// first collected item.
					successCount = 0;

					// game clear
					bGameEnd = true;

					endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}

				MoveBoots();
			}
		}

		// limitTime is refilled only on expiry or by TimerStart. Each expiry fires waitActionItem
		// once and starts a new period.
		if (bTimerStart == true)
		{
			limitTime = limitTime - Time.deltaTime;
			if (limitTime < 0)
			{
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				TimerReset();
			}
		}
	}

	void AutoPlay()
	{
		// Stops once every collected item has been sent; basketPos needs an entry for each
		// collected index.
		if (successCount >= apples.Count)
			return;

		countActionItem.SendMessage("SetTarget", basketPos[successCount].gameObject, SendMessageOptions.DontRequireReceiver);
		// RequireReceiver makes Unity log an error if countActionItem has no SetObject handler.
		countActionItem.SendMessage("SetObject", apples[successCount], SendMessageOptions.RequireReceiver);
		countActionItem.SendMessage("SetIndex", successCount, SendMessageOptions.DontRequireReceiver);
		countActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

		successCount++;
	}

	void MoveBoots()
	{
		bBootsMoving = true;
		// Shifts only x, by the gap to the tapped item: boots at x 1 and an item at x 4 give a
		// move of 3. iTween then calls OnCompleteMove on this object.
		iTween.MoveBy(boots, iTween.Hash("x", hitObj.transform.position.x - boots.transform.position.x, "oncomplete", "OnCompleteMove", "oncompletetarget", gameObject) );
	}

	void AppleGravityOff()
	{
		// Makes every collected item kinematic with gravity off, freezing it in place.
		for (int i =0; i < apples.Count; i++)
		{
			apples[i].rigidbody.isKinematic = true;
			apples[i].rigidbody.useGravity = false;
		}
	}

	void OnCompleteMove()
	{
		// The item starts falling when the move completes, or sooner if another item is tapped
		// first; hitObj must still be the last tapped item here.
		bBootsMoving = false;
		hitObj.rigidbody.useGravity = true;
		hitObj.rigidbody.isKinematic = false;
	}

	bool isCheckItemClick()
	{
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 100))
		{
			for (int i = 0; i < checkItem.Length; i++)
			{
				if (checkItem[i] == hit.transform.gameObject && selectedIndex[i] == 0)
				{
					selectedIndex[i] = 1;

					// An item still waiting for the boots falls now, before hitObj moves on.
					if (bBootsMoving)
						OnCompleteMove();

					(Instantiate(successEffect, hit.transform.position, Quaternion.identity) as GameObject).SetActive(true);

					hitObj = hit.transform.gameObject;
					hitObj.tag = string.Empty;

					apples.Add(hitObj);
					return true;
				}
			}
		}

		return false;
	}

	void TimerStart()
	{
		TimerReset();

		bTimerStart = true;

		TouchActive();
	}

	void TimerStop()
	{
		bTimerStart = false;
	
		TouchDeactive();
	}

	void TimerReset()
	{
		limitTime = waitDelayTime;
	}

	void TouchActive()
	{
		bTouchEnable = true;
		SetTouchEffect(true);
	}

	void TouchDeactive()
	{
		bTouchEnable = false;
		SetTouchEffect(false);
	}

	void SetTouchEffect(bool bActivate)
	{
		// Shows wait effects only for items still untapped, or hides all of them.
		for (int i = 0; i < touchWaitEffect.Length; i++)
		{
			if (bActivate)
			{
				if (selectedIndex[i] == 0)
				{
					touchWaitEffect[i].SetActive(true);
				}
				else
				{
					touchWaitEffect[i].SetActive(false);
				}
			}
			else
			{
				touchWaitEffect[i].SetActive(false);
			}
		}
	}
}

/*
 * Runs a tap game with four animals. Each tapped animal shows its dialog, loses its touch effect
 * and jumps to a landing spot, and taps are ignored until the jump ends. CompleteCount counts down
 * from 4. When a jump finishes with it at zero, the ending dialog shows once and the game goes
 * idle.
 */
#pragma warning disable 108, 114, 219, 618
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class e202w1_GameManager : MonoBehaviour
{
	private e202w1GameSTATE gameSTATE = e202w1GameSTATE.eSetup;

	private RaycastHit hit;

	private GameObject hitGameObject;

	private object ray;

	public Camera targetCamera;

	/// <summary>
	/// Number of animals left; also the landingPosition index for the next jump.
	/// </summary>
	public int CompleteCount = 4;

	public GameObject jumpPosition;

	public GameObject[] landingPosition;

	public GameObject[] touchEffect;

	public GameObject cow_Dialog;

	public GameObject duck_Dialog;

	public GameObject pig_Dialog;

	public GameObject sheep_Dialog;

	public GameObject ending_Dialog;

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
			case (int)e202w1GameSTATE.eNothing:
			{
				break;
			}
			case (int)e202w1GameSTATE.eSetup:
			{
				gameSTATE = e202w1GameSTATE.eTouchListner;
				break;
			}
			case (int)e202w1GameSTATE.eTouchListner:
			{
				TouchListener();
				break;
			}
			case (int)e202w1GameSTATE.eInputTouched:
			{
				break;
			}
			case (int)e202w1GameSTATE.eEnd:
			{
				ending_Dialog.SetActive(true);
				gameSTATE = e202w1GameSTATE.eNothing;
				break;
			}
		}
	}
	public virtual void TouchListener()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			ray = targetCamera.ScreenPointToRay(UnityEngine.Input.mousePosition);
			if (Physics.Raycast((Ray)ray, out hit, 100f))
			{
				// While the game is paused (timeScale 0), taps are ignored.
				if (Time.timeScale == 0f)
				{
					return;
				}
				hitGameObject = hit.transform.gameObject;
				switch (hitGameObject.name)
				{
					case "puzzle_cow_3d_001_e202w1":
					{
						// Because the count drops before Jump, with a start of 4 the first animal
						// lands at index 3 and the fourth at index 0.
						CompleteCount--;
						// Input stops until Finish_Jump. The cow, duck, pig and sheep use touch
						// effects 0 to 3.
						gameSTATE = e202w1GameSTATE.eNothing;
						cow_Dialog.SetActive(true);
						touchEffect[0].SetActive(false);
						Jump(hitGameObject);
						break;
					}
					case "puzzle_duck_3d_001_e202w1":
					{
						CompleteCount--;
						gameSTATE = e202w1GameSTATE.eNothing;
						duck_Dialog.SetActive(true);
						touchEffect[1].SetActive(false);
						Jump(hitGameObject);
						break;
					}
					case "puzzle_pig_3d_001_e202w1":
					{
						CompleteCount--;
						gameSTATE = e202w1GameSTATE.eNothing;
						pig_Dialog.SetActive(true);
						touchEffect[2].SetActive(false);
						Jump(hitGameObject);
						break;
					}
					case "puzzle_sheep_3d_001_e202w1":
					{
						CompleteCount--;
						gameSTATE = e202w1GameSTATE.eNothing;
						sheep_Dialog.SetActive(true);
						touchEffect[3].SetActive(false);
						Jump(hitGameObject);
						break;
					}
				}
			}
		}
	}



	/// <summary>
	/// Moves the animal to jumpPosition in 0.5s. After that, a scale to 0.6 of its current size and
	/// the move to its landing spot run together for 0.5s, and the end of the move calls
	/// Finish_Jump.
	/// </summary>
	public virtual void Jump(GameObject targetObj)
	{
		iTween.MoveTo(targetObj.gameObject, iTween.Hash("position", jumpPosition.gameObject.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
		iTween.ScaleTo(targetObj.gameObject, iTween.Hash("x", targetObj.gameObject.transform.localScale.x * 0.6f, "y", targetObj.gameObject.transform.localScale.y * 0.6f, "z", targetObj.gameObject.transform.localScale.z * 0.6f, "time", 0.5f, "delay", 0.5f, "easetype", "linear"));
		iTween.MoveTo(targetObj.gameObject, iTween.Hash("position", landingPosition[CompleteCount].gameObject.transform.position, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "Finish_Jump", "oncompletetarget", this.gameObject));
	}
	public virtual void Finish_Jump()
	{
		// A count of zero or below ends the game; otherwise taps are read again.
		if (CompleteCount <= 0)
		{
			gameSTATE = e202w1GameSTATE.eEnd;
		}
		else
		{
			gameSTATE = e202w1GameSTATE.eTouchListner;
		}
	}
	public virtual void Main()
	{
	}
}

/*
 * Runs a three-lane dodge game: the player shifts a carpet between lanes 0, 1 and 2 with left and
 * right buttons while pairs of dragon feet stomp two lanes. CreateDragonFoot spawns a wave and
 * reschedules itself every footCreateTime seconds. Each DragonFoot_227C3 calls EndFootAction on
 * landing, and Carpet_227C3 calls WrongAnswer when a foot touches the carpet. isSuccess links
 * these within a wave. Touch input is switched off at the start of each carpet move and back on by
 * the move's completion.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GameController_227C3 : MonoBehaviour
{
	public GameObject pritevioCarpet;
	public GameObject CameraWrap;
	public Camera targetCamera;
	public GameObject[] dragonFoot;
	public Transform[] pritevioPosition;
	public float footCreateTime = 2f;
	public float timeSpeed = 0.5f;
	public GameObject[] dialogFail;
	public GameObject[] dialogSuccess;
	public GameObject effectFail;
	public int completeCount = 20;
	public GameObject endScene;
	private RaycastHit hit;
	private GameObject hitGameObject;
	private object ray;
	private int createFootCount;
	private bool enableTouchInput;
	/// <summary>
	/// Lane the carpet is heading to, 0 to 2, starting in the middle lane.
	/// </summary>
	private int nowPosition = 1;
	/// <summary>
	/// Last lane passed to MovePosition, used only to choose the tilt direction.
	/// </summary>
	private int oldPosition = 1;
	/// <summary>
	/// Lane left free in the current wave; WrongAnswer moves the carpet there.
	/// </summary>
	private int blankSpace;
	private UnityScript.Lang.Array footCreateType = new UnityScript.Lang.Array(new object[]{2, 1, 0});
	private bool isSuccess;
	public GameController_227C3()
	{
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		if (enableTouchInput)
		{
			TouchListener();
		}
	}
	public virtual void  TouchListener()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			// Casts up to 100 units and reacts only to objects named LeftButton or RightButton.
			if (Physics.Raycast((Ray) ray, out hit, 100f))
			{
				hitGameObject = hit.transform.gameObject;
				string hitName = hitGameObject.name;
				if (hitName == "LeftButton")
				{
					// Moves stop at the edge lanes, but the button still flashes.
					if (enableTouchInput == true && nowPosition > 0)
					{
						nowPosition--;
						MovePosition(nowPosition);
					}
					hitGameObject.GetComponent<UiButton_227C3>().OpaqueButton();
				}
				else if (hitName == "RightButton")
				{
					if (enableTouchInput == true && nowPosition < 2)
					{
						nowPosition++;
						MovePosition(nowPosition);
					}
					hitGameObject.GetComponent<UiButton_227C3>().OpaqueButton();
				}
			}
		}
	}
	public virtual void  MovePosition(int targetPos)
	{
		float tilt = 0;
		DisableTouchInput();
		// Moving to a lower index tilts by +0.15 and to a higher one by -0.15. The tilt levels out
		// over the second half of timeSpeed while the carpet slides for the full timeSpeed. With
		// the default 0.5 that is a 0.25 s tilt, 0.25 s to level and a 0.5 s slide.
		if (oldPosition > targetPos)
		{
			tilt = 0.15f;
		}
		else if (oldPosition < targetPos)
		{
			tilt = -0.15f;
		}
		else
		{
			tilt = 0;
		}
		oldPosition = targetPos;
		iTween.RotateBy(pritevioCarpet.gameObject, iTween.Hash("z", tilt, "easeType", iTween.EaseType.linear, "delay", 0f, "time", timeSpeed * 0.5f));
		iTween.RotateTo(pritevioCarpet.gameObject, iTween.Hash("z", 0, "easeType", iTween.EaseType.linear, "delay", timeSpeed * 0.5f, "time", timeSpeed * 0.5f));
		// The slide's completion re-enables touch input through CompleteMove.
		iTween.MoveTo(pritevioCarpet.gameObject, iTween.Hash("position", pritevioPosition[targetPos].position, "easeType", "easeOutQuad", "time", timeSpeed, "oncomplete", "CompleteMove", "oncompletetarget", transform.gameObject));
	}
	public virtual void  CompleteMove()
	{
		EnableTouchInput();
	}
	public virtual void  CreateDragonFoot()
	{
		int lane;
		int firstLane;
		int secondLane;
		GameObject firstFoot;
		GameObject secondFoot;
		int currentLane;
		// Pre-increment: with completeCount 20, calls 1 to 20 spawn waves and the 21st calls End
		// instead of rescheduling.
		if ((createFootCount += 1) > completeCount)
		{
			End();
		}
		else
		{
			lane = 0;
			firstLane = -1;
			secondLane = -1;
			firstFoot = null;
			secondFoot = null;
			isSuccess = true;
			currentLane = nowPosition;
			// The free lane is the player's lane or a neighbour, so it is at most one move away.
			// Int Random.Range excludes its upper bound, so lane 0 gives 0 or 1, lane 1 gives 0 to
			// 2, and lane 2 gives 1 or 2.
			if (currentLane == 0)
			{
				blankSpace = Random.Range(0, 2);
			}
			else if (currentLane == 1)
			{
				blankSpace = Random.Range(0, 3);
			}
			else if (currentLane == 2)
			{
				blankSpace = Random.Range(1, 3);
			}
			lane = 0;
			// Fills firstLane and secondLane with the two lanes other than blankSpace, in ascending
			// order; both are always set.
			for (; lane < 3; lane++)
			{
				if (lane != blankSpace)
				{
					if (firstLane < 0)
					{
						firstLane = lane;
					}
					else
					{
						secondLane = lane;
					}
				}
			}
			// Example: player in lane 2 with blankSpace 1 gives feet in lanes 0 and 2. Each foot
			// is a clone of that lane's template at the template's position, started by message.
			firstFoot = (GameObject) Instantiate(dragonFoot[firstLane], new Vector3(dragonFoot[firstLane].transform.position.x, dragonFoot[firstLane].transform.position.y, dragonFoot[firstLane].transform.position.z), Quaternion.Euler(new Vector3(0, 0, 0)));
			firstFoot.SetActive(true);
			firstFoot.gameObject.SendMessage("StartAction");
			secondFoot = (GameObject) Instantiate(dragonFoot[secondLane], new Vector3(dragonFoot[secondLane].transform.position.x, dragonFoot[secondLane].transform.position.y, dragonFoot[secondLane].transform.position.z), Quaternion.Euler(new Vector3(0, 0, 0)));
			secondFoot.SetActive(true);
			secondFoot.gameObject.SendMessage("StartAction");
			Invoke("CreateDragonFoot", footCreateTime);
		}
	}
	public virtual void  WrongAnswer()
	{
		// Marks the wave as failed, so EndFootAction shows no success dialog, and pushes the
		// carpet into the free lane. Input returns after 0.5 s, the same as the default move time.
		isSuccess = false;
		DisableTouchInput();
		dialogFail[Random.Range(0, dialogFail.Length)].SetActive(true);
		WrongEffectOn();
		Invoke("WrongEffectOff", 1);
		nowPosition = blankSpace;
		MovePosition(blankSpace);
		Invoke("EnableTouchInput", 0.5f);
	}
	public virtual void  WrongEffectOn()
	{
		// Cancelling the pending off-call keeps the effect on for a full second after the latest
		// failure.
		if (IsInvoking("WrongEffectOff") == true)
		{
			CancelInvoke("WrongEffectOff");
		}
		effectFail.SetActive(true);
	}
	public virtual void  WrongEffectOff()
	{
		effectFail.SetActive(false);
	}
	public virtual void  EndFootAction()
	{
		// Both feet of a wave call this; clearing isSuccess after the first dialog limits it to
		// one success dialog per wave.
		if (isSuccess == true)
		{
			dialogSuccess[Random.Range(0, dialogSuccess.Length)].SetActive(true);
			isSuccess = false;
		}
	}
	public virtual void  StopCreateDragonFoot()
	{
		if (IsInvoking("CreateDragonFoot") == true)
		{
			CancelInvoke("CreateDragonFoot");
		}
	}
	public virtual void  EnableTouchInput()
	{
		enableTouchInput = true;
	}
	public virtual void  DisableTouchInput()
	{
		enableTouchInput = false;
	}
	public virtual void  ReSetCameraTrasform()
	{
		iTween.RotateTo(CameraWrap.gameObject, iTween.Hash("x", - 6, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 1f));
		iTween.MoveBy(CameraWrap.gameObject, iTween.Hash("y", - 1.3f, "easeType", iTween.EaseType.linear, "time", 1f));
	}
	public virtual void  End()
	{
		StopCreateDragonFoot();
		DisableTouchInput();
		MovePosition(1);
		ReSetCameraTrasform();
		endScene.SetActive(true);
	}
	public virtual void Main()
	{
	}
}

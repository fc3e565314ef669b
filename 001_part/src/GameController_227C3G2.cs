/*
 * Handles taps for a rock-breaking round. While touch input is enabled, a click is raycast from
 * targetCamera. A hit on failZoon counts as a miss. A hit on a rock goes to its
 * BananaRock_227C3G2, and a short-lived hand appears near the tap. Each broken rock calls
 * BreakSuccess, and after completeCount breaks the round disables input and shows completeScene.
 * Input is ignored until EnableTouchInput is called.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GameController_227C3G2 : MonoBehaviour
{
	public GameObject completeScene;
	public WaitingMessage waitMessage;
	public GameObject soundFail;
	public Camera targetCamera;
	public Camera UICamera;
	public GameObject pritevioHand;
	private int completeCount;
	private bool enableTouchInput;
	private RaycastHit hit;
	private GameObject hitGameObj;
	private Ray ray;
	public GameController_227C3G2()
	{
		// Rocks that must break before the round completes; four, the same as the number of rock
		// names checked in Update.
		completeCount = 4;
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		if (GetTouchInput())
		{
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100f))
			{
				hitGameObj = hit.transform.gameObject;
				string hitName = hitGameObj.name;
				if (hitName == "failZoon")
				{
					waitMessage.WaitingRestart();
					soundFail.SetActive(true);
				}
				else if (hitName == "magic_banana_rock01" || hitName == "magic_banana_rock02" || hitName == "magic_banana_rock03" || hitName == "magic_banana_rock04")
				{
					CreateHand(Input.mousePosition);
					hitGameObj.GetComponent<BananaRock_227C3G2>().SetMouseDown();
				}
			}
		}
	}
	public virtual void  CreateHand(Vector3 target)
	{
		// The hand is pushed 60 to 99 pixels toward the horizontal centre and -60 to 59 pixels
		// vertically. Example: a tap at x 900 on a 1280-wide screen places it between x 801 and
		// 840.
		if (target.x > Screen.width * 0.5f)
		{
			target.x = target.x - Random.Range(60, 100);
		}
		else
		{
			target.x = target.x + Random.Range(60, 100);
		}
		target.y = target.y + Random.Range(-60, 60);
		Vector3 handPos = UICamera.ScreenToWorldPoint(target);
		GameObject hand = (GameObject) Instantiate(pritevioHand, new Vector3(handPos.x, handPos.y, 1), Quaternion.Euler(new Vector3(0, 0, 0)));
		hand.SetActive(true);
		Destroy(hand, 0.4f);
	}
	public virtual void  BreakSuccess()
	{
		completeCount--;
		if (completeCount <= 0)
		{
			DisableTouchInput();
			completeScene.SetActive(true);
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
	public virtual bool  GetTouchInput()
	{
		return enableTouchInput;
	}
	public virtual void Main()
	{
	}
}

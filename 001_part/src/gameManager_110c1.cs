/*
 * Runs a tap-the-pairs round. While bStart is set, each click raycasts from cam. Touching either
 * member of a pair in col disables both colliders, hides that pair's touchGuide entry, marks the
 * partner with a checkEff copy, plays touchSE and spawns effects at the hit object. After
 * touchGuide.Length pairs, SuccessAction receives ActionStart; a click on any other collider sends
 * it to FailAction. TimeCheck counts down from waitTime while clicks are enabled. When the
 * countdown runs out it shows waitDialog and sends ActionStart to every guide, and each hit
 * restarts the countdown.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class gameManager_110c1 : MonoBehaviour
{
	private Ray ray;
	
	private RaycastHit hit;
	
	public Camera cam;
	
	/// <summary>
	/// The first touchGuide.Length entries come first, then their partners in the same order.
	/// Indexing therefore needs at least twice touchGuide.Length entries.
	/// </summary>
	public GameObject[] col;
	
	public GameObject StartAction;
	
	public GameObject SuccessAction;
	
	public GameObject FailAction;
	
	public bool bStart;
	
	public bool bTime;
	
	/// <summary>
	/// Seconds left before the idle hint. It is reset to waitTime in Start, on each counted hit and
	/// on expiry.
	/// </summary>
	private float limitTime;
	
	public float waitTime;
	
	public GameObject waitDialog;
	
	public GameObject touchEff;
	
	public GameObject checkEff;
	
	public GameObject[] touchGuide;
	
	private Vector3 pos;
	
	private Vector3 pos2;
	
	private Vector3 pos3;
	
	public GameObject parentObject;
	
	public AudioSource touchSE;
	
	public AudioSource gamebgm;
	
	private GameObject clone;
	
	private GameObject clone2;
	
	private GameObject clone3;
	
	private int cnt;
	
	public virtual void  Start()
	{
		StartAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		pos = touchEff.transform.position;
		pos2 = checkEff.transform.position;
		pos3 = checkEff.transform.position;
		limitTime = waitTime;
	}
	
	public virtual void  Update()
	{
		if (bStart)
		{
			// A new ClickCheck coroutine starts every frame while bStart is set, but it only acts
			// on the frame the button goes down.
			StartCoroutine(ClickCheck());
		}
		if (bTime)
		{
			TimeCheck();
		}
	}
	
	public virtual IEnumerator ClickCheck()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 100))
			{
				for (int j = 0; j < touchGuide.Length; j++)
				{
					if ((hit.transform.gameObject == col[j]))
					{
						hit.transform.gameObject.collider.enabled = false;
						// Example: with 3 guides, hitting col[1] also disables col[4] and hides
						// touchGuide[1].
						col[j + touchGuide.Length].collider.enabled = false;
						touchGuide[j].SetActive(false);
						clone3 = ((GameObject)(Instantiate(checkEff, pos3, Quaternion.Euler(new Vector3(90, 180, 0)))));
						clone3.transform.position = col[j + touchGuide.Length].transform.position;
						// The effect is moved 2 units along negative z from the partner's
						// position.
						clone3.transform.position = new Vector3(clone3.transform.position.x, clone3.transform.position.y, ((clone3.transform.position.z - 2)));
						clone3.gameObject.transform.parent = parentObject.gameObject.transform;
						if ((clone3 != null))
						{
							clone3.SetActive(true);
						}
					}
				}
				for (int k = touchGuide.Length; k < col.Length; k++)
				{
					if ((hit.transform.gameObject == col[k]))
					{
						hit.transform.gameObject.collider.enabled = false;
						col[k - touchGuide.Length].collider.enabled = false;
						touchGuide[k - touchGuide.Length].SetActive(false);
						clone3 = ((GameObject)(Instantiate(checkEff, pos3, Quaternion.Euler(new Vector3(90, 180, 0)))));
						clone3.transform.position = col[k - touchGuide.Length].transform.position;
						clone3.transform.position = new Vector3(clone3.transform.position.x, clone3.transform.position.y, ((clone3.transform.position.z - 2)));
						clone3.gameObject.transform.parent = parentObject.gameObject.transform;
						if ((clone3 != null))
						{
							clone3.SetActive(true);
						}
					}
				}
				// This loop runs after the pair loops. It still matches the hit object even though
				// its collider was just disabled.
				for (int i = 0; i < col.Length; i++)
				{
					if ((hit.transform.gameObject == col[i]))
					{
						cnt++;
						limitTime = waitTime;
						touchSE.Play();
						clone = ((GameObject)(Instantiate(touchEff, pos, Quaternion.identity)));
						clone.transform.position = hit.transform.position;
						clone.transform.position = new Vector3(clone.transform.position.x, clone.transform.position.y, ((clone.transform.position.z - 2)));
						if ((clone != null))
						{
							clone.SetActive(true);
						}
						clone2 = ((GameObject)(Instantiate(checkEff, pos2, Quaternion.Euler(new Vector3(90, 180, 0)))));
						clone2.transform.position = hit.transform.position;
						clone2.transform.position = new Vector3(clone2.transform.position.x, clone2.transform.position.y, ((clone2.transform.position.z - 2)));
						clone2.gameObject.transform.parent = parentObject.gameObject.transform;
						if ((clone2 != null))
						{
							clone2.SetActive(true);
						}
						// Disabled colliders no longer take raycasts, so each pair counts once;
						// with 3 guides, success follows the third distinct pair. bStart is
						// cleared before the half-second wait, so no further click checks start
						// meanwhile.
						if ((cnt == touchGuide.Length))
						{
							bStart = false;
							yield return new WaitForSeconds(0.5f);
							SuccessAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						}
						yield break;
					}
				}
				// This is sent on every click that hits a collider that is not a target.
				FailAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public virtual void  ClickEnable()
	{
		bStart = true;
		gamebgm.Play();
	}
	
	public virtual void  EnableTimeCheck()
	{
		bTime = true;
	}
	
	public virtual void  TimeCheck()
	{
		limitTime -= Time.deltaTime;
		// Expiry only fires while clicks are enabled. Otherwise limitTime keeps falling below zero
		// until the next hit resets it.
		if ((limitTime < 0) && (bStart == true))
		{
			limitTime = waitTime;
			waitDialog.SetActive(true);
			for (int i = 0; i < touchGuide.Length; i++)
			{
				touchGuide[i].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public virtual void  Main()
	{
	}
	
}

/*
 * Runs a drag-to-target round with clouds spawned along paths. While bMoveCloud is set, a random
 * cloud prefab appears every cloudTime seconds at a random spawn point and follows the matching
 * path. While bStart is set, clicking an object tagged "UFO" pauses its tween and lets the player
 * drag it. Dropping it while this object's trigger reports contact counts as a success: the object
 * is hidden, a random success dialog shows and mainCloud's scale is punched. Any other drop sends
 * it back and resumes its tween.
 */
using UnityEngine;

public class DragCloudManager_136C2: MonoBehaviour
{
	public Camera cam;
	
	public bool bStart = false;
	public bool bTime = false;
	public bool bMoveCloud = false;

	public GameObject mainCloud;
	public GameObject[] cloudObj;
	public Transform[] cloudPos;
	public GameObject[] cloudpath;
	public GameObject handEff;
	public GameObject lineEff;
	public GameObject[] successDialog;
	public GameObject waitDialog;
	public GameObject completeDialog;

	public AudioSource clickSE;
	public AudioSource failSE;
	public AudioSource triggerSE;
	public AudioSource getSE;

	public float waitTime = 5f;
	public float cloudTime = 1f;
	public float pathMoveSpeed = 7f;
	public float punchScale = 1.1f;
	
	public int gameSet = 5;
	
	Ray ray;
	RaycastHit hit;

	bool bDragState  = false;
	bool bSuccess = false;
	/// <summary>
	/// Gates new grabs. It is cleared on a grab and set again after a failed drop, or by ReStart
	/// once the success animation ends.
	/// </summary>
	bool bclick = true;
	
	Vector3 curPos;
	Vector3 targetScreenPos;
	Vector3 targetOffset;

	Vector3 hitOriginPos;
	Vector3 cloudOriginScale;
	Vector3 hitOriginScale;
	
	float limitTime;
	float limitTime2;
	
	int rCloud;
	int rPos;
	int turnCnt;

	GameObject hitObj;
	GameObject clone;

	// Use this for initialization
	void Start ()
	{
		// Both countdowns start full, so the first hint and the first cloud spawn each wait one
		// full interval.
		limitTime = waitTime;
		limitTime2 = cloudTime;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(bStart)
		{
			ClickCheck ();
		}

		if(bTime)
		{
			TimeCheck ();
		}

		if(bMoveCloud)
		{
			SetCloud ();
		}
	}
	
	void SetCloud()
	{
		// With cloudTime 1, the countdown drops below zero after about one second, so one cloud
		// spawns roughly once a second.
		limitTime2 -= Time.deltaTime;
		
		if(bMoveCloud && limitTime2 < 0)
		{
			limitTime2 = cloudTime;

			rCloud = Random.Range (0, cloudObj.Length);
			// The same rPos picks both the spawn point and cloudpath[rPos], so cloudpath needs an
			// entry for every cloudPos index.
			rPos = Random.Range (0, cloudPos.Length);

			clone = Instantiate (cloudObj[rCloud], cloudPos[rPos].position, Quaternion.Euler(270f, 0f, 0f)) as GameObject;

			if(clone != null)
			{
				clone.SetActive (true);
			}

			// The path's waypoints are the path object's children in hierarchy order.
			Transform[] path = new Transform[cloudpath[rPos].transform.childCount];

			for(int i=0;i<path.Length;i++)
			{
				path[i] = cloudpath[rPos].transform.GetChild (i);
			}

			iTween.MoveTo(clone, iTween.Hash("path", path, "speed", pathMoveSpeed, "easeType", iTween.EaseType.easeInOutExpo));
		}
	}

	void ClickCheck()
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);

		// Because bclick is false during a drag and during the success animation, a second object
		// cannot be grabbed then.
		if(Input.GetMouseButtonDown(0) && bclick)
		{
			if(Physics.Raycast(ray, out hit, 100))
			{
				if(hit.transform.gameObject.tag == "UFO")
				{
					bclick = false;
					bTime = false;
					
					clickSE.Play ();
					
					limitTime = waitTime;
					handEff.SetActive (false);
					lineEff.SetActive (true);

					hitObj = hit.transform.gameObject;
					
					hitOriginPos = hitObj.transform.position;
					
					targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
					// The offset keeps the grabbed point under the cursor. Using the object's own
					// screen depth keeps the drag in that depth plane.
					targetOffset = hitOriginPos - cam.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
					
					hitOriginScale = hitObj.transform.localScale;

					// The path tween is paused so it does not fight the drag; a failed drop
					// resumes it.
					iTween.Pause (hitObj);

					bDragState = true;
				}
				else
				{
					// Clicking any non-UFO collider asks it to run ActionStart, if it has one.
					hit.transform.gameObject.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
				}				
			}
		}

		if(Input.GetMouseButtonUp(0) && bDragState)
		{
			// Drop handling runs whether or not the release lands on a collider.
			{
				bDragState = false;

				lineEff.SetActive (false);
				
				if(bSuccess)
				{
					SuccessAction ();
				}
				else
				{
					failSE.Play ();
					
					// A failed drop snaps back to the position recorded at pickup.
					hitObj.transform.position = hitOriginPos;

					iTween.Resume (hitObj);
					
					bclick = true;
					bTime = true;
				}
			}
		}

		if(hitObj != null)
		{
			DragMove ();
		}
	}
	
	void DragMove()
	{
		if(bDragState)
		{
			Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			curPos = cam.ScreenToWorldPoint (mousePos) + targetOffset;
			hitObj.transform.position = curPos;
		}
	}

	void SuccessAction()
	{
		getSE.Play ();
		
		bSuccess = false;
		
		handEff.SetActive (false);
		hitObj.SetActive (false);

		successDialog[Random.Range (0, successDialog.Length)].SetActive (true);

		// OnTriggerEnter enlarged mainCloud by 10%, so its scale is restored before the punch.
		// ScaleAdd then adds punchScale on each axis; for example, 1 becomes 2.1 with punchScale
		// 1.1. ReStart runs when the punch finishes.
		mainCloud.transform.localScale = cloudOriginScale;

		iTween.ScaleAdd (mainCloud, iTween.Hash("amount", new Vector3(punchScale, punchScale, punchScale), "time", 0.5f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "ReStart", "oncompletetarget", this.gameObject));
	}

	void ReStart()
	{
		turnCnt ++;

		// The round ends on the fifth completed success. Spawning and input then stop, and
		// mainCloud's collider is turned off.
		if(turnCnt == 5)
		{
			mainCloud.collider.enabled = false;
			ClickDisable ();
			MoveCloudDisable ();

			completeDialog.SetActive (true);
		}
		else
		{
			bclick = true;
		}
	}

	void OnTriggerEnter()
	{
		triggerSE.Play ();
		
		bSuccess = true;

		// The scale is saved before the 10% enlargement so that OnTriggerExit and SuccessAction
		// can restore it.
		cloudOriginScale = mainCloud.transform.localScale;
		mainCloud.transform.localScale = cloudOriginScale * 1.1f;
	}

	void OnTriggerExit()
	{
		triggerSE.Stop ();
		
		bSuccess = false;

		mainCloud.transform.localScale = cloudOriginScale;
	}

	void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		
		// limitTime is reset on every grab, so the hint only repeats every waitTime seconds while
		// no object is held.
		if(bTime && limitTime < 0)
		{
			limitTime = waitTime;

			handEff.SetActive (true);

			waitDialog.SetActive (true);
		}
	}

	void MoveCloudEnable()
	{
		bMoveCloud = true;
	}
	
	void MoveCloudDisable()
	{
		bMoveCloud = false;
	}

	void ClickEnable()
	{
		bStart = true;
		bclick = true;
		
		bTime = true;
	}
	
	void ClickDisable()
	{
		bStart = false;
		bclick = false;
		
		bTime = false;
	}
}

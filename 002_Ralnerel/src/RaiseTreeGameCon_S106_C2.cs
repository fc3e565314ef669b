/*
 * Runs a photon-catching game with a one-tap tutorial phase. A photon follows one of three random
 * paths while spinning, and is destroyed at the path's end. In the tutorial, it stops after 3 s
 * and a hint effect marks it. The first tap ends the tutorial and starts a loop that spawns a
 * photon every 2–3 s. Each tapped photon flies to photonDestinationPos, doubles in size and
 * triggers MakeSunShine on arrival. After photonTouchNum taps, spawning stops and the remaining
 * clones are destroyed. Taps on the rain or wind cloud disable touch and start that cloud's
 * success action.
 */
using UnityEngine;
using System.Collections;

public class RaiseTreeGameCon_S106_C2 : MonoBehaviour {

	public Transform[] photonPath01;
	public Transform[] photonPath02;
	public Transform[] photonPath03;
	public Transform photonDestinationPos;

	Transform[] tempPath;

	public GameObject photon;
	public GameObject photonTouchEff;
	public GameObject tutorialTouchInduceEff;
	public Transform photonClonesParent;
	public int photonTouchNum;

	int photonTouchCnt;

	public GameObject windCloud;
	public GameObject rainCloud;

	public GameObject photonStartActionItem;
	public GameObject photonSuccessActionItem;
	public GameObject rainSuccessActionItem;
	public GameObject windSuccessActionItem;
	public GameObject reactionItem;
	public GameObject[] endActionItems;

	public Camera cam;
	public AudioSource photonTouchSound;

	int loopCnt;

	bool isTouchEnable;
	bool isTutorial = true;

	GameObject tempPhotonTouchEff;

	GameObject hitObj;
	GameObject touchedPhoton;
	bool isSuccessStarted;
	// Use this for initialization
	void Start () 
	{
		photonTouchCnt = 0;
		photonStartActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast(ray, out hit, 100))
			{
				hitObj = hit.transform.gameObject;

				// Photons are recognised by the name Instantiate gives clones of the photon
				// prefab, not by reference.
				if(hitObj.name == "photon(Clone)")
				{
					if(isTutorial)
					{
						tutorialTouchInduceEff.SetActive(false);

						photonTouchSound.Play();
						// Stopping the tweens ends the path move and the looping spin, so the
						// fly-to-destination tween takes over.
						iTween.Stop(hitObj);
						touchedPhoton = hitObj;
						tempPhotonTouchEff = Instantiate(photonTouchEff, photonTouchEff.transform.position, photonTouchEff.transform.rotation) as GameObject;
						// Detaching the photon from photonClonesParent keeps it alive when the
						// clones are destroyed at the tap limit.
						hitObj.transform.parent = null;
						hitObj.collider.enabled = false;
						iTween.MoveTo(hitObj, iTween.Hash("position", photonDestinationPos, "oncompletetarget", gameObject, "oncomplete", "MakeSunShine"));
						iTween.ScaleBy(hitObj, iTween.Hash("amount", Vector3.one * 2));

						reactionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						TutorialOver();
						CreatePhoton();
					}
					else
					{
						// The count rises before the check, so taps past photonTouchNum still add
						// to it but do nothing else.
						photonTouchCnt++;

						if(photonTouchCnt <= photonTouchNum)
						{
							photonTouchSound.Play();
							iTween.Stop(hitObj);
							touchedPhoton = hitObj;
							tempPhotonTouchEff = Instantiate(photonTouchEff, photonTouchEff.transform.position, photonTouchEff.transform.rotation) as GameObject;
							hitObj.transform.parent = null;
							hitObj.collider.enabled = false;
							iTween.MoveTo(hitObj, iTween.Hash("position", photonDestinationPos, "oncompletetarget", gameObject, "oncomplete", "MakeSunShine"));
							iTween.ScaleBy(hitObj, iTween.Hash("amount", Vector3.one * 2));

							reactionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

							if(photonTouchCnt == photonTouchNum)
							{
								SetIsTouchDisable();

								// Destroy takes effect at the end of the frame, so childCount and
								// GetChild stay stable through this loop.
								for(int i=0; i<photonClonesParent.childCount; i++)
								{
									Destroy(photonClonesParent.GetChild(i).gameObject);
								}

								// StopCoroutine by name stops every CreatePhotonCoroutine started
								// by name, including the one waiting to schedule the next photon.
								StopCoroutine("CreatePhotonCoroutine");
							}
						}
					}
				}
				else if(hitObj == rainCloud)
				{
					SetIsTouchDisable();
					reactionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
					rainSuccessActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}
				else if(hitObj == windCloud)
				{
					SetIsTouchDisable();
					reactionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
					windSuccessActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	void CreatePhoton()
	{
		StartCoroutine("CreatePhotonCoroutine");
	}

	IEnumerator CreatePhotonCoroutine()
	{
		// The int overload of Random.Range excludes its maximum, so rand is 0, 1 or 2 and always
		// picks a path.
		int rand = Random.Range(0, 3);

		switch(rand)
		{
			case 0:
				tempPath = photonPath01;
				break;
			case 1:
				tempPath = photonPath02;
				break;
			case 2:
				tempPath = photonPath03;
				break;
		}

		GameObject tempPhoton = Instantiate(photon, tempPath[0].position, photon.transform.rotation) as GameObject;
		tempPhoton.transform.parent = photonClonesParent;
		iTween.MoveTo(tempPhoton, iTween.Hash("path", tempPath, "speed", Random.Range(0.4f, 0.6f), "easetype", "linear", "oncompletetarget", gameObject, "oncomplete", "DestroyObj", "oncompleteparams", tempPhoton));
		iTween.RotateBy(tempPhoton, iTween.Hash("z", 1f, "speed", 180f, "easetype", "linear", "looptype", "loop"));

		// The tutorial photon can't be tapped until it has travelled for 3 s and stopped. The hint
		// is then shown at its position, shifted by (0.3, -0.3).
		if(isTutorial)
		{
			tempPhoton.collider.enabled = false;
			yield return new WaitForSeconds(3.0f);
			iTween.Stop(tempPhoton);
			tempPhoton.collider.enabled = true;
			tutorialTouchInduceEff.transform.position = tempPhoton.transform.position;
			tutorialTouchInduceEff.transform.Translate(new Vector3(0.3f, -0.3f, 0f));
			tutorialTouchInduceEff.SetActive(true);
		}
		else
		{
			// Outside the tutorial, each coroutine schedules the next one, so photons keep coming
			// until the name-based stop.
			yield return new WaitForSeconds(Random.Range(2.0f, 3.0f));
			CreatePhoton();
		}
	}

	void DestroyObj(GameObject obj)
	{
		// A photon tapped mid-path has its path tween stopped. The check skips objects that Unity
		// already reports as destroyed.
		if(obj != null)
		{
			Destroy(obj);
		}
	}

	void SetIsTouchEnable()
	{
		isTouchEnable = true;
	}

	void SetIsTouchDisable()
	{
		isTouchEnable = false;
	}

	/// <summary>
	/// The first call starts endActionItems[0], the second starts endActionItems[1], and later
	/// calls do nothing.
	/// </summary>
	void CheckLoopCnt()
	{
		loopCnt++;

		switch(loopCnt)
		{
			case 1:
				endActionItems[0].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				break;
			case 2:
				endActionItems[1].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				break;
			default:
				break;
		}
	}

	void TutorialOver()
	{
		isTutorial = false;
	}

	/// <summary>
	/// Uses touchedPhoton and tempPhotonTouchEff, which hold the most recently tapped photon and
	/// its effect. The effect is shown, and the photon is parented under it.
	/// </summary>
	void MakeSunShine()
	{
		tempPhotonTouchEff.SetActive(true);
		touchedPhoton.transform.parent = tempPhotonTouchEff.transform;
		// isSuccessStarted makes the success action start only once, even if several photons
		// arrive after the limit is reached.
		if(photonTouchCnt == photonTouchNum && !isSuccessStarted)
		{
			isSuccessStarted = true;
			photonSuccessActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}
}

/*
 * Shuffles the hearts array, then grows each heart to scaleToSize one by one, two seconds apart. A
 * tap on a heart spawns an active copy of effTouch at the hit point. It also turns that heart's
 * collider off, shrinks the heart to a tenth of its size and grows it back. When each grow
 * finishes, iTween calls SetObjColliderEnable on this object, passing the heart.
 */
using UnityEngine;
using System.Collections;

public class HeartGimmickCon_S106_C2 : MonoBehaviour {

	public GameObject[] hearts;
	public GameObject effTouch;

	public float scaleToSize;

	public Camera cam;

	IEnumerator Start()
	{
		// Makes hearts.Length random pair swaps, and a pair may be the same slot twice; this only
		// changes the order in which the hearts appear.
		for(int i=0; i<hearts.Length; i++)
		{
			int rand01 = Random.Range(0, hearts.Length);
			int rand02 = Random.Range(0, hearts.Length);

			GameObject tempGameObj = hearts[rand01];
			hearts[rand01] = hearts[rand02];
			hearts[rand02] = tempGameObj;
		}

		for(int i=0; i<hearts.Length; i++)
		{
			iTween.ScaleTo(hearts[i], iTween.Hash("scale", Vector3.one * scaleToSize, "speed", 0.6f, "oncompletetarget", gameObject, "oncomplete", "SetObjColliderEnable", "oncompleteparams", hearts[i], "easetype", "linear"));

			yield return new WaitForSeconds(2.0f);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast(ray, out hit, 100))
			{
				GameObject hitObj = hit.transform.gameObject;

				for(int i=0; i<hearts.Length; i++)
				{
					if(hitObj == hearts[i])
					{
						GameObject tempGameObj = Instantiate(effTouch, hit.point, Quaternion.identity) as GameObject;
						tempGameObj.SetActive(true);

						// The collider stays off during the regrow so the heart can't be tapped
						// again until SetObjColliderEnable runs on completion.
						hitObj.collider.enabled = false;
						hitObj.transform.localScale *= 0.1f;
						iTween.ScaleTo(hitObj, iTween.Hash("scale", Vector3.one * scaleToSize, "speed", 0.6f, "oncompletetarget", gameObject, "oncomplete", "SetObjColliderEnable", "oncompleteparams", hearts[i], "easetype", "linear"));
						break;
					}
				}
			}
		}
	}

	void SetObjColliderEnable(GameObject obj)
	{
		obj.collider.enabled = true;
	}
}

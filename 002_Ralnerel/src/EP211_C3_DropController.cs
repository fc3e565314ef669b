/*
 * Drops objects from fixed positions. StartDrop drops DropObjects[0] from the middle position and
 * sets isStart. While isStart is set, Update drops a random object from a random position after
 * each random interval. Each drop is tweened down to this object's y over fMoveTime and tracked in
 * DropList. Drops entering this trigger, or caught and deactivated elsewhere, are removed by
 * DestroyDropObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class EP211_C3_DropController : MonoBehaviour {
	public GameObject[] DropPositions;
	public GameObject[] DropObjects;
	public List<GameObject> DropList = new List<GameObject>();
	public string strCheckObjName = "CollisionBox";

	public bool isStart;
	public float fMinRegenTime = 1f;
	public float fMaxRegenTime = 1.5f;
	public float fCurrentRegenTime;
	public float fCountRegenTime;
	public float fMoveTime = 3f;
	public string strMoveEaseType = "linear";

	public int nLastRandomNum;

	// Use this for initialization
	void Start () {
	
	}


	public void StartDrop()
	{
		isStart = true;

		// Middle index: 5 positions give 2, and 4 positions also give 2.
		int nRnd = DropPositions.Length/2;
		
		GameObject NewObj = Instantiate(DropObjects[0], DropPositions[nRnd].transform.position, DropObjects[0].transform.rotation) as GameObject;
		NewObj.SetActive(true);
		DropList.Add(NewObj);
		NewObj.SendMessage("DropAction", SendMessageOptions.DontRequireReceiver);
		
		// Only y is tweened, so each drop falls straight down to this object's height.
		iTween.MoveTo(NewObj, iTween.Hash("y", this.transform.position.y, "time", fMoveTime , "easetype", strMoveEaseType));
	}

	public void StopDrop()
	{
		isStart = false;
	}
	
	// Update is called once per frame
	void Update () {
		if( isStart)
		{
			fCountRegenTime += Time.deltaTime;
			
			// fCurrentRegenTime starts at 0, so the first random drop comes on the first frame
			// after StartDrop; later gaps lie between fMinRegenTime and fMaxRegenTime.
			if(fCountRegenTime >= fCurrentRegenTime)
			{
				fCountRegenTime = 0;
				fCurrentRegenTime = Random.Range(fMinRegenTime, fMaxRegenTime);
				CreateDropObject();
			}
		}
	}

	public void CreateDropObject()
	{
		int nRnd = 0;

		int i = 0;

		// Up to 100 draws avoid reusing the last position. With one position the loop runs out and
		// repeats it, and because nLastRandomNum starts at 0, the first random drop skips position
		// 0 when there are others.
		while(i < 100)
		{
			i++;
			nRnd = Random.Range(0, DropPositions.Length);

			if(nRnd != nLastRandomNum)
			{
				break;
			}
		}

		nLastRandomNum = nRnd;

		int nRndObject = Random.Range(0, DropObjects.Length);
		
		GameObject NewObj = Instantiate(DropObjects[nRndObject], DropPositions[nRnd].transform.position, DropObjects[nRndObject].transform.rotation) as GameObject;
		NewObj.SetActive(true);
		DropList.Add(NewObj);
		NewObj.SendMessage("DropAction", SendMessageOptions.DontRequireReceiver);

		iTween.MoveTo(NewObj, iTween.Hash("y", this.transform.position.y, "time", fMoveTime , "easetype", strMoveEaseType));
	}

	/// <summary>
	/// Removes only the first inactive drop. The break is needed because changing the list inside
	/// the foreach would make the next iteration throw.
	/// </summary>
	public void DestroyDropObject()
	{
		foreach(GameObject child in DropList)
		{
			if(!(child.activeSelf))
			{
				iTween.Stop(child);
				DropList.Remove(child);
				child.SendMessage("ClearObj", SendMessageOptions.DontRequireReceiver);
				break;
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag.Contains( strCheckObjName ))
		{
			if(DropList.Contains(other.gameObject))
			{
				// The drop is deactivated first, because DestroyDropObject only picks inactive
				// entries.
				other.gameObject.SetActive(false);
				DestroyDropObject();
			}
		}
	}
}

/*
 * Spawns flower and grass prefabs at startPoint on a random timer that reschedules itself, and
 * sets each one moving by message. CreateFlower picks a random flower and raises it by a random
 * offset between minY and maxY. It passes that offset to CreateGrass, which chooses big, normal or
 * small grass, then calls SetCreateTimer so the next spawn follows 1.5 to 3 seconds later.
 * StartCreateFlower starts the chain and StopCreateFlower cancels a pending spawn. Spawned objects
 * are tagged "UFO" so DestroyFlowerAll can find them and send "moveOff".
 */
using UnityEngine;

[System.Serializable]
public class CreateFlower_222C1 : MonoBehaviour {

	public Transform startPoint;
	public Transform endPoint;
	public GameObject[] flower;
	
	public GameObject bigGrass;
	public GameObject[] normalGrass;
	public GameObject smallGrass;
	
	private float minTime=1.5f;
	private float maxTime=3f;
	
	/// <summary>
	/// Left at its default of 0, so the flower offset runs from 0 up to maxY (0.9).
	/// </summary>
	private float minY;
	private float maxY=0.9f;
	
	private float _MOVESPEED=7;

	public void CreateFlower ()
	{
		GameObject sFlower = (GameObject)Instantiate (flower [Random.Range (0, flower.Length)], new Vector3 (startPoint.position.x, startPoint.position.y, startPoint.position.z), Quaternion.Euler (new Vector3 (270, 0, 0)));
		float changeY=Random.Range(minY,maxY);
		Vector3 flowerPosition = sFlower.transform.position;
		flowerPosition.y = sFlower.transform.position.y+changeY;
		sFlower.transform.position = flowerPosition;
		sFlower.tag = "UFO";
		CreateGrass(changeY);
		sFlower.gameObject.SendMessage ("moveOn");
		// Rescheduling here keeps spawning going until StopCreateFlower cancels the pending call.
		SetCreateTimer ();
	}

	public void CreateGrass (float yPoint)
	{
		GameObject sGrass=null;
		// With minY 0 and maxY 0.9, an offset of 0.6 or more gives big grass, above 0.3 and below
		// 0.6 gives normal grass, and 0.3 or less gives small grass; for example, 0.45 picks
		// normal grass.
		if(yPoint>=maxY-0.3f)
			sGrass=(GameObject)Instantiate(bigGrass, new Vector3(startPoint.position.x,startPoint.position.y+0.8f,startPoint.position.z-0.02f),Quaternion.Euler(new Vector3(270,180,0)));
		else if(yPoint>minY+0.3f && yPoint<maxY-0.3f)
		{
			// The int overload of Random.Range excludes its upper bound, so Point is always a
			// valid index, held as a whole-number float.
			float Point = Random.Range(0,normalGrass.Length);
			sGrass=(GameObject)Instantiate(normalGrass[(int)Point], new Vector3(startPoint.position.x,startPoint.position.y+0.8f,startPoint.position.z-0.02f),Quaternion.Euler(new Vector3(270,180,0)));
			
			// Only the first normal grass prefab is adjusted, by writing the quaternion's raw x
			// component rather than an Euler angle.
			if(Point==0)
			{
				Quaternion myRotation=sGrass.transform.rotation;
				myRotation.x=0;
				sGrass.transform.rotation=myRotation;
			}
		}
		else
			sGrass=(GameObject)Instantiate(smallGrass, new Vector3(startPoint.position.x,startPoint.position.y+0.8f,startPoint.position.z-0.02f),Quaternion.Euler(new Vector3(270,180,0)));
		sGrass.tag="UFO";
		sGrass.gameObject.SendMessage("moveOn");
	}

	public void StartCreateFlower ()
	{
		SetCreateTimer ();
	}

	public void StopCreateFlower ()
	{
		if (IsInvoking ("CreateFlower")) {
			CancelInvoke("CreateFlower");		
		}
	}

	public void SetCreateTimer ()
	{
		float rTimer = Random.Range (minTime, maxTime);
		Invoke ("CreateFlower",rTimer);
	}

	public void DestroyFlowerAll ()
	{
		GameObject[] ufoArray = GameObject.FindGameObjectsWithTag("UFO");
		foreach(GameObject item in ufoArray)
		{
			item.gameObject.SendMessage("moveOff");
		}
	}
}

/*
 * Builds an endless cave road from the segments in ScrollCaveObj, which scroll along vMoveVector
 * while running. When the trigger touches an object named with "end", its parent becomes
 * ColliderObj and CreateRoad recycles that slot. The slot gets a new segment placed at the other
 * segment's EndPos, alternating straight pieces with random caves, or the guide cave after a
 * clear. Touching an object named with "cave" slows scrolling and rotates that segment, and
 * RotateComplete restores full speed.
 */
using UnityEngine;

public class EP240_C3_CaveManager : MonoBehaviour {

	public GameObject CaveGuideObj;
	public GameObject CaveStraightObj;
	public GameObject[] CaveRandomObjs;
	public int nCurrentCaveIndex = 0;
	
	public GameObject[] ScrollCaveObj;
	public GameObject ColliderObj;
	
	bool isStart = false;
	bool isClear = false;
	
	public float fSpeed = 3f;
	public float fRotatespeed = 1f;
	public float fClearespeed = 5f;
	float speed = 5f;
	
	public int nNextCaveIndex = 1;
	
	public Vector3 vMoveVector = Vector3.back;
	
	// Use this for initialization
	void Start () {
		// speed is the live value; fSpeed and fRotatespeed are the two settings it switches
		// between.
		speed = fSpeed;
		
		CreateRoad();
	}
	
	// Update is called once per frame
	void Update () {
		if(isStart) 
		{
			ScroolRoad();
		}
	}
	
	public void StartScroll() 
	{
		isStart = true;
	}
	
	public void StopScroll() 
	{
		isStart = false;
	}
	
	void ScroolRoad() 
	{
		foreach(GameObject go in ScrollCaveObj) 
		{
			go.transform.position += vMoveVector * speed * Time.deltaTime;
		}
	}
	
	public void CreateRoad() 
	{
		// Finds the slot holding ColliderObj, with the next index wrapping to 0. In two slots,
		// ColliderObj in slot 0 gives current 0 and next 1.
		for(int i=0; i<ScrollCaveObj.Length; i++) 
		{
			if(ColliderObj == ScrollCaveObj[i])
			{
				nCurrentCaveIndex = i;
				nNextCaveIndex = i+1 < ScrollCaveObj.Length ? i+1 : 0;
			}
		}
		
		// The swap makes the passed slot the one to refill. In the example, slot 0 is reset and
		// refilled at slot 1's EndPos, and slot 1 becomes current.
		int _temp = nCurrentCaveIndex;
		nCurrentCaveIndex = nNextCaveIndex;
		nNextCaveIndex = _temp;
		
		// The rotation is reset before the slot is cleared, so a reused segment starts unrotated.
		ScrollCaveObj[nNextCaveIndex].SendMessage("ReSetRotate");
		ScrollCaveObj[nNextCaveIndex] = null;
		// A straight piece is followed by a random cave, or by the guide cave once cleared. Any
		// other piece is followed by a straight one.
		if(ScrollCaveObj[nCurrentCaveIndex] == CaveStraightObj) 
		{
			if(!isClear)
			{
				int _index = Random.Range(0, CaveRandomObjs.Length);
				ScrollCaveObj[nNextCaveIndex] = CaveRandomObjs[_index];
			}
			else 
			{
				ScrollCaveObj[nNextCaveIndex] = CaveGuideObj;
			}
			
			// Placing the new segment at the current one's EndPos makes the two join seamlessly.
			ScrollCaveObj[nNextCaveIndex].transform.position = ScrollCaveObj[nCurrentCaveIndex].GetComponent<EP240_C3_Cave>().EndPos.transform.position;
		}
		else  
		{	
			ScrollCaveObj[nNextCaveIndex] = CaveStraightObj;
			ScrollCaveObj[nNextCaveIndex].transform.position = ScrollCaveObj[nCurrentCaveIndex].GetComponent<EP240_C3_Cave>().EndPos.transform.position;
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		Debug.Log(other.gameObject.name);
		if(other.gameObject.name.Contains("end")) 
		{
			ColliderObj = other.transform.parent.gameObject;
			CreateRoad();
		}
		else if(other.gameObject.name.Contains("cave")) 
		{
			// Scrolling slows while the cave turns, and stays slow until RotateComplete is called.
			speed = fRotatespeed;
			other.transform.parent.gameObject.SendMessage("RunRotate");
		}
	}
	
	public void RotateComplete() 
	{
		speed = fSpeed;
	}
	
	public void ClearGame() 
	{
		// Once isClear is set, CreateRoad uses CaveGuideObj instead of random caves.
		isClear = true;
		CaveGuideObj.SendMessage("ClearGame");
		CaveStraightObj.SendMessage("ClearGame");
		foreach(GameObject go in CaveRandomObjs)
			go.SendMessage("ClearGame");
	}
}

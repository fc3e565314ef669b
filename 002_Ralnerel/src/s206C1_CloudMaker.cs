/*
 * Spawns a cloud once a second while the shared bPlaying flag is set. Each cloud appears at the
 * left or right limit, at a random height between the limit markers. Each spawn raises
 * curFlowCloud and each CatchCloud message lowers it, which caps how many clouds are in flight.
 */
using UnityEngine;
using System.Collections;

public class s206C1_CloudMaker : MonoBehaviour
{
	public GameObject cloud;
	GameObject cloneCloud;
	
	public Transform limitLeftTop;
	public Transform limitLeftBottom;
	public Transform limitRightTop;
	public Transform limitRightBottom;
	
	public Transform cloneParent;
	
	public int maxCloudCount = 6;
	public int minCloudCount = 3;
	
	float limitTop;
	float limitBottom;
	float limitLeft;
	float limitRight;
	
	bool bGameEnd = false;
	
	int curFlowCloud = 0;
	
	// Use this for initialization
	void Start()
	{
		limitTop = limitLeftTop.position.y;
		limitBottom = limitLeftBottom.position.y;
		limitLeft = limitLeftTop.position.x;
		limitRight = limitRightTop.position.x;
		
		StopCoroutine("RepeatCreate");
		StartCoroutine("RepeatCreate");
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	void Create() {

		if (!S206C1_GameController.bPlaying)
			return;

		// The cap is redrawn each tick between minCloudCount and maxCloudCount inclusive. With 3
		// and 6 and four clouds out, a spawn happens only when the draw is 5 or 6.
		if (curFlowCloud < Random.Range(minCloudCount, maxCloudCount + 1) ) {
		
			float posX;
			if (Random.Range(0,2) == 0)
			    posX = limitLeft;
			else
				posX = limitRight;
			
			cloneCloud = Instantiate(cloud, new Vector3(posX
			                                       , Random.Range(limitTop, limitBottom), limitLeftTop.position.z), new Quaternion(0, 0, 0, 0)) as GameObject;
			// Each new cloud is told to Create at once, which starts its drift.
			cloneCloud.SendMessage ("Create", SendMessageOptions.DontRequireReceiver);
			
			cloneCloud.transform.parent = cloneParent;
			curFlowCloud ++;
		}

	}
	
	IEnumerator RepeatCreate()
	{
		while(true)
		{
			if ( bGameEnd ) { break; }
			
			Create();
			yield return new WaitForSeconds(1f);
		}	
	}
	
	void CatchCloud()
	{
		curFlowCloud --;
	}
	
	void ActionStart() {
	
	}
}

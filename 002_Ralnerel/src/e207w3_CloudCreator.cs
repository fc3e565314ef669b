/*
 * Spawns cloud prefabs at random points inside the boundary renderers while a countdown runs, and
 * lets mouse clicks mark single clouds as succeeded. Start begins the run when bAutoPlay is set;
 * otherwise ActionStart must arrive by message. Each Update ticks playTime down, handles one
 * click, then may spawn one cloud, keeping curCreateCount between the two limits. When playTime
 * passes zero, every cloud still in cloudList is told SetSuccess and the run stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class e207w3_CloudCreator : MonoBehaviour {
	public Camera cam;
	public GameObject cloud;
	public GameObject[] boundary;

	public int minCreateCount;
	public int maxCreateCount;
	public float playTime;

	public bool bAutoPlay = true;

	private int curCreateCount;
	private float limitTime;

	private bool bActionStart;

	private List<GameObject> cloudList;

	private GameObject hitObj;

	void Start () {
		cloudList = new List<GameObject>();
	
		if(bAutoPlay) ActionStart();
	}
	
	void Update () {
		if(!bActionStart) return;

		playTime -= Time.deltaTime;
		// bActionStart goes false before AllCloudSuccess, so later frames return at the top and
		// the success messages are sent only once.
		if(playTime < 0)
		{
			bActionStart = false;

			AllCloudSuccess();

			return;
		}

		if(Input.GetMouseButtonDown(0))
		{
			if(isItemClicked())
			{
				hitObj.SendMessage("SetSuccess", SendMessageOptions.DontRequireReceiver);
				cloudList.Remove(hitObj);
				curCreateCount--;
			}
		}

		if(curCreateCount >= maxCreateCount)
		{
			return;
		}

		// At or below the minimum a cloud spawns every frame; above it, a coin flip spawns one
		// about every second frame until maxCreateCount is reached.
		if(curCreateCount <= minCreateCount || Random.Range(0, 2) == 1)
		{
			GameObject newCloud = Instantiate(cloud, Vector3.zero, Quaternion.identity) as GameObject;
			newCloud.transform.position = GetRandomPosition();
			newCloud.SetActive(true);
			// The list keeps the christmas_cloud child, not the spawned root, and AllCloudSuccess
			// sends SetSuccess to these entries.
			cloudList.Add(newCloud.transform.FindChild("christmas_cloud").gameObject);
			curCreateCount++;
		}
	}

	bool isItemClicked()
	{
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if(Physics.Raycast(ray, out hit, 1000))
		{  
			if(hit.transform.gameObject.tag == "CollisionBox")
			{
				hitObj = hit.transform.gameObject;
				return true;
			}
		}

		return false;
	}

	Vector3 GetRandomPosition()
	{
		int index = Random.Range(0, boundary.Length);
		Vector3 retPos;

		Bounds bounds = boundary[index].transform.renderer.bounds;
		
		// Each axis is drawn uniformly between the bounds' min and max; e.g. center x 2 and size 4
		// give x between 0 and 4.
		retPos.x = Random.Range(bounds.center.x - bounds.size.x / 2, bounds.center.x + bounds.size.x / 2);
		retPos.y = Random.Range(bounds.center.y - bounds.size.y / 2, bounds.center.y + bounds.size.y / 2);
		retPos.z = Random.Range(bounds.center.z - bounds.size.z / 2, bounds.center.z + bounds.size.z / 2);

		return retPos;
	}

	void AllCloudSuccess()
	{
		for(int i = 0; i < cloudList.Count; i++)
		{
			// RequireReceiver makes Unity log an error for any listed object that has no
			// SetSuccess method.
			cloudList[i].SendMessage("SetSuccess", SendMessageOptions.RequireReceiver);
		}
	}

	void ActionStart()
	{
		bActionStart = true;
	}
}

/*
 * Scrolls two map sections left together at speed while scrolling is on. When this object's
 * trigger touches a swap point, it moves one section to the other's end point, so the two leapfrog
 * into an endless strip. StartScrollMap and StopScrollMap toggle scrolling; SetSpeed and GetSpeed
 * read and write the shared speed.
 */
using UnityEngine;

[System.Serializable]
public class ScrollMap_222C1 : MonoBehaviour {
	
	public float speed;
	public GameObject map1;
	public Transform map1EndPoint;
	public GameObject map2;
	public Transform map2EndPoint;
	
	private bool isScrollMap;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		if(isScrollMap==true)
			ScrollMap();
	}
	
	public void OnTriggerEnter (Collider other)
	{
		// c_SwapPoint01 places map2 at map1's end and c_SwapPoint02 places map1 at map2's end; the
		// names must match exactly.
		if (other.gameObject.name == "c_SwapPoint01") {
			map2.transform.position = map1EndPoint.position;
		}
		else if (other.gameObject.name == "c_SwapPoint02") {
			map1.transform.position = map2EndPoint.position;
		}
	}

	public void ScrollMap ()
	{
		Vector3 map1Position = map1.transform.position;
		// Both sections move by the same amount each frame, so the gap between them stays
		// constant.
		map1Position.x = map1.transform.position.x - speed * Time.deltaTime;
		map1.transform.position = map1Position;
		Vector3 map2Position = map2.transform.position;
		map2Position.x = map2.transform.position.x - speed * Time.deltaTime;	
		map2.transform.position = map2Position;
	}

	public void StopScrollMap ()
	{
		isScrollMap=false;
	}

	public void StartScrollMap ()
	{
		isScrollMap=true;
	}

	public void SetSpeed (float v)
	{
		speed = v;
	}

	public float GetSpeed ()
	{
		return speed;
	}
}

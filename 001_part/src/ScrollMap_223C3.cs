/*
 * Scrolls two map pieces left while enabled and leapfrogs them: entering c_SwapPoint01 moves map2
 * to map1's end point, and entering c_SwapPoint02 moves map1 to map2's end point and reactivates
 * map1Data.
 */
using System;
using UnityEngine;

[Serializable]
public class ScrollMap_223C3 : MonoBehaviour
{
	public float speed;

	public GameObject map1;
	public GameObject map1Data;
	public Transform map1EndPoint;

	public GameObject map2;
	public Transform map2EndPoint;

	private bool isScrollMap;

	public virtual void Start ()
	{
	
	}

	public virtual void Update ()
	{
		if ( isScrollMap )	ScrollMap();
	}

	public virtual void OnTriggerEnter ( Collider other  ){
		string targetName = other.gameObject.name;

		if ( targetName == "c_SwapPoint01" ){
			map2.transform.position = map1EndPoint.position;
		} else if ( targetName == "c_SwapPoint02" ){
			map1.transform.position = map2EndPoint.position;	
			map1Data.SetActive(true);
		}
	}

	public virtual void ScrollMap ()
	{
		// Scaling by Time.deltaTime makes speed a rate in units per second, independent of frame
		// rate.
		map1.transform.position = new Vector3(map1.transform.position.x - speed * Time.deltaTime, map1.transform.position.y, map1.transform.position.z);	
		map2.transform.position = new Vector3(map2.transform.position.x - speed * Time.deltaTime, map2.transform.position.y, map2.transform.position.z);
	}

	public virtual void StopScrollMap ()
	{
		isScrollMap = false;
	}

	public virtual void StartScrollMap ()
	{
		isScrollMap = true;
	}
}

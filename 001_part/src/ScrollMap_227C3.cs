/*
 * Scrolls two map segments toward -z at speed units per second while enabled, and leapfrogs them
 * to form an endless track. When a swap point enters this object's trigger, one segment jumps to
 * the other's end point. c_SwapPoint01 places map2 at map1EndPoint, and c_SwapPoint02 places map1
 * at map2EndPoint.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ScrollMap_227C3 : MonoBehaviour
{
	public float speed;
	public GameObject map1;
	public Transform map1EndPoint;
	public GameObject map2;
	public Transform map2EndPoint;
	private bool isScrollMap;
	public ScrollMap_227C3()
	{
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		if (isScrollMap)
		{
			ScrollMap();
		}
	}
	public virtual void  OnTriggerEnter(Collider other)
	{
		string hitName = other.gameObject.name;
		if (hitName == "c_SwapPoint01")
		{
			map2.transform.position = map1EndPoint.position;
		}
		else if (hitName == "c_SwapPoint02")
		{
			map1.transform.position = map2EndPoint.position;
		}
	}
	public virtual void  ScrollMap()
	{
		// Both segments move by the same amount each frame, so once placed end to end they stay
		// joined.
		float map1Z = map1.transform.position.z - speed * Time.deltaTime;
		Vector3 map1Pos = map1.transform.position;
		float map2Z;
		Vector3 map2Pos;
		map1Pos.z = map1Z;
		map1.transform.position = map1Pos;
		map2Z = map2.transform.position.z - speed * Time.deltaTime;
		map2Pos = map2.transform.position;
		map2Pos.z = map2Z;
		map2.transform.position = map2Pos;
	}
	public virtual void  StopScrollMap()
	{
		isScrollMap = false;
	}
	public virtual void  StartScrollMap()
	{
		isScrollMap = true;
	}
	public virtual void Main()
	{
	}
}

using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Endless scrolling by leapfrogging two map pieces along z.
/// </summary>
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
		string a = other.gameObject.name;
		if (a == "c_SwapPoint01")
		{
			// Reaching a swap point moves the other piece to the end of the current one, so the
			// two always join.
			map2.transform.position = map1EndPoint.position;
		}
		else if (a == "c_SwapPoint02")
		{
			map1.transform.position = map2EndPoint.position;
		}
	}
	public virtual void  ScrollMap()
	{
		// Both pieces move by the same amount each frame so the seam between them stays closed.
		float a = map1.transform.position.z - speed * Time.deltaTime;
		Vector3 b = map1.transform.position;
		float c;
		Vector3 f;
		float i;
		b.z = i = a;
		Vector3 l;
		map1.transform.position = l = b;
		c = map2.transform.position.z - speed * Time.deltaTime;
		f = map2.transform.position;
		float o;
		f.z = o = c;
		Vector3 p;
		map2.transform.position = p = f;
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

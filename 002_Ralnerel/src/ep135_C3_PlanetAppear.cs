/*
 * Finds a scene object by name at start. When bDontDestroy is set, it keeps that object across
 * scene loads and moves it under parent, at parent's position; otherwise it destroys the object
 * when this component is destroyed.
 */
using UnityEngine;

public class ep135_C3_PlanetAppear : MonoBehaviour {

	public string dontDestoryObjName;
	public bool bDontDestroy;
	public Transform parent;

	GameObject target;

	void Start () {
	
		target = GameObject.Find (dontDestoryObjName);

		if (bDontDestroy)
		{
			GameObject.DontDestroyOnLoad(target);
			SetParent ();
		}
	}

	void SetParent()
	{
		target.transform.parent = parent;
		target.transform.position = parent.position;
	}

	void DestroyTarget()
	{
		Destroy (target);
	}

	void OnDestroy()
	{
		Debug.Log ("OnDestroy OnDestroy");
		if (!bDontDestroy)
		{
			DestroyTarget ();
		}
	}


}

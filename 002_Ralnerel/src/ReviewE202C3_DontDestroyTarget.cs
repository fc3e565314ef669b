/*
 * Finds a GameObject by name at Start and, when bDontDestroy is set, keeps it alive across scene
 * loads. Otherwise that object is destroyed along with this component. SetParent moves it under
 * and onto the given parent transform.
 */
using UnityEngine;

public class ReviewE202C3_DontDestroyTarget : MonoBehaviour {

	public string dontDestoryObjName;
	public Transform parent;
	public bool bDontDestroy = true;

	GameObject target;
	// Use this for initialization
	void Start () {
		target = GameObject.Find(dontDestoryObjName);
		if(bDontDestroy)
			DontDestroyOnLoad(target);
	}
	
	void SetParent()
	{
		target.transform.parent = parent;
		target.transform.position = parent.position;
	}

	void DestroyTarget()
	{
		Destroy(target);
	}

	void OnDestroy()
	{
		if(!bDontDestroy)
			DestroyTarget();
	}
}

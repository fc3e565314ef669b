/*
 * Clones a scene object found by name into copyTarget's place under parent and hides copyTarget.
 * The found original is destroyed along with this component unless bDontDestroy kept it across
 * scene loads.
 */
using UnityEngine;

public class ep239_C3_DontTailAppear : MonoBehaviour {
	
	public string dontDestoryObjName;
	public bool bDontDestroy;
	public GameObject copyTarget;
	public Transform parent;
	
	private GameObject target;
	private GameObject tempTarget;
	
	// Use this for initialization
	void Start () {
		// If no object has that name, nothing is cloned and copyTarget stays visible.
		target = GameObject.Find(dontDestoryObjName);
		if(target != null)
		{
			if(bDontDestroy)
			{
				DontDestroyOnLoad(target);
			}
			SetParent();
		}
	}
	
	void SetParent()
	{
		GameObject go = (GameObject)Instantiate(target, target.transform.position, target.transform.rotation);
		go.transform.parent = parent;
		go.transform.position = copyTarget.transform.position;
		go.transform.rotation = copyTarget.transform.rotation;
		go.transform.localScale = copyTarget.transform.localScale;
		copyTarget.SetActive(false);
	}
	
	void DestroyTarget()
	{
		Destroy(target);
	}
	
	void OnDestroy()
	{
		Debug.Log("OnDestroy OnDestroy");
		if(!bDontDestroy)
		{
			DestroyTarget();
		}
	}
}

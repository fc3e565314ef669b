/*
 * Looks up a named object at Start. If bDontDestroy is set, the object is kept across scene loads
 * and moved to this object's position under parent. Otherwise it is destroyed when this component
 * is destroyed.
 */
using UnityEngine;

public class e204_C3_DontObjAppear : MonoBehaviour
{
    public string dontDestoryObjName;
    
    public bool bDontDestroy;
    
    public Transform parent;
    public Transform objPos;
    private GameObject target;
    
    // Use this for initialization
    void Start ()
    {
        // target stays null when no object has that name.
        if(GameObject.Find(dontDestoryObjName) != null)
        target = GameObject.Find(dontDestoryObjName);
        
        if ( bDontDestroy == true )
        {
            DontDestroyOnLoad(target);
            SetParent(); 
        }
    }
    
    void SetParent()
    {
		if ( target != null ) 
        {
            target.transform.position = this.gameObject.transform.position;
            target.transform.parent = parent;
		}
    }
    
    void DestroyTarget()
    {
        Destroy(target);
    }
    
    void OnDestroy()
    {
        Debug.Log("OnDestroy OnDestroy");       
        
        if ( bDontDestroy == false ) 
        {
            DestroyTarget();
        }
    }
}

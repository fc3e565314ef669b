/*
 * After delayTime, reparents target under the next Transform in parent, advancing one slot per
 * call.
 */
using UnityEngine;

public class e207w4_SetParent : MonoBehaviour {
    public Transform[]  parent;
    public Transform    target;

    public float        delayTime;
    private int         selectIndex = 0;
	
    void Start () {
	
	}
	
    void Update () {
	
	}

    void ActionStart()
    {
        Invoke("ActionPlay", delayTime);
    }

    void ActionPlay()
    {
        target.parent = parent[selectIndex];
        // The first ActionStart uses parent[0], the second parent[1], and so on.
        selectIndex++;
    }

    void SetObject(GameObject obj)
    {
        target = obj.transform;
    }
}

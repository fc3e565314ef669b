/*
 * Destroys DestroyObj when this component is disabled, but only while isDestroy is set.
 */
using UnityEngine;

public class EP233_C1_DestroyDialog : MonoBehaviour
{ 
    public GameObject DestroyObj;

    public bool isDestroy = false;

    void Start()
    {
    }

    void OnDisable()
    {
        if (isDestroy && DestroyObj!=null)
        {
            Destroy(DestroyObj);
        }
    }
}

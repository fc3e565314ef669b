/*
 * Marks one drop slot. index names the attach point for a piece, bSuccess records that the slot is
 * taken, and boundaryEffect shows the hover highlight.
 */
using UnityEngine;

public class E301C6_TriggerChecker : MonoBehaviour {
    public int index;
    public GameObject boundaryEffect;

    bool bSuccess = false;
    
    void Start() {
    }

    /// <summary>
    /// Unity also calls a method named Reset in the editor when the component is added or reset.
    /// </summary>
    void Reset() {
        bSuccess = false;
    }

    void SetSuccess() {
        bSuccess = true;
    }

    public bool isAttachItem() {
        return bSuccess;
    }

    void SetBoundaryEffect(bool isActive) {
        boundaryEffect.SetActive(isActive); 
    }
}

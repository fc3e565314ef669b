/*
 * Holds a setup type, an input-blocking collider object and a parent object as fields, with no
 * behavior of its own.
 */
using UnityEngine;

public class PopupBundleSetup : MonoBehaviour
{
    public TypePopupBundleSetup typePopupBundleSetup;
    private int popupCount = 0;
    private bool bCheckOnce = false;
    public GameObject inputBlockCollider;
    public GameObject parentGob;
}

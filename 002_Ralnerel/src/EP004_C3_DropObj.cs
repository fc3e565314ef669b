/*
 * Keeps an object still and untouchable until DropObj is messaged. Start makes sure it has a
 * disabled collider and a rigidbody with gravity off. DropObj tweens it to MoveToPoint over
 * fMoveTime, and on arrival MoveComplete turns on the collider and gravity so physics takes over.
 */
using UnityEngine;

public class EP004_C3_DropObj : MonoBehaviour {

    public GameObject MoveToPoint;

    public string functionName = "DropObj";

    public float fMoveTime = 1.5f;

	// Use this for initialization
	void Start () {

        if (collider == null)
        {
            // The component is added by type name, and its collider is switched off straight away.
            gameObject.AddComponent("BoxCollider");
            collider.enabled = false;
        }
        else
        {            
            if (collider.enabled)
                collider.enabled = false;
        }

        if (rigidbody == null)
        {
            gameObject.AddComponent("Rigidbody");
            // With gravity off, the rigidbody leaves the object where it was placed until the drop
            // finishes.
            rigidbody.useGravity = false;
        }
        else
        {
            rigidbody.useGravity = false;
        }
	}
	
    public void DropObj()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", MoveToPoint.transform.position, "time", fMoveTime, "easetype", iTween.EaseType.linear, "oncomplete", "MoveComplete", "oncompletetarget", gameObject));
    }

    void MoveComplete()
    {
        collider.enabled = true;
        rigidbody.useGravity = true;
    }
}

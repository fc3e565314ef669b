/*
 * Destroys every object whose collider enters this trigger, logging each entry.
 */
using UnityEngine;

public class ObjectRemover : MonoBehaviour {


    void OnTriggerEnter(Collider collider) {
        
        Debug.Log("Enter");
        Destroy(collider.gameObject);
         
        
    }
}

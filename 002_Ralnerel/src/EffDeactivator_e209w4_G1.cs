/*
 * When another collider enters this object's trigger, logs it and stops the particle system on the
 * entering object.
 */
using UnityEngine;

public class EffDeactivator_e209w4_G1 : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }
 
    void OnTriggerEnter(Collider coll)
    {
        if (coll != null)
        {
            Debug.Log("Enter");
            ParticleSystem ps =coll.GetComponent<ParticleSystem>();
            ps.Stop();
        }

    }
    void Update () {
	
	}
}

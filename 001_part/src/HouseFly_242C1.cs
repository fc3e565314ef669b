/*
 * Throws every object in paper. StartAction optionally spins each one to random angles over 1.5 s,
 * turns off its kinematic flag and pushes it with force.
 */
using UnityEngine;

public class HouseFly_242C1 : UnityEngine.MonoBehaviour
{
    public GameObject[] paper;
	public Vector3 force = new Vector3(0,0,0);
	public bool rotation;     
    
    public HouseFly_242C1 ()
	{
		rotation = true;
	}
    
	// Use this for initialization
    public virtual void Start () {
	    }
	
    // Update is called once per frame
    public virtual void Update () 
	{
	 }
	
	public virtual void StartAction()
	{
		foreach(GameObject p in paper)
		{
    		if (rotation) {iTween.RotateTo(p.gameObject, iTween.Hash("x", Random.Range(-355,355), "y", Random.Range(-355,355), "z", Random.Range(-355,355), "time", 1.5f, "easeType", iTween.EaseType.linear));}
    		// force is never reset, so each piece gets the running sum. For example, offsets
    		// (10,30,0) then (-40,25,5) give the second piece (-30,55,5) plus the inspector value.
    		// The int ranges exclude their upper bound.
    		force.x = force.x + Random.Range(-100, 100);
    		force.y = force.y + Random.Range(20, 50);
    		force.z = force.z + Random.Range(-50, 50);
    		p.transform.rigidbody.isKinematic = false;
    		p.transform.rigidbody.AddForce(force);
		}
	}
	
	public virtual void Main ()
	{
	}
	
}

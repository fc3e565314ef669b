using UnityEngine;

[System.Serializable]
public class Chapter1_s210C1 : MonoBehaviour {
	
	public GameObject[] pumpkin ;
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	public Chapter1_s210C1() {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	/// <summary>
	/// Turns physics on for every pumpkin and pushes it once with a fixed force. Each entry needs a
	/// Rigidbody or this throws.
	/// </summary>
	public virtual void StartAction () {
		foreach( var p in pumpkin ) {
			p.transform.rigidbody.isKinematic = false ;
			p.transform.rigidbody.AddForce( 300, -300, -40 )  ;
		}
	}

	public virtual void Main(){}
}

/*
 * Remembers the most recent collider entering this trigger whose name starts with "Bullet"
 * followed by an underscore.
 */
using UnityEngine;

public class AreaChecker_234C1G2 : MonoBehaviour {

	public string type;

	public GameObject DetectedBullet;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider coll){
		if(coll!=null)
			if(coll.name.Split('_')[0].Equals("Bullet")){
				DetectedBullet = coll.gameObject;
			}
	}
}

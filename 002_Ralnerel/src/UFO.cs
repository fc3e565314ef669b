using UnityEngine;

public class UFO : MonoBehaviour {
	public Transform[] effects;
	/// <summary>
	/// This counts Update calls. Position and SpawnEffect refill it to 2.
	/// </summary>
	private int fuel = 2;
	
	// Use this for initialization
	void Start () {
		SpawnEffect();
	}
	
	// Update is called once per frame
	void Update () {		
		// Pre-decrement means that from 2, the object is destroyed on the second Update after the
		// last refill.
		if(--fuel <= 0) Destroy(gameObject);
	}
	
	void Position(Vector3 pos){
		transform.position = pos;
		fuel = 2;
	}
	
	void SpawnEffect(){
		fuel = 2;
		if(effects!=null && effects.Length>0){
			Instantiate(effects[Random.Range(0, effects.Length)], transform.position, Quaternion.identity);
		}
	}
}

/*
 * Spawns a random decoration at a given position, which fades out and grows over lifeTime.
 */
using UnityEngine;

public class Ep139C202_SpawnItem : MonoBehaviour {

	public GameObject[] spawn;
	public float lifeTime = 1f;
	public float scaleRate = 1.5f;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void AttachItem( Vector3 pos )
	{
		// Integer Random.Range excludes its upper bound, so r covers every entry from 0 to
		// spawn.Length - 1.
		int r = Random.Range( 0, spawn.Length );
		GameObject starObj = Instantiate( spawn[r], pos, spawn[r].transform.rotation ) as GameObject;
		starObj.SetActive( true );
		iTween.ColorTo( starObj, iTween.Hash( "alpha", 0f, "time", lifeTime ));
		// With scaleRate 1.5, a clone of scale 1 grows to 1.5 while its alpha falls to 0.
		iTween.ScaleTo( starObj, iTween.Hash ( "scale", starObj.transform.localScale * scaleRate, "time", lifeTime ));
	}
}

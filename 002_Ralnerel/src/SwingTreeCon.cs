/*
 * Swings balanceWholeBody half a turn about y, left or right over 3.7 seconds, with a matching
 * tree sound, when RotateLeft or RotateRight runs.
 */
using UnityEngine;

public class SwingTreeCon : MonoBehaviour {

	public GameObject balanceWholeBody;

	public AudioSource treeTurnSound01;
	public AudioSource treeTurnSound02;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void RotateLeft () {
		iTween.RotateBy ( balanceWholeBody , iTween.Hash ( "y" , -0.5f , "time" , 3.7f ) );
		treeTurnSound01.Play ();
	}
	void RotateRight () {
		iTween.RotateBy ( balanceWholeBody , iTween.Hash ( "y" , 0.5f , "time" , 3.7f ) );
		treeTurnSound02.Play ();
	}
}

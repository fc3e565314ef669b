using UnityEngine;

/// <summary>
/// Marks a tappable answer; the default is correct, so wrong answers must be unticked.
/// </summary>
public class Ep137C1_GameItem : MonoBehaviour {

	public bool bCorrect = true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class ReviewE202C1_GameItem : MonoBehaviour {

    /// <summary>
    /// Item number compared against the wheel's chosen index.
    /// </summary>
    public int index;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

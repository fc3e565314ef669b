/*
 * Drives each map piece in map through SendMessage: SetMove starts them at mapSpeed or stops them
 * at zero, and touching an object named startPoint makes its parent jump back through SwapMap.
 */
using UnityEngine;

public class SelfMovedMap_235C2_02: MonoBehaviour {

	public GameObject[] map;
	public float mapSpeed;
	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	}
	
	public void OnTriggerEnter( Collider other ) {
		// 스위치 인식
		if( other.gameObject.name.ToString() == "startPoint" ) {
			other.transform.parent.gameObject.SendMessage("SwapMap");
		}
	}
	
	public void SetMove( bool b ) {
		if( b )
			StartMove();
		else
			StopMove();
	}
	
	public void StartMove() {
		foreach ( GameObject go in map) {
			go.SendMessage("SetSpeed",mapSpeed);
		}
	}
	
	public void StopMove() {
		foreach ( GameObject go in map) {
			go.SendMessage("SetSpeed",0f);
		}
	}
}

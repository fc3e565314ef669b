using UnityEngine;

/// <summary>
/// Keeps the camera's x matched to followingPos; y and z stay where they are.
/// </summary>
public class ep209C2_CameraMove : MonoBehaviour {

	public GameObject moveCam;
	public Transform followingPos;
	public bool bFollow = true;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(bFollow){
			Vector3 tempPos = moveCam.transform.position;
			tempPos.x = followingPos.position.x;
			moveCam.transform.position = tempPos;
		}
	}

	void StartFollow(){
		bFollow = true;
	}

	void StopFollow(){
		bFollow = false;
	}
}

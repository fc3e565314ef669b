using UnityEngine;

public class E101W1_CameraMove : MonoBehaviour {
	/// <summary>
	/// 카메라 오브젝트
	/// </summary>
	public GameObject camera;
	/// <summary>
	/// 카메라 무브값
	/// </summary>
	public Vector3 moveDistance;
	void Start () {
	
	}	
	void Update () {
	
	}
	/// <summary>
	/// 게임 시작
	/// </summary>
	void ActionStart(){
		// Relative move over 1 s by moveDistance from wherever the camera is now.
		iTween.MoveBy(camera,iTween.Hash("x",moveDistance.x,"y",moveDistance.y,"z",moveDistance.z,"time",1.0f,"easetype",iTween.EaseType.easeOutCubic));
	}
}

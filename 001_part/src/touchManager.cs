using UnityEngine;

public class touchManager: MonoBehaviour {

	public Camera 	targetCamera;							// 타깃 카메라	

	private bool 	isTouch;							// 터치 유무
	public float 	rayDistance = 50;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	public GameObject CheckInputTouch() {						
		
		RaycastHit rayhit;
		Ray ray = targetCamera.ScreenPointToRay (Input.mousePosition);

		// Only a press this frame counts, and only while touch is enabled.
		if ( Input.GetMouseButtonDown(0) && (this.GetTouch() == true)) {
			if(Physics.Raycast( ray, out rayhit, rayDistance )) {
				// 레이캐스트로 타깃 오브젝트 판단
				if(Time.timeScale == 0)
					return null;
				return rayhit.transform.gameObject;
			}
		}
		return null;
	}
	
	// 터치 가능여부를 확인한다
	public void SetTouch( bool nowTouch ) {
		isTouch = nowTouch;
	}
	
	public bool GetTouch() {
		return isTouch;
	}
	
	public void EnableTouch() {
		isTouch = true;
	}
}

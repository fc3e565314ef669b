using UnityEngine;

/// <summary>
/// 카메라사이를 조정하는 클래스
/// </summary>
public class CameraController_005_c2 : MonoBehaviour {

	/// <summary>
	/// Zoom sized value Array.
	/// Editor에서 확인편하게하기 위해 size=42값(default값)부터 5개를 배열로 지정
	/// </summary>
	public float[] zoomSizeValue = new float[5];
	/// <summary>
	/// The cam.
	/// </summary>
	public Camera cam;
	/// <summary>
	/// The speed of change orthographicSize
	/// </summary>
	public float speed = 1.0f;

	/// <summary>
	/// Target size the camera is easing toward; only changed by the ZoomSizeChange_N methods.
	/// </summary>
	private float arrivedSize;	// 도착해야할 카메라 사이즈
	private float curSize;		// 현재 카메라의 사이즈
	private bool bSizeChange;	// 도착해야할값이 바뀌었으면 확인

	// Use this for initialization
	void Start () {
		arrivedSize = cam.GetComponent<Camera>().orthographicSize;
		curSize = cam.GetComponent<Camera>().orthographicSize;
	}
	
	// Update is called once per frame
	void Update () {
		if( bSizeChange ){
			// Direction is fixed from where the zoom started, so the step snaps to the target as
			// soon as it is passed instead of oscillating around it.
			if( (curSize - arrivedSize) > 0 ){
				if( cam.GetComponent<Camera>().orthographicSize > arrivedSize )
					cam.GetComponent<Camera>().orthographicSize -= Time.deltaTime * speed;
				else{
					cam.GetComponent<Camera>().orthographicSize = arrivedSize;
					bSizeChange = false;
					curSize = arrivedSize;
				}
			} else {
				if( cam.GetComponent<Camera>().orthographicSize < arrivedSize )
					cam.GetComponent<Camera>().orthographicSize += Time.deltaTime * speed;
				else{
					cam.GetComponent<Camera>().orthographicSize = arrivedSize;
					bSizeChange = false;
					curSize = arrivedSize;
				}
			}
		}
	}

	/// <summary>
	/// Private and unreferenced here, so these are reached by name through SendMessage or animation
	/// events; renaming breaks those callers.
	/// </summary>
	private void ZoomSizeChange_1(){
		arrivedSize = zoomSizeValue[0];
		bSizeChange = true;
	}

	private void ZoomSizeChange_2(){
		arrivedSize = zoomSizeValue[1];
		bSizeChange = true;
	}

	private void ZoomSizeChange_3(){
		arrivedSize = zoomSizeValue[2];
		bSizeChange = true;
	}

	private void ZoomSizeChange_4(){
		arrivedSize = zoomSizeValue[3];
		bSizeChange = true;
	}

	private void ZoomSizeChange_5(){
		arrivedSize = zoomSizeValue[4];
		bSizeChange = true;
	}
}

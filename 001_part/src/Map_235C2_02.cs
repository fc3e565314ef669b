using UnityEngine;

/// <summary>
/// One of several map segments that scroll toward negative z and jump back to the front point.
/// </summary>
public class Map_235C2_02: MonoBehaviour {

	// 이음새 없이 이어지는 맵을 위한 함수
	public Transform	endPointOfFrontMap;		// 앞에 보여지는 맵의 끝점
	public Transform	endPoint;				// 마지막점

	private float 		mySpeed;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		// Zero speed from StopMove freezes the segment.
		if(mySpeed > 0){			
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - mySpeed * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Called by SendMessage when the segment's startPoint child hits the trigger.
	/// </summary>
	public void SwapMap() {
		// 이동 끝에 도달했으니 처음 시작 지점에 가서 다시 이동 시작
		transform.position = endPointOfFrontMap.transform.position; 			
	}
	
	public Vector3 GetEndPoint() {
		return endPoint.position;
	}
	
	public void SetSpeed( float f ) {
		mySpeed = f;
	}
}

/*
 * Spawns and pops balloons. Each ActionStart clones the current pair of balloon prefabs under
 * parentObject and drifts them along x with iTween. A click raycast from targetCamera, up to 100
 * units, onto an object tagged CollisionBox hides it, plays balloonSE at the origin and shows a
 * pop effect destroyed after 0.3 seconds. Start sends TimerStart to TimeChecker, with no error if
 * nothing handles it.
 */
using UnityEngine;


public class touchManager_s107c3 : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	public Camera targetCamera;
	
	private GameObject hitGameObject;
	
	private GameObject clone;
	private GameObject clone2;
	private GameObject clone3;
	
	public GameObject balloonEff;
	
	public AudioClip balloonSE;
	
	public GameObject[] balloon;
	public GameObject[] balloon2;
	public Vector3 hitObjPos;
	
	// 스테이지 시간
	public float limitTime;
	public float delayTime;
	public bool timeState = true;
	public float x;
	public float y;
	public float z;
	
	public GameObject TimeChecker;
	
	public int cnt = 0;
	public bool destroyState =  false;
	
	public GameObject parentObject;
	
	public void Start () {
		TimeChecker.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);
	}
	
	public void Update () {
		if (Input.GetMouseButtonDown(0)) {
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100.0f)) {
				hitGameObject = hit.transform.gameObject;
				hitObjPos = hitGameObject.transform.position;
				HitBalloon();
			}
		}
	}
	
	public void HitBalloon( ) {
		if(hitGameObject.tag == "CollisionBox") {
			hitGameObject.SetActive(false);
			
			if(balloonSE){ AudioSource.PlayClipAtPoint(balloonSE, Vector3.zero); }
			
			// 풍선 터지는 이펙트 생성
			clone = Instantiate(balloonEff, hitObjPos, Quaternion.identity) as GameObject;
			
			// 이펙트 보이기
			if(clone != null) {
				clone.SetActive(true);
			}
			
			// 이펙트 용량 관리하기 위해 Destroy
			Destroy(clone, 0.3f);
		}
	}
	
	/// <summary>
	/// Clones spawn at each prefab's own position with rotation Euler(x, y, z); balloon and
	/// balloon2 each need at least four entries because cnt reaches 3.
	/// </summary>
	public void ActionStart() {
	
		// parent 오브젝트 기준으로 풍선 생성(1조각)
		clone2 = Instantiate(balloon[cnt], balloon[cnt].transform.position, Quaternion.Euler(new Vector3(x, y, z))) as GameObject;
		// 같은 방식으로 풍선이 좌우로 각각 떨어지며 1개씩 생성
		clone3 = Instantiate(balloon2[cnt], balloon2[cnt].transform.position, Quaternion.Euler(new Vector3(x, y, z))) as GameObject;
			
		// 게임오브젝트의 자식으로
		clone2.gameObject.transform.parent = parentObject.gameObject.transform;
		// Assigning parent keeps each clone's world position, so it stays where it spawned.
		clone3.gameObject.transform.parent = parentObject.gameObject.transform;

		// 풍선 오른쪽으로 움직이기 위해서 실행
		if(clone2 != null){
			clone2.SetActive(true);
			MoveBalloon();
		}
		
		if(clone3 != null){
			clone3.SetActive(true);
			MoverightBalloon();
		}
		
		// cnt cycles 0, 1, 2, 3, 0: five calls use pairs 0, 1, 2, 3 and then 0 again.
		if(cnt == 3){
			cnt = 0;
		}else if(cnt < 4){
			cnt++;	
		}
	}
	
	// 풍선이 각각 좌우로 떨어짐
	public void MoveBalloon () {
		
		// 오른쪽 X값, 왼쪽 X값
		iTween.MoveTo(clone2, iTween.Hash("x", 13.0f ,"easeType", iTween.EaseType.linear, "delay", 0, "time", 10.0f));
		
	}
	
	/// <summary>
	/// Only x is tweened: clone3 reaches x = 4 over 12 s, while clone2 reaches x = 13 over 10 s,
	/// both at constant speed.
	/// </summary>
	public void MoverightBalloon () {
		
		// 왼 x값
		iTween.MoveTo(clone3, iTween.Hash("x", 4.0f ,"easeType", iTween.EaseType.linear, "delay", 0, "time", 12.0f));
		
	}
	
	public void DestroyBalloon () {
		
	}
	
	public void DestroyBalloonRight () {
		
	}
	
}

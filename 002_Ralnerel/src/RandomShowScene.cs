using UnityEngine;

public class RandomShowScene : MonoBehaviour {
	//씬들
	public GameObject[] scene;
	//랜덤으로 결정된 씬 번호(0~씬갯수-1)
	private int playNumber;
	// Use this for initialization
	void Start () {
		// The scene is chosen once at Start; every later ActionStart activates that same scene.
		Init();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//초기화
	void Init()
	{
		//랜덤한 정수값
		playNumber = Random.Range(0, scene.Length);

		#region 결정된 정수 테스트용
		Debug.Log("playNumber : " + playNumber);
		#endregion
	}
	
	//액션 액션 스타트
	void ActionStart()
	{
		//결정된 정수에 해당하는 씬만 활성화
		scene[playNumber].SetActive(true);
	}
}

using UnityEngine;

public class EP232_C2_Rocket : MonoBehaviour {

	public GameObject GameManager;	// GameManager
	public GameObject TouchEff;		// 화면 터치 이펙트
	public GameObject[] SE_Collision;	// 운석과 충돌했을 때 사운드
	public GameObject SE_Fever;			// 피버 타임 사운드
	public GameObject SE_EndFever;		// 피버 타임 종료 사운드
	public GameObject Eff_Fever;		// 피버 타임 이펙트
	public GameObject CS_Catch;		// 잡을 때 폭발
	
	private Vector3 DefaultPosition;	// 초기 위치

	private bool isFever = false;		// 피버 타임 유무
	private bool isShake = false;		// 로켓 흔들리는 유무
	
	public GameObject[] Arms;			// Animation 하는 팔들
	public float AniSpeed = 1f;			// Animation Speed
	
	void Start () {
		DefaultPosition = transform.position;			
	}

	void Update () {	
	}

	//
	// 로켓 흔들기
	//
	void ShakeRocket()
	{
		if (isShake == false)
		{
			isShake = true;
			// isShake blocks overlapping shakes until EndShake runs from oncomplete.
			iTween.ShakeRotation(gameObject,
				iTween.Hash("amount", new Vector3(5f, 5f, 5f),
						"easeType", iTween.EaseType.linear,
						"delay", 0.0f,
						"time", 1.0f,
						"oncomplete", "EndShake",
						"oncompletetarget", gameObject
				));
		
			iTween.MoveAdd(gameObject, 
				iTween.Hash("y", -2.0f, 
						"easeType", iTween.EaseType.easeOutCirc, 
						"delay", 0.0f,
						"time", 0.15f
				));
		
			// Delayed by the 0.15 second dip, so the rocket ends at its starting height (-2 then
			// +2).
			iTween.MoveAdd(gameObject, 
				iTween.Hash("y", 2.0f, 
						"easeType", iTween.EaseType.linear,
						"delay", 0.15f,
						"time", 0.15f
				));
		}
	}
	
	void EndShake()
	{
		// Resets the rotation the shake left behind, facing the rocket 180 degrees on y.
		transform.eulerAngles = new Vector3(0, 180, 0);
		isShake = false;		
	}

	//
	// 운석과 충돌하면 사운드 재생 및 흔들기
	//
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.name.Contains("Meteorite"))
		{
			// Sent before the fever check so the meteorite decides between shatter and clash
			// itself.
			other.gameObject.SendMessage("CollisionRocket", isFever);
			if (isFever == false)
			{
				Play_SE_Collision();
				ShakeRocket();		
			}
		}
	}

	// 
	// 피버 타임
	//
	public void OnOffFever(string isOnFever)
	{
		// Takes a string because it is called through SendMessage; any nonzero number turns fever
		// on and a non-numeric string throws.
		int n = int.Parse(isOnFever);
		isFever = (n == 0) ? false : true;
		
		// 이펙트 온오프
		Eff_Fever.SetActive(isFever); 

		// 사운드 온오프
		if (isFever)
		{
			SE_Fever.audio.Play();		
		}
		else
		{
			SE_EndFever.audio.Play();
		}
	}

	// 
	// 터치 UI 온오프
	//
	public void OnOffTouchEff(string isOnFever)
	{
		bool isOnEff = (int.Parse(isOnFever) == 0) ? false : true;
		
		if (TouchEff != null)
		{			
			if (isOnEff && TouchEff.activeSelf == false)
			{
				TouchEff.SetActive(true);
			}
			else if (isOnEff == false && TouchEff.activeSelf)
			{
				TouchEff.SetActive(false);
			}
		}	
	}

	//
	// 운석충돌 사운드 재생
	//
	public void Play_SE_Collision()
	{
		if (SE_Collision.Length > 0)
		{
			// The int overload of Random.Range excludes the upper bound, so n is always a valid
			// index.
			int n = Random.Range(0, SE_Collision.Length);
			SE_Collision[n].audio.Play();
		}
	}

	// 
	// 운석 잡을 때 재생
	//
	public void CatchArms()
	{
		Debug.Log("Animation");
		CS_Catch.SetActive(true);	// 폭발 재생
		
		foreach (GameObject ArmObj in Arms)
		{			
			// 팔 Catch 연출 재생
			ArmObj.animation["Start"].speed = AniSpeed;
			ArmObj.animation.Play("Start");
		}
	}
	
	// 
	// 운석을 놓았을 때 재생
	//
	public void DropArms()
	{
		foreach (GameObject ArmObj in Arms)
		{			
			// 팔 팔 접는 연출 재생
			ArmObj.animation["End"].speed = AniSpeed;
			ArmObj.animation.Play("End");
		}		
	}
}

using UnityEngine;

public class EP232_C2_SEManager : MonoBehaviour {

	public GameObject CS_GameStart;		// 게임 시작 연출
	public GameObject CS_ShootingStar;	// shooting star 획득 연출
	public GameObject CS_BlackHole;		// black hole 획득 연출
	public GameObject[] CS_Hints;		// 각 stage별 힌트 연출
	public GameObject[] CS_Fails;		// 각 stage별 실패 연출
	public GameObject CS_Clear;			// 게임 성공 연출

	public GameObject SE_Meterite;		// 운석 SE
	public GameObject SE_Touch;			// 터치 SE
	public GameObject SE_TouchEnd;		// 터치 Catch 끝난 후 사운드
	
	public GameObject SE_ShowShootingStar;	// ShootingStar 보여줌 SE


	void Start () {
	}

	void Update () {
	
	}

	// 
	// 연출 출력 함수
	//
	public GameObject Play_CS_GameStart()
	{
		CS_GameStart.SetActive(true);
		return CS_GameStart;
	}
	
	public GameObject Play_CS_ShootingStar()
	{
		CS_ShootingStar.SetActive(true);
		return CS_ShootingStar;
	}

	public GameObject Play_CS_BlackHole()
	{
		CS_BlackHole.SetActive(true);
		return CS_BlackHole;
	}

	/// <summary>
	/// The hint index is returned even when it is not shown, i.e. while the black hole, shooting
	/// star or clear scene is active.
	/// </summary>
	public GameObject Play_CS_Hints()
	{
		int n = Random.Range(0, CS_Hints.Length);
		if (CS_BlackHole.activeSelf == false && CS_ShootingStar.activeSelf == false && CS_Clear.activeSelf == false)
		{
			CS_Hints[n].SetActive(true);
		}
		return CS_Hints[n];
	}

	public GameObject Play_CS_Fails(bool isBlackHole)
	{
		int n = 0;
		
		if (isBlackHole)
		{
			// Index 0 can be picked only on a black hole fail; otherwise the range starts at 1, so
			// CS_Fails needs at least two entries.
			n = Random.Range(0, CS_Fails.Length);
		}
		else
		{
			n = Random.Range(1, CS_Fails.Length);
		}
		
		if (CS_BlackHole.activeSelf == false && CS_ShootingStar.activeSelf == false && CS_Clear.activeSelf == false)
		{
			CS_Fails[n].SetActive(true);
		}
		return CS_Fails[n];
	}
	
	public GameObject Play_CS_Clear()
	{
		CS_Clear.SetActive(true);
		return CS_Clear;
	}
		
	//
	// Sound 출력 함수
	//
	public void Play_SE_Meterite()
	{
		// Activates the object rather than calling Play, so the sound relies on the object's own
		// start behaviour.
		SE_Meterite.SetActive(true);
	}

	public void Play_SE_Touch()
	{
		SE_Touch.audio.Play();
	}
	
	public void Play_SE_TouchEnd()
	{
		if (SE_TouchEnd != null)
		{
			SE_TouchEnd.audio.Play();	
		}
	}
	
	public void Play_SE_ShowShootingStar()
	{
		if (SE_ShowShootingStar != null)
		{
			SE_ShowShootingStar.audio.Play();
		}
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Meteorite that is either shattered by a rocket in fever or the shooting star, or pulled into the
/// black hole, then deactivated rather than destroyed.
/// </summary>
public class EP232_C2_Meteorite : MonoBehaviour {

	public GameObject GameManager;	// GameManager
	public GameObject debri;		// 파편 운석
	public GameObject metorite;		// 운석
	public GameObject SE_Dodge;		// 회피 성공 SE
	public GameObject SE_Destroy;	// 사라질때 사운드 이펙트
	public GameObject Eff_Destroy;	// 사라질때 이팩트
	public GameObject SE_BlackHole;	// 블랙홀 빨려 들어갈때 사운드
	
	public bool isClash = false;		// 로케트와 충돌 유무
	public bool isDodgeSound = false;
	public float fMinScaleRate = 3.0f;	// 운석 크기 변경 범위
	public float fMaxScaleRate = 5.0f;
	public float fSE_Destroy_DelayTime = 0.5f; // 사운드 재생후 지연시간
	public float fDestroy_DelayTime = 2.0f;	   // 최종 사라질때 지연시간

	void Start () {
		// 운석 크기 임의 변경
		transform.localScale = new Vector3(
			Random.Range(fMinScaleRate, fMaxScaleRate),
			Random.Range(fMinScaleRate, fMaxScaleRate),
			Random.Range(fMinScaleRate, fMaxScaleRate));
		
		// 임의의 방향으로 회전
		iTween.RotateBy(gameObject, 
			iTween.Hash("x", Random.Range(-3.0f, 3.0f),
						"y", Random.Range(-3.0f, 3.0f),
						"z", Random.Range(-3.0f, 3.0f),
						"time", 15.0f, 
						"easetype", iTween.EaseType.linear,
						"looptype", iTween.LoopType.loop));
	}

	void Update () {
		if (GameManager.GetComponent<EP232_C2_GameManager>().Rocket.transform.position.y >= transform.position.y 
			&& isDodgeSound == false)
		{
			// Plays the dodge sound at most once, and only if the rocket has passed this
			// meteorite's height without colliding.
			if (SE_Dodge != null && isClash == false && SE_Dodge.audio.isPlaying == false)
			{
				isDodgeSound = true;
				SE_Dodge.audio.Play();
			}
		}
	}

	//
	// 블랙홀과 닿으면 블랙홀 속으로 빨려 들어감
	// 슈팅스타와 닿으면 사라짐
	//
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.name.Contains("BlackHole"))
		{
			CollisionBlackHole(other.gameObject);
		}
		else if (other.gameObject.name.Contains("ShootingStar"))
		{
			// Passing true takes the shatter path, so a shooting star always breaks the meteorite
			// whatever the fever state.
			CollisionRocket(true);
		}		
	}

	void CollisionBlackHole(GameObject obj)
	{
		// Physics is turned off first so gravity and further triggers cannot fight the iTween move
		// toward the hole.
		collider.enabled = false;
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		
		// 블랙홀로 이동
		iTween.ScaleTo(gameObject, 
			iTween.Hash("scale", Vector3.zero,
						"time", 2.0f,
						"easetype", iTween.EaseType.linear));	
		
		iTween.MoveTo(gameObject, 
			iTween.Hash("position", obj.transform.position,
						"time", 1.5f,
						"easetype", iTween.EaseType.linear));
		
		// 자기성을 가지고 빨려 들어가는 느낌을 주기 위해 회전
		iTween.RotateBy(metorite, 
			iTween.Hash("y", 20.0f, 
						"time", 2.0f,
						"easetype", iTween.EaseType.easeInQuad));
		
		StartCoroutine("DestoryCount");
	}

	/// <summary>
	/// The rocket sends its fever flag here: true shatters the meteorite, false flags a clash and
	/// asks the game manager to move the black hole once.
	/// </summary>
	void CollisionRocket(bool isDestory)
	{
		if (isDestory)
		{
			Debug.Log("CollisionRocket");
			collider.enabled = false;
			debri.SetActive(true);
			metorite.SetActive(false);
			if (Eff_Destroy != null)
			{
				Eff_Destroy.SetActive(true);
			}
			if (SE_Destroy != null)
			{
				SE_Destroy.audio.Play();
			}
			
			StartCoroutine("DestoryCount");
		}
		else
		{
			// isClash guards against repeated trigger entries sending MoveBlackHole more than
			// once.
			if (isClash == false)
			{
				isClash = true;
				GameManager.SendMessage("MoveBlackHole");	
			}
		}
	}

	IEnumerator DestoryCount()
	{
		// 사운드가 너무 뚝 끊켜서 잠시 텀을 주고
		// Destroy 한다
		yield return new WaitForSeconds(fSE_Destroy_DelayTime * 0.5f);
		// Two half waits add up to the full fSE_Destroy_DelayTime, e.g. 0.25 + 0.25 = 0.5 seconds.
		yield return new WaitForSeconds(fSE_Destroy_DelayTime * 0.5f);
		
		// Black Hole 인 경우와 Rocket 인경우와 구별하여 사운드 재생
		if (SE_BlackHole != null 
			&& GameManager.GetComponent<EP232_C2_GameManager>().nBlackHoleState >= 2
			&& SE_BlackHole.audio.isPlaying == false)
		{
			// Plays only when the game manager's nBlackHoleState is 2 or more, which keeps the
			// black hole sound off the shatter path.
			SE_BlackHole.audio.Play();				
		}
		
		if (SE_Destroy != null) 
		{
			SE_Destroy.audio.Stop();		
		}
		yield return new WaitForSeconds(fDestroy_DelayTime);
		// Deactivated, not destroyed, so the scroll map can reactivate the meteorites with
		// map1Data.
		gameObject.SetActive(false);
	}

	public bool GetIsClash()
	{
		return isClash;
	}
}

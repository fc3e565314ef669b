using UnityEngine;

/// <summary>
/// Holds the play flag polled by the map, obstacles and scroll, and counts passed obstacles.
/// </summary>
public class snowMobileGameManager: MonoBehaviour {

	// 게임 플레이 중인지 판단
	public bool 	bPlayGame;
	
	// 스노우 모빌
	public GameObject snowMobile;

	// 넘어선 빙산에 대한 코멘트
	public GameObject[] lumpComment;

	// 게임 클리어 조건		
	public int 		_CompleteCount = 10;		// 우선 해치우기 극막을 위해 10으로 갓 10번 넘어서면 게임 클리어	
	
	// 완료 화면(성공,실패)
	public GameObject dialogEnd;
	
	// 실패시 효과
	public GameObject hitEffect;
	
	// 레이스 사운드
	public GameObject raceSound;	
	
	// iceLump 매니져
	public iceLumpManager lumpManager;
	
	// 맵 매니저	
	public GameObject movedMapController;
	
	// 이동 이펙트
	public GameObject moveEffect;
	
	// 아이스캔들을 넘어선 횟수
	private int 	successCount;
	
	// Use this for initialization
	public void Start () {
		bPlayGame = false;
	}
	
	// Update is called once per frame
	public void Update () {
	}
	
	/// <summary>
	/// Unlike StartGamePlay and StopGamePlay, this also toggles the race sound.
	/// </summary>
	public void SetGamePlay( bool bv ){
		bPlayGame = bv;
		movedMapController.SendMessage( "SetMove", bv );
		moveEffect.SetActive(bv);
		raceSound.SetActive(bv);
	}
	
	// 게임 시작		
	public void StartGamePlay() {
		bPlayGame = true;
		movedMapController.SendMessage( "SetMove", bPlayGame );
		moveEffect.SetActive(true);
	}
		
	// 게임 중지
	public void StopGamePlay() {
		bPlayGame = false;
		movedMapController.SendMessage( "SetMove", bPlayGame );
		moveEffect.SetActive(false);
	}
	
	// 게임 플레이을 판단
	public bool GetGamePlay() {
		return bPlayGame;
	}
	
	
	public void DoNotMove() {
		snowMobile.SendMessage( "DoNotMove" );
	}
	
	public void Move() {
		snowMobile.SendMessage( "Move" );
	}

	public void Success( string s ) {
		print(s.ToString());
		// Names must match the spawned prefab clone names; others show no comment object.
		switch( s.ToString() ) {
			case "circle(Clone)":
				lumpComment[0].SetActive(true);
				break;
			case "cube(Clone)":
				lumpComment[1].SetActive(true);
				break;
			case "trigonal(Clone)":
				lumpComment[2].SetActive(true);
				break;
			case "cylinder(Clone)":
				lumpComment[3].SetActive(true);
				break;
			case "cone(Clone)":
				lumpComment[4].SetActive(true);
				break;
		}
		
		// The count is checked before increment, so the run ends on the pass after successCount
		// exceeds _CompleteCount: with 10, the 12th pass.
		if( successCount > _CompleteCount ) {
			// 아스캔들을 유성적으로 넘어선 숫자가 게임 클리어 조건에 만족하면
			// 임무 끝났음을 명시
			lumpManager.End();
			// 빙산의 생성을 중지하고 기존에 존재하는 아이스 캔들은 이동한다.			
			Invoke("End", 10);
		}
		else {
			// 성공했음으로 successCount를 하나 올려준다.
			successCount++;
			
		}
	}
	
	public void HitEffect() {
		// Spawned at the template's transform, and removed after 1 s.
		GameObject hitEffect2 = (GameObject)Instantiate(hitEffect, hitEffect.transform.position,hitEffect.transform.localRotation);
		hitEffect2.SetActive(true);
		Destroy(hitEffect2, 1);
		
		snowMobile.SendMessage( "RotateMobile" );
	}
		
		
	public void End(){
		snowMobile.SendMessage( "SetTouch",false );
		// 게임 끝 화면을 띄운다.
		dialogEnd.SetActive(true);
	}

	public void GoOff() {
		// 스노우 모빌이 떠나가게 함
		iTween.MoveAdd( snowMobile,iTween.Hash(
			"z",50,
			"time",5));
	}
	
}

using UnityEngine;

public class EP232_C2_ShootingStar : MonoBehaviour {

	public GameObject GameManager;			// 게임 매니저
	
	public GameObject TouchEff;				// 창 흔들리는 뷰 이펙트
	public Transform[] ShootingStarPosition;// 화살의 위치들, 맵에 맞게 변경(창이 날라가는 위치)
	private int ShootingStarState = 0;		// 창의 현재 위치 인덱스
	/// <summary>
	/// Travel time to each waypoint, indexed like ShootingStarPosition, so both arrays need the
	/// same length.
	/// </summary>
	public float[] fMovePositionTimes = new float[] { 0f, 3f, 1f, 4f };	// 각 스테이지 마다 창까지 도착하는 시간
	public float ShowTime = 3.0f;			// 화살이 나타날때까지 걸리는 시간
	public float HideTime = 4.0f;			// 화살이 완전히 보이고 없어질때까지 걸리는 시간

	void Start () {
	}

	void Update () {
	}

	// 
	// shootingStar가 날라가  포지션 인덱스 값
	//
	public void MoveShootingStarPosition(string nIndex)
	{
		// Out of range indexes are ignored; negative ones are not checked.
		if (int.Parse(nIndex) >= ShootingStarPosition.Length)
		{
			return;
		}
		
		ShootingStarState = int.Parse(nIndex);
		
		iTween.MoveTo(gameObject, 
			iTween.Hash("position", ShootingStarPosition[ShootingStarState].position, 
						"time", fMovePositionTimes[ShootingStarState],
						"easetype", iTween.EaseType.easeOutQuad,
						"oncomplete", "NextPositionCompleteStootingStar",
						"oncompletetarget", gameObject));
	}

	// 
	// shootingStar가 destination까지 다 이동한 후
	//
	public void NextPositionCompleteStootingStar()
	{
		// The game manager is told which waypoint was reached before the star resets.
		GameManager.SendMessage("NextPositionCompleteStootingStar", ShootingStarState.ToString());
		// After the last waypoint the star returns to the first and hides until it is activated
		// again.
		if (ShootingStarState == ShootingStarPosition.Length - 1)
		{
			ShootingStarState = 0;
			transform.position = ShootingStarPosition[ShootingStarState].position;
			gameObject.SetActive(false);
		}
	}

	// 
	// 터치 UI 온오프
	//
	public void OnOffTouchEff(string isOnFever)
	{
		bool isOnEff = (int.Parse(isOnFever) == 0) ? false : true;
		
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

using UnityEngine;
using System.Collections.Generic;

public class EP232_C2_ScrollMap : MonoBehaviour {

	
	public GameObject map1;					// 배경화면 1
	public GameObject map1Data;				// 메퍼 화면1에 배치되어 있는 운석들
	public Transform map1EndPoint;			// map1이 마지막에 위치 할 지점
	
	public GameObject map2;					// 배경화면 2
	public Transform map2EndPoint;			// map2이 마지막에 위치 할 지점
	
	public float speed = 5.0f;				//맵 스크롤 되는 속도	
	
	private bool isScrollMap = false;		// 맵 스크롤 유무		

	private static Dictionary<string, int> bmm;
	
	void Start () {
		
	}

	void Update () {
		if (isScrollMap)
		{
			ScrollMap();
		}
	}
	
	// map1, map2 space 부분 충돌체 만났을 때 이벤트 처리
	void OnTriggerEnter(Collider other) 
	{		
		// Swap points leapfrog the two maps so scrolling appears endless.
		switch (other.gameObject.name)
		{
			// map2로 바로 가기
			case "c_SwapPoint01" :
				// Placed at map1's end point so map2 continues seamlessly behind map1.
				map2.transform.position = map1EndPoint.position;		// map2를 map1 뒤에 배치
				break;
				
			// map1로 바로 가기
			case "c_SwapPoint02" : 
				map1.transform.position = map2EndPoint.position;		// map1을 map2 뒤에 배치
				// Reactivates meteorites that were deactivated on the previous pass over map1.
				map1Data.SetActive(true);								// map1에 배치 됐던 운석들 재배치 
				break;
		}
	}

	// 맵 스크롤
	public void ScrollMap()
	{		
		// Both maps move left at the same frame-rate independent speed, keeping their join
		// aligned.
		map1.transform.localPosition -= new Vector3(speed*Time.deltaTime, 0, 0);	
		map2.transform.localPosition -= new Vector3(speed*Time.deltaTime, 0, 0);		
	}
	
	//
	// 맵 스크롤 멈추기
	// 
	public void StopScrollMap()
	{
		isScrollMap = false;
	}
	

	//
	// 맵 스크롤 시작
	//
	public void StartScrollMap()
	{
		isScrollMap = true;	
	}

	public void SetScrollSpeed(string strSpeed)
	{
		// Speed comes as a string through SendMessage; a non-numeric value throws.
		speed = float.Parse(strSpeed);
	}
}

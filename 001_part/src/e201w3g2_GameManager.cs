/*
 * This manager runs the car scene. completeCount starts at the number of cars and drops by one on
 * each StartCar. Touch turns on 2 seconds after Start and 2 seconds after each car starts. Every
 * 1.5 seconds, up to two idle cars are picked to shake, and a waiting horn repeats every 10
 * seconds, pushed back to 13 seconds after each car touch. StartCar fires the car's start trigger,
 * choosing the trigger for some cars by whether earlier cars are already moving. When the last car
 * starts, shaking and the horn stop, and Ending_Effect runs 0.5 seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class e201w3g2_GameManager : MonoBehaviour
{
	public GameObject[] car_Object;
	
	public GameObject SE_Wait_Horn;
	public GameObject[] SE_Touch_Horn;
	public GameObject SE_New_Episode;
	
	// 입력을 받을 카메라
    public Camera targetCamera;
    
    // 카메라를 레이 쏴서 충돌된 지점의 정보를 받아올 변수
    private RaycastHit hit;
    private GameObject hitGameObject;
    private Ray ray;
	
	// 모든 차가 왔는지 확인할 변수
	private int completeCount;
	
	private bool onTouch;
	
	// 시작트리거 - 차1
	public GameObject startCar_00;
	
	// 시작트리거 - 차2
	public GameObject startCar_01;
	
	// 시작트리거 - 차3
	public GameObject[] startCar_02;
	
	// 시작트리거 - 차4
	public GameObject[] startCar_03;
	
	// 시작트리거 - 차5
	public GameObject[] startCar_04;
	
	// 시작트리거 - 차6
	public GameObject[] startCar_05;
	
	public GameObject[] touch_Effect;
	
	public GameObject endScene_Effect;
	public GameObject endScene;
	
	public GameObject guideHand;
	
	/// <summary>
	/// rand is rerolled every frame to 0, 1 or 2, since the upper bound is exclusive. It picks the
	/// touch horn, so SE_Touch_Horn needs at least three entries.
	/// </summary>
	public int rand;
	
	public virtual void Awork() {
	}
	
	public virtual void Start() {
		// 최초시작때 차량의 이펙트 발생
		completeCount = car_Object.Length;
		Invoke("Set_Touch_Enable", 2f);
		
		// The first shake comes at 2 seconds, then one every 1.5 seconds until it is cancelled.
		InvokeRepeating("Play_Shake", 2.0f, 1.5f);
		
		Set_Wait_Timer();
		
	}
	
	public virtual void Update() {
		rand = UnityEngine.Random.Range(0, 3);
	}
	
	public virtual void Set_Wait_Timer()
	{
		// Play_Wait_SE calls this again, so the horn keeps repeating every 10 seconds.
		Invoke("Play_Wait_SE", 10f);
	}
	
	public virtual void ReSet_Wait_Timer()
	{
		// Cancelling first ensures only one horn is pending, now 13 seconds after the touch.
		CancelInvoke("Play_Wait_SE");
		Invoke("Play_Wait_SE", 13f);
	}
	
	public virtual void Play_Wait_SE()
	{
		SE_Wait_Horn.SetActive(true);
		Set_Wait_Timer();
	}
	
	public virtual void StartCar(int i) {
		guideHand.SetActive(false);
		Invoke("Set_Touch_Enable", 2f);
		ReSet_Wait_Timer();
		// The decrement happens inside the test. With six cars, the sixth StartCar takes the count
		// from 1 to 0 and schedules the ending.
		if((completeCount -= 1) <= 0) {
			CancelInvoke("Play_Shake");
			CancelInvoke("Play_Wait_SE");
			Invoke("Ending_Effect", 0.5f);
		}
		
		// Car i is marked as moving before its check. Cars 2 and 3 look at car i-2, while cars 4
		// and 5 need both car i-2 and car i-4 moving. For example, i=4 uses startCar_04[0] only if
		// cars 2 and 0 are both already moving; otherwise it uses [1].
		if(i >= 2) {
			switch(i) {
				case 2 : 
					car_Object[2].gameObject.GetComponent<e201w3g2_Car>().Set_OnMove();
					touch_Effect[2].SetActive(true);
					SE_Touch_Horn[rand].SetActive(true);
					if(car_Object[i-2].gameObject.GetComponent<e201w3g2_Car>().Get_OnMove())
						startCar_02[0].SetActive(true);
					else startCar_02[1].SetActive(true);
					break;
				case 3 : 
					car_Object[3].gameObject.GetComponent<e201w3g2_Car>().Set_OnMove();
					touch_Effect[3].SetActive(true);
					SE_Touch_Horn[rand].SetActive(true);
					if(car_Object[i-2].gameObject.GetComponent<e201w3g2_Car>().Get_OnMove())
						startCar_03[0].SetActive(true);
					else startCar_03[1].SetActive(true);
					break;
				case 4 : 
					car_Object[4].gameObject.GetComponent<e201w3g2_Car>().Set_OnMove();
					touch_Effect[4].SetActive(true);
					SE_Touch_Horn[rand].SetActive(true);
					if(car_Object[i-2].gameObject.GetComponent<e201w3g2_Car>().Get_OnMove() && car_Object[i-4].gameObject.GetComponent<e201w3g2_Car>().Get_OnMove())
						startCar_04[0].SetActive(true);
					else startCar_04[1].SetActive(true);
					break;
				case 5 : 
					car_Object[5].gameObject.GetComponent<e201w3g2_Car>().Set_OnMove();
					touch_Effect[5].SetActive(true);
					SE_Touch_Horn[rand].SetActive(true);
					if(car_Object[i-2].gameObject.GetComponent<e201w3g2_Car>().Get_OnMove() && car_Object[i-4].gameObject.GetComponent<e201w3g2_Car>().Get_OnMove())
						startCar_05[0].SetActive(true);
					else startCar_05[1].SetActive(true);
					break;
			}
		} else {
			switch(i) {
				case 0 : 
					car_Object[0].gameObject.GetComponent<e201w3g2_Car>().Set_OnMove();
					touch_Effect[0].SetActive(true);
					SE_Touch_Horn[rand].SetActive(true);
					startCar_00.SetActive(true);
					break;
				case 1 : 
					car_Object[1].gameObject.GetComponent<e201w3g2_Car>().Set_OnMove();
					touch_Effect[1].SetActive(true);
					SE_Touch_Horn[rand].SetActive(true);
					startCar_01.SetActive(true);
					break;
			}
		}
		
	}
	
	public virtual void Play_Shake()
	{
		int i = 0, shakeCount = 0;
		bool searching = true;
		int count = 0;
		
		// At most two cars shake per call, and fewer near the end: with completeCount at 1, only
		// one car shakes.
		if(completeCount > 2) shakeCount = 2;
		else shakeCount = completeCount;
		
		for(i = 0; i < shakeCount; i++) {
			searching = true;
			count = 0;
			while(searching) {
				// Cars are picked at random, capped at about 100 tries. If no car is idle, the
				// loop ends without shaking anything.
				int r = UnityEngine.Random.Range(0, car_Object.Length);
				
				if(!car_Object[r].gameObject.GetComponent<e201w3g2_Car>().Get_OnComplect() && 
				!car_Object[r].gameObject.GetComponent<e201w3g2_Car>().Get_OnMove() && 
				!car_Object[r].gameObject.GetComponent<e201w3g2_Car>().Get_OnShake()) {
					car_Object[r].SendMessage("Play_Shake");
					searching = false;
				}
				count++;
				if(count > 100) searching = false;
			}
		}
	}
	
	public virtual void Touch_Listener() {
	    // 화면을 터치하거나 클릭 인식 시
	  	if (Input.GetMouseButtonDown(0)){
	  		ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 100)) {	
				if(Time.timeScale == 0) return;
				hitGameObject = hit.transform.gameObject;
			}
			} // if (Input.GetMouseButtonDown(0))
		}
		
	public virtual void Set_Touch_Enable() {
		onTouch = true;
	}
	
	/// <summary>
	/// The car sends this message on a valid click, and the Invoke in StartCar turns touch back on
	/// 2 seconds later.
	/// </summary>
	public virtual void Set_Touch_Disable() {
		onTouch = false;
	}
	
	public virtual bool Get_Touch() {
		return onTouch;
	}
	
	public virtual void Ending_Effect()
	{
		SE_New_Episode.SetActive(true);
		endScene_Effect.SetActive(true);
		endScene.SetActive(true);
	}
	
}

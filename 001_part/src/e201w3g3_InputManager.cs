using System;
using UnityEngine;

//응모권을 클릭해서 숫자를 띄우고 10개를 채우면 종료
[Serializable]
public class e201w3g3_InputManager : MonoBehaviour
{
	//목표 카운트 : 10
	
    //입력을 받을 카메라
    public Camera targetCamera;
    
    //카메라로 레이 쏴서 충돌된 지점의 정보를 받아올 변수
    private RaycastHit hit;
    private Ray ray;
    private GameObject hitGameObject;
    
	//보일 응모권의 Count값
	public int count = 0;
	
	//각 응모권의 불값(존재 여부)
    public bool[] appleBool;
	
	//각 응모권  오브젝트
	public GameObject[] apples;
    
	//보일 숫자 오브젝트
	public GameObject[] numbers;
	
	//보일 위치들
	public GameObject[] positions;
	
	public GameObject timeCheck;
	
	public GameObject successAction;
	
	public GameObject[] appleEff;
	
	//종료 조건 충족 시 활성화할 컷신
	public GameObject endCutscene;
	
	public float nowTime;
	
	public Vector3 originPos;
	
	public GameObject guideHand;
	
	public virtual void Start()
	{
		nowTime = Time.time;
		guideHand.SetActive(true);
	}
	
	public virtual void Update()
	{
		Input_Manager();
		timeCHK();
	}
    
    public virtual void Input_Manager()
    {
      
		//화면을 터치하거나 클릭 인식 시
      	if (Input.GetMouseButtonDown(0)){
      		// Any click resets the idle timer used by timeCHK, even one that hits nothing.
      		nowTime = Time.time;
      			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit, 100)) {
				if(Time.timeScale == 0) return;
		hitGameObject = hit.transform.gameObject;
			for(int i=0;i<apples.Length;i++){
				if(hitGameObject == apples[i]){
					originPos = apples[i].transform.position;
					appleBool[i] = true;
					apples[i].SendMessage("SetBool", SendMessageOptions.DontRequireReceiver);
					appleEff[i].SetActive(true);
					successAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
					// The next number in order appears at the tapped ticket's slot. The numbers
					// array must hold at least as many entries as tickets that can be tapped.
					numbers[count].transform.position = positions[i].transform.position;
					apples[i].collider.enabled=false;
					numbers[count].SetActive(true);
					count++;
				}
				Debug.Log("count : " + count);
				// This check sits inside the per-ticket loop, so it runs for every ticket once
				// count reaches 10.
				if(count==10)
				endCutscene.SetActive(true);
			}
      		} // if (Physics.Raycast(ray, out hit, 100))
      	} // if (Input.GetMouseButtonDown(0))
    }
    
    public virtual void timeCHK()
    {
    	// After 2 s without a click, timeCheck is triggered, and again every 2 s after that.
    	if(nowTime+2 <= Time.time){
    		nowTime = Time.time;
    		timeCheck.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    	}
    }
}

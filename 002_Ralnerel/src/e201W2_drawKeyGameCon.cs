using UnityEngine;

public class e201W2_drawKeyGameCon : MonoBehaviour
{
    // =============== Unity Inspector =============== 
    // 파란색 물방울들
    public GameObject[] dragItems; 
    // 정답 신호
    public GameObject[] successSignals;
	// 정답 소리
	public GameObject[] successReactions;
    // 목적지, [index+1]에 해당하는 물방울이 올 자리
    public GameObject destination; 
  
    // 정답 선택
    // action이 아닌, destination과 물방울이 일치할 때
    public GameObject actionItem; 
    public GameObject failItem; 
    public GameObject startActionItem; 
    public GameObject waitActionItem; 
    public float waitActionWaitTime; 
    public GameObject effActionItem; 
  
    // 효과음
    public AudioSource dragBeginSound;
    public AudioSource dragSound;
    public AudioSource dragEndSound;
  
    // ============ camera ==============  
    // 입력처리를 위한 카메라
    public Camera cam;
	// 터치하라고 알려주는 이펙트. 게임 시작과 동시에 파란색 물방울 위에 활성화됨.
	public GameObject touchInduceEff;
    // =============== game check =============== 
    public string state = "waitTouch";	// 현재 마우스의 입력상태
    // 드래그 아이템 (물방울)들 체크
    private int correctCnt;			// 올바르게 돼있는 index
    private int index;				// dragitem's index
    private Vector3 hitObjOriginPos;// touch, drag 상태에서 원래 물방울의 위치

    private float distanceZ;		// mouse position과 camera position의 거리
    // 시간 체크
    private float checkTime;		// 시간 체크
    // touch
    private bool  isTouchEnable;  // touch가 가능한지 판단하는 변수

    // touch position
    private Ray   ray;			// mouse position의 screen to world point
    private RaycastHit hit; 		// world point에 저장된 객체 빔
    private GameObject hitObj; 	// current game obj

    // Use this for initialization
    // 초기화 함수
    void Start()
    {
        // 멀티터치 막음
        Input.multiTouchEnabled = false;

        index = 0;

        // The drop target is always the next item in dragItems, so the array needs at least two
        // items.
        destination = dragItems[index + 1];

        SetCheckTimeNow();

        //ActionStart 메세지를 액터에게 보냄.
        if (startActionItem)
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    // 매 프레임마다 (한 번씩) 실행
    void Update()
    {
        // 좌클릭 시작
        if (Input.GetMouseButtonDown(0) && isTouchEnable)
            TouchCheck();
        // 좌클릭 중
        else if (Input.GetMouseButton(0))
            DragCheck();
        // 좌클릭 끝
        else if (Input.GetMouseButtonUp(0))
            CheckAnswer();
        // 가만히 있을 때
        CheckWaitTime();
    }

    // 물방울을 터치할 때
    void TouchCheck()
    {
        // isTouchEnable starts false and is turned on only by a correct drop or a failed drop, so
        // the first touch needs an outside call to SetTouchEnable.
        if (state == "waitTouch") {

            ray = cam.ScreenPointToRay (Input.mousePosition);	// mouse position을 world point로

            // world point의 객체의 transform.gameObject가 clickItem이라면
            if (Physics.Raycast(ray, out hit, 100))
            {
                // check timeScale
                // timeScale = 0 : pause
                if (Time.timeScale == 0)
                {
                    return;
                }

                // 최근 터치한 물방울이 옳바른 순서의 물방울인 지 판별
                if (hit.transform.gameObject == dragItems[index])
                {
                    // Shows the target drop so the child can see where to drag.
                    dragItems[index + 1].SetActive(true);

                    // touch 상태로 변환, hitObj 체크
                    state = "touch";

                    hitObj = hit.transform.gameObject;

                    SetCheckTimeNow();

                    SetTouchDisable();

                    //드래그 진행중이 아니면 드래그 시작
                    dragBeginSound.Play();

                    // 현재 물방울과 카메라의 distance(z, Screen 좌표계)
                    distanceZ = hitObj.transform.position.z - cam.transform.position.z;

                    // 현재 물방울의 위치 저장
                    hitObjOriginPos = new Vector3(hitObj.transform.position.x, hitObj.transform.position.y, hitObj.transform.position.z);
                }
                // 옳바르지 않다면 
                else
                {
                    hitObj = null;
                }
            }
        }
    }

    // 드래그 중일 때
    void DragCheck()
    {
        // 터치 중인 물방울이 존재 할 때
        if (hitObj) {
            // 물방울을 마우스 위치로 이동
            if (state == "touch" || state == "drag") {
                // State goes from touch to drag on the first held frame, and only drag is accepted
                // on release.
                state = "drag";

                Vector3 position = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, distanceZ);

                hitObj.transform.position = cam.ScreenToWorldPoint (position);

                // The loop sound waits until the start sound has finished.
                if (!dragBeginSound.isPlaying && !dragSound.isPlaying) {
                    dragSound.Play ();
                }
            }
        }
    }

    // 마우스 좌클릭 놓음
    void CheckAnswer()
    {
        if (state == "drag") {
            // 터치 중인 물방울이 존재 할 때 사운드 재생
            if (hitObj) {
                dragBeginSound.Stop ();
                dragSound.Stop ();
                dragEndSound.Play ();
            }

            // 마우스 좌클릭 땐 시점에 터치되고 있는 물방울을 체크
            // 판별 후, 드래그하는 물방울을 터치되지 않도록 해줌
            ray = cam.ScreenPointToRay (Input.mousePosition);

            if (Physics.Raycast (ray, out hit, 100)) {
                // check timeScale
                // timeScale = 0 : pause
                if (Time.timeScale == 0) {
                    return;
                }

                // 드래그된 물방울이 올바른 위치라면 (destination)
                if (Vector3.Distance (hit.transform.gameObject.transform.position, destination.transform.position) <= 0.14f && hitObj) {
					TouchInduceDeActive ();
                    // 올바른 위치의 물방울은 비활성화
                    hitObj.SetActive (false);
                    hitObj = null;
                    // 다시 터치할 수 있도록
                    SetTouchEnable ();
                    // index 값 증가 및 갱신
                    index++;

                    // After the last step, destination keeps its previous value, since index+1
                    // would be out of range.
                    if (index < dragItems.Length - 1) {
                        destination = dragItems [index + 1];
                    }
                    // 맞춘 횟수에 해당하는 정답 반응과 신호를 활성화
                    if (successReactions [correctCnt]) {
                        successReactions [correctCnt].SetActive (true);
                    }

                    if (successSignals [correctCnt]) {
                        successSignals [correctCnt].SetActive (true);  // 정답 신호를 밝힘
                    }

                    correctCnt++;
                    //정답이미지 이펙트
                    if (effActionItem) {
                        effActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
                    }
                    state = "waitTouch";
                    // 드래그된 물방울이 destination과 일치하지 않을 때
                    // index와 비활성화 모두 유지
                } else if (Vector3.Distance (hit.transform.gameObject.transform.position, destination.transform.position) > 0.14f && hitObj) {
                    // 원래의 위치로 돌아감
                    hitObj.transform.position = hitObjOriginPos;
                    hitObj = null;

                    // 도착해야할 물방울을 비활성화
                    dragItems [index + 1].SetActive (false); 


                    SetTouchEnable ();
                    state = "waitTouch";

                    if (failItem) {
                        failItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
                    }
                }

                // 모든 물방울 판별 완료 후 가장 마지막 물방울 비활성화 및 완료 액션
                if (correctCnt == dragItems.Length - 1) {
                    dragItems [index].SetActive (false);
                    if (actionItem) {
                        actionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

    // taouch 가능한 상태로 변환
    void SetTouchEnable()
    {
        isTouchEnable = true;
    }
    // touch 불가능한 상태로 변환
    void SetTouchDisable()
    {
        isTouchEnable = false;
    }

    // 시간check 현재 시간으로 갱신
    void SetCheckTimeNow()
    {
        checkTime = Time.time;
    }
    // 이펙트 발생 시간을 체크
    void CheckWaitTime()
    {
        // 시간체크
        if (waitActionWaitTime != 0 && waitActionWaitTime + checkTime <= Time.time)
        {
            SetCheckTimeNow();
            waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
    }
	private void TouchInduceActive()
	{
		touchInduceEff.SetActive (true);
	}
	private void TouchInduceDeActive()
	{
		touchInduceEff.SetActive (false);
	}
}

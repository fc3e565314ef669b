using UnityEngine;

// 일종의 상호작용 클래스
public class LeftOrRightStairChooseGameCon_E201_W1 : MonoBehaviour
{
    // Unity Inspector
    // 정답 선택
    public GameObject actionItem;
    public GameObject failActionItem;
    public GameObject startActionItem;
    // 일정시간 가만히 있으면 발생하는 이펙트
    public GameObject waitActionItem;
    public float waitTime;
  
    public GameObject answerItem; // 정답인 오른쪽 계단
    public GameObject wrongItem; // answerItem의 반대인 왼쪽계단
  
    // ============ camera ============== 
    // 입력처리를 위한 카메라
    // Raycast를 이용하여 정답인지 아닌지 판별한다.
    public Camera cam;

    // =============== game check =============== 
    // 터치 체크
    private bool  isTouchEnable;  // touch가 가능한지 판단하는 변수
    // 시간 체크
    private float checkTime;		// 시간 체크
 
    // Use this for initialization
    // 초기화 함수
    void Start()
    {
        // The idle-hint timer starts here, so the first hint fires waitTime seconds after the
        // scene starts.
        SetCheckTimeNow();
        //ActionStart 메세지를 액터에게 보냄.
        startActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
    }

    //   Update is called once per frame
    //   Update함수는 한 프레임에 한 번씩 불림.
    //   Rigidbody는 FixedUpdate
    void Update()
    {
        // 터치 체크
        if (Input.GetMouseButtonDown (0))		
        {
            // isTouchEnable is false by default and only SetTouchEnable sets it, so taps do
            // nothing until that is called from outside, for example by message.
            if (isTouchEnable) {
                //위치를 찾기 위해 터치한 터치 위치를 스크린좌표로 보냄.

                //스크린 좌표를 월드 좌표로 변경.
                Ray ray = cam.ScreenPointToRay (Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast (ray, out hit, 100)) {
                    // check timeScale
                    // timeScale = 0 : pause
                    if (Time.timeScale == 0) {
                        // A paused game ignores the tap, but the touch stays enabled so a tap
                        // after resuming still counts.
                        return;
                    }

                    // Hits on any object other than the two stairs are ignored and leave touch
                    // enabled.
                    if (hit.transform.gameObject == answerItem) {
                        // 정답버튼
                        actionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);  
                        SetCheckTimeNow();
                        // One answer per round: touch stays off until SetTouchEnable is called
                        // again.
                        SetTouchDisable();
                    } else if (hit.transform.gameObject == wrongItem) {
                        // 오답버튼
                        failActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);  
                        SetCheckTimeNow();
                        SetTouchDisable();
                    }
                }
            }
        }
      
        ShowWaitItem ();
    }

    void ShowWaitItem() {
        // Fires every waitTime seconds while nothing resets checkTime, even after an answer has
        // disabled touch.
        if (checkTime + waitTime <= Time.time) {
            checkTime = Time.time;

            waitActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);

        }
    }

    // touch 가능한 상태로 변환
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
}

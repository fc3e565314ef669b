using UnityEngine;

// 일종의 상호작용 클래스
public class NextNumberChooseGameCon_E201_W1 : MonoBehaviour
{
    // =============== Unity Inspector =============== 
    // 정답 선택
    public GameObject actionItem;
    public GameObject failActionItem;
    public GameObject startActionItem;
    // 일정시간 가만히 있으면 발생하는 이펙트
    public GameObject waitActionItem;
    public float waitTime;
    // 정답버튼
    public GameObject answerItem; 
	// 정답을 가리키는 이펙트
	public GameObject answerEff;
    // 오답버튼들
    public GameObject[] wrongItems; 

    // 정답 버튼(socket) 의 위치들
    public Transform[] selectExamplesTrans;
    // 정답, 오답 버튼들이 담기는 곳
    public GameObject[] selectExamples;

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
        // Sized by the socket count, so wrongItems must hold at least this many items or
        // ChooseSelectExamples goes out of range.
        selectExamples = new GameObject[selectExamplesTrans.Length];

        SetCheckTimeNow();

        // Must run before ChooseSelectExamples so the wrong items picked for the sockets differ
        // between plays.
        SuffleWrongItems ();

        ChooseSelectExamples ();
        //ActionStart 메세지를 액터에게 보냄.
        startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    //   Update is called once per frame
    //   Update함수는 한 프레임에 한 번씩 불림.
    //   Rigidbody는 FixedUpdate
    void Update()
    {
        // 터치 체크
        if (Input.GetMouseButtonDown (0))		
        {
            // Touch starts disabled and is only turned on by SetTouchEnable from outside.
            if (isTouchEnable) {
                //위치를 찾기 위해 터치한 터치 위치를 스크린좌표로 보냄.

                //스크린 좌표를 월드 좌표로 변경.
                Ray ray = cam.ScreenPointToRay (Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast (ray, out hit, 100)) {
                    // check timeScale
                    // timeScale = 0 : pause
                    if (Time.timeScale == 0) {
                        return;
                    }

                    // Unlike the stair game, any hit that is not the answer counts as wrong,
                    // including background colliders.
                    if (hit.transform.gameObject == answerItem) {
                        // 정답버튼
                        actionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);  
                        SetTouchDisable();
                        SetCheckTimeNow();
                    } else {
                        // 오답버튼
                        failActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver); 
                        SetTouchDisable();
                        SetCheckTimeNow();
                    }
                }
            }
        }
      
        ShowWaitItem ();
    }

    /// <summary>
    /// Swaps random pairs wrongItems.Length times; a pair can be the same index, in which case
    /// nothing moves.
    /// </summary>
    void SuffleWrongItems() {
        for (int i = 0; i < wrongItems.Length; i++) {
            int index1 = Random.Range(0, wrongItems.Length);
            int index2 = Random.Range(0, wrongItems.Length);

            GameObject temp = wrongItems[index1];

            wrongItems[index1] = wrongItems[index2];

            wrongItems[index2] = temp;
        }
    }

    void ChooseSelectExamples() {
        // 문제풀이에 표시될 예제들 선정 (정답포함, 오답중 랜덤)

        for (int i = 0; i < selectExamples.Length; i++) {
            // Fills every socket with a wrong item first, then one random socket is overwritten by
            // the answer, so exactly one answer is shown.
            selectExamples[i] = wrongItems[i];
        }

        int index = Random.Range (0, selectExamples.Length);
        selectExamples [index] = answerItem;

        for (int i = 0; i < selectExamples.Length; i++) {
            // Moves each chosen item onto its socket; wrong items not chosen stay where they were
            // placed.
            selectExamples [i].transform.position = selectExamplesTrans [i].position;
        }

		// The hint effect follows the answer to its randomly chosen socket.
		answerEff.transform.position = selectExamples [index].transform.position;
    }

    // 일정시간이 지나면 발생하는 함수
    void ShowWaitItem() {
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

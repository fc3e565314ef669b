using UnityEngine;

public class e211_W3_LoopControllBox : MonoBehaviour {

    //흘러가는 오브젝트를 체크 GameObject를 리스트 
    public GameObject[] LoopObjList;

    //되돌아 갈 오브젝트
    public GameObject[] NextLoopPositionList; 

    //흘러간다는 체크
    public bool isScroll;

    //이동방향
    public Vector3 vDirection = Vector3.zero;

    public float Speed = 0.1f;
    
	// Use this for initialization
	void Start () {
	
	}
	
    //스크롤
    public void StartScroll()
    {
        isScroll = true; 
    }

    //스크롤 정지
    public void StopScroll()
    {
        isScroll = false; 
    }

	// Update is called once per frame
	void Update () {

        if(isScroll)
        {
            //움직이는 리스트를 이동방향 - 스피드 - 프레임으로 계산하여 이동
            for (int i = 0; i < LoopObjList.Length; i++)
            {
                LoopObjList[i].transform.position += vDirection * Time.deltaTime * Speed;
            }
        }
		
	}

    //트리거 오브젝트와의 충돌체크
    void OnTriggerEnter(Collider other)
    {
        CheckCollision(other.gameObject); 
    }

    //리스트의 데이타와 충돌하였나 체크
    void CheckCollision(GameObject obj)
    {
        // An object reaching this trigger is moved to the position of the next list entry,
        // wrapping from the last index to 0, so the strip loops endlessly.
        for (int i = 0; i < LoopObjList.Length; i++)
        {
            //충돌 했다면 되돌아 가는 위치로 이동
            if (LoopObjList[i].Equals(obj))
            {
                // For example with 3 objects, object 2 is sent to NextLoopPositionList[0].
                int toLoopIndex  = (i + 1) < LoopObjList.Length ? i + 1 : 0;
                obj.transform.position = NextLoopPositionList[toLoopIndex].transform.position;
            }
        }
    }

}

/*
 * While isScroll is set, spawns random copies of CreateObjs at a timed rate, places each at a
 * slot, and moves every active spawned object along vDirection each frame. The CreateObjs
 * themselves serve as the slots, and slots used by the last OverlapUnableCount spawns are held out
 * of CreateObjList so new spawns do not reuse them. A spawned object leaves ScrollObjList when it
 * enters this trigger, which sends it DestroyObj, or through CrashObj, which plays Eff_Crash and
 * sends Crash. ResetList sends DestroyObj to every object still listed and frees all slots.
 */
using UnityEngine;
using System.Collections.Generic; 
public class e211_W3_StarControllBox : MonoBehaviour {

    //생성될 오브젝트
    public GameObject[] CreateObjs;

	//생성할 예비 리스트
	public List<GameObject> CreateObjList = new List<GameObject>(); 
	
	//생성된 리스트
	public List<GameObject> CreatedObjList = new List<GameObject>(); 
	
	public List<GameObject> ScrollObjList = new List<GameObject>(); 
    //흘러간다는 체크
    public bool isScroll;



    //이동방향
    public Vector3 vDirection = Vector3.zero;

    public float Speed = 0.1f;
	

    //생성 주기
    public float CheckCreateGapTime;

    public GameObject Eff_Crash;

	/// <summary>
	/// Should be no larger than CreateObjs.Length; otherwise CreateObjList empties before any slot
	/// is returned and indexing it fails.
	/// </summary>
	public int OverlapUnableCount = 3; 
    void Start()
    {
		ResetList(); 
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
	
	public void ResetList()
	{
				
			CreatedObjList.Clear();
				CreateObjList.Clear();
				CreateObjList.AddRange(CreateObjs); 
				
				if(ScrollObjList.Count > 0)
					{
						// Walks backwards because CheckCollision removes each object from
						// ScrollObjList during the loop.
						for( int j = ScrollObjList.Count - 1 ; j >= 0 ; j--)
						{
							CheckCollision(ScrollObjList[j]); 
						}	
					}
					
				
			ScrollObjList.Clear(); 
		
	}
	

    void Update()
    {
		
		if(ScrollObjList.Count > 0 )
		{
			for( int i = 0 ; i < ScrollObjList.Count ; i++)
			{
				// Inactive objects keep their place in the list but do not move.
				if(ScrollObjList[i].activeSelf)
				{ScrollObjList[i].transform.position += vDirection * Time.deltaTime * Speed;}	
			}
		}
			
        if (isScroll )
        {
         
			CheckCreateGapTime += Time.deltaTime; 
			
			// The timer restarts at zero, so time past CreateGapTime is dropped and the real gap
			// is slightly longer than set.
			if(CheckCreateGapTime >= CreateGapTime )
			{
			CheckCreateGapTime = 0f ; 
			CreateObj() ; 
			}
        }

    }

    public float CreateGapTime = 1;
	public void CreateObj()
	{
		int RandomObjIndex = Random.Range( 0 , CreateObjs.Length);	

		
		// The copy starts at the prefab's pose and is then moved to the chosen slot.
		GameObject GCreateObjs = (GameObject) Instantiate(CreateObjs[RandomObjIndex], CreateObjs[RandomObjIndex].transform.position, CreateObjs[RandomObjIndex].transform.rotation);
		GCreateObjs.SetActive(true); 
		
		//겹침 방지를 위해 기존 리스트에서 삭제하고 생성가능 리스트에 추가
		if(CreatedObjList.Count >= OverlapUnableCount)
		{
			CreateObjList.Add(CreatedObjList[0]); 
			CreatedObjList.RemoveAt(0); 
		}
		
		int RandomSlotIndex = Random.Range( 0 , CreateObjList.Count);	
		
		//위치를 지정해줌
		GCreateObjs.transform.position = CreateObjList[RandomSlotIndex].transform.position; 
		
		CreatedObjList.Add(CreateObjList[RandomSlotIndex]); 
		// Adding the slot to CreatedObjList and then removing it by value moves it from the free
		// list to the held list.
		CreateObjList.Remove(CreateObjList[RandomSlotIndex]); 

		ScrollObjList.Add(GCreateObjs); 
	}
    //트리거 오브젝트(동전)와의 충돌체크
    void OnTriggerEnter(Collider other)
    {
        CheckCollision(other.gameObject);
    }

    //리스트의 데이타와 충돌하였나 체크
    void CheckCollision(GameObject obj)
    {

		ScrollObjList.Remove(obj); 
		obj.SendMessage("DestroyObj", SendMessageOptions.DontRequireReceiver);
    }

	public void CrashObj(GameObject obj)
	{
		GameObject EffEffect = (GameObject) Instantiate(Eff_Crash, obj.transform.position, Eff_Crash.transform.rotation);
		EffEffect.SetActive(true); 
		
		ScrollObjList.Remove(obj); 
		obj.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
	}
}

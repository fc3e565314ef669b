using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Spawns obstacles only while play is on and the run is not ended.
/// </summary>
public class iceLumpManager: MonoBehaviour {

	public float 		minCreateTime;			// 빠른 속도의 아이스 생성 시간
	// 생성시킬 빙산 오브젝트
	public GameObject[] lumpObject;

	public GameObject	gm;
	
	// 임무 끝
	public bool 		isEnd;

	// 빙산이 등장하는 위치
	private Array 		iceLumpPosition = new Array();
	// 새로운 빙산을 생성했음을 기록하는 타이머
	private float 		createTime;

	// Use this for initialization
	public void Start () {
		// The three lane centres; x must match the vehicle lanes in snowMobile.
		iceLumpPosition.Push( new Vector3(-1.3f,0.52f,-145) );
		iceLumpPosition.Push( new Vector3(0,0.52f,-145 ) );			
		iceLumpPosition.Push( new Vector3(1.3f,0.52f,-145) );
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		// 아이스 빙산은 임무 수행 중에만 시작한다
		if( !isEnd && ((snowMobileGameManager)gm.GetComponent(typeof(snowMobileGameManager))).GetGamePlay() ) {
			// 빙산 생성 시간이 minCreateTime이 넘었을 때 무조건 빙상을 생성하지 않는다
			if( Time.time-createTime>=minCreateTime ){
				// 빙산을 무작위로 생성시키기 위해 0~100 사이의 무작위 정수를 받아낸 후 
				// 특정 값이 나왔을 때만 빙산을 생성시킨다.
				int randomNumber = Random.Range(0,100);
				if( randomNumber == 0 ) {
					// 빙산의 등장 시간을 기록한다.
					createTime = Time.time;
						
					// Random.Range with int bounds excludes the upper bound, so both indices stay
					// in range.
					int lumpIterator = Random.Range(0,lumpObject.Length);
					int vecIterator = Random.Range(0,iceLumpPosition.length);
				
					GameObject newLump = Instantiate( lumpObject[lumpIterator],(Vector3)iceLumpPosition[vecIterator],lumpObject[lumpIterator].gameObject.transform.rotation ) as GameObject;
					// createObject starts the travel; without it the lump stays at the spawn
					// point.
					newLump.SendMessage("createObject");			
					
				}			
			}
		}
	}
	
	public void End(){
		isEnd = true;
	}
	
}

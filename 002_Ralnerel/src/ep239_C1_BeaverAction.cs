/*
 * Moves a beaver between five lane heights in beaverPos when MoveUpPos or MoveDownPos arrives with
 * a lane index, keeping two check cubes on the neighbouring lanes. A fish contact plays a crash,
 * reports BeaverCrash to maincontroller and ignores further fish for about 1.6 s. Touching the end
 * marker starts a three-point walk along endingPath. FixedUpdate keeps the beaver facing its lane
 * target or current path point.
 */
using UnityEngine;
using System.Collections;

public class ep239_C1_BeaverAction: MonoBehaviour 
{
	//비버
	public Transform[] beaverPos;
	//실패
	public GameObject beaverFailAction;	
	public GameObject upCheckCube;
	public GameObject downCheckCube;
	public GameObject[] fishObj;	
	//실패 다이얼로그
	public GameObject[] failDialog;	
	//도착 알림 이팩트
	public GameObject checkEndPos;	
	public GameObject lakeLoopObj;
	//움직일 좌표
	public Transform[] endingPath;
	//다이얼로그 - 마지막
	public GameObject endDialog;	
	//이펙트
	public GameObject waterUpSe;
	public GameObject failSe;
	public GameObject effHomein;
	public GameObject effCrash;
	//터치 하는 메인 스크립트 sendmeasage
	public GameObject maincontroller;	
	
	private Vector3 tempPos;
	private Vector3 tempPosUp;		//위로
	private Vector3 tempPosDown;
	//upDate사용 여부
	private bool upDateUpDownBool;
	//실패 했을 때
	private bool beaverFailDelayBool = false;	
	private bool stopUpDateBool = true;	
	/// <summary>
	/// Set from reaching the end marker until the walk finishes; while set, lane moves are ignored
	/// and the beaver faces endingPath.
	/// </summary>
	private bool endActinoBool = false;	
	private int endIndex = 0;	
	/// <summary>
	/// Current lane, starting at 2, the middle of indices 0 to 4.
	/// </summary>
	private int posIndex = 2 ;
		
	private void OnTriggerEnter(Collider obj)
	{			
		Debug.Log("OnTriggerEnter BeaverAction ::" + obj.name);
		//엔딩 스탑
		if(checkEndPos.name == obj.name)
		{
			if(!endActinoBool)
			{
				Debug.Log("EndingAction");
				lakeLoopObj.SendMessage("EndLakeStop",SendMessageOptions.DontRequireReceiver);
				//다이얼로그 켜줌
				endDialog.SetActive(true);
				endActinoBool = true;	
				//현재 Action 멈춤
				StopCoroutine("EndCheck");
				StartCoroutine( "EndCheck" );
			}
		}
	

		// While a crash is handled, fish contacts are ignored, so one collision counts once; only
		// the first five fishObj entries are compared, by name.
		if(!beaverFailDelayBool)
		{
			for(int i=0;i<5;i++)
			{
			//물고기에 닿였을 때 
				if(fishObj[i].name == obj.name)
				{
					lakeLoopObj.SendMessage("CrashAction",SendMessageOptions.DontRequireReceiver);
					
					effCrash.SetActive(false);
					effCrash.SetActive(true);
					failSe.SetActive(true);
					
					beaverFailAction.SetActive(true);
					beaverFailDelayBool = true;	
					
					// Picks failDialog 0, 1 or 2; the int Random.Range excludes its upper bound.
					int ran = Random.Range(0, 3);
					failDialog[ ran ].SetActive( true );	
					
					//현재 Action 멈춤
					StopCoroutine("FailCheck");
					StartCoroutine( "FailCheck" );
					break;
				}
			}
		}
	}	

	//==================================================내부 func
	
	//Update 함수	
	private void FixedUpdate()
	{
		//쳐다보기
		if(!endActinoBool)
		{
			this.gameObject.transform.LookAt(beaverPos[ posIndex ]);	
		}
		else
		{
			this.gameObject.transform.LookAt(endingPath[ endIndex ]);	
		}

	}
	
	//시작시 초기 세팅
	// Use this for initialization
	private void Start () 			
	{
		// Only the height is tweened, bringing the beaver to the starting lane.
		iTween.MoveTo(this.gameObject,iTween.Hash("y", beaverPos[posIndex].position.y,"time",0.5f, "easetype", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	private void Update(){}
	
	//위로
	private void MoveUpPos(int Index)  
	{
		if(endActinoBool)
			return;
		waterUpSe.SetActive(true);
		
		
		
		posIndex = Index;		
		iTween.MoveTo(this.gameObject,iTween.Hash("y", beaverPos[posIndex].position.y,"time",0.5f, "easetype", iTween.EaseType.linear));
		
		// Example: Index 2 puts upCheckCube at lane 1's height and downCheckCube at lane 3's; at
		// Index 0 or 4 the cube with no neighbouring lane stays put.
		if( Index != 0)
		{
			upCheckCube.transform.position = new Vector3(upCheckCube.transform.position.x , beaverPos[posIndex-1].position.y, upCheckCube.transform.position.z);
		}
		
		if( Index != 4)
		{
			downCheckCube.transform.position = new Vector3(downCheckCube.transform.position.x , beaverPos[posIndex+1].position.y, downCheckCube.transform.position.z);	
		}
	}

	//아래로
	private void MoveDownPos(int Index)  
	{
		// Same body as MoveUpPos; direction comes only from the index passed.
		if(endActinoBool)
			return;
		waterUpSe.SetActive(true);
		
		

		posIndex = Index;		
		iTween.MoveTo(this.gameObject,iTween.Hash("y", beaverPos[posIndex].position.y,"time",0.5f, "easetype", iTween.EaseType.linear));
		
		if( Index != 0)
		{
			upCheckCube.transform.position = new Vector3(upCheckCube.transform.position.x , beaverPos[posIndex-1].position.y, upCheckCube.transform.position.z);
		}
		
		if( Index != 4)
		{
			downCheckCube.transform.position = new Vector3(downCheckCube.transform.position.x , beaverPos[posIndex+1].position.y, downCheckCube.transform.position.z);	
		}
	}

	//물고기 충돌
	private IEnumerator FailCheck()
	{
		while(true)
		{	
			if(beaverFailDelayBool)
			{
				// After a short pause the crash is reported; fish stay ignored for 1.5 s more.
				yield return new WaitForSeconds(0.1f);
				maincontroller.SendMessage("BeaverCrash",SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(1.5f);
				beaverFailDelayBool = false;
			}
			yield return null;
		}
	}
		
	//도착 이동
	private IEnumerator EndCheck()
	{
		while(true)
		{
			if(endActinoBool)		
			{
				// Walks endingPath[0..2], about one second per leg; endIndex is also what
				// FixedUpdate faces.
				iTween.MoveTo(this.gameObject,iTween.Hash("position",endingPath[endIndex].position,"time",0.9f, "easetype", iTween.EaseType.linear));
				effHomein.SetActive(true);
				yield return new WaitForSeconds(1f);
				endIndex = 1;
				iTween.MoveTo(this.gameObject,iTween.Hash("position",endingPath[endIndex].position,"time",0.9f, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds(1f);
				endIndex = 2;
				iTween.MoveTo(this.gameObject,iTween.Hash("position",endingPath[endIndex].position,"time",0.9f, "easetype", iTween.EaseType.linear));
				// Clearing the flag stops the walk from repeating; afterwards the beaver faces its
				// lane again and accepts lane moves.
				endActinoBool = false;
			}
						
			yield return null;
		}
	}
}

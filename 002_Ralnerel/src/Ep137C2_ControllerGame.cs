using UnityEngine;

/// <summary>
/// Coconut game controller: counts taps on CollisionBox objects and shakes a random tree once each
/// step's tap target is reached.
/// </summary>
public class Ep137C2_ControllerGame : MonoBehaviour {

	public Camera cam;
	public GameObject actionItemPlayer;
	public GameObject[] coconutTree;
	public GameObject guideEffect;
	public GameObject touchEffect;
	public GameObject failEffect;
	public Transform parentEffect;
	
	public int[] successCountStep;
	
	private Vector3 hitPos;
	private GameObject hitObj;
	
	private int[] coconutTreeState;
	
	private int curStep;
	private int curSuccessCount;
	
	private bool	bTimerStart;

	
	private bool bActionStart;
	
	// Use this for initialization
	void Start () {
		coconutTreeState = new int[coconutTree.Length];
		
		actionItemPlayer.SendMessage("GameStart", SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update () {
		if(!bActionStart)
			return;
	
		if( Input.touchCount > 0)
		{
			// Only the newest touch is checked, both for its start and for its release.
			if(Input.GetTouch(Input.touchCount -1).phase == TouchPhase.Began)
			{			
				CheckProcess();
			}
		}
		
		if( Input.touchCount > 0)
		{
			if(Input.GetTouch(Input.touchCount -1).phase == TouchPhase.Ended)
			{			
				if(hitObj != null)
				{
					// KeyRelease goes to whatever was hit last, including objects without the
					// CollisionBox tag.
					hitObj.SendMessage("KeyRelease", SendMessageOptions.DontRequireReceiver);
				}
				hitObj = null;
			}
		}		
	}
	
	/// <summary>
	/// 터치 결과에따른 콜백 처리.
	/// </summary>
	void CheckProcess()
	{
		if(isItemClicked())
		{
			GameObject cloneEffect = Instantiate(touchEffect, hitPos, touchEffect.transform.rotation) as GameObject;
			cloneEffect.SetActive(true);
			cloneEffect.transform.parent = parentEffect;
			
			hitObj.SendMessage("KeyPress", SendMessageOptions.DontRequireReceiver);
			
			SetTouchStep();
		}
		else
		{
			// Any tap off a CollisionBox, including empty space, counts as wrong and shows the
			// fail effect.
			GameObject	cloneEffect = Instantiate(failEffect, hitPos, failEffect.transform.rotation) as GameObject ;
			cloneEffect.SetActive(true);
			
			//오답 처리
			SetFailStep();
		}
	}
	
	/// <summary>
	/// 입력된 터치의 정보로, 충돌체 정보를 가져옴.
	/// </summary>
	bool isItemClicked()
	{
		Ray ray = cam.ScreenPointToRay(Input.GetTouch(Input.touchCount -1).position);
		
		RaycastHit hit;
		
		if( Physics.Raycast( ray, out hit, 10000.0f))
		{
			// hitObj and hitPos are recorded for any hit so the fail effect appears where the
			// touch landed.
			hitObj = hit.transform.gameObject;
			hitPos = hit.point;
			
			if(hit.transform.tag == "CollisionBox")
			{
				return true;
			}
		}
		return false;
	}
	
	//아이템을 선택하였을 경우. : ActionItemPlayer에서 처리.
	void SetTouchStep()
	{
		if(curStep < successCountStep.Length)
		{
			// successCountStep holds the tap count for each step; the tree shakes only when the
			// count equals the sum of the steps so far, before it is incremented.
			if(curSuccessCount == GetTotalCount(curStep))//맞췄을경우만
			{
				curStep++;
				// curStep / 5 groups steps in fives, e.g. steps 1 to 4 give 0 and step 5 gives 1.
				coconutTree[GetRandomTreeIndex()].SendMessage("TouchPlay", curStep / 5, SendMessageOptions.DontRequireReceiver);
				//정답 처리
				SetSuccessStep();
			}
		}
		else
		{
			//게임 다끝남.
			actionItemPlayer.SendMessage("GameEnd",SendMessageOptions.DontRequireReceiver);
		}	
		
		guideEffect.SetActive(false);
		
		actionItemPlayer.SendMessage("SetTouchStep",SendMessageOptions.DontRequireReceiver);
		
		//터치 카운트 처리
		curSuccessCount++;
	}	
	
	int GetTotalCount(int index)
	{
		int	tmpTotalCount = 0;
		for(int i = 0; i <= index && i < successCountStep.Length ;i++)
		{
			tmpTotalCount += successCountStep[i];
		}
		
		return tmpTotalCount;
	}
	
	//코코넛이 랜덤으로 나무에 달리도록 처리 하는부분.
	int GetRandomTreeIndex()
	{
		while(true)
		{
			int randIndex = Random.Range(0, coconutTree.Length);
			
			// A tree is used only while its shake count equals the current group, spreading shakes
			// across trees; if no tree qualifies this loop never returns.
			if(coconutTreeState[randIndex] == curStep / 5)
			{
				coconutTreeState[randIndex]++;
				return randIndex;
			}
		}
	}
	
	//정답을 선택하였을때 다음 씬으로 이동
	void SetSuccessStep()
	{
		actionItemPlayer.SendMessage("SetSuccessStep",SendMessageOptions.DontRequireReceiver);
	}
	
	//오답을 선택하였을때 다음 씬으로 이동
	void SetFailStep()
	{
		guideEffect.SetActive(false);
		actionItemPlayer.SendMessage("SetFailStep", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Callback message: 모든 동작 있는 물체를 실행함.
	/// </summary>
	void ActionStart()
	{
		bActionStart = true;
		
		guideEffect.SetActive(true);
		
		actionItemPlayer.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Callback message: 모든 동작 있는 물체를 실행을 중지함.
	/// </summary>
	void ActionStop()
	{
		bActionStart = false;
		
		guideEffect.SetActive(false);
		
		actionItemPlayer.SendMessage("TimerStop", SendMessageOptions.DontRequireReceiver);
	}
}

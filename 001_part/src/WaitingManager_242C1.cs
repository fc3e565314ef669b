using UnityEngine;

/// <summary>
/// Shows an idle hint: a random message, then a hand that moves along the guide stars from the next
/// one to the last.
/// </summary>
public class WaitingManager_242C1 : MonoBehaviour {

	//대기 메세지띄우는 다이어로그
	public GameObject[] waitingMessageDialog;
	
	//대기 메세지 가이드 위치 매니저
	public GameObject guideHand;
	public Transform guideStarParent;
	public float moveTime = 0.3f;
	
	private int moveIndex; //guideStarParent의 child Index
	
	private Transform startStarObject;
	private int guideStarCount;

	// Use this for initialization
	void Start () {
		guideStarCount = guideStarParent.childCount;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void PlayWaitingMessage (int index) {
		// Index 0 means no star is cut yet, so the hand starts at star 1.
		if(index == 0)
			index++;
		
		waitingMessageDialog[Random.Range(0, waitingMessageDialog.Length)].SetActive(true);
		
		moveIndex = index;
		
		bool found = false;
	
						
		foreach (Transform dataObject in guideStarParent)
		{
			if(dataObject.GetComponent<GuideStarItem_242C1>().GetIndex() == moveIndex) {		//순차적으로만! 넘어가야 될 때(지금 코드는 순차적이지 않아도 가이드 위치는 갱신됨)
				
				guideHand.SetActive(true);
				guideHand.transform.position = dataObject.transform.position;
				
				moveIndex += 1;
				found = true;
				
				break;
			}
		}
		
		if(found == true)
			MoveComplete();
		
	}
	
	
	public void MoveComplete(){
		// The hand goes star by star every moveTime seconds until the index passes the star count,
		// then it hides.
		if( guideStarCount >= moveIndex){
			
						
			foreach (Transform dataObject in guideStarParent)
			{
				if(dataObject.GetComponent<GuideStarItem_242C1>().GetIndex() == moveIndex) {		//순차적으로만! 넘어가야 될 때(지금 코드는 순차적이지 않아도 가이드 위치는 갱신됨)
					moveIndex += 1;
					iTween.MoveTo(guideHand.gameObject,iTween.Hash("position", dataObject.transform.position, "time", moveTime, "easeType", iTween.EaseType.linear));
					Invoke("MoveComplete", moveTime);
					
					break;
				}
			}
			
		}else{
			guideHand.SetActive(false);
		}
	}
}

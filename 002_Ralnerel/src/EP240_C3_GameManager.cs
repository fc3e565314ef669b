/*
 * Runs the cave runner game. StartGuide and StopGuide play a demo scroll with the lion in guide
 * mode. StartGame enables input, and any tap or editor click makes the lion jump. ClashHurdle
 * reacts to hurdle hits: in the guide it only plays a guide cue. In play it disables input, plays
 * a fail sound by hurdle name, waits, idles the lion and stops scrolling. SuccessJump counts
 * cleared jumps and starts ClearGame at nSuccessCount.
 */
using UnityEngine;
using System.Collections;

public class EP240_C3_GameManager : MonoBehaviour {

	public GameObject SEManager;
	
	public GameObject CaveManager;
	public GameObject LionObj;
	
	bool isGuide = false;
	bool isPlayGame = false;
	
	public float fColliderDelayTime = 1f;
	
	string strColliderName = string.Empty;
	bool isCollider = false;
	
	int nCheckSuccessCount = 0;
	public int nSuccessCount = 8;
	
	public float fRunAwayDistance = 5f;
	public float fRunAwayTime = 10f;
	
	public string o___________o1 = "------------------------";
	public float fHintWaitTime = 10f;
	float fWait_Time = 0.1f;
	
	public Camera TouchCamera;
	GameObject HitObj = null;
	bool isTouchEnable = false;
	
	Vector3 scrSpace;
	Vector3 offset;
	Vector3 LastPosition;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isTouchEnable) 
		{	
			if(0 < Input.touchCount)
			{
			    // Only the most recent touch is examined, and only when it has just begun.
			    Touch t = Input.touches[Input.touchCount - 1];
			    if(t.phase == TouchPhase.Began)
			    {
					TouchCheck(t.position);
			    }
			}
			
			if(Application.isEditor)
			{
				if( Input.GetMouseButtonDown(0) ) 
				{
					TouchCheck(Input.mousePosition);
				}
			}
		}
		
		if (isPlayGame == true)
		{
			// fWait_Time counts up while playing and wraps back to 0.1 once it reaches
			// fHintWaitTime.
			if (fWait_Time >= fHintWaitTime) {
				fWait_Time = 0.1f;
			}
			
			fWait_Time = fWait_Time + Time.deltaTime;
		}
	}
	
	public void StartGuide() 
	{
		isGuide = true;
		
		CaveManager.SendMessage("StartScroll");
		LionObj.SendMessage("StartGuideMode");
		LionObj.SendMessage("RunAction");
	}
	
	public void StopGuide() 
	{
		isGuide = false;
		
		CaveManager.SendMessage("StopScroll");
		LionObj.SendMessage("StopGuideMode");
		LionObj.SendMessage("IdleAction");
	}
	
	public void StartGame() 
	{
		isPlayGame = true;

		isTouchEnable = true;
		CaveManager.SendMessage("StartScroll");
	
		LionObj.SendMessage("RunAction");
	}
	
	void TouchCheck(Vector3 touchPos) 
	{		
		// The tap position is not used; any tap makes the lion jump.
		LionObj.SendMessage("JumpAction");
	}
	
	public void ClashHurdle(string strIndex) 
	{
		if(isGuide)
		{
			// In the guide, Play_CS_Guide is sent with "2" as its argument.
			SEManager.SendMessage("Play_CS_Guide", "2");
			return;	
		}
		
		// A non-empty strColliderName acts as a lock, so further clashes are ignored until the
		// coroutine clears it.
		if(strColliderName == string.Empty){
			isTouchEnable = false;
			strColliderName = strIndex;
			StartCoroutine("ClashHurdleCoroutine");
		}
		
	}
	
	private IEnumerator ClashHurdleCoroutine() 
	{
		
		// Names are compared exactly and with case, "Fire" and "water". Any other name plays no
		// sound but still stops the game.
		if(strColliderName == "Fire")
		{
			SEManager.SendMessage("Play_CS_Fail_Fire");
		}
		else if(strColliderName == "water")
		{
			SEManager.SendMessage("Play_CS_Fail_Water");
		}
		yield return new WaitForSeconds(fColliderDelayTime);
		LionObj.SendMessage("IdleAction");
		CaveManager.SendMessage("StopScroll");
		
		strColliderName = string.Empty;
	}
	
	private IEnumerator ClearGame() 
	{
		isTouchEnable = false;
		isPlayGame = false;

		// Input is disabled first, then the game waits 0.5 seconds before sending the clear
		// messages.
		yield return new WaitForSeconds(0.5f);
		
		LionObj.SendMessage("ClearGame");
		
		SEManager.SendMessage("Play_CS_GameClear");
		
		CaveManager.SendMessage("ClearGame");
	}
	
	public void SuccessJump() 
	{
		
		if(!isGuide) {
			Debug.Log("nCheckSuccessCount : " + nCheckSuccessCount);
			
			nCheckSuccessCount++;
			
			// With nSuccessCount 8, the eighth successful jump outside the guide starts ClearGame.
			if(nCheckSuccessCount >= nSuccessCount) 
			{
				Debug.Log("Clear");
				StartCoroutine("ClearGame");
			}
		}
	}
	
	public void RunAwayLion() 
	{
		// MoveAdd shifts the lion relatively along z by fRunAwayDistance, at a steady rate over
		// fRunAwayTime.
		iTween.MoveAdd(LionObj, iTween.Hash("z", fRunAwayDistance, "time", fRunAwayTime, "easetype", iTween.EaseType.linear));
		
	}
}

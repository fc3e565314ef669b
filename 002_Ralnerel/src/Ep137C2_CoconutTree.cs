using UnityEngine;

/// <summary>
/// Tree that shakes when tapped and drops coconuts.
/// </summary>
public class Ep137C2_CoconutTree : MonoBehaviour {

	public GameObject[] 	cutscene;
	public Animator 		coconutTreeAnimator;
	
	public GameObject[] coconut;

	private int curStep;
	private int coconutIndex;
		
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			
	}
	
	/// <summary>
	/// 외부 Call 함수. 코코넛이 화면상에서 탭되었을 경우 호출.
	/// </summary>
	void TouchPlay()
	{
		if(curStep == 0)
		{
			// Random.Range(0,3) returns 0, 1 or 2, so the cutscene plays on about one first tap in
			// three.
			if(Random.Range(0,3) == 1)
				cutscene[Random.Range(0,cutscene.Length)].SetActive(true);
			
			coconutTreeAnimator.SetBool("Action", true);
			coconutTreeAnimator.SetFloat("ActionType", 1);
			
			// Random.Range(1,3) gives 1 or 2, so the first shake drops one or two coconuts.
			CheckCoconutState(Random.Range(1,3));
		}
		else
		{
			// Later shakes request coconuts 0 and 1; ones already fallen are skipped.
			CheckCoconutState(2);
			
			coconutTreeAnimator.SetBool("Action", true);
			coconutTreeAnimator.SetFloat("ActionType", 0);
		}
		curStep++;
	}
	
	void CheckCoconutState(int count)
	{
		if(count == 1)
		{
			InvokeRandomFallFunc(Random.Range(0, coconut.Length));
		}
		else if(count == 2)
		{
			
			// Count 2 always means the first two slots, so coconut needs at least two entries.
			InvokeRandomFallFunc(0);
			InvokeRandomFallFunc(1);
			
		}
	}
	
	void InvokeRandomFallFunc(int index)
	{
		coconutIndex = index;
		FallCoconut();
	}
	
	void FallCoconut()
	{	
		if(coconut[coconutIndex].GetComponent<Ep137C2_Coconut>().bFall)
		{
			return;
		}
		
		coconut[coconutIndex].GetComponent<Ep137C2_Coconut>().Fall();
	}
	
	// 외부 Call 함수. 코코넛 구조물이 Clip 중단 되었을 때 호출.
	void TouchStop()
	{
		coconutTreeAnimator.SetBool("Action", false);
	}	
	
	void GameEnd()
	{
		coconutTreeAnimator.SetBool("Action", true);
		coconutTreeAnimator.SetFloat("ActionType", 0);
	}
	
	/// <summary>
	/// 자동 플레이.
	/// </summary>
	void AutoPlay()
	{
		CheckCoconutState(2);
		
		coconutTreeAnimator.SetBool("Action", true);
		coconutTreeAnimator.SetFloat("ActionType", 0);
	}
}

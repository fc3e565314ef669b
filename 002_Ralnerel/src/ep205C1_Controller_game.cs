/*
 * Drives the turn order by ActionStart messages: even steps go to the UI selector, odd steps to
 * the cannon manager. A selection is checked against pattern at the current success count, passed
 * to the cannon manager, and the step advances. The bullet's result then returns as SuccessStep or
 * FailStep, which plays a feedback item and advances again. The static successIndex is also read
 * by the cannon manager to pick a camera position.
 */
using UnityEngine;

public class ep205C1_Controller_game : MonoBehaviour 
{
	public GameObject managerUISelect;
	public GameObject managerShotCloud;
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public float waitDelayTime;

	public int[] pattern = new int[5] {0,0,1,0,0};
	/// <summary>
	/// Being static, it is shared with ep205C1_Manager_shoot_cloud and is not reset when this
	/// component starts.
	/// </summary>
	public static int successIndex = 0;
	private int curIndex = 0;
	
	private float limitTime = 0;
	private bool bTimeCheck = false;
	
	private void Start () 
	{
		limitTime = waitDelayTime;
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);		
	}

	private void Update () 
	{
		if(bTimeCheck == false)
			return;
		
		limitTime -= Time.deltaTime;
		
		// Once the countdown passes zero, the wait item plays and the countdown restarts, so it
		// repeats every waitDelayTime seconds until StopTimer.
		if(limitTime < 0)
		{		
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);	
			StartTimer();
		}
		
	}
	
	private void StartTimer()
	{
		limitTime = waitDelayTime;
		bTimeCheck = true;
	}
	
	private void StopTimer()
	{
		bTimeCheck = false;
	}
	
	private void ActionStart()
	{
		if(curIndex % 2 == 0)
			managerUISelect.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		else
			managerShotCloud.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}	
		
	private void SuccessStep()
	{
		// With the default five-entry pattern, a success that arrives while successIndex is 4
		// plays the end item instead of advancing a step.
		if(successIndex >= pattern.Length -1)		
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		else
		{
			successActionItem.SendMessage("SetIndex", successIndex, SendMessageOptions.DontRequireReceiver);
			successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);		
			NextStep();
		}
		
		successIndex++;
	}

	private void FailStep()
	{
		failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		NextStep();
	}

	private void NextStep()
	{
		curIndex++;
		ActionStart();
	}

	private void CheckUISelect(int index)
	{
		bool correct = false;
		
		if(index == pattern[successIndex])
			correct = true;			
		else
			correct = false;
		
		managerShotCloud.SendMessage("SetCorrect", correct, SendMessageOptions.DontRequireReceiver);
		managerShotCloud.SendMessage("SetBullet", index, SendMessageOptions.DontRequireReceiver);

		NextStep();
	}
}

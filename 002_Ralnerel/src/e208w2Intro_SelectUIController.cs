/*
 * Runs an intro screen where the player picks one item from checkItem on each play. The static
 * e208w2Intro_UIItemInfo keeps the play index and the selection counts across scene loads. Start
 * resets them once every play is used, shows this play's cutscene and marks items already chosen.
 * After TouchActive, a click that hits an item not yet chosen triggers success with a combined
 * index and advances the play; a hit on anything else triggers fail. While the timer runs,
 * waitActionItem is prompted every waitDelayTime seconds.
 */
using UnityEngine;

public class e208w2Intro_SelectUIController : MonoBehaviour {
	public Camera cam;
	public GameObject[] checkItem;
	public GameObject[] startCutscene;
	
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject waitActionItem;
	
	public float waitDelayTime;
	private float limitTime;
	
	private bool bActionStart;
	private bool bTimerStart;
	
	private int selectIndex;
	
	public GameObject[] changeUIColor;
	void Start()
	{
		// With three slots, a playIndex of 3 triggers the reset. startCutscene needs one entry for
		// each play index.
		if(e208w2Intro_UIItemInfo.playIndex >= e208w2Intro_UIItemInfo.selectedIndexArr.Length)
			ResetData();
		startCutscene[e208w2Intro_UIItemInfo.playIndex].SetActive(true);
		SetUIState();
		TimerReset();
	}
	void SetUIState()
	{
		for(int i=0; i<e208w2Intro_UIItemInfo.selectedIndexArr.Length; i++)
		{
			if(e208w2Intro_UIItemInfo.selectedIndexArr[i] > 0)
			{
				changeUIColor[i].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	void Update () {
		if(!bActionStart)
			return;
		
		if(bTimerStart)
		{
			limitTime -= Time.deltaTime;
			if(limitTime < 0)
			{
				TimerReset();
				// Resetting the timer first means the wait prompt repeats after every further
				// waitDelayTime.
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		// A click that hits no collider does nothing at all. A hit on any collider other than an
		// unused checkItem yields -1 and the fail branch.
		if(Input.GetMouseButtonDown(0) && isItemClicked())
		{
			if(selectIndex >= 0)
			{
				// The combined index is playIndex * slots + selectIndex. On the second play (1),
				// picking item 2 with 3 slots sends 5.
				successActionItem.SendMessage("SetIndex", e208w2Intro_UIItemInfo.playIndex * e208w2Intro_UIItemInfo.selectedIndexArr.Length + selectIndex, SendMessageOptions.DontRequireReceiver);
				successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				// Counting the item as chosen makes GetSelectUIIndex reject it from now on.
				e208w2Intro_UIItemInfo.selectedIndexArr[selectIndex]++;
				e208w2Intro_UIItemInfo.playIndex++;
			}
			else
				failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	bool isItemClicked()
	{
		Ray _ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit _hit;
		// Colliders up to 10000 units away count.
		if(Physics.Raycast(_ray, out _hit, 10000))
		{
			selectIndex = GetSelectUIIndex(_hit.transform.gameObject);
			return true;
		}
		return false;
	}
	int GetSelectUIIndex(GameObject hitObj)
	{
		int _selectIndex = -1;
		for(int i=0; i<checkItem.Length; i++)
		{
			// Items already chosen, with a count above 0, never match, so clicking them is treated
			// as a fail.
			if(checkItem[i] == hitObj && e208w2Intro_UIItemInfo.selectedIndexArr[i] == 0)
				_selectIndex = i;
		}
		return _selectIndex;
	}
	void ActionStart()
	{
		TimerStart();
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	void TouchActive()
	{
		bActionStart = true;
	}
	void TouchDeactive()
	{
		bActionStart = false;
	}
	void TimerStart()
	{
		bTimerStart = true;
	}
	void TimerStop()
	{
		bTimerStart = false;
	}
	void TimerReset()
	{
		limitTime = waitDelayTime;
	}
	void ResetData()
	{
		e208w2Intro_UIItemInfo.playIndex = 0;
		for(int i=0; i<e208w2Intro_UIItemInfo.selectedIndexArr.Length; i++)
		{
			e208w2Intro_UIItemInfo.selectedIndexArr[i] = 0;
		}
	}
}

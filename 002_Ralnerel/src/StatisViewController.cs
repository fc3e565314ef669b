/*
 * Holds one StatisView per tab, shows only the selected one and forwards refresh calls to it. A
 * trigger collider, sized to the first view's panel, starts the day graph's deferred animation
 * when an object tagged CollisionBox enters.
 */
using UnityEngine;

public class StatisViewController : BaseView
{
	public StatisView[] statisViewArray;
	public BoxCollider boxCollider;
	
	int selectViewIndex;

	void Start()
	{
		if(statisViewArray[0] != null)
		{
			boxCollider.size = new Vector3(statisViewArray[0].panel.GetWindowSize().x,statisViewArray[0].panel.GetWindowSize().y);
		}
	}
	
	public void SelectView(int index)
	{
		selectViewIndex = index;

		for(int i = 0; i < statisViewArray.Length; i++)
		{
			if(i == selectViewIndex)
			{
				statisViewArray[i].ShowView();
				// The tab index is also the view's position in the array.
				statisViewArray[i].ResetView(selectViewIndex);
			}
			else 
				statisViewArray[i].CloseView();
		}
	}

	public void RefreshGoalView()
	{
		// Uses the index from the last SelectView, which is 0 before any selection.
		statisViewArray[selectViewIndex].RefreshGoalView();
	}
	
	public override void RefreshView()
	{
		statisViewArray[selectViewIndex].RefreshView();
	}
	
	public override void ShowView()
	{
		gameObject.SetActive(true);
	}
	
	public override void CloseView()
	{
		gameObject.SetActive(false);
	}

	private void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.CompareTag("CollisionBox"))
		{
			statisViewArray[selectViewIndex].StartDayGraphMotion();
			return ;
		}
	}
}

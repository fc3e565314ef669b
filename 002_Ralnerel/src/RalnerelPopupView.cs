/*
 * Base popup that shows and hides by toggling its GameObject; isOverLap tells the controller
 * whether to stack or replace.
 */
using UnityEngine;

public class RalnerelPopupView : RalnerelBaseView{
	public bool isOverLap {get; set;} // 중첩 컨트롤
	
	public override void ShowView()
	{
		gameObject.SetActive(true);
	}

	public virtual void HideView()
	{             
		gameObject.SetActive(false);
	}
	
	public override void CloseView()
	{
		gameObject.SetActive(false);
	}
	
	public virtual void SendPopupLog()
	{			
	}
}

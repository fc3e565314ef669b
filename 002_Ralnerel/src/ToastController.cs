/*
 * Keeps a pool of toast views by name and a stack of open toasts in a task manager. Each shown
 * toast gets NGUI panel depths above the ones below it. Show pushes the toast, sets the depth,
 * calls ShowView and runs the show action. That action's completion calls CloseView, which routes
 * back into Close(this), so a toast closes itself. This happens after two seconds in the platform
 * scene, or in the same call elsewhere. Closing the top toast hides it and shows the next one.
 */
#define LOG
#undef LOG

using UnityEngine;
using System.Collections.Generic;

public class ToastController : ViewController 
{
	private Dictionary<string, PopupView> popupDic = new Dictionary<string, PopupView>();

	private PopupTaskManager taskManager = new PopupTaskManager();
	
	private int nCurrentDepth = 3000;
	
	/// <summary>
	/// Showing the toast that is already on top returns it unchanged, with no second push or
	/// restarted timer.
	/// </summary>
	public ToastView Show(string name, bool bOverLap = false)
	{
		ToastView popup = GetPopupViewByPool(name);
		
		if (popup.Equals(GetCurrentPopup()))
			return popup;

		popup.isOverLap = bOverLap;
		
		AddPopup(popup);
		SetPanelDepth(popup);
		
		popup.ShowView();
		
		ShowAction(popup.gameObject);

		return popup;
	}
	

	public void Close(PopupView obj)
	{
		RemovePopup(obj);	
	}

	public void Close()
	{
		RemovePopup(taskManager.GetTopPopup());
	}
	
	/// <summary>
	/// Each toast is popped before CloseView runs. For a ToastView, CloseView calls Close(this),
	/// whose RemovePopup acts only if that view equals the new top of the stack.
	/// </summary>
	public void AllClose()
	{
		int count = taskManager.GetPopupCount();
		for(int i = 0; i < count; i++)
		{
			PopupView pv = taskManager.Remove();
			if(pv != null)
			{
				pv.CloseView();						
			}
		}
	}
	
	public void Clear()
	{
		taskManager.Clear();
		popupDic.Clear();
	}
	
	public ToastView GetCurrentPopup()
	{
		PopupView popup = taskManager.GetTopPopup();
		return (ToastView)popup;
	}
	
	private ToastView GetPopupViewByPool(string name)
	{
		PopupView popup;
		
		if(popupDic.ContainsKey(name))
		{
			popup = popupDic[name];
		}
		else
		{
			GameObject go = PritevioPlatform.GetPopupManager().GetToastByName(name);
			go.name = name;
			go.transform.parent = transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			
			popup = go.GetComponent<PopupView>();
			
			popupDic.Add(name, popup);
		}
		
		return (ToastView)popup;
	}
	
	private void AddPopup(PopupView popup)
	{
		PopupView preTopPopup;
		
		if (popup.isOverLap)
		{
			preTopPopup = taskManager.GetTopPopup();
			if (preTopPopup != null)
			{
				HideAction(preTopPopup.gameObject);
			}
		}
		else
		{
			preTopPopup = taskManager.Remove();
			if(preTopPopup != null)
			{
				HideAction(preTopPopup.gameObject);
			}
		}
		
		taskManager.Add(popup);	
	}
	
	/// <summary>
	/// Only the top toast can be closed; any other view is ignored. After popping, the next toast
	/// is shown again and gets a fresh show action.
	/// </summary>
	private void RemovePopup(PopupView obj)
	{
		if( obj.Equals(taskManager.GetTopPopup()) == false )
			return ;
		
		PopupView popup = taskManager.Remove();
		HideAction(popup.gameObject);
		
		popup = taskManager.GetTopPopup();
		if( popup != null )
		{				
			popup.ShowView();
			ShowAction(popup.gameObject);
		}	
	}

	/// <summary>
	/// Uses the count after the push: one toast gives 3000, and four give 3000 + 40 = 3040.
	/// </summary>
	private void SetPanelDepth(PopupView popup)
	{
		int count = taskManager.GetPopupCount();
		
		if (count <= 1)
		{
			nCurrentDepth = 3000;
		}
		else
		{
			nCurrentDepth = 3000 + 10 * count;
		}
	}
	
	/// <summary>
	/// Panels keep their order by current depth but get new values from the base with a growing
	/// step, for example 3000, 3001 and 3003 for three panels.
	/// </summary>
	private void ChangePanelDepth(PopupView popup, int depth)
	{
		List<UIPanel> uiPanelList = new List<UIPanel>();
		uiPanelList.AddRange(popup.GetComponentsInChildren<UIPanel>(true));
		uiPanelList.Sort(delegate (UIPanel x, UIPanel y)
		                 {
		                     return x.depth.CompareTo(y.depth);
		                 });
		for (int i=0; i<uiPanelList.Count; i++)
		{
			depth = depth + i;
			uiPanelList[i].depth = depth;
		}
	}
	
	protected virtual void ShowAction(GameObject obj)
	{
		ChangePanelDepth(obj.GetComponent<PopupView>(), nCurrentDepth);
		
		if ( PritevioPlatform.GetAppManager().IsPlatformScene() == false )
		{
			CompleteShowAction(obj);
			return ;
		}
		
		iTween.Stop(obj);
		obj.transform.localScale = Vector3.one;
		
		// Scaling from one to one leaves the size unchanged, so the tween only delays
		// CompleteShowAction by two seconds. The passed toast object is given to that method.
		iTween.ScaleFrom(obj, iTween.Hash("scale", Vector3.one, "time", 2f, "oncompletetarget", gameObject, "oncomplete", "CompleteShowAction", "oncompleteparams", obj));
	}
	
	protected virtual void CompleteShowAction(GameObject obj)
	{
		obj.GetComponent<PopupView>().CloseView();
	}
	
	public virtual void HideAction(GameObject obj)
	{	
		// Non-overlapping toasts are pushed to depth 2990 when hidden; overlapping ones keep their
		// depth.
		if (!obj.GetComponent<PopupView>().isOverLap)
		{
			ChangePanelDepth(obj.GetComponent<PopupView>(), 2990);
		}
		
		if ( PritevioPlatform.GetAppManager().IsPlatformScene() == false )
		{
			CompleteHideAction(obj);
			return ;
		}
		
		iTween.Stop(obj);
		obj.transform.localScale = Vector3.one;
		
		CompleteHideAction(obj);		
	}
	
	protected virtual void CompleteHideAction(GameObject obj)
	{
		obj.GetComponent<PopupView>().HideView();
	}
}

/*
 * Keeps a pool of toast views by name and a stack of open toasts in a task manager. It also
 * assigns NGUI panel depths so newer toasts draw above older ones. Show(name) takes a view from
 * the pool and only calls its ShowView. Show(view) pushes the view, sets the depth and runs the
 * show action. In the platform scene the show action starts a two-second tween whose completion
 * closes the toast; elsewhere it completes at once. Hiding pushes non-overlapping toasts down to
 * depth 2990 and then hides the view.
 */
#define LOG
#undef LOG

using UnityEngine;
using System.Collections.Generic;

public class RalnerelToastController : ViewController {
	private Dictionary<string, RalnerelPopupView> popupDic = new Dictionary<string, RalnerelPopupView>();

	private RalnerelPopupTaskManager taskManager = new RalnerelPopupTaskManager();
	
	private int nCurrentDepth = 3000;
	
	/// <summary>
	/// Unlike Show(view), this neither pushes onto the task stack nor sets depths; it only marks
	/// overlap and calls ShowView. Showing the name already on top returns at once.
	/// </summary>
	public RalnerelToastView Show(string name, bool bOverLap = false)
	{	
		RalnerelToastView popup = GetPopupViewByPool(name);
		
		if (popup.Equals(GetCurrentPopup()))
			return popup;

		popup.isOverLap = bOverLap;
		popup.ShowView();

		return popup;
	}

	/// <summary>
	/// Push, depth and show action must run in this order, because SetPanelDepth reads the stack
	/// count after the push.
	/// </summary>
	public void Show(RalnerelToastView popupView)
	{
		if (popupView.Equals(GetCurrentPopup()))
			return;
		
		AddPopup(popupView);
		SetPanelDepth(popupView);
		
		ShowAction(popupView.gameObject);
	}

	public RalnerelToastView Get(string name, bool bOverLap = false)
	{
		RalnerelToastView popup = GetPopupViewByPool(name);		
		popup.isOverLap = bOverLap;

		return popup;
	}
	

	public void Close(RalnerelPopupView obj)
	{
		RemovePopup(obj);	
	}

	public void Close()
	{
		RemovePopup(taskManager.GetTopPopup());
	}
	
	public void AllClose()
	{
		int count = taskManager.GetPopupCount();
		for(int i = 0; i < count; i++)
		{
			RalnerelPopupView pv = taskManager.Remove();
			if(pv != null)
			{
				HideAction(pv.gameObject);
			}
		}
	}
	
	public void Clear()
	{
		taskManager.Clear();
		popupDic.Clear();
	}
	
	public RalnerelToastView GetCurrentPopup()
	{
		RalnerelPopupView popup = taskManager.GetTopPopup();
		return (RalnerelToastView)popup;
	}
	
	/// <summary>
	/// A name is loaded through the popup manager only once. The new object is parented under this
	/// controller with zero position and unit scale, then cached, so later calls return the same
	/// instance.
	/// </summary>
	private RalnerelToastView GetPopupViewByPool(string name)
	{
		RalnerelPopupView popup;
		
		if(popupDic.ContainsKey(name))
		{
			popup = popupDic[name];
		}
		else
		{
			GameObject go = PritevioPlatform.GetRalnerelPopupManager().GetToastByName(name);
			go.name = name;
			go.transform.parent = transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			
			popup = go.GetComponent<RalnerelPopupView>();
			
			popupDic.Add(name, popup);
		}
		
		return (RalnerelToastView)popup;
	}
	
	private void AddPopup(RalnerelPopupView popup)
	{
		RalnerelPopupView preTopPopup;
		
		// An overlapping toast keeps the previous top on the stack and only hides it. A
		// non-overlapping one pops it off first, so it is not re-shown later.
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
	/// Closing the top toast pops and hides it, then re-shows the new top and restarts its show
	/// action. Closing a toast further down removes just that entry and hides it.
	/// </summary>
	public void RemovePopup(RalnerelPopupView obj)
	{
		if( obj.Equals(taskManager.GetTopPopup()) )
		{
			RalnerelPopupView popup = taskManager.Remove();
			HideAction(popup.gameObject);
		
			popup = taskManager.GetTopPopup();
			if(popup != null)
			{		
				popup.ShowView();
				ShowAction(popup.gameObject);
			}
		}
		else
		{
			RalnerelPopupView popup = taskManager.Remove(obj);
			HideAction(popup.gameObject);	
		}
	}

	/// <summary>
	/// Depth depends on the stack count after the push: 1 toast gives 3000 and 3 toasts give 3000 +
	/// 10 * 3 = 3030. The popup argument is not used.
	/// </summary>
	private void SetPanelDepth(RalnerelPopupView popup)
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
	/// Panels are sorted by current depth and renumbered from the base. The step grows with the
	/// index, so base 3000 with 3 panels yields 3000, 3001 and 3003, keeping their relative order.
	/// </summary>
	private void ChangePanelDepth(RalnerelPopupView popup, int depth)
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
		ChangePanelDepth(obj.GetComponent<RalnerelPopupView>(), nCurrentDepth);

		if ( PritevioPlatform.GetAppManager().IsPlatformScene() == false )
		{
			CompletePopupShowAction(obj);
			return ;
		}

		iTween.Stop(obj);
		obj.transform.localScale = Vector3.one;
		
		// The scale goes from one to one, so the tween works as a two-second timer whose
		// oncomplete calls CompletePopupShowAction on this controller with the toast object.
		iTween.ScaleFrom(obj, iTween.Hash("scale", Vector3.one, "time", 2f, "oncompletetarget", gameObject, "oncomplete", "CompletePopupShowAction", "oncompleteparams", obj));

	}
	
	protected virtual void CompletePopupShowAction(GameObject obj)
	{
		obj.GetComponent<RalnerelPopupView>().CloseView();
	}
	
	public virtual void HideAction(GameObject obj)
	{	
		// Overlapping toasts keep their depth when hidden; others drop to 2990, below the 3000
		// range used for shown toasts.
		if (!obj.GetComponent<RalnerelPopupView>().isOverLap)
		{
			ChangePanelDepth(obj.GetComponent<RalnerelPopupView>(), 2990);
		}

		if ( PritevioPlatform.GetAppManager().IsPlatformScene() == false )
		{
			CompletePopupHideAction(obj);
			return ;
		}

		iTween.Stop(obj);
		obj.transform.localScale = Vector3.one;
			
		CompletePopupHideAction(obj);		
	}
	
	protected virtual void CompletePopupHideAction(GameObject obj)
	{
		obj.GetComponent<RalnerelPopupView>().HideView();
	}
}

/*
 * Stack-based controller for popups. Each popup view is created once per name and kept in popupDic
 * for reuse, while taskManager holds the stack of open popups. Showing a view pushes it. An
 * overlap popup keeps the one below on the stack, hidden. A normal popup removes the one below.
 * Closing the top popup reveals the next one. A shared dim backdrop is active whenever the stack
 * is not empty. An input blocker covers the screen while a show tween runs. Panel depths are
 * rewritten on show and hide so the top popup draws above the dim.
 */
using System.Collections.Generic;
using UnityEngine;

public class RalnerelPopupController : ViewController
{
	protected GameObject dim;

	protected GameObject block;

	/// <summary>
	/// Pool of views keyed by popup name; an entry is added the first time a name is requested and
	/// reused afterwards.
	/// </summary>
	private Dictionary<string, RalnerelPopupView> popupDic = new Dictionary<string, RalnerelPopupView>();

	private RalnerelPopupTaskManager taskManager = new RalnerelPopupTaskManager();

	/// <summary>
	/// Starting depth for a lone popup, just above the dim at 1999; extra stacked popups go 10
	/// higher each.
	/// </summary>
	protected int baseDepth = 2010;

	private int nCurrentDepth = 2010;

	public RalnerelPopupUIView Show(string name, bool bOverLap = false)
	{
		RalnerelPopupUIView popupViewByPool = GetPopupViewByPool(name);
		// Asking for the popup that is already on top returns it without showing it again or
		// changing its overlap flag.
		if (popupViewByPool.Equals(GetCurrentPopup()))
		{
			return popupViewByPool;
		}
		popupViewByPool.isOverLap = bOverLap;
		// For RalnerelPopupUIView, ShowView calls back into Show(popupView), which pushes, sets
		// the depth and animates.
		popupViewByPool.ShowView();
		return popupViewByPool;
	}

	public void Show(RalnerelPopupUIView popupView)
	{
		if (!popupView.Equals(GetCurrentPopup()))
		{
			AddPopup(popupView);
			SetPanelDepth(popupView);
			ShowAction(popupView.gameObject);
		}
	}

	/// <summary>
	/// Returns a pooled view with its overlap flag set, without showing it.
	/// </summary>
	public RalnerelPopupUIView Get(string name, bool bOverLap = false)
	{
		RalnerelPopupUIView popupViewByPool = GetPopupViewByPool(name);
		popupViewByPool.isOverLap = bOverLap;
		return popupViewByPool;
	}

	public void Close(RalnerelPopupView obj)
	{
		RemovePopup(obj);
		CheckGoogleLog();
	}

	public void Close()
	{
		// Removes the top popup; RemovePopup calls Equals on it, so the stack must not be empty.
		RemovePopup(taskManager.GetTopPopup());
		CheckGoogleLog();
	}

	public void AllClose()
	{
		// The count is taken once so that removing entries inside the loop does not shorten it.
		int popupCount = taskManager.GetPopupCount();
		for (int i = 0; i < popupCount; i++)
		{
			RalnerelPopupView ralnerelPopupView = taskManager.Remove();
			if (ralnerelPopupView != null)
			{
				HideAction(ralnerelPopupView.gameObject);
			}
		}
		CheckDim();
		CheckGoogleLog();
	}

	public void Clear()
	{
		taskManager.Clear();
		popupDic.Clear();
		// Once Unity has destroyed them, the null checks in CheckDim and BlockInput create a new
		// dim and blocker.
		Object.Destroy(dim);
		Object.Destroy(block);
	}

	public RalnerelPopupUIView GetCurrentPopup()
	{
		RalnerelPopupView topPopup = taskManager.GetTopPopup();
		// The top popup must be a RalnerelPopupUIView or this cast throws; an empty stack gives null.
		return (RalnerelPopupUIView)(object)topPopup;
	}

	public int GetPopupCount()
	{
		return taskManager.GetPopupCount();
	}

	private RalnerelPopupUIView GetPopupViewByPool(string name)
	{
		RalnerelPopupView ralnerelPopupView;
		if (popupDic.ContainsKey(name))
		{
			ralnerelPopupView = popupDic[name];
		}
		else
		{
			// The new instance is renamed to its key and parented under this controller at unit
			// scale and zero position.
			GameObject popupByName = PritevioPlatform.GetRalnerelPopupManager().GetPopupByName(name);
			popupByName.name = name;
			popupByName.transform.parent = base.transform;
			popupByName.transform.localPosition = Vector3.zero;
			popupByName.transform.localScale = Vector3.one;
			ralnerelPopupView = popupByName.GetComponent<RalnerelPopupView>();
			popupDic.Add(name, ralnerelPopupView);
		}
		return (RalnerelPopupUIView)(object)ralnerelPopupView;
	}

	private void AddPopup(RalnerelPopupView popup)
	{
		RalnerelPopupView ralnerelPopupView;
		// An overlap popup only hides the current top and leaves it on the stack, to return when
		// the overlap closes; otherwise the top is removed and hidden.
		if (popup.isOverLap)
		{
			ralnerelPopupView = taskManager.GetTopPopup();
			if (ralnerelPopupView != null)
			{
				HideAction(ralnerelPopupView.gameObject);
			}
		}
		else
		{
			ralnerelPopupView = taskManager.Remove();
			if (ralnerelPopupView != null)
			{
				HideAction(ralnerelPopupView.gameObject);
			}
		}
		taskManager.Add(popup);
		CheckDim();
	}

	public void RemovePopup(RalnerelPopupView obj)
	{
		// Only removing the top popup reveals another one and refreshes the dim; removing from
		// below just hides that view.
		if (obj.Equals(taskManager.GetTopPopup()))
		{
			RalnerelPopupView ralnerelPopupView = taskManager.Remove();
			HideAction(ralnerelPopupView.gameObject);
			// The removed popup's overlap flag decides how the next one returns: after an overlap
			// it is only reactivated and animated, otherwise its ShowView is run again as well.
			if (ralnerelPopupView.isOverLap)
			{
				ralnerelPopupView = taskManager.GetTopPopup();
				if (ralnerelPopupView != null)
				{
					ralnerelPopupView.gameObject.SetActive(true);
					ShowAction(ralnerelPopupView.gameObject);
				}
			}
			else
			{
				ralnerelPopupView = taskManager.GetTopPopup();
				if (ralnerelPopupView != null)
				{
					ralnerelPopupView.ShowView();
					ShowAction(ralnerelPopupView.gameObject);
				}
			}
			CheckDim();
		}
		else
		{
			RalnerelPopupView removed = taskManager.Remove(obj);
			HideAction(removed.gameObject);
		}
	}

	private void SetPanelDepth(RalnerelPopupView popup)
	{
		int popupCount = taskManager.GetPopupCount();
		// Runs after the push, so the count includes the new popup: with 3 open, the depth is 2010
		// + 10 * 3 = 2040.
		if (popupCount <= 1)
		{
			nCurrentDepth = baseDepth;
		}
		else
		{
			nCurrentDepth = baseDepth + 10 * popupCount;
		}
	}

	private void ChangePanelDepth(RalnerelPopupView popup, int depth)
	{
		List<UIPanel> panels = new List<UIPanel>();
		panels.AddRange(popup.GetComponentsInChildren<UIPanel>(true));
		// Panels are sorted by their current depth so that their relative order survives the
		// rewrite.
		panels.Sort((UIPanel x, UIPanel y) => x.depth.CompareTo(y.depth));
		for (int i = 0; i < panels.Count; i++)
		{
			// The step grows with each panel: from 2040 the panels get 2040, 2041, 2043 and 2046.
			depth += i;
			panels[i].depth = depth;
		}
	}

	protected virtual void ShowAction(GameObject obj)
	{
		BlockInput(isBlock: true);
		ChangePanelDepth(obj.GetComponent<RalnerelPopupView>(), nCurrentDepth);
		// Outside the platform scene there is no tween and input is unblocked at once.
		if (!PritevioPlatform.GetAppManager().IsPlatformScene())
		{
			CompletePopupShowAction(obj);
			return;
		}
		iTween.Stop(obj);
		obj.transform.localScale = Vector3.one;
		// iTween calls CompletePopupShowAction by name on this object when the scale-in ends,
		// passing the popup, and that lifts the input block.
		iTween.ScaleFrom(obj, iTween.Hash("scale", Vector3.zero, "time", 0.4f, "easetype", iTween.EaseType.easeOutExpo, "oncompletetarget", base.gameObject, "oncomplete", "CompletePopupShowAction", "oncompleteparams", obj));
	}

	protected virtual void CompletePopupShowAction(GameObject obj)
	{
		BlockInput(isBlock: false);
	}

	public virtual void HideAction(GameObject obj)
	{
		// A hidden popup that is not an overlap has its panels moved down to 2000, below the
		// stacked popups but above the dim.
		if (!obj.GetComponent<RalnerelPopupView>().isOverLap)
		{
			ChangePanelDepth(obj.GetComponent<RalnerelPopupView>(), 2000);
		}
		if (!PritevioPlatform.GetAppManager().IsPlatformScene())
		{
			CompletePopupHideAction(obj);
			return;
		}
		iTween.Stop(obj);
		obj.transform.localScale = Vector3.one;
		iTween.ScaleTo(obj, iTween.Hash("scale", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad, "oncompletetarget", base.gameObject, "oncomplete", "CompletePopupHideAction", "oncompleteparams", obj));
	}

	protected virtual void CompletePopupHideAction(GameObject obj)
	{
		obj.GetComponent<RalnerelPopupView>().HideView();
	}

	public void CheckDim()
	{
		if (dim == null)
		{
			dim = PritevioPlatform.GetRalnerelPopupManager().GetDimBlock();
			dim.name = "DimBlock";
			dim.transform.parent = base.transform;
			dim.transform.localPosition = Vector3.zero;
			dim.transform.localScale = Vector3.one;
			// The dim sits at 1999, below every popup depth the controller assigns.
			dim.GetComponent<UIPanel>().depth = 1999;
		}
		if (taskManager.GetPopupCount() > 0)
		{
			dim.SetActive(value: true);
		}
		else
		{
			dim.SetActive(value: false);
		}
	}

	public void BlockInput(bool isBlock)
	{
		if (block == null)
		{
			block = PritevioPlatform.GetPopupManager().GetInputBlock();
			block.name = "InputBlock";
			block.transform.parent = base.transform;
			block.transform.localPosition = Vector3.zero;
			block.transform.localScale = Vector3.one;
			// Depth 10000 puts the blocker above any popup panel while it is active.
			block.GetComponent<UIPanel>().depth = 10000;
		}
		block.SetActive(isBlock);
	}
}

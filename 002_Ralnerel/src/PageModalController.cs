/*
 * Keeps a stack of page-modal popups, each created once by name and then reused from a pool, and
 * animates them in and out. Show fetches or creates the popup, pushes it through AddPopup,
 * computes a depth from the stack size and slides it in through ShowAction. Close and RemovePopup
 * pop only the top popup and bring back the one beneath it. With overlap the previous popup stays
 * on the stack under the new one; without it the previous popup is taken off. CheckDim keeps a
 * shared dim backdrop active while any popup is open, and BlockInput toggles an input blocker
 * around transitions.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class PageModalController : ViewController
{
	protected GameObject dim;
	protected GameObject block;
	protected Dictionary<string, PopupView> popupDic = new Dictionary<string, PopupView>();
	protected PopupTaskManager taskManager = new PopupTaskManager();
	/// <summary>
	/// Popup depths start here, above the dim at 999 and the 1000 used for hidden panels, and below
	/// the input block at 10000.
	/// </summary>
	protected int baseDepth = 1010;
	protected int nCurrentDepth = 1010;

	public PageModalView Show(string name, bool bOverLap = false) 
	{
		PageModalView popup = GetPopupViewByPool(name);

		// Showing the popup that is already on top returns it without re-adding or re-animating
		// it.
		if(popup.Equals(GetCurrentPopup()) == true)
		{
			return popup;
		}
		
		popup.isOverLap = bOverLap;
		
		AddPopup(popup);
		SetPanelDepth(popup);
		popup.ShowView();
		ShowAction(popup.gameObject);

		return popup;
	}
	
	//해당 팝업만 삭제
	public void Close(PopupView obj) 
	{
		//가장 위에 올라온 넘과 닫으려는 넘이 다르면 처리못해줌. 
		RemovePopup(obj);

		CheckGoogleLog();
	}
	
	//이전창 닫기
	public void Close() 
	{
		Close(taskManager.GetTopPopup());
		CheckGoogleLog();
	}
	
	//전체 닫기
	public void AllClose() 
	{
		int popupCount = taskManager.GetPopupCount();
		// The count is read once because each Remove shrinks the stack.
		for(int i = 0; i < popupCount; i++) 
		{
			PopupView popup = taskManager.Remove();
			if(popup != null) 
			{
				popup.CloseView();
			}
		}
		CheckDim();
		CheckGoogleLog();
	}
	
	public void Clear() 
	{
		taskManager.Clear();
		popupDic.Clear();
		// dim and block are rebuilt on demand by CheckDim and BlockInput.
		Destroy(dim);
		Destroy(block);
	}
	
	//마지막에 열린 팝업창 받기
	public PageModalView GetCurrentPopup() 
	{
		PopupView popup = taskManager.GetTopPopup();
		return (PageModalView)popup;
	}

	public int GetPopupCount()
	{
		return taskManager.GetPopupCount();
	}

	private PageModalView GetPopupViewByPool(string name) 
	{
		PopupView popup;
		if(popupDic.ContainsKey(name)) 
		{
			popup = popupDic[name];
		} 
		else 
		{
			GameObject page = PritevioPlatform.GetPopupManager().GetPageModalByName(name);
			// A newly created page is renamed, parented under this controller at zero offset and
			// unit scale, then pooled so later Show calls reuse it.
			page.name = name;
			page.transform.parent = this.transform;
			page.transform.localPosition = Vector3.zero;
			page.transform.localScale = Vector3.one;
			popup = page.GetComponent<PopupView>();

			popupDic.Add(name, popup);
		}
		return (PageModalView)popup;
	}

	private void AddPopup(PopupView popup) 
	{
		PopupView top;
		
		//겹쳐쓰기가 TRUE면 최상단에 널았던 창 애니만 제거함.
		if(popup.isOverLap) 
		{
			top = taskManager.GetTopPopup();
			if(top != null) 
			{
				HideAction(top.gameObject, true);
			}
		}
		//겹쳐쓰기가 False면 최상단에 널았던 창을 제거함
		else
		{
			top = taskManager.Remove();
			if(top != null) 
			{
				HideAction(top.gameObject, false);
			}
		}
		
		taskManager.Add(popup);
		CheckDim();
	}

	private void RemovePopup(PopupView obj) 
	{
		//무조건 최상단의 팝업창은 닫히도록한다.
		if(obj.Equals(taskManager.GetTopPopup()) == false) {
			return;
		}
		
		PopupView top =  taskManager.Remove();
		
		HideAction(top.gameObject, false);
		
		// An overlapping popup left the previous one on the stack with only its animation run, so
		// reactivating it is enough; otherwise the popup now on top is shown and slid in again.
		if(top.isOverLap)
		{
			top = taskManager.GetTopPopup();
			if(top != null)
			{
				top.gameObject.SetActive(true);
			}
		}
		else
		{
			top = taskManager.GetTopPopup();
			if(top != null) 
			{
				top.ShowView();
				ShowAction(top.gameObject);
			}
		}
		
		CheckDim();
	}

	private void SetPanelDepth(PopupView popup) 
	{
		int popupCount = taskManager.GetPopupCount();
		if(popupCount <= 1) 
		{
			nCurrentDepth = baseDepth;
		}
		else 
		{
			// Read after AddPopup, so the count includes the new popup: one popup gives 1010,
			// three give 1040.
			nCurrentDepth = baseDepth + (10 * popupCount);
		}
	}

	private void ChangePanelDepth(PopupView popup, int depth)
	{
		List<UIPanel> pList = new List<UIPanel>();
		pList.AddRange(popup.GetComponentsInChildren<UIPanel>(true));
		pList.Sort(delegate(UIPanel x, UIPanel y) {return x.depth.CompareTo(y.depth);});
		
		for(int i=0; i<pList.Count; i++)
		{
			// depth accumulates, so starting at 1010, four panels sorted by their own depth get
			// 1010, 1011, 1013 and 1016.
			depth = depth + i;
			pList[i].depth = depth;
		}
	}

	protected virtual void ShowAction(GameObject obj)
	{
		StartCoroutine(BlockInput(true));

		ChangePanelDepth(obj.GetComponent<PopupView>(), nCurrentDepth);
		
		// Outside the platform scene no tween runs and the show completes at once.
		if(PritevioPlatform.GetAppManager().IsPlatformScene() == false)
		{
			CompleteShowAction(obj);
			return;
		}
		
		// The popup starts twice the screen height below its place.
		float ScreenHeight = Mathf.Abs(NGUIScreenSize.top - NGUIScreenSize.bottom) * 2f;
		
		iTween.Stop(obj);
		obj.transform.localPosition = Vector3.zero;
		// Eases up over 0.4 seconds, then iTween calls CompleteShowAction on this controller with
		// the popup.
		iTween.MoveFrom(obj, iTween.Hash("y", obj.transform.position.y-ScreenHeight, "time", 0.4f, "islocal", true, 
		                                 "easetype", iTween.EaseType.easeOutExpo, 
		                                 "oncompletetarget", gameObject, "oncomplete", "CompleteShowAction", "oncompleteparams", obj));
	}

	protected virtual void CompleteShowAction(GameObject obj)
	{
		StartCoroutine(BlockInput(false));
	}

	public virtual void HideAction(GameObject obj, bool bOverLap = false) 
	{
		// Non-overlapping popups have their panels moved down to start at depth 1000, below the
		// 1010 range of the next popup.
		if(obj.GetComponent<PopupView>().isOverLap == false)
		{
			ChangePanelDepth(obj.GetComponent<PopupView>(), 1000);
		}
		
		if(PritevioPlatform.GetAppManager().IsPlatformScene() == false)
		{
			CompleteHideAction(obj);
			return;
		}

		if(bOverLap)
		{
			// Tweens to the height it already has, so the popup stays in place for 0.5 seconds
			// before CompleteHideAction hides it.
			iTween.Stop(obj);
			obj.transform.localPosition = Vector3.zero;
			iTween.MoveTo(obj, iTween.Hash("y", obj.transform.position.y, "time", 0.5f, 
			                               "oncompletetarget", gameObject, "oncomplete", "CompleteHideAction", "oncompleteparams", obj));
		}
		else
		{
			// Slides down by twice the screen height in 0.3 seconds, then hides.
			float ScreenHeight = Mathf.Abs(NGUIScreenSize.top - NGUIScreenSize.bottom) * 2f;
			
			iTween.Stop(obj);
			obj.transform.localPosition = Vector3.zero;
			iTween.MoveTo(obj, iTween.Hash("y", obj.transform.position.y-ScreenHeight, "time", 0.3f, "islocal", true, 
			                               "easetype", iTween.EaseType.easeInExpo, 
			                               "oncompletetarget", gameObject, "oncomplete", "CompleteHideAction", "oncompleteparams", obj));
		}
	}

	protected virtual void CompleteHideAction(GameObject obj)
	{
		obj.GetComponent<PopupView>().HideView();
	}

	public void CheckDim() 
	{
		if(dim == null) 
		{
			dim = PritevioPlatform.GetPopupManager().GetBackBlock();
			dim.name = "BackBlock";
			dim.transform.parent = this.transform;
			dim.transform.localPosition = Vector3.zero;
			dim.transform.localScale = Vector3.one;
			// 999 keeps the dim behind every popup panel, which sit at 1000 or more.
			dim.GetComponent<UIPanel>().depth = 999;
		}
		
		if(taskManager.GetPopupCount() > 0) {
			dim.SetActive(true);
		}
		else {
			dim.SetActive(false);
		}
	}

	private IEnumerator BlockInput(bool isBlock)
	{
		if(block == null)
		{
			block = PritevioPlatform.GetPopupManager().GetInputBlock();
			block.name = "InputBlock";
			block.transform.parent = this.transform;
			block.transform.localPosition = Vector3.zero;
			block.transform.localScale = Vector3.one;
			// 10000 keeps the blocker above all popup panels.
			block.GetComponent<UIPanel>().depth = 10000;
		}
		
		// Both the block and unblock calls wait 0.5 seconds, so the one that resumes last sets the
		// final state; after the 0.4 second show tween, unblocking lands about 0.9 seconds after
		// the show began.
		yield return new WaitForSeconds(0.5f);
		
		if(block != null)
		{
			block.SetActive(isBlock);
		}
	}
}

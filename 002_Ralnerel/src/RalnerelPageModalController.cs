/*
 * Manages page modal popups as a stack: views are pooled by name, pushed onto a
 * RalnerelPopupTaskManager, given panel depths above a shared dim, and slid in and out with
 * iTween. Opening runs Show(name), then view.ShowView, then Show(view), which calls AddPopup,
 * SetPanelDepth and ShowAction in that order. A non-overlap popup replaces the current top, while
 * an overlap popup is stacked over it and the one beneath is only hidden. Closing the top popup
 * brings back the one beneath. Outside the platform scene the animations are skipped and the
 * completion handlers run at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RalnerelPageModalController : ViewController
{
	/// <summary>
	/// Created lazily: dim by CheckDim and block by BlockInput; both are destroyed by Clear and
	/// rebuilt on next use.
	/// </summary>
	protected GameObject dim;
	protected GameObject block;

	/// <summary>
	/// Pool of views by name; Clear empties it, while the instances themselves are destroyed by
	/// RalnerelPopupManager.Clear.
	/// </summary>
	protected Dictionary<string, RalnerelPopupView> popupDic = new Dictionary<string, RalnerelPopupView>(); // 팝업뷰 딕션어리	
	protected RalnerelPopupTaskManager taskManager = new RalnerelPopupTaskManager(); // 팝업 조작 매니저
	
	/// <summary>
	/// Depth of the first popup, above the dim (999) and above the 1000 given to hidden popups;
	/// nCurrentDepth is recomputed by SetPanelDepth on each show.
	/// </summary>
	protected int baseDepth = 1010;
	protected int nCurrentDepth = 1010;
	
	public RalnerelPageModalView Show(string name, bool bOverLap = false) // 팝업 보여주기
	{
		RalnerelPageModalView popupView =  GetPopupViewByPool(name);
		
		// Asking for the popup already on top only returns it, with no re-show and no change to
		// isOverLap.
		if( popupView.Equals(GetCurrentPopup()) )
		{
			return popupView;
		}
		
		popupView.isOverLap = bOverLap;
		// For a page modal, ShowView calls back into Show(view) to stack and animate it before
		// activating it.
		popupView.ShowView();

		return popupView;
	}

	public void Show(RalnerelPageModalView popupView) // 팝업 보여주기
	{
		if( popupView.Equals(GetCurrentPopup()) )
		{
			return;
		}

		AddPopup(popupView);

		SetPanelDepth(popupView);

		ShowAction(popupView.gameObject);
	}

	public RalnerelPageModalView Get(string name, bool bOverLap = false) // 팝업 반환
	{
		RalnerelPageModalView popupView = GetPopupViewByPool(name);
		popupView.isOverLap = bOverLap;
		
		return popupView;			
	}
	
	public void Close(RalnerelPopupView obj) // 팝업 닫기
	{
		RemovePopup(obj);
		
		// CheckGoogleLog is not shown here; it runs after each close.
		CheckGoogleLog();
	}

	public void Close() // 팝업 닫기
	{
		// Needs at least one open popup; with an empty stack the top is null and RemovePopup
		// cannot compare it.
		Close(taskManager.GetTopPopup());
		
		CheckGoogleLog();
	}
	
	public void AllClose() // 모든 팝업 닫기
	{
		// The count is read once, and each pass pops the top, so every popup slides out as a
		// non-overlap hide.
		int count = taskManager.GetPopupCount();
		
		for(int i = 0 ; i < count;i++)
		{
			RalnerelPopupView temp = taskManager.Remove();
			if(temp != null)
			{
				HideAction(temp.gameObject);
			}
		}
		
		CheckDim();
		CheckGoogleLog();
	}

	public void Clear() // 초기화
	{
		taskManager.Clear();
		popupDic.Clear();

		// The pooled instances are not destroyed here; only the stack and the pool dictionary are
		// emptied.
		Destroy(dim);
		Destroy(block);
	}

	public RalnerelPageModalView GetCurrentPopup() // 현재 최상단에 팝업을 반환
	{
		RalnerelPopupView popup = taskManager.GetTopPopup();
		// The explicit cast throws if the top popup is not a RalnerelPageModalView; null passes
		// through unchanged.
		return (RalnerelPageModalView)popup;
	}
	
	public int GetPopupCount() // 팝업 카운트 반환
	{
		return taskManager.GetPopupCount();
	}

	private RalnerelPageModalView GetPopupViewByPool(string name) // 팝업 풀에서 팝업 가져오기
	{
		RalnerelPopupView popup;
		
		// The first request for a name instantiates the prefab through the popup manager, parents
		// it under this controller with zero position and unit scale, and caches it; later
		// requests reuse that instance.
		if (popupDic.ContainsKey(name))
		{
			// 풀에 이미 가지고 있으면 리턴			
			popup = popupDic[name];
		}
		else
		{			
			// 팝업을 생성한 다음에 뷰 컨트롤러를 찾아 리턴
			GameObject popupObj =  PritevioPlatform.GetRalnerelPopupManager().GetPageModalByName(name);

			popupObj.name = name;
			popupObj.transform.parent = this.transform;
			popupObj.transform.localPosition = Vector3.zero;
			popupObj.transform.localScale = Vector3.one;
			popup = popupObj.GetComponent<RalnerelPopupView>();

			popupDic.Add(name,popup);
		}

		return (RalnerelPageModalView)popup;
	}

	private void AddPopup(RalnerelPopupView popup) // 팝업을 추가한다.
	{
		RalnerelPopupView showPopup;
				
		// The overlap popup keeps the current top on the stack and only animates it away, so
		// RemovePopup can show it again later.
		if (popup.isOverLap) // 오버랩 설정일 시 하나 숨겨준다.
		{
			showPopup = taskManager.GetTopPopup();
			
			if (showPopup != null)
			{
				HideAction(showPopup.gameObject, true);
			}
		}
		else
		{
			// 팝업을 지운다.
			showPopup = taskManager.Remove();
			
			if (showPopup != null)
			{
				HideAction(showPopup.gameObject, false);
			}
		}
		
		taskManager.Add(popup);
		
		CheckDim();
	}
	
	public void RemovePopup(RalnerelPopupView obj) // 팝업을 지운다.
	{
		if (obj.Equals(taskManager.GetTopPopup())) // 제일 상단의 오브젝트 일경우에만 모션 적용
		{
			RalnerelPopupView showPopup = taskManager.Remove();
			HideAction(showPopup.gameObject, false);

			// isOverLap belongs to the popup being closed; an overlap popup only hid the one
			// beneath, which ends up deactivated by HideView, so it is reactivated here.
			if (showPopup.isOverLap)
			{
				showPopup = taskManager.GetTopPopup();
				
				if (showPopup != null)
				{
					showPopup.gameObject.SetActive(true);
					ShowAction(showPopup.gameObject);
				}
			}
			else
			{
				showPopup = taskManager.GetTopPopup();
				
				if (showPopup != null)
				{
					// ShowView on a page modal re-enters Show(view), which returns early because
					// this popup is already on top, so it only activates before the slide in.
					showPopup.ShowView();	
					ShowAction(showPopup.gameObject);
				}
			}
			
			CheckDim();
		}
		else
		{
			// A popup below the top is taken out without restoring anything or updating the dim;
			// obj must be on the stack, since Remove(obj) looks it up by IndexOf.
			RalnerelPopupView showPopup = taskManager.Remove(obj);
			HideAction(showPopup.gameObject, false);
		}
	}

	private void SetPanelDepth(RalnerelPopupView popup) // 팝업 Depth 설정
	{
		int count = taskManager.GetPopupCount();

		// Runs after AddPopup, so the count includes the new popup. Example: 1 open gives 1010, 2
		// gives 1030, 3 gives 1040.
		if (count <= 1)
		{
			nCurrentDepth = baseDepth;
		}
		else
		{
			nCurrentDepth = baseDepth + (10* count);
		}
	}

	private void ChangePanelDepth(RalnerelPopupView popup, int depth) // 팝업 Depth 설정
	{
		List<UIPanel> list = new List<UIPanel>();
		
		list.AddRange(popup.GetComponentsInChildren<UIPanel>(true));
			
		// Sorting by current depth keeps the popup's own panel order while the whole set is moved
		// to the new base.
		list.Sort(delegate(UIPanel x, UIPanel y)
		{
		    return x.depth.CompareTo(y.depth);
		});

		for (int i = 0; i < list.Count; i++)
		{
			// The offset accumulates. Example: base 1010 with four panels gives 1010, 1011, 1013
			// and 1016.
			depth += i;
			list[i].depth = depth;
		}
	}
	
	protected virtual void ShowAction(GameObject obj)
	{
		// BlockInput applies its value only after 0.5 s, so the block comes on during the slide
		// and is switched off by the coroutine that CompletePopupShowAction starts.
		StartCoroutine(BlockInput(true));

		ChangePanelDepth(obj.GetComponent<RalnerelPopupView>(), nCurrentDepth);

		if (!PritevioPlatform.GetAppManager().IsPlatformScene())
		{
			CompletePopupShowAction(obj);

			return;
		}
		
		// 화면비율에 따른 Y 값 편차를 감안해서 구해준다
		float tempY = Mathf.Abs(NGUIScreenSize.top - NGUIScreenSize.bottom) * 2;
			
		iTween.Stop(obj);
		
		obj.transform.localPosition = Vector3.zero;
			
		// MoveFrom places the popup tempY lower and slides it back up to its current spot over 0.4
		// s, then calls CompletePopupShowAction with the popup.
		iTween.MoveFrom(obj, iTween.Hash("y", obj.transform.position.y - tempY, 
		                                 "time", 0.4f, 
		                                 "islocal", true,
		                                 "easetype", iTween.EaseType.easeOutExpo,
		                                 "oncompletetarget", this.gameObject,
		                                 "oncomplete", "CompletePopupShowAction",
		                                 "oncompleteparams", obj));
	}
	
	protected virtual void CompletePopupShowAction(GameObject obj)
	{
		StartCoroutine(BlockInput(false));
	}
	
	public virtual void HideAction(GameObject obj, bool bOverLap = false)
	{
		if (!obj.GetComponent<RalnerelPopupView>().isOverLap)
		{
			// A replaced popup drops to 1000, just above the dim, so the new popup's panels cover
			// it.
			ChangePanelDepth(obj.GetComponent<RalnerelPopupView>(), 1000);
		}
		
		if (!PritevioPlatform.GetAppManager().IsPlatformScene())
		{
			CompletePopupHideAction(obj);

			return;
		}
		
		if (bOverLap)
		{
			iTween.Stop(obj);
			
			obj.transform.localPosition = Vector3.zero;
			
			// The target is the popup's own current y, so this tween acts as a 0.5 s delay before
			// CompletePopupHideAction deactivates it.
			iTween.MoveTo(obj, iTween.Hash("y", obj.transform.position.y, 
			                                 "time", 0.5f, 
			                                 "oncompletetarget", this.gameObject,
			                                 "oncomplete", "CompletePopupHideAction",
			                                 "oncompleteparams", obj));
		}
		else
		{
			// 화면비율에 따른 Y 값 편차를 감안해서 구해준다
			float tempY = Mathf.Abs(NGUIScreenSize.top - NGUIScreenSize.bottom) * 2;
				
			iTween.Stop(obj);
			
			obj.transform.localPosition = Vector3.zero;
			
			// Slides the popup tempY down over 0.3 s before it is deactivated.
			iTween.MoveTo(obj, iTween.Hash("y", obj.transform.position.y - tempY, 
			                                 "time", 0.3f, 
			                                 "islocal", true,
			                                 "easetype", iTween.EaseType.easeInExpo,
			                                 "oncompletetarget", this.gameObject,
			                                 "oncomplete", "CompletePopupHideAction",
			                                 "oncompleteparams", obj));
		}
	}
	
	protected virtual void CompletePopupHideAction(GameObject obj)
	{
		obj.GetComponent<RalnerelPopupView>().HideView();
	}

	public void CheckDim() // 딤 보일지 결정
	{
		if (dim == null)
		{
			dim = PritevioPlatform.GetRalnerelPopupManager().GetBackBlock();
			dim.name = "BackBlock";
			dim.transform.parent = this.transform;
			dim.transform.localPosition = Vector3.zero;
			dim.transform.localScale = Vector3.one;
			// 999 puts the dim just under the 1000 used for hidden popups and under the popup
			// depths that start at 1010.
			dim.GetComponent<UIPanel>().depth = 999;
		}
		

		// The dim follows the stack: it is shown whenever any popup is open.
		if (taskManager.GetPopupCount() > 0)
		{
			dim.SetActive(true);
		}
		else
		{			
			dim.SetActive(false);			
		}
	}
	
	private IEnumerator BlockInput(bool isBlock) // 입력을 막을지. 말지.
	{
		if (block == null)
		{
			block = PritevioPlatform.GetRalnerelPopupManager().GetInputBlock();
			block.name = "InputBlock";
			block.transform.parent = this.transform;
			block.transform.localPosition = Vector3.zero;
			block.transform.localScale = Vector3.one;
			
			// 10000 keeps the input block above every popup panel.
			block.GetComponent<UIPanel>().depth = 10000;
		}
		
		// Each call waits 0.5 s before applying its value, so when calls overlap, the last
		// coroutine to resume decides the final state.
		yield return new WaitForSeconds(0.5f);
		
		if (block != null)
		{
			block.SetActive(isBlock);
		}
	}
}

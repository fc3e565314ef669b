using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class ReportPageController : MonoBehaviour
{
	private ReportType prevType;
	private Stack<ReportBase> pageStack = new Stack<ReportBase>();

	#region Public Func
	/// <summary>
	/// Page Stack을 Clear한다.
	/// </summary>
	public void ClearPage()
	{
		pageStack.Clear();

		prevType = ReportType.NONE;
	}

	/// <summary>
	/// Push a page into the stack.
	/// </summary>
	public void PushPage(ReportBase reportBase)
	{
		// 이전 스택이랑 같은 Type인 경우
		if(pageStack.Count > 0)
		{
			// Showing the same or a lower type replaces the top page instead of stacking on it.
			if(prevType == reportBase.reportType || reportBase.reportType < prevType)
			{
				pageStack.Pop();
				PDebug.HJLog("Pop Page");

			}
		}

		// A lower type is popped but not pushed; prevType still drops to it.
		if(prevType <= reportBase.reportType)
		{
			pageStack.Push(reportBase);
			PDebug.HJLog("Push Page");
		}

		prevType = reportBase.reportType;
	}
	
	/// <summary>
	/// Go back to the previous page.
	/// </summary>
	public void PrevPage()
	{
		// With one page or fewer left, back leaves the report and loads the main scene.
		if (pageStack.Count > 1)
		{
			PopPage();
			// PeekPage calls ShowView, which passes through PushPage again.
			ReportBase reportBase = PeekPage();
			ReportUIManager.instance.SelectPage(reportBase.MainPageIndex, reportBase.SubPageIndex);
		}
		else
		{
			PritevioPlatform.GetPopupManager().Clear();
			Application.LoadLevel("DLA_Main");
		}
	}

	/// <summary>
	/// Pop a page into the stack.
	/// </summary>
	void PopPage()
	{
		if (pageStack.Count == 0) return;
		
		ReportBase reportBase = pageStack.Pop();
		reportBase.CloseView();
	}
	
	/// <summary>
	/// Peek the top page into the stack.
	/// </summary>
	ReportBase PeekPage()
	{
		if (pageStack.Count == 0) return null;
		
		ReportBase reportBase = pageStack.Peek();
		reportBase.ShowView();
		return reportBase;
	}
	#endregion
}

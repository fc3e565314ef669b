/*
 * Keeps the open popups as a stack in a list whose last element is the top. Remove() pops the top
 * and returns null when empty, Remove(obj) takes out a given popup, and Clear empties the stack
 * while deactivating each popup still active.
 */
using UnityEngine;
using System.Collections.Generic;

public class RalnerelPopupTaskManager
{
	private List<RalnerelPopupView> popupList = new List<RalnerelPopupView>(); // 팝업 리스트

	public void Clear()
	{
		HistoryClear();
	}
	
	public void Add(RalnerelPopupView popup) // 팝업을 추가한다.
	{
		popupList.Add(popup);
	}

	public RalnerelPopupView Remove() // 팝업을 지운다.
	{
		if (popupList.Count == 0)
		{
			return null;
		}

		RalnerelPopupView popup = popupList[popupList.Count - 1];
		popupList.RemoveAt(popupList.Count - 1);			
		
		return popup;
	}

	public RalnerelPopupView Remove(RalnerelPopupView obj) // 팝업을 지운다.
	{
		if (popupList.Count == 0)
		{
			return null;
		}

		// obj must be in the list; IndexOf gives -1 otherwise and the indexer throws.
		RalnerelPopupView popup = popupList[popupList.IndexOf(obj)];
		popupList.RemoveAt(popupList.IndexOf(obj));			
		
		return popup;
	}

	public int GetPopupCount() // 팝업 카운트를 반환
	{
		return popupList.Count;
	}
	
	public RalnerelPopupView GetTopPopup() // 제일 상단에 팝업을 반환한다.
	{
		if (popupList.Count == 0)
		{
			return null;
		}

		RalnerelPopupView popup = popupList[popupList.Count - 1];
		
		return popup;
	}
	
	private void HistoryClear() // 초기화
	{
		while (popupList.Count > 0)
		{
			RalnerelPopupView popup = popupList[popupList.Count - 1];
			popupList.RemoveAt(popupList.Count - 1);	
			
			// Entries that are null, or already inactive, are dropped without being touched.
			if (popup == null || !popup.gameObject.activeSelf)
			{
				continue;
			}
		
			popup.gameObject.SetActive (false);		
		}
		
		popupList.Clear();
	}
}

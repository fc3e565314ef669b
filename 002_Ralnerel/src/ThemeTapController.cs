/*
 * Theme tab bar setup: when there are more tabs than categories plus one, only the last tab is
 * destroyed and dropped, then the tabs are sized for the resolution.
 */
using UnityEngine;

using System.Collections.Generic;

public class ThemeTapController : TapController
{
	#region Public Func
	public void InitThemeTap()
	{
		int categoryCnt = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryDataCount();

		// category 숫자보다 탭이 많은 경우 맨마지막 하나를 지운다.
		if(categoryCnt + 1 < tapComponentList.Count)
		{
			Destroy(tapComponentList[tapComponentList.Count-1].gameObject);

			tapComponentList.Remove(tapComponentList[tapComponentList.Count-1]);
		}

		TapSizeByResolution();
	}
	#endregion
}

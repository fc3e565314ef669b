using System;
using System.Globalization;
using UnityEngine;

public class CheckPopupVisibleInPeriod
{
	// True when the popup was not shown in the last nDays days; the showing is then recorded.
	protected bool IsPopupVisibleInPeriod(string popupName, int nDays)
	{
		string key = "PopupVisibleInPeriod_" + popupName;
		DateTime now = DateTime.Now;
		string lastShown = PlayerPrefs.GetString(key, string.Empty);

		if (lastShown != string.Empty && now < DateTime.Parse(lastShown, CultureInfo.InvariantCulture).AddDays(nDays))
		{
			return false;
		}

		PlayerPrefs.SetString(key, now.ToString("o", CultureInfo.InvariantCulture));
		return true;
	}
}

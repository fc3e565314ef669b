/*
 * Holds one episode's clear history with its per-chapter entries, and works out how many whole
 * days have passed since EndDate by the platform clock.
 */
using System;

public class ChpaterClearData {

	public float ChpaterPlayTime { get; private set; }

	public bool ChapterClear { get; private set; }

	public void SetData() {

	}

}


public class EpClearHistoryData {

	public string EpId { get; private set; }

	public float TotalPlayTime { get; private set; }

	public string BeginDate { get; private set; }

	public string EndDate { get; private set; }

	public int ResultLastDay {
		get { return GetResultLastDay();}
	}

	public ChpaterClearData[] ChpaterClearDataBundle { get; private set; }

	public void SetData() {

	}

	private int GetResultLastDay() {

		DateTime now = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();

		// Parsing, converting with ToShortDateString and parsing again drops the time of day, so
		// end is midnight of EndDate's date in the current culture.
		DateTime end = DateTime.Parse(DateTime.Parse(EndDate).ToShortDateString());

		TimeSpan span = now.Subtract(end);

		// Days truncates toward zero. Example: 30 hours after that midnight gives 1, and an end
		// date in the future gives a negative number.
		return span.Days;

	}

}

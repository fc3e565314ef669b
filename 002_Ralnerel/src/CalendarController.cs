using System;
using System.Collections.Generic;

public class CalendarController
{
	public class Calendar
	{
		// Weeks start on Monday. Entry 0 is the week holding the given date, then the weeks before
		// it; each entry is "week start date,week row of that date in its month's calendar".
		public static string[] GetWeekList(DateTime date, int weekCount)
		{
			DateTime weekStart = date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
			List<string> weekList = new List<string>();

			for (int i = 0; i < weekCount; i++)
			{
				DateTime start = weekStart.AddDays(-7 * i);
				DateTime firstOfMonth = new DateTime(start.Year, start.Month, 1);
				int offset = ((int)firstOfMonth.DayOfWeek + 6) % 7;
				int weekNum = (start.Day - 1 + offset) / 7 + 1;
				weekList.Add(start.ToString("yyyy-MM-dd") + "," + weekNum);
			}

			return weekList.ToArray();
		}
	}
}

using System;
using System.Globalization;

public class CalendarController
{
	public class Calendar
	{
		// The weeks up to the given day, newest first: "start date of the week (Sunday),week of its month".
		public static string[] GetWeekList(DateTime date, int weekCount)
		{
			string[] weeks = new string[weekCount];
			DateTime weekStart = date.Date.AddDays(-(int)date.DayOfWeek);

			for (int i = 0; i < weekCount; i++)
			{
				DateTime start = weekStart.AddDays(-7 * i);
				int weekOfMonth = (start.Day - 1) / 7 + 1;
				weeks[i] = start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "," + weekOfMonth;
			}
			return weeks;
		}
	}
}

public class ReportWidgetType
{
	// The report's main page index of the statistics page (review 1, intell 2, rank/tag 3).
	public const int SPECIFIC_PROFILE_RECORD_MY_PROFILE = 4;
}

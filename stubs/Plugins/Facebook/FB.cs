// Stands in for the Facebook SDK (FB): initialisation and app events, nothing is sent.
using System.Collections.Generic;

public static class FB
{
	public delegate void InitDelegate();

	public static bool IsInitialized { get; private set; }

	public static void Init(InitDelegate onInitComplete)
	{
		IsInitialized = true;
		if (onInitComplete != null)
			onInitComplete();
	}

	public static void ActivateApp()
	{
	}

	public static class AppEvents
	{
		public static void LogEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
		}
	}
}

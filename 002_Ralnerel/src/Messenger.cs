/*
 * A global string-keyed table of Callback delegates. AddListener combines handlers under an event
 * name, RemoveListener takes them off, and Broadcast invokes every handler combined under that
 * name.
 */
using System;
using System.Collections.Generic;

static public class Messenger
{
	static public Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	static public void AddListener(string eventType, Callback handler)
	{
		if (!eventTable.ContainsKey(eventType))
		{
			// The null entry lets the combine below work on a key that now exists.
			eventTable.Add(eventType, null);
		}
		eventTable[eventType] = (Callback)eventTable[eventType] + handler;
	}

	static public void RemoveListener(string eventType, Callback handler)
	{
		if (eventTable.ContainsKey(eventType))
		{
			eventTable[eventType] = (Callback)eventTable[eventType] - handler;
			// Dropping an emptied key makes Broadcast treat the event as unheard, so
			// REQUIRE_LISTENER throws.
			if (eventTable[eventType] == null)
			{
				eventTable.Remove(eventType);
			}
		}
	}

	static public void Broadcast(string eventType)
	{
		Broadcast(eventType, MessengerMode.DONT_REQUIRE_LISTENER);
	}

	static public void Broadcast(string eventType, MessengerMode mode)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
		{
			// A delegate of another type stored in the public table turns into null here and is
			// skipped silently.
			Callback callback = d as Callback;
			if (callback != null)
			{
				callback();
			}
		}
		else if (mode == MessengerMode.REQUIRE_LISTENER)
		{
			throw new Exception(string.Format("Broadcasting message \"{0}\" but no listener found.", eventType));
		}
	}
}

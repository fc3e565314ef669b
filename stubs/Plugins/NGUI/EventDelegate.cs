// Stand-in for NGUI's EventDelegate: a named method of a behaviour, called when an event fires.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	MonoBehaviour mTarget;
	string mMethodName;

	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public bool Execute()
	{
		if (mTarget == null) return false;
		// Only a method with no parameters is found here, so one with parameters returns false;
		// NGUI's EventDelegate also calls methods with parameters.
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		if (m == null) return false;
		m.Invoke(mTarget, null);
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray()) if (del != null) del.Execute();
	}
}

/*
 * Measures named intervals on real time since startup: StartTimer closes any running entry and
 * adds a new one, and StopTimer turns the last entry's start time into elapsed seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Timer
{
	private List<TimerData> Timers;
	private bool running;

	public Timer()
	{
		Timers = new List<TimerData>();

	}

	public void StartTimer(string name)
	{
		StopTimer();
		TimerData timer = new TimerData();
		timer.Time = Time.realtimeSinceStartup;
		timer.Name = name;
		Timers.Add(timer);
		running = true;
	}

	public void StopTimer()
	{
		if(Timers.Count == 0 || !running)
			return;
		running = false;
		TimerData timer = Timers[Timers.Count-1];
		timer.Time = Time.realtimeSinceStartup - timer.Time;
		Timers.RemoveAt(Timers.Count-1);
		Timers.Add(timer);
	}

	/// <summary>
	/// Returns the first entry with this name, or 0 if none; a still-running entry yields its start
	/// timestamp rather than a duration.
	/// </summary>
	public float GetTime(string name)
	{
		for(int i=0; i<Timers.Count; i++)
			if(Timers[i].Name == name)
				return Timers[i].Time;
		return 0;
	}

	public List<TimerData> GetTimers()
	{
		return Timers;
	}

	public void Clear()
	{
		Timers.Clear();
	}

	public float GetTotalTime()
	{
		float time = 0;
		for(int i=0; i<Timers.Count; i++)
			time += Timers[i].Time;
		return time;

	}

}

// Stands in for Prime31's AbstractManager: the store's answers reach the game on a later frame, as from the device.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AbstractManager : MonoBehaviour
{
	static AbstractManager instance;
	static Queue<Action> pending = new Queue<Action>();

	internal static void Later(Action answer)
	{
		if (instance == null)
		{
			GameObject go = new GameObject("Prime31Manager");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<AbstractManager>();
		}
		pending.Enqueue(answer);
	}

	void OnDestroy()
	{
		pending.Clear();
	}

	void Update()
	{
		while (pending.Count > 0)
			pending.Dequeue()();
	}
}

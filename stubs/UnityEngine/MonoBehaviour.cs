// Stand-in for the engine's MonoBehaviour: its messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Sends a behaviour's Awake, OnEnable, OnDisable and OnDestroy messages through EngineLoop as
	/// its object is activated, enabled or torn down, and queues Start just once. Coroutines run
	/// their first step at once, then wait in EngineLoop until Ready finds their yielded value
	/// satisfied in the matching phase.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		[EngineState] internal bool awoken;
		[EngineState] internal bool started;
		[EngineState] internal bool startQueued;
		[EngineState] internal List<Coroutine> coroutines = new List<Coroutine>();

		public bool useGUILayout { get; set; } = true;

		internal override void ResetEngineState()
		{
			base.ResetEngineState();
			awoken = started = startQueued = false;
			coroutines = new List<Coroutine>();
		}

		// The object became active in the scene (or this behaviour was added to an active one).
		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				EngineLoop.Call(this, "Awake");
				if (destroyed || !gameObject.activeInHierarchy) return;
			}
			if (enabled) Enable();
		}

		void Enable()
		{
			EngineLoop.Call(this, "OnEnable");
			if (!started && !startQueued) { startQueued = true; EngineLoop.QueueStart(this); }
		}

		internal void Deactivate()
		{
			if (enabled && awoken) EngineLoop.Call(this, "OnDisable");
			StopAllCoroutines();
		}

		internal void EnabledChanged()
		{
			if (!gameObject.inScene || !gameObject.activeInHierarchy) return;
			if (!awoken) { Activate(); return; }
			if (enabled) Enable();
			else EngineLoop.Call(this, "OnDisable");
		}

		internal void Teardown(bool wasActive)
		{
			if (wasActive && enabled && awoken) EngineLoop.Call(this, "OnDisable");
			if (awoken) EngineLoop.Call(this, "OnDestroy");
			StopAllCoroutines();
			EngineLoop.CancelInvokes(this, null);
		}

		// Coroutines: the first step runs now, the rest on the frame loop.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			var co = new Coroutine(this, routine, null);
			coroutines.Add(co);
			co.Step();
			return co;
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = EngineLoop.Invoke(this, methodName, value, true) as IEnumerator;
			if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var co = new Coroutine(this, routine, methodName);
			coroutines.Add(co);
			co.Step();
			return co;
		}
		public void StopCoroutine(string methodName) { foreach (Coroutine c in coroutines.ToArray()) if (c.methodName == methodName) c.Stop(); }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in coroutines.ToArray()) if (c.routine == routine) c.Stop(); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineLoop.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { EngineLoop.CancelInvokes(this, methodName); }
		public bool IsInvoking() { return EngineLoop.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly string methodName;
		internal bool done;
		object waitingFor;
		float resumeAt;
		int readyFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
			EngineLoop.RemoveCoroutine(this);
		}

		// Runs the routine to its next yield and decides when it resumes.
		internal void Step()
		{
			if (done) return;
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (done) return;
			if (!more) { Stop(); return; }
			object y = routine.Current;
			waitingFor = y;
			if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
			else if (y is IEnumerator nested && !(y is CustomYieldInstruction))
				waitingFor = owner.StartCoroutine(nested);
			readyFrame = Time.frameCount + 1;
			EngineLoop.AddCoroutine(this);
		}

		internal EngineLoop.Phase WaitPhase
		{
			get
			{
				if (waitingFor is WaitForEndOfFrame) return EngineLoop.Phase.EndOfFrame;
				if (waitingFor is WaitForFixedUpdate) return EngineLoop.Phase.Fixed;
				return EngineLoop.Phase.Update;
			}
		}

		internal bool Ready(EngineLoop.Phase phase)
		{
			if (phase != WaitPhase) return false;
			switch (waitingFor)
			{
				case WaitForEndOfFrame _: return true;
				case WaitForFixedUpdate _: return true;
				case WaitForSeconds _: return Time.frameCount >= readyFrame && Time.time >= resumeAt;
				case Coroutine c: return c.done;
				case CustomYieldInstruction c: return !c.keepWaiting;
				case AsyncOperation a: return a.isDone;
				default: return Time.frameCount >= readyFrame;
			}
		}
	}
}

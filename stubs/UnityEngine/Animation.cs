// Stand-in for the engine's animation types: they keep state only.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public WrapMode wrapMode { get; set; }
		public float length { get; set; }
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public bool enabled { get; set; }
		public float speed { get; set; } = 1f;
		/// <summary>
		/// time and normalizedTime are reset by Play but never advance here, unlike Unity.
		/// </summary>
		public float time { get; set; }
		public float normalizedTime { get; set; }
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		internal float startTime;

		// A state without a known clip length counts as one second long; a looping one plays until stopped.
		internal bool Running
		{
			get
			{
				WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : clip != null ? clip.wrapMode : WrapMode.Default;
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong) return true;
				float length = clip != null && clip.length > 0f ? clip.length : 1f;
				return (Time.time - startTime) * Mathf.Abs(speed) <= length;
			}
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private string playing;

		public AnimationClip clip { get; set; }
		public bool isPlaying { get { return playing != null && this[playing].Running; } }
		/// <summary>
		/// An unknown name gets a new empty state here, unlike Unity, which returns null.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState { name = name };
				return state;
			}
		}
		public void AddClip(AnimationClip clip, string newName) { this[newName].clip = clip; }
		public bool Play() { return clip != null && Play(clip.name); }
		/// <summary>
		/// Play always returns true here, even without a clip, unlike Unity, which returns false
		/// when it can't play.
		/// </summary>
		public bool Play(string animation)
		{
			if (playing != null) this[playing].enabled = false;
			playing = animation;
			AnimationState state = this[animation];
			state.enabled = true; state.time = 0f; state.normalizedTime = 0f; state.startTime = Time.time;
			return true;
		}
		public bool IsPlaying(string name) { return playing == name && this[name].Running; }
		public void Stop() { if (playing != null) this[playing].enabled = false; playing = null; }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
		public void Stop(string name) { this[name].enabled = false; if (playing == name) playing = null; }
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		internal float startTime;
		internal float speed;
		public int nameHash { get { return Animator.StringToHash(name ?? ""); } }
		public bool IsName(string name) { return this.name == name; }
		/// <summary>
		/// Always false here, unlike Unity, which checks the state's tag.
		/// </summary>
		public bool IsTag(string tag) { return false; }
		// No clip lengths are known: a state counts as one second long.
		public float normalizedTime { get { return (Time.time - startTime) * speed; } }
		public float length { get { return 1f; } }
	}

	public struct AnimationInfo
	{
		public AnimationClip clip { get; internal set; }
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
		private string state = "";
		private float stateStart;
		private readonly AnimationClip stateClip = new AnimationClip();

		public float speed { get; set; } = 1f;
		public Quaternion rootRotation { get { return transform.rotation; } }
		public Vector3 deltaPosition { get { return Vector3.zero; } }
		public void Play(string stateName) { state = stateName; stateStart = Time.time; stateClip.name = stateName; }
		/// <summary>
		/// The layer and start time are ignored here; Unity starts the state at that normalized
		/// time.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
		/// <summary>
		/// The hash is used as the state's name, so IsName with the real name then fails; Unity
		/// plays the state with that hash.
		/// </summary>
		public void Play(int stateNameHash) { Play(stateNameHash.ToString()); }
		public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(StringToHash(name), out v) && (bool)v; }
		/// <summary>
		/// The trigger stays set until overwritten here; Unity resets it when a transition consumes
		/// it.
		/// </summary>
		public void SetTrigger(string name) { parameters[StringToHash(name)] = true; }
		public void SetInteger(string name, int value) { parameters[StringToHash(name)] = value; }
		public void SetFloat(string name, float value) { parameters[StringToHash(name)] = value; }
		// A damped float moves toward the value by the share of the damp time that has passed.
		public void SetFloat(int id, float value, float dampTime, float deltaTime)
		{
			float current = GetFloat(id);
			parameters[id] = dampTime > 0f ? current + (value - current) * Mathf.Clamp01(deltaTime / dampTime) : value;
		}
		public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
		private float GetFloat(int id) { object v; return parameters.TryGetValue(id, out v) ? (float)v : 0f; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { name = state, startTime = stateStart, speed = speed }; }
		// States change at once: no transition is ever under way.
		public bool IsInTransition(int layerIndex) { return false; }
		public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex) { return new[] { new AnimationInfo { clip = stateClip } }; }

		public static int StringToHash(string name)
		{
			uint hash = 2166136261;
			foreach (char c in name) hash = (hash ^ c) * 16777619;
			return (int)hash;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public float startSpeed { get; set; } = 5f;
		public float duration { get; set; } = 5f;
		public float emissionRate { get; set; } = 10f;
		public int maxParticles { get; set; } = 1000;
		public void Stop(bool withChildren) { Stop(); }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
		public float minEnergy { get; set; }
		public float maxEnergy { get; set; }
		public float minEmission { get; set; }
		public float maxEmission { get; set; }
		public Vector3 rndVelocity { get; set; }
	}

	public class ParticleAnimator : Component
	{
		public bool autodestruct { get; set; }
		public Vector3 rndForce { get; set; }
	}

	// No navigation mesh: the agent heads straight for its destination and does not move by itself.
	public class NavMeshAgent : Behaviour
	{
		private const float speed = 3.5f;
		private bool stopped = true;
		private Vector3 target;

		public Vector3 destination { get { return target; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 target) { this.target = target; stopped = false; return true; }
		public void Stop() { stopped = true; }
		public float stoppingDistance { get; set; }
		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return stopped ? 0f : Vector3.Distance(transform.position, target); } }
		public Vector3 desiredVelocity
		{
			get { return remainingDistance > stoppingDistance ? (target - transform.position).normalized * speed : Vector3.zero; }
		}
		public Vector3 velocity { get; set; }
		public bool updateRotation { get; set; } = true;
		public int avoidancePriority { get; set; } = 50;
	}
}

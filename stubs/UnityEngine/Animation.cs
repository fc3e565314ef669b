// Stand-in for the engine's animation types: they keep state only.
namespace UnityEngine
{
	public class AnimationClip : Object { }
	public class AnimationState { }
	public struct AnimatorStateInfo { }

	public class Animation : Behaviour
	{
		public AnimationClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool Play() { isPlaying = true; return true; }
		public bool Play(string animation) { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
		public void Stop(string name) { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;
		public void Play(string stateName) { }
		public void SetBool(string name, bool value) { }
		public void SetTrigger(string name) { }
		public void SetInteger(string name, int value) { }
		public void SetFloat(string name, float value) { }
	}

	public class ParticleSystem : Component
	{
		public float duration { get; set; } = 5f;
	}
	public class ParticleEmitter : Component { }
	public class ParticleAnimator : Component { }
	public class NavMeshAgent : Behaviour { }
}

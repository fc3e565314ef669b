// Stand-in for the engine's Time: game time advanced by the frame loop.
namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		static float frameDeltaTime;
		static bool inFixedStep;

		public static float time { get; private set; }
		// Inside a fixed step (FixedUpdate and the physics messages) deltaTime is the fixed step's length.
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDeltaTime; } }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float fixedTime { get; private set; }
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static int frameCount { get; private set; }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeSinceLevelLoad { get { return time - timeSinceLevelLoadStart; } }
		internal static float timeSinceLevelLoadStart;
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }

		internal static void Advance(float frame)
		{
			frameCount++;
			unscaledDeltaTime = frame;
			unscaledTime += frame;
			frameDeltaTime = frame * scale;
			time += frameDeltaTime;
		}

		// Starts the next fixed step if one fits in the game time passed; false (and out of the fixed
		// steps) once none does.
		internal static bool NextFixedStep()
		{
			inFixedStep = fixedTime + fixedDeltaTime <= time;
			if (inFixedStep) fixedTime += fixedDeltaTime;
			return inFixedStep;
		}

		internal static void Reset()
		{
			time = frameDeltaTime = fixedTime = unscaledTime = unscaledDeltaTime = timeSinceLevelLoadStart = 0f;
			frameCount = 0;
			scale = 1f;
		}
	}
}

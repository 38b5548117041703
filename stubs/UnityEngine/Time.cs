// Stand-in for the Unity engine (UnityEngine.Time): plain behaviour so the game's scripts run on .NET; not Unity's code.
// Engine.Tick advances it; the clock is kept in double so that many small steps add up exactly enough.
namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		static double sinceStartup;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime { get; private set; } = 0.02f;
		public static int frameCount { get; private set; }

		public static float realtimeSinceStartup
		{
			get { return (float)sinceStartup; }
		}

		internal static void Advance(float dt)
		{
			deltaTime = unscaledDeltaTime = fixedDeltaTime = dt;
			now += dt;
			sinceStartup += dt;
			frameCount++;
		}

		internal static void Reset()
		{
			now = sinceStartup = 0;
			deltaTime = unscaledDeltaTime = 0;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}
}

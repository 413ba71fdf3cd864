// Stand-in for Unity's Time (not the engine): a clock that the frame loop advances by a fixed step.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The fixed length of one frame of the stand-in's loop, in seconds.</summary>
		public const float FrameStep = 1f / 60f;

		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;

		public static float deltaTime
		{
			get { return FrameStep * timeScale; }
		}

		internal static void Reset()
		{
			time = 0f;
			unscaledTime = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}

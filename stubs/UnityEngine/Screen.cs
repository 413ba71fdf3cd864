// Stand-in for Unity's Screen (not the real engine): a 1080x1920 portrait screen that a host or a
// test may resize.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;

		/// <summary>
		/// Back to 1080x1920. Engine.Reset() calls it.
		/// </summary>
		public static void Reset()
		{
			width = 1080;
			height = 1920;
		}
	}
}

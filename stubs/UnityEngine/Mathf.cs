// Stand-in for Unity's Mathf (not the real engine).
namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Clamp01(float value)
		{
			return value < 0f ? 0f : (value > 1f ? 1f : value);
		}

		public static int Min(int a, int b)
		{
			return a < b ? a : b;
		}

		/// <summary>
		/// Rounds half to even, as Unity does.
		/// </summary>
		public static int RoundToInt(float f)
		{
			return (int)System.Math.Round(f);
		}
	}
}

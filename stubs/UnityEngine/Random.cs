// Stand-in for Unity's Random (not the real engine): backed by System.Random with a fixed seed
// after Reset(), so a run can be repeated.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_random = new System.Random(0);

		/// <summary>
		/// Back to the start of the fixed sequence. Engine.Reset() calls it.
		/// </summary>
		public static void Reset()
		{
			s_random = new System.Random(0);
		}

		/// <summary>
		/// An int in [min, max): max is excluded; min when max is not above it.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max > min ? s_random.Next(min, max) : min;
		}
	}
}

// Stand-in for Unity's Random (not the real engine): backed by System.Random, seeded afresh at each
// start as Unity does; a test that needs a fixed sequence fixes it with InitState.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_random = new System.Random();

		/// <summary>
		/// Seeded afresh, as at a start. Engine.Reset() calls it.
		/// </summary>
		public static void Reset()
		{
			s_random = new System.Random();
		}

		/// <summary>
		/// Fixes the sequence to the seed's.
		/// </summary>
		public static void InitState(int seed)
		{
			s_random = new System.Random(seed);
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

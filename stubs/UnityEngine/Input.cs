// Stand-in for Unity's Input (not the real engine): no device, so no mouse button (nor first touch,
// button 0 in Unity) is ever down and the pointer stays at the origin.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition
		{
			get { return Vector3.zero; }
		}

		public static bool GetMouseButton(int button)
		{
			return false;
		}
	}
}

// Stand-in for Unity's Input (not the real engine): no device; the host or a test presses the
// mouse buttons (a first touch is button 0, as in Unity) and moves the pointer.
namespace UnityEngine
{
	public static class Input
	{
		static readonly bool[] s_buttons = new bool[3];

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButton(int button)
		{
			return s_buttons[button];
		}

		public static void SetMouseButton(int button, bool down)
		{
			s_buttons[button] = down;
		}

		public static void SetMousePosition(Vector3 position)
		{
			mousePosition = position;
		}

		/// <summary>
		/// Buttons up, pointer at the origin. Engine.Reset() calls it.
		/// </summary>
		public static void Reset()
		{
			System.Array.Clear(s_buttons, 0, s_buttons.Length);
			mousePosition = Vector3.zero;
		}
	}
}

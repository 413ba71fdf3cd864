// Stand-in for a native system alert of the device (not a real device): what NativeDevice shows.
namespace Device
{
	/// <summary>
	/// An alert on screen. Answer is the index of the button tapped, -1 while it is open.
	/// </summary>
	public class NativeAlert
	{
		public string Title;
		public string[] Buttons;
		public int Answer = -1;
	}
}

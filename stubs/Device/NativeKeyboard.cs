// Stand-in for the device's on-screen keyboard (not a real device): what NativeDevice shows.
namespace Device
{
	/// <summary>
	/// A keyboard on screen. Done is set when the text is entered; Text is then the text typed.
	/// </summary>
	public class NativeKeyboard
	{
		public string Text;
		public bool Done;
	}
}

// Stand-in for the Facebook SDK for Unity (not the real SDK): told when a dialog hides the game
// (never, in the stand-in).
namespace Facebook.Unity
{
	public delegate void HideUnityDelegate(bool isUnityShown);
}

// Stand-in for the Facebook SDK for Unity (not the real SDK): the callback of FB.Init.
namespace Facebook.Unity
{
	public delegate void InitDelegate();
}

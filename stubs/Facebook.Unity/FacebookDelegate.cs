// Stand-in for the Facebook SDK for Unity (not the real SDK): the callback of a call.
namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
}

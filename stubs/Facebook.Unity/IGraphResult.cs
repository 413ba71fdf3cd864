// Stand-in for the Facebook SDK for Unity (not the real SDK): what a Graph API call answers.
namespace Facebook.Unity
{
	public interface IGraphResult : IResult
	{
	}
}

// Stand-in for the Facebook SDK for Unity (not the real SDK): what a share dialog answers.
namespace Facebook.Unity
{
	public interface IShareResult : IResult
	{
	}
}

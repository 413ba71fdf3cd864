// Stand-in for the Facebook SDK for Unity (not the real SDK): what an app request dialog answers.
namespace Facebook.Unity
{
	public interface IAppRequestResult : IResult
	{
	}
}

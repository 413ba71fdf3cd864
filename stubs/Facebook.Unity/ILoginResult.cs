// Stand-in for the Facebook SDK for Unity (not the real SDK): what a login dialog answers.
namespace Facebook.Unity
{
	public interface ILoginResult : IResult
	{
	}
}

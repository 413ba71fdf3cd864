// Stand-in for the Facebook SDK for Unity (not the real SDK): the Graph API methods.
namespace Facebook.Unity
{
	public enum HttpMethod
	{
		GET,
		POST,
		DELETE,
	}
}

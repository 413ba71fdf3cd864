// Stand-in for the Facebook SDK for Unity (not the real SDK): the action of a gift app request,
// shown by the service as action_type "send" / "askfor".
namespace Facebook.Unity
{
	public enum OGActionType
	{
		SEND,
		ASKFOR,
	}
}

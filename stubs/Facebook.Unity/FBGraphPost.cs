// Part of the Facebook stand-in (not the real service): a post the player made, by a share
// dialog or an Open Graph action.
namespace Facebook.Unity
{
	public class FBGraphPost
	{
		/// <summary>
		/// Whose feed: the friend of a FeedShare, else the player.
		/// </summary>
		public string ToId { get; internal set; }
		/// <summary>
		/// The shared link, or the action ("namespace:action") of an Open Graph action.
		/// </summary>
		public string Link { get; internal set; }
		public string Picture { get; internal set; }
	}
}

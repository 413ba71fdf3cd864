// Part of the Facebook stand-in (not the real service): a person of the in-memory graph.
namespace Facebook.Unity
{
	public class FBGraphUser
	{
		public string Id { get; internal set; }
		public string Name { get; internal set; }
		public string FirstName { get; internal set; }
		public string LastName { get; internal set; }
		/// <summary>
		/// Null leaves "gender" out of the answers.
		/// </summary>
		public string Gender { get; internal set; }
		/// <summary>
		/// A friend who also plays the app: only those are listed in the player's friends and
		/// scores; the others can only be invited.
		/// </summary>
		public bool UsesApp { get; internal set; }
	}
}

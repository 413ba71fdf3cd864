// Part of the Facebook stand-in (not the real service): an app request of the in-memory graph,
// either one waiting for the player (seeded) or one the player sent.
using System;

namespace Facebook.Unity
{
	public class FBGraphRequest
	{
		/// <summary>
		/// A waiting request's id is "{request}_{recipient}", as the service's; a sent one's is the
		/// request id the dialog answered.
		/// </summary>
		public string Id { get; internal set; }
		public string FromId { get; internal set; }
		public string FromName { get; internal set; }
		/// <summary>
		/// The recipients of a sent request.
		/// </summary>
		public string[] To { get; internal set; }
		/// <summary>
		/// "send", "askfor", or null for a request with no action (an invite).
		/// </summary>
		public string ActionType { get; internal set; }
		public string Data { get; internal set; }
		public string ObjectId { get; internal set; }
		public string ObjectTitle { get; internal set; }
		public string Message { get; internal set; }
		public DateTime CreatedTime { get; internal set; }
	}
}

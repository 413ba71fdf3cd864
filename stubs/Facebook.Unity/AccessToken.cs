// Stand-in for the Facebook SDK for Unity (not the real SDK): the player's session, set by a
// login and cleared by FB.LogOut. It carries no token string: the stand-in makes no credentials.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public class AccessToken
	{
		internal AccessToken(IEnumerable<string> permissions, DateTime expirationTime, string userId)
		{
			Permissions = permissions;
			ExpirationTime = expirationTime;
			UserId = userId;
		}

		/// <summary>
		/// The session of the logged-in player; null when no one is logged in.
		/// </summary>
		public static AccessToken CurrentAccessToken { get; internal set; }

		/// <summary>
		/// Every permission granted so far ("public_profile" always among them).
		/// </summary>
		public IEnumerable<string> Permissions { get; private set; }

		/// <summary>
		/// Local time; sixty days after the login, as the service's long-lived tokens.
		/// </summary>
		public DateTime ExpirationTime { get; private set; }

		public string UserId { get; private set; }
	}
}

// Stand-in for the Facebook SDK for Unity (not the real SDK): sign-in, the Graph API, app requests
// and sharing, answered from the small in-memory graph in FBGraph (seeded by the host or a test).
// Each callback gets its answer on the next frame. Every call but IsLoggedIn throws before
// FB.Init, as the SDK does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		internal static string AppId { get; private set; }

		public static bool IsInitialized { get; private set; }

		/// <summary>
		/// True while a login's session has not expired nor been logged out.
		/// </summary>
		public static bool IsLoggedIn
		{
			get
			{
				AccessToken token = AccessToken.CurrentAccessToken;
				return token != null && token.ExpirationTime > DateTime.Now;
			}
		}

		/// <summary>
		/// Initialises once; a second call only warns and does not call back, as the SDK.
		/// </summary>
		public static void Init(string appId, string clientToken = null, bool cookie = true, bool logging = true, bool status = true,
			bool xfbml = false, bool frictionlessRequests = true, string authResponse = null, string javascriptSDKLocale = "en_US",
			HideUnityDelegate onHideUnity = null, InitDelegate onInitComplete = null)
		{
			if (string.IsNullOrEmpty(appId))
			{
				throw new ArgumentException("appId cannot be null or empty!");
			}
			if (IsInitialized)
			{
				Debug.LogWarning("FB.Init() has already been called.  You only need to call this once and only once.");
				return;
			}
			AppId = appId;
			IsInitialized = true;
			if (onInitComplete != null)
			{
				FacebookGameObject.Post(() => onInitComplete());
			}
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			LogIn(permissions, callback);
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			LogIn(permissions, callback);
		}

		/// <summary>
		/// The seeded player grants every permission asked; the session starts when the answer
		/// arrives.
		/// </summary>
		static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			CheckInit();
			AccessToken token;
			ResultBase result = FBGraph.LogIn(permissions == null ? new string[0] : permissions.ToArray(), out token);
			FacebookGameObject.Post(() =>
			{
				if (token != null)
				{
					AccessToken.CurrentAccessToken = token;
				}
				if (callback != null)
				{
					callback(result);
				}
			});
		}

		public static void LogOut()
		{
			CheckInit();
			AccessToken.CurrentAccessToken = null;
		}

		/// <summary>
		/// A Graph API call: query is the path with its parameters, e.g. "me?fields=id,name".
		/// </summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
		{
			CheckInit();
			Answer(FBGraph.Graph(query, method), callback);
		}

		/// <summary>
		/// A gift request to the given friends.
		/// </summary>
		public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<string> to,
			string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			CheckInit();
			Answer(FBGraph.AppRequest(message, ActionName(actionType), objectId, to, null, null, data), callback);
		}

		/// <summary>
		/// A gift request to the friends the player picks in the dialog.
		/// </summary>
		public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<object> filters,
			IEnumerable<string> excludeIds, int? maxRecipients, string data = "", string title = "",
			FacebookDelegate<IAppRequestResult> callback = null)
		{
			CheckInit();
			Answer(FBGraph.AppRequest(message, ActionName(actionType), objectId, null, filters, maxRecipients, data), callback);
		}

		/// <summary>
		/// A request with no action (an invite), to the given friends or to those picked in the
		/// dialog.
		/// </summary>
		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
			IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
			FacebookDelegate<IAppRequestResult> callback = null)
		{
			CheckInit();
			Answer(FBGraph.AppRequest(message, null, null, to, filters, maxRecipients, data), callback);
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null,
			FacebookDelegate<IShareResult> callback = null)
		{
			CheckInit();
			Answer(FBGraph.Share(null, contentURL, photoURL), callback);
		}

		public static void FeedShare(string toId = "", Uri link = null, string linkName = "", string linkCaption = "",
			string linkDescription = "", Uri picture = null, string mediaSource = "", FacebookDelegate<IShareResult> callback = null)
		{
			CheckInit();
			Answer(FBGraph.Share(toId, link, picture), callback);
		}

		/// <summary>
		/// Back to before FB.Init: no app, no session (FBGraph.Reset calls it).
		/// </summary>
		internal static void Reset()
		{
			AppId = null;
			IsInitialized = false;
			AccessToken.CurrentAccessToken = null;
		}

		static void Answer<T>(ResultBase result, FacebookDelegate<T> callback) where T : IResult
		{
			if (callback != null)
			{
				FacebookGameObject.Post(() => callback((T)(IResult)result));
			}
		}

		static string ActionName(OGActionType actionType)
		{
			return actionType == OGActionType.ASKFOR ? "askfor" : "send";
		}

		static void CheckInit()
		{
			if (!IsInitialized)
			{
				throw new NullReferenceException("Facebook object is not yet loaded.  Did you call FB.Init()?");
			}
		}
	}
}

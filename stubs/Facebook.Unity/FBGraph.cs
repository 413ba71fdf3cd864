// Part of the Facebook stand-in (not the real service): the small in-memory graph that FB answers
// from, seeded by the host or a test: the player, friends (their pictures served blank by
// ProfilePictureServer), scores and the app requests waiting for the player. It keeps what the
// player sends (app requests, posts) for a test to read, and can make the next call fail. Answers
// are shaped as the Graph API's and the SDK's dialogs'.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FBGraph
	{
		static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		static FBGraphUser s_player;
		static readonly List<FBGraphUser> s_friends = new List<FBGraphUser>();
		static readonly Dictionary<string, int> s_scores = new Dictionary<string, int>();
		static readonly List<FBGraphRequest> s_appRequests = new List<FBGraphRequest>();
		static readonly List<FBGraphRequest> s_sentRequests = new List<FBGraphRequest>();
		static readonly List<FBGraphPost> s_posts = new List<FBGraphPost>();
		static string s_failNext;
		static long s_nextId = 100000000000001;
		static int s_callbackId;

		#region seeding and reading (host, tests)

		/// <summary>
		/// An empty graph, FB back to before FB.Init (no app, nobody logged in), no answer waiting.
		/// </summary>
		public static void Reset()
		{
			s_player = null;
			s_friends.Clear();
			s_scores.Clear();
			s_appRequests.Clear();
			s_sentRequests.Clear();
			s_posts.Clear();
			s_failNext = null;
			s_nextId = 100000000000001;
			s_callbackId = 0;
			FB.Reset();
			FacebookGameObject.Clear();
		}

		/// <summary>
		/// The person who logs in. With no player seeded, every login and dialog is cancelled.
		/// First and last name are the name split at its first space.
		/// </summary>
		public static void SeedPlayer(string id, string name, string gender = null)
		{
			s_player = NewUser(id, name, gender, true);
		}

		/// <summary>
		/// A friend of the player (replaces one of the same id); usesApp: false makes a friend who
		/// can only be invited.
		/// </summary>
		public static void SeedFriend(string id, string name, bool usesApp = true, string gender = null)
		{
			s_friends.RemoveAll(f => f.Id == id);
			s_friends.Add(NewUser(id, name, gender, usesApp));
		}

		public static void SeedScore(string userId, int score)
		{
			s_scores[userId] = score;
		}

		/// <summary>
		/// A request from a friend waiting for the player (seed the player first): actionType
		/// "send" (a gift), "askfor" (asks for one) or null (an invite); data e.g. "gift" or
		/// "invite". Answers the request's id.
		/// </summary>
		public static string SeedAppRequest(string fromUserId, string actionType, string data, string objectId = null,
			string objectTitle = null, string message = "")
		{
			FBGraphUser from = s_friends.Find(f => f.Id == fromUserId);
			FBGraphRequest request = new FBGraphRequest
			{
				Id = NextId() + "_" + (s_player != null ? s_player.Id : "0"),
				FromId = fromUserId,
				FromName = from != null ? from.Name : fromUserId,
				ActionType = actionType,
				Data = data,
				ObjectId = objectId,
				ObjectTitle = objectTitle,
				Message = message,
				CreatedTime = DateTime.UtcNow,
			};
			s_appRequests.Add(request);
			return request.Id;
		}

		/// <summary>
		/// The next call (login, Graph API, app request or share) fails: IResult.Error carries the
		/// message and RawResult the service's error body.
		/// </summary>
		public static void FailNext(string message = "An unknown error has occurred.")
		{
			s_failNext = message;
		}

		public static IReadOnlyDictionary<string, int> Scores
		{
			get { return s_scores; }
		}

		/// <summary>
		/// The requests waiting for the player (a DELETE removes them).
		/// </summary>
		public static IReadOnlyList<FBGraphRequest> AppRequests
		{
			get { return s_appRequests; }
		}

		/// <summary>
		/// The requests the player sent, in order.
		/// </summary>
		public static IReadOnlyList<FBGraphRequest> SentRequests
		{
			get { return s_sentRequests; }
		}

		/// <summary>
		/// The player's shares and Open Graph actions, in order.
		/// </summary>
		public static IReadOnlyList<FBGraphPost> Posts
		{
			get { return s_posts; }
		}

		#endregion

		#region answers (FB)

		/// <summary>
		/// Grants every permission asked, with "public_profile" and those granted before.
		/// </summary>
		internal static ResultBase LogIn(string[] permissions, out AccessToken token)
		{
			token = null;
			ResultBase interrupted = Interrupted();
			if (interrupted != null)
			{
				return interrupted;
			}
			if (s_player == null)
			{
				Debug.Log("[FB stand-in] no player seeded: the login dialog is cancelled.");
				return Cancelled();
			}
			List<string> granted = new List<string> { "public_profile" };
			AccessToken current = AccessToken.CurrentAccessToken;
			if (current != null && current.UserId == s_player.Id)
			{
				granted.AddRange(current.Permissions);
			}
			granted.AddRange(permissions);
			granted = granted.Distinct().ToList();
			DateTime expiration = DateTime.Now.AddDays(60);
			token = new AccessToken(granted, expiration, s_player.Id);

			JsonObject answer = NewAnswer();
			answer["user_id"] = s_player.Id;
			answer["permissions"] = string.Join(",", granted);
			answer["granted_permissions"] = string.Join(",", granted);
			answer["declined_permissions"] = string.Empty;
			answer["expiration_timestamp"] = new DateTimeOffset(expiration).ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);
			return Ok(answer);
		}

		/// <summary>
		/// The Graph API paths the game calls: "me" (fields, friends), "me/scores" POST / DELETE,
		/// "{app id}/scores", "me/apprequests", DELETE "{request id}", and an Open Graph action
		/// "me/{namespace}:{action}" POST.
		/// </summary>
		internal static ResultBase Graph(string query, HttpMethod method)
		{
			ResultBase interrupted = Interrupted();
			if (interrupted != null)
			{
				return interrupted;
			}
			if (!FB.IsLoggedIn)
			{
				return Error("An active access token must be used to query information about the current user.", "OAuthException", 2500);
			}

			string path = query;
			Dictionary<string, string> args = new Dictionary<string, string>();
			int q = query.IndexOf('?');
			if (q >= 0)
			{
				path = query.Substring(0, q);
				foreach (string pair in query.Substring(q + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int eq = pair.IndexOf('=');
					args[Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1));
				}
			}
			path = path.Trim('/');
			string[] parts = path.Split('/');
			string node = parts[0];
			string edge = parts.Length == 2 ? parts[1] : null;

			if (parts.Length <= 2 && node == "me")
			{
				if (edge == null && method == HttpMethod.GET)
				{
					string fields;
					args.TryGetValue("fields", out fields);
					return Ok(UserNode(s_player, fields, true));
				}
				if (edge == "scores" && method == HttpMethod.POST)
				{
					return PostScore(args);
				}
				if (edge == "scores" && method == HttpMethod.DELETE)
				{
					return DeleteScore();
				}
				if (edge == "apprequests" && method == HttpMethod.GET)
				{
					return AppRequestsOfPlayer(args);
				}
				if (edge != null && edge.Contains(":") && method == HttpMethod.POST)
				{
					return PostAction(edge);
				}
			}
			else if (edge == "scores" && node == FB.AppId && method == HttpMethod.GET)
			{
				return AppScores();
			}
			else if (parts.Length == 1 && method == HttpMethod.DELETE)
			{
				return DeleteRequest(node);
			}
			return Error("Unknown path components: /" + path, "OAuthException", 2500);
		}

		/// <summary>
		/// Sends to the given friends, or, with no "to", to the friends the dialog offers
		/// (filters "app_users" / "app_non_users", at most maxRecipients). A dialog with no one to
		/// send to is cancelled.
		/// </summary>
		internal static ResultBase AppRequest(string message, string actionType, string objectId, IEnumerable<string> to,
			IEnumerable<object> filters, int? maxRecipients, string data)
		{
			ResultBase interrupted = Interrupted();
			if (interrupted != null)
			{
				return interrupted;
			}
			if (s_player == null)
			{
				return Cancelled();
			}
			string[] recipients;
			if (to != null)
			{
				recipients = to.ToArray();
			}
			else
			{
				List<string> filterNames = filters == null ? new List<string>()
					: filters.Select(f => Convert.ToString(f, CultureInfo.InvariantCulture)).ToList();
				IEnumerable<FBGraphUser> offered = s_friends;
				if (filterNames.Contains("app_users"))
				{
					offered = offered.Where(f => f.UsesApp);
				}
				if (filterNames.Contains("app_non_users"))
				{
					offered = offered.Where(f => !f.UsesApp);
				}
				if (maxRecipients.HasValue)
				{
					offered = offered.Take(maxRecipients.Value);
				}
				recipients = offered.Select(f => f.Id).ToArray();
			}
			if (recipients.Length == 0)
			{
				return Cancelled();
			}

			string id = NextId();
			s_sentRequests.Add(new FBGraphRequest
			{
				Id = id,
				FromId = s_player.Id,
				FromName = s_player.Name,
				To = recipients,
				ActionType = actionType,
				Data = data,
				ObjectId = objectId,
				Message = message,
				CreatedTime = DateTime.UtcNow,
			});
			JsonObject answer = NewAnswer();
			answer["request"] = id;
			answer["to"] = string.Join(",", recipients);
			return Ok(answer);
		}

		/// <summary>
		/// Posts to the friend's feed (FeedShare) or the player's; answers the post id.
		/// </summary>
		internal static ResultBase Share(string toId, Uri link, Uri picture)
		{
			ResultBase interrupted = Interrupted();
			if (interrupted != null)
			{
				return interrupted;
			}
			if (s_player == null)
			{
				return Cancelled();
			}
			string feed = string.IsNullOrEmpty(toId) ? s_player.Id : toId;
			string id = feed + "_" + NextId();
			s_posts.Add(new FBGraphPost
			{
				ToId = feed,
				Link = link != null ? link.ToString() : null,
				Picture = picture != null ? picture.ToString() : null,
			});
			JsonObject answer = NewAnswer();
			answer["id"] = id;
			return Ok(answer);
		}

		#endregion

		#region Graph API paths

		static ResultBase PostScore(Dictionary<string, string> args)
		{
			if (!Granted("publish_actions"))
			{
				return Error("(#200) Requires extended permission: publish_actions", "OAuthException", 200);
			}
			string text;
			int score;
			if (!args.TryGetValue("score", out text) || !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out score))
			{
				return Error("(#100) Param score must be an integer", "OAuthException", 100);
			}
			s_scores[s_player.Id] = score;
			return Success();
		}

		static ResultBase DeleteScore()
		{
			if (!Granted("publish_actions"))
			{
				return Error("(#200) Requires extended permission: publish_actions", "OAuthException", 200);
			}
			s_scores.Remove(s_player.Id);
			return Success();
		}

		/// <summary>
		/// The scores of the player and, with user_friends, of the friends who use the app, highest
		/// first.
		/// </summary>
		static ResultBase AppScores()
		{
			List<FBGraphUser> users = new List<FBGraphUser> { s_player };
			if (Granted("user_friends"))
			{
				users.AddRange(s_friends.Where(f => f.UsesApp));
			}
			JsonArray data = new JsonArray();
			foreach (FBGraphUser user in users.Where(u => s_scores.ContainsKey(u.Id)).OrderByDescending(u => s_scores[u.Id]))
			{
				data.Add(new JsonObject
				{
					["score"] = s_scores[user.Id],
					["user"] = new JsonObject { ["name"] = user.Name, ["id"] = user.Id },
				});
			}
			return Ok(new JsonObject { ["data"] = data });
		}

		static ResultBase AppRequestsOfPlayer(Dictionary<string, string> args)
		{
			string fields;
			if (!args.TryGetValue("fields", out fields) || fields.Length == 0)
			{
				fields = "id,application,created_time,data,from,message,to";
			}
			JsonArray data = new JsonArray();
			foreach (FBGraphRequest request in s_appRequests.Take(IntArg(args, "limit", 25)))
			{
				JsonObject item = new JsonObject();
				foreach (KeyValuePair<string, Dictionary<string, string>> field in ParseFields(fields))
				{
					switch (field.Key)
					{
					case "id":
						item["id"] = request.Id;
						break;
					case "action_type":
						Put(item, "action_type", request.ActionType);
						break;
					case "application":
						item["application"] = new JsonObject { ["id"] = FB.AppId };
						break;
					case "created_time":
						item["created_time"] = request.CreatedTime.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "+0000";
						break;
					case "data":
						Put(item, "data", request.Data);
						break;
					case "from":
						item["from"] = new JsonObject { ["name"] = request.FromName, ["id"] = request.FromId };
						break;
					case "message":
						item["message"] = request.Message ?? string.Empty;
						break;
					case "object":
						if (request.ObjectId != null)
						{
							JsonObject obj = new JsonObject();
							Put(obj, "title", request.ObjectTitle);
							obj["id"] = request.ObjectId;
							item["object"] = obj;
						}
						break;
					case "to":
						item["to"] = new JsonObject { ["name"] = s_player.Name, ["id"] = s_player.Id };
						break;
					}
				}
				data.Add(item);
			}
			return Ok(new JsonObject { ["data"] = data });
		}

		static ResultBase DeleteRequest(string id)
		{
			FBGraphRequest request = s_appRequests.Find(r => r.Id == id);
			if (request == null)
			{
				return Error("Unsupported delete request. Object with ID '" + id + "' does not exist, cannot be loaded due to missing permissions, or does not support this operation.",
					"GraphMethodException", 100);
			}
			s_appRequests.Remove(request);
			return Success();
		}

		static ResultBase PostAction(string action)
		{
			if (!Granted("publish_actions"))
			{
				return Error("(#200) Requires extended permission: publish_actions", "OAuthException", 200);
			}
			string id = NextId();
			s_posts.Add(new FBGraphPost
			{
				ToId = s_player.Id,
				Link = action,
			});
			return Ok(new JsonObject { ["id"] = id });
		}

		/// <summary>
		/// A user with the fields asked ("id,name" when none); a field the stand-in has no value
		/// for (birthday, age_range, ...) is left out, as the service leaves out what it may not
		/// show.
		/// </summary>
		static JsonObject UserNode(FBGraphUser user, string fields, bool withFriends)
		{
			JsonObject node = new JsonObject();
			foreach (KeyValuePair<string, Dictionary<string, string>> field in ParseFields(string.IsNullOrEmpty(fields) ? "id,name" : fields))
			{
				Dictionary<string, string> mods = field.Value;
				switch (field.Key)
				{
				case "id":
					node["id"] = user.Id;
					break;
				case "name":
					node["name"] = user.Name;
					break;
				case "first_name":
					Put(node, "first_name", user.FirstName);
					break;
				case "last_name":
					Put(node, "last_name", user.LastName);
					break;
				case "gender":
					Put(node, "gender", user.Gender);
					break;
				case "picture":
					// picture.width(W).height(H); 50 x 50 when no size is asked
					int width = IntArg(mods, "width", IntArg(mods, "height", 50));
					int height = IntArg(mods, "height", width);
					node["picture"] = new JsonObject
					{
						["data"] = new JsonObject
						{
							["height"] = height,
							["is_silhouette"] = false,
							["url"] = ProfilePictureServer.PictureUrl(user.Id, width, height),
							["width"] = width,
						},
					};
					break;
				case "friends":
					if (withFriends)
					{
						node["friends"] = FriendsNode(mods);
					}
					break;
				}
			}
			return node;
		}

		/// <summary>
		/// friends.limit(N).fields(...): with user_friends, the friends who use the app; the
		/// summary counts every friend.
		/// </summary>
		static JsonObject FriendsNode(Dictionary<string, string> mods)
		{
			string fields;
			mods.TryGetValue("fields", out fields);
			JsonArray data = new JsonArray();
			if (Granted("user_friends"))
			{
				foreach (FBGraphUser friend in s_friends.Where(f => f.UsesApp).Take(IntArg(mods, "limit", 25)))
				{
					data.Add(UserNode(friend, fields, false));
				}
			}
			return new JsonObject
			{
				["data"] = data,
				["summary"] = new JsonObject { ["total_count"] = s_friends.Count },
			};
		}

		/// <summary>
		/// "id,picture.width(200).height(200),friends.limit(5).fields(id,name)" gives each field's
		/// name with its modifiers (width → 200, fields → "id,name", ...).
		/// </summary>
		static List<KeyValuePair<string, Dictionary<string, string>>> ParseFields(string fields)
		{
			List<KeyValuePair<string, Dictionary<string, string>>> list = new List<KeyValuePair<string, Dictionary<string, string>>>();
			int i = 0;
			while (i < fields.Length)
			{
				int start = i;
				while (i < fields.Length && fields[i] != '.' && fields[i] != ',')
				{
					i++;
				}
				string name = fields.Substring(start, i - start).Trim();
				Dictionary<string, string> mods = new Dictionary<string, string>();
				while (i < fields.Length && fields[i] == '.')
				{
					int open = fields.IndexOf('(', i);
					if (open < 0)
					{
						i = fields.Length;
						break;
					}
					int close = open;
					int depth = 0;
					for (; close < fields.Length; close++)
					{
						if (fields[close] == '(')
						{
							depth++;
						}
						else if (fields[close] == ')' && --depth == 0)
						{
							break;
						}
					}
					mods[fields.Substring(i + 1, open - i - 1)] = fields.Substring(open + 1, Math.Min(close, fields.Length) - open - 1);
					i = close + 1;
				}
				if (name.Length > 0)
				{
					list.Add(new KeyValuePair<string, Dictionary<string, string>>(name, mods));
				}
				i++;
			}
			return list;
		}

		#endregion

		#region helpers

		static FBGraphUser NewUser(string id, string name, string gender, bool usesApp)
		{
			int space = name.IndexOf(' ');
			return new FBGraphUser
			{
				Id = id,
				Name = name,
				FirstName = space < 0 ? name : name.Substring(0, space),
				LastName = space < 0 ? null : name.Substring(space + 1),
				Gender = gender,
				UsesApp = usesApp,
			};
		}

		static bool Granted(string permission)
		{
			AccessToken token = AccessToken.CurrentAccessToken;
			return token != null && token.Permissions.Contains(permission);
		}

		/// <summary>
		/// The failure a test asked for, taken by this call; null when none.
		/// </summary>
		static ResultBase Interrupted()
		{
			if (s_failNext != null)
			{
				string message = s_failNext;
				s_failNext = null;
				return Error(message, "OAuthException", 1);
			}
			return null;
		}

		static ResultBase Cancelled()
		{
			JsonObject answer = NewAnswer();
			answer["cancelled"] = true;
			return Ok(answer);
		}

		static ResultBase Error(string message, string type, int code)
		{
			JsonObject body = new JsonObject
			{
				["error"] = new JsonObject { ["message"] = message, ["type"] = type, ["code"] = code },
			};
			return new ResultBase(body.ToJsonString(s_json), message);
		}

		static ResultBase Success()
		{
			return Ok(new JsonObject { ["success"] = true });
		}

		static ResultBase Ok(JsonObject body)
		{
			return new ResultBase(body.ToJsonString(s_json), null);
		}

		static JsonObject NewAnswer()
		{
			return new JsonObject { ["callback_id"] = (++s_callbackId).ToString(CultureInfo.InvariantCulture) };
		}

		static void Put(JsonObject node, string key, string value)
		{
			if (value != null)
			{
				node[key] = value;
			}
		}

		static int IntArg(Dictionary<string, string> args, string key, int fallback)
		{
			string text;
			int value;
			return args.TryGetValue(key, out text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : fallback;
		}

		static string NextId()
		{
			return (s_nextId++).ToString(CultureInfo.InvariantCulture);
		}

		#endregion
	}
}

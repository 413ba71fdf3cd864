// Stand-in for the game's own analytics server (not the real server): it takes what OGAnalytics
// posts to analytics-server.example, answers {"result":"ok"}, and keeps each post's JSON body in
// Posts, oldest first, for a test or the host to read.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using UnityEngine;

namespace AnalyticsServer
{
	public class AnalyticsStandInServer : IServedHost
	{
		public const string Host = "analytics-server.example";

		static readonly List<string> s_posts = new List<string>();

		/// <summary>
		/// The bodies received so far (a copy).
		/// </summary>
		public static List<string> Posts
		{
			get { lock (s_posts) return new List<string>(s_posts); }
		}

		public static void Clear()
		{
			lock (s_posts) s_posts.Clear();
		}

		public bool Serves(Uri uri)
		{
			return uri.Host == Host;
		}

		public HttpResponseMessage Answer(HttpRequestMessage request)
		{
			if (request.Method != HttpMethod.Post || request.Content == null)
			{
				return new HttpResponseMessage(HttpStatusCode.MethodNotAllowed) { Content = new StringContent("{\"result\":\"post only\"}", Encoding.UTF8, "application/json") };
			}

			string body = request.Content.ReadAsStringAsync().GetAwaiter().GetResult();
			lock (s_posts) s_posts.Add(body);
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("{\"result\":\"ok\"}", Encoding.UTF8, "application/json") };
		}
	}
}

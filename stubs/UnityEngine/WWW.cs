// Stand-in for Unity's WWW and WWWForm (not the engine): real HTTP. A request for a host that a
// replacement server in stubs/ serves (an IServedHost) is answered by that replacement in this
// process and never leaves the machine; anything that cannot be reached ends with error set, as
// offline in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>A replacement of an outside server: WWW hands it every request it serves.</summary>
	public interface IServedHost
	{
		bool Serves(Uri uri);

		HttpResponseMessage Answer(HttpRequestMessage request);
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			m_fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_client = new HttpClient(new SocketsHttpHandler { ConnectTimeout = TimeSpan.FromSeconds(5) })
		{
			Timeout = TimeSpan.FromSeconds(15)
		};
		static List<IServedHost> s_served;

		readonly Task m_task;
		byte[] m_bytes = new byte[0];
		string m_error;

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, WWWForm form) : this(Build(url, form))
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(Build(url, postData, headers))
		{
		}

		WWW(HttpRequestMessage request)
		{
			m_task = Task.Run(() => Send(request));
		}

		static HttpRequestMessage Build(string url, WWWForm form)
		{
			return new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.m_fields) };
		}

		static HttpRequestMessage Build(string url, byte[] postData, Dictionary<string, string> headers)
		{
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null) request.Content = new ByteArrayContent(postData);
			foreach (var header in headers ?? new Dictionary<string, string>())
			{
				if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
				{
					request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
			}
			return request;
		}

		static IServedHost ServerFor(Uri uri)
		{
			if (s_served == null)
			{
				s_served = typeof(WWW).Assembly.GetTypes()
					.Where(t => typeof(IServedHost).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface)
					.Select(t => (IServedHost)Activator.CreateInstance(t)).ToList();
			}
			return s_served.FirstOrDefault(s => s.Serves(uri));
		}

		void Send(HttpRequestMessage request)
		{
			try
			{
				IServedHost server = ServerFor(request.RequestUri);
				HttpResponseMessage response = server != null ? server.Answer(request) : s_client.Send(request);
				m_bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode)
				{
					m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_error = e.GetBaseException().Message;
			}
		}

		/// <summary>The stand-in blocks until the answer is in, so a waiting coroutine goes on in the same frame.</summary>
		public override bool keepWaiting
		{
			get
			{
				m_task.Wait();
				return false;
			}
		}

		public string error
		{
			get { return Finished().m_error; }
		}

		public byte[] bytes
		{
			get { return Finished().m_bytes; }
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(bytes); }
		}

		public int bytesDownloaded
		{
			get { return bytes.Length; }
		}

		WWW Finished()
		{
			m_task.Wait();
			return this;
		}

		public void Dispose()
		{
		}
	}
}

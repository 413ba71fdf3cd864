// Replacement of the GeoIP2 country web service (not the real service): a small working server in
// process, reached through the WWW stand-in, never over the network.
//   GET https://geoip.maxmind.com/geoip/v2.1/country/{address|me}
// answers the service's country JSON ({ "country": { "iso_code", "geoname_id", "names" }, "traits": ... })
// for an address found in the range table beside it, Geoip/ranges.json (loopback and the documentation
// ranges 192.0.2.0/24, 198.51.100.0/24, 203.0.113.0/24), or an error as the service gives it:
// 401 when the Basic Authorization header is missing or not accepted, 400 for an address that does not
// parse, 404 for an address not in the table.
// Authorization rule: this replacement holds no accounts. It accepts any well-formed Basic header whose
// account id and licence key are both not empty, and refuses (401) any other.
// In process there is no socket: "me" is the address in CallerAddress (tests may set it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace Geoip
{
	public class GeoipServer : IServedHost
	{
		/// <summary>
		/// The caller's address, which "me" looks up.
		/// </summary>
		public static string CallerAddress = "127.0.0.1";

		/// <summary>
		/// How many requests this replacement has answered, refusals included.
		/// </summary>
		public static int RequestCount;

		/// <summary>
		/// Puts CallerAddress and RequestCount back to their starting values.
		/// </summary>
		public static void Reset()
		{
			CallerAddress = "127.0.0.1";
			RequestCount = 0;
		}

		public bool Serves(Uri uri)
		{
			return uri.Host == "geoip.maxmind.com";
		}

		public HttpResponseMessage Answer(HttpRequestMessage request)
		{
			RequestCount++;

			// /geoip/v2.1/country/{address|me}
			string[] parts = request.RequestUri.AbsolutePath.Split('/');
			if (request.Method != HttpMethod.Get || parts.Length != 5 || parts[1] != "geoip" || parts[2] != "v2.1" || parts[3] != "country")
			{
				return new HttpResponseMessage(HttpStatusCode.NotFound);
			}

			IEnumerable<string> values;
			if (!request.Headers.TryGetValues("Authorization", out values) || !values.First().StartsWith("Basic ", StringComparison.Ordinal))
			{
				return Error(HttpStatusCode.Unauthorized, "ACCOUNT_ID_REQUIRED", "You have not supplied a MaxMind account ID in the Authorization header.");
			}
			if (!Accepted(values.First().Substring("Basic ".Length).Trim()))
			{
				return Error(HttpStatusCode.Unauthorized, "AUTHORIZATION_INVALID", "You have supplied an invalid MaxMind account ID and/or license key in the Authorization header.");
			}

			string address = Uri.UnescapeDataString(parts[4]);
			if (address == "me")
			{
				address = CallerAddress;
			}
			IPAddress ip;
			if (!IPAddress.TryParse(address, out ip))
			{
				return Error(HttpStatusCode.BadRequest, "IP_ADDRESS_INVALID", "The value " + address + " is not a valid IP address.");
			}

			using (JsonDocument table = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Geoip", "ranges.json"))))
			{
				foreach (JsonElement range in table.RootElement.GetProperty("networks").EnumerateArray())
				{
					string network = range.GetProperty("network").GetString();
					if (!InNetwork(ip, network))
					{
						continue;
					}
					string isoCode = range.GetProperty("iso_code").GetString();
					JsonElement country = table.RootElement.GetProperty("countries").GetProperty(isoCode);
					return Json(HttpStatusCode.OK, "application/vnd.maxmind.com-country+json", w =>
					{
						w.WriteStartObject();
						w.WriteStartObject("country");
						w.WriteString("iso_code", isoCode);
						w.WritePropertyName("geoname_id");
						country.GetProperty("geoname_id").WriteTo(w);
						w.WritePropertyName("names");
						country.GetProperty("names").WriteTo(w);
						w.WriteEndObject();
						w.WriteStartObject("traits");
						w.WriteString("ip_address", address);
						w.WriteString("network", network);
						w.WriteEndObject();
						w.WriteEndObject();
					});
				}
			}
			return Error(HttpStatusCode.NotFound, "IP_ADDRESS_NOT_FOUND", "The value " + address + " is not in the database.");
		}

		/// <summary>
		/// The rule at the top of this file: base64 of "accountId:licenseKey", neither empty.
		/// </summary>
		static bool Accepted(string credentials)
		{
			string pair;
			try
			{
				pair = Encoding.ASCII.GetString(Convert.FromBase64String(credentials));
			}
			catch (FormatException)
			{
				return false;
			}
			int colon = pair.IndexOf(':');
			return colon > 0 && colon < pair.Length - 1;
		}

		/// <summary>
		/// Whether the address lies in the network written as "address/prefix length" (IPv4 or IPv6).
		/// </summary>
		static bool InNetwork(IPAddress ip, string network)
		{
			string[] parts = network.Split('/');
			byte[] a = ip.GetAddressBytes();
			byte[] n = IPAddress.Parse(parts[0]).GetAddressBytes();
			int bits = int.Parse(parts[1]);
			if (a.Length != n.Length)
			{
				return false;
			}
			for (int i = 0; i < a.Length && bits > 0; i++, bits -= 8)
			{
				int mask = bits >= 8 ? 0xFF : (0xFF << (8 - bits)) & 0xFF;
				if ((a[i] & mask) != (n[i] & mask))
				{
					return false;
				}
			}
			return true;
		}

		static HttpResponseMessage Error(HttpStatusCode status, string code, string message)
		{
			return Json(status, "application/vnd.maxmind.com-error+json", w =>
			{
				w.WriteStartObject();
				w.WriteString("code", code);
				w.WriteString("error", message);
				w.WriteEndObject();
			});
		}

		static HttpResponseMessage Json(HttpStatusCode status, string mediaType, Action<Utf8JsonWriter> write)
		{
			MemoryStream body = new MemoryStream();
			using (Utf8JsonWriter w = new Utf8JsonWriter(body, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
			{
				write(w);
			}
			HttpResponseMessage response = new HttpResponseMessage(status);
			response.Content = new StringContent(Encoding.UTF8.GetString(body.ToArray()), Encoding.UTF8, mediaType);
			return response;
		}
	}
}

// Replacement of the service's profile picture server (not the real service): reached through the
// WWW stand-in, never over the network. Every picture URL that FBGraph hands out,
//   https://platform-lookaside.fbsbx.com/platform/profilepic/?asid={user id}&height={H}&width={W}
// answers a blank (light grey) PNG of that size, made in code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using UnityEngine;

namespace Facebook.Unity
{
	public class ProfilePictureServer : IServedHost
	{
		const string Host = "platform-lookaside.fbsbx.com";
		const string Path = "/platform/profilepic/";

		internal static string PictureUrl(string userId, int width, int height)
		{
			return "https://" + Host + Path + "?asid=" + Uri.EscapeDataString(userId)
				+ "&height=" + height.ToString(CultureInfo.InvariantCulture) + "&width=" + width.ToString(CultureInfo.InvariantCulture);
		}

		public bool Serves(Uri uri)
		{
			return uri.Host == Host && uri.AbsolutePath == Path;
		}

		public HttpResponseMessage Answer(HttpRequestMessage request)
		{
			Dictionary<string, string> args = new Dictionary<string, string>();
			foreach (string pair in request.RequestUri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0)
				{
					args[pair.Substring(0, eq)] = pair.Substring(eq + 1);
				}
			}
			HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.OK);
			response.Content = new ByteArrayContent(BlankPng(Size(args, "width"), Size(args, "height")));
			response.Content.Headers.ContentType = new MediaTypeHeaderValue("image/png");
			return response;
		}

		/// <summary>
		/// 1 to 1024 pixels; 50 when not given.
		/// </summary>
		static int Size(Dictionary<string, string> args, string key)
		{
			string text;
			int value;
			if (!args.TryGetValue(key, out text) || !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				return 50;
			}
			return Math.Max(1, Math.Min(1024, value));
		}

		/// <summary>
		/// An 8-bit RGB PNG of one colour: signature, IHDR, one zlib IDAT (each row filter 0), IEND.
		/// </summary>
		static byte[] BlankPng(int width, int height)
		{
			byte[] header = new byte[13];
			WriteBigEndian(header, 0, (uint)width);
			WriteBigEndian(header, 4, (uint)height);
			header[8] = 8;	// bit depth
			header[9] = 2;	// colour type RGB; compression, filter and interlace stay 0

			byte[] row = new byte[1 + width * 3];
			for (int i = 1; i < row.Length; i++)
			{
				row[i] = 0xD8;
			}
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
			{
				for (int y = 0; y < height; y++)
				{
					zlib.Write(row, 0, row.Length);
				}
			}

			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", pixels.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// <summary>
		/// Length, type, data, and the CRC-32 of type and data.
		/// </summary>
		static void WriteChunk(Stream png, string type, byte[] data)
		{
			byte[] typeAndData = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, typeAndData, 0);
			Buffer.BlockCopy(data, 0, typeAndData, 4, data.Length);
			byte[] number = new byte[4];
			WriteBigEndian(number, 0, (uint)data.Length);
			png.Write(number, 0, 4);
			png.Write(typeAndData, 0, typeAndData.Length);
			WriteBigEndian(number, 0, Crc32(typeAndData));
			png.Write(number, 0, 4);
		}

		static uint Crc32(byte[] bytes)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in bytes)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			return ~crc;
		}

		static void WriteBigEndian(byte[] buffer, int offset, uint value)
		{
			buffer[offset] = (byte)(value >> 24);
			buffer[offset + 1] = (byte)(value >> 16);
			buffer[offset + 2] = (byte)(value >> 8);
			buffer[offset + 3] = (byte)value;
		}
	}
}

// Stand-in for Unity's Application (not the engine): the device's folders and platform, which
// the host and tests may set.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static readonly string s_defaultRoot = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Game");

		static string s_persistentDataPath;
		static string s_temporaryCachePath;

		/// <summary>Saved data; a test points it at a temporary folder.</summary>
		public static string persistentDataPath
		{
			get { return Folder(s_persistentDataPath ?? Path.Combine(s_defaultRoot, "persistent")); }
			set { s_persistentDataPath = value; }
		}

		public static string temporaryCachePath
		{
			get { return Folder(s_temporaryCachePath ?? Path.Combine(s_defaultRoot, "cache")); }
			set { s_temporaryCachePath = value; }
		}

		static string Folder(string path)
		{
			Directory.CreateDirectory(path);
			return path;
		}

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		public static bool isEditor { get; set; }

		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		internal static void Reset()
		{
			platform = RuntimePlatform.Android;
			isEditor = false;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}
}

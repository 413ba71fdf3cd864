// Stand-in for Unity's Debug (not the engine): every log line goes to standard output.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>Each line the stand-in logs, also handed to this hook (the host and tests may read the log).</summary>
		public static event Action<LogType, string> Logged;

		static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
			Logged?.Invoke(type, text);
		}

		public static void Log(object message)
		{
			Write(LogType.Log, message);
		}

		public static void LogFormat(string format, params object[] args)
		{
			Write(LogType.Log, string.Format(format, args));
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message);
		}

		public static void LogWarningFormat(string format, params object[] args)
		{
			Write(LogType.Warning, string.Format(format, args));
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message);
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			Write(LogType.Error, string.Format(format, args));
		}

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception);
		}

		internal static void ClearHooks()
		{
			Logged = null;
		}
	}

	public enum LogType
	{
		Error,
		Warning,
		Log,
		Exception
	}
}

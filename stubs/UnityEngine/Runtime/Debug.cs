// Part of the Unity engine stand-in: Debug (each line printed and kept in Engine.Log).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Write(ToText(message)); }
		public static void LogWarning(object message) { Write("Warning: " + ToText(message)); }
		public static void LogError(object message) { Write("Error: " + ToText(message)); }

		/// <summary>Logged as Unity shows it, with the stack trace on the console only.</summary>
		internal static void LogException(Exception exception)
		{
			Write("Error: " + exception.GetType().Name + ": " + exception.Message);
			Console.WriteLine(exception.StackTrace);
		}

		static string ToText(object message) { return message == null ? "Null" : message.ToString(); }

		internal static void Write(string line)
		{
			Engine.Log.Add(line);
			Console.WriteLine(line);
		}
	}
}

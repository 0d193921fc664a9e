using System.IO;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Debug log: each line goes to the Unity log and is appended to a log file.
	/// </summary>
	public static class VLog
	{
		private static string LogFilePath {
			get { return Application.temporaryCachePath + "/log.txt"; }
		}

		public static void d (params string[] messages)
		{
			string line = string.Join (" ", messages);
			Debug.Log (line);
			File.AppendAllText (LogFilePath, line + "\n");
		}

		public static void DroidLog (string condition, string stackTrace)
		{
			d (condition, stackTrace);
		}

		public static void clearLogFile ()
		{
			File.WriteAllText (LogFilePath, string.Empty);
		}
	}

	public enum Colors
	{
		blue,
		brown,
		cyan,
		darkblue,
		red,
		yellow
	}

	/// <summary>
	/// Rich-text markup for log lines.
	/// </summary>
	public static class StringLoggingExtensions
	{
		public static string Colored (this string message, Colors color)
		{
			return "<color=" + color + ">" + message + "</color>";
		}

		public static string Sized (this string message, int size)
		{
			return "<size=" + size + ">" + message + "</size>";
		}
	}
}

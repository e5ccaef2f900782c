// Stand-in for Unity's Debug, Application, Screen, Resources, inspector attributes and the Android Java bridge.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		// Host: where log lines go.
		public static TextWriter Out = Console.Error;
		public static void Log(object message) { Out.WriteLine(message); }
		public static void LogError(object message) { Out.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Out.WriteLine("Exception: " + exception); }
	}

	public static class Application
	{
		// Host: the setting PERSISTENT_DATA_PATH (an environment variable) names another folder, as for a second player or device.
		static string dataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "data");
		// Host: quitRequested turns true when the game calls Quit.
		public static bool quitRequested;
		public static bool isEditor { get { return false; } }
		public static string persistentDataPath { get { Directory.CreateDirectory(dataPath); return dataPath; } set { dataPath = value; } }
		public static void Quit() { quitRequested = true; }
		// Host: the last address the game asked to open; each one also goes to the log.
		public static string openedURL;
		public static void OpenURL(string url) { openedURL = url; Debug.Log("OpenURL: " + url); }
	}

	public static class Screen
	{
		// Host: the screen size in pixels.
		public static int width = 1280, height = 720;
	}

	public static class Resources
	{
		// The folder that holds src/Resources, found by walking up from the current folder or the program's.
		static string root;

		// One blank sprite per file in <root>/src/Resources/<path>/, named after the file, in name order.
		public static T[] LoadAll<T>(string path) where T : Object
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), System.AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null && root == null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "src", "Resources"))) root = d.FullName;
			string dir = Path.Combine(root ?? "", "src", "Resources", path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal)
				.Select(n => (T)(Object)new Sprite { name = n }).ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

	public class AndroidJavaObject
	{
		public T Call<T>(string methodName, params object[] args) { return default(T); }
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
	}
}

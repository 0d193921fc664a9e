// Stand-in for Unity's smaller UnityEngine classes (engine not available here): Application, Debug, Time, Input, Resources, Sprite, Texture2D, WWW, AudioSource, Animator, Handheld, Screen, SystemInfo, attributes. No art, no sound, no network.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static LogCallback legacy;
		static bool raising;

		// The player stands in for the device the game is made for.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static bool isEditor { get { return false; } }

		/// <summary>
		/// In this stub the version is a fixed string; Unity returns the version set in the
		/// project's player settings.
		/// </summary>
		public static string version { get { return "1.0"; } }

		public static string temporaryCachePath { get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-standin", "cache")).FullName; } }

		/// <summary>
		/// This stub only logs the address; Unity opens it in the device's browser or the app that
		/// handles it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit() { Engine.QuitRequested = true; }

		public static void RegisterLogCallback(LogCallback handler) { legacy = handler; }

		internal static void Raise(string condition, string stackTrace, LogType type)
		{
			if (raising) return;
			raising = true;
			try
			{
				if (legacy != null) legacy(condition, stackTrace, type);
			}
			catch (Exception e) { Console.Error.WriteLine(e); }
			finally { raising = false; }
		}

		internal static void ClearCallbacks() { legacy = null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message, LogType.Log); }

		public static void LogError(object message) { Write(message, LogType.Error); }

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine(exception);
			Application.Raise(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
		}

		static void Write(object message, LogType type)
		{
			string s = message == null ? "Null" : message.ToString();
			if (type == LogType.Error) Console.Error.WriteLine(s); else Console.WriteLine(s);
			Application.Raise(s, "", type);
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }

		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }

		/// <summary>
		/// In this stub GetKeyDown is the same as GetKey, so it is true on every frame the key is
		/// held; Unity's GetKeyDown is true only in the frame the key goes down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Handheld
	{
		/// <summary>
		/// This stub only logs; Unity makes the device vibrate.
		/// </summary>
		public static void Vibrate() { Debug.Log("Vibrate"); }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// In this stub the id is made once and kept with the PlayerPrefs; Unity takes it from the
		/// device.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return PlayerPrefs.InstallId(PlayerPrefs.DeviceKey); } }
	}

	// Assets are blank placeholders named after their path. A GameObject prefab gets what Engine.Prefabs registers
	// for the path; it is an asset, outside the scene: it never wakes, its copies do. Loaded without a type, a path
	// is such a prefab when one is registered for it, and an image (Texture2D) otherwise.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, Engine.Prefabs.ContainsKey(path) ? typeof(GameObject) : typeof(Texture2D)); }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		/// <summary>
		/// In this stub a path with no asset still gives a placeholder; Unity returns null for it.
		/// </summary>
		static Object Load(string path, Type type)
		{
			Object o;
			string key = type.FullName + ":" + path;
			if (cache.TryGetValue(key, out o)) return o;
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				var g = new GameObject(path);
				Engine.roots.Remove(g);
				g.asset = true;
				Action<GameObject> build;
				if (Engine.Prefabs.TryGetValue(path, out build))
				{
					build(g);
					Engine.FillTree(g);
				}
				o = g;
			}
			else
			{
				o = (Object)Activator.CreateInstance(type, true);
				o.name = path;
			}
			return cache[key] = o;
		}
	}

	public class Texture : Object
	{
		public int width { get; internal set; } = 1;

		public int height { get; internal set; } = 1;
	}

	public sealed class Texture2D : Texture
	{
		internal Texture2D() { }
	}

	public sealed class Sprite : Object
	{
		internal Sprite() { textureRect = new Rect(0, 0, 1, 1); }

		public Rect textureRect { get; private set; }

		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { textureRect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
		}
	}

	public sealed class WWW : IDisposable
	{
		public WWW(string url) { texture = new Texture2D { name = url }; }

		public Texture2D texture { get; private set; }

		public byte[] bytes { get { return new byte[0]; } }

		public string error { get { return null; } }

		public void Dispose() { }
	}

	public class AsyncOperation : YieldInstruction { }

	public sealed class AudioSource : Behaviour
	{
		public void Play() { }
	}

	// Play records the state; methods the state's clip calls (Engine.AddAnimationEvent) run 0.5 s of frame time
	// later while the Animator is enabled and active.
	public sealed class Animator : Behaviour
	{
		internal const double EventDelay = 0.5;
		internal string state;
		internal Dictionary<string, List<Action>> events;
		internal double left = -1;

		public void Play(string stateName)
		{
			state = stateName;
			left = events != null && events.ContainsKey(stateName) ? EventDelay : -1;
			if (left > 0 && !Engine.animators.Contains(this)) Engine.animators.Add(this);
		}

		public void StopPlayback() { left = -1; }

		internal void Step(float deltaTime)
		{
			if (left < 0 || destroyed) { Engine.animators.Remove(this); return; }
			if (!on || !go.activeInHierarchy) return;
			left -= deltaTime;
			if (left > 1e-6) return;
			left = -1;
			Engine.animators.Remove(this);
			foreach (Action a in events[state].ToArray())
			{
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute() { }
	}
}

// Stand-in for Unity's UnityEngine.PlayerPrefs (engine not available here): one JSON file whose path the host sets (Engine.PrefsPath), memory only without one.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal const string DeviceKey = "UnityEngine.Engine.deviceUniqueIdentifier";
		internal const string PushKey = "OneSignal.userId";
		internal static readonly Dictionary<string, object> data = new Dictionary<string, object>();
		internal static string path;

		internal static void Load(string file)
		{
			path = file;
			data.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (KeyValuePair<string, JToken> p in JObject.Parse(File.ReadAllText(file)))
				data[p.Key] = p.Value.Type == JTokenType.Integer ? (int)p.Value : (object)(string)p.Value;
		}

		public static void Save()
		{
			if (path == null) return;
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(dir);
			File.WriteAllText(path, JsonConvert.SerializeObject(data, Formatting.Indented));
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return data.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static string GetString(string key) { return Get(key, ""); }

		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }

		public static void SetString(string key, string value) { data[key] = value; }

		public static void SetInt(string key, int value) { data[key] = value; }

		public static bool HasKey(string key) { return data.ContainsKey(key); }

		// The install's ids (the device id, the push service's user id) are the device's, not the game's: they outlive
		// DeleteAll as on a device.
		public static void DeleteAll()
		{
			foreach (string key in new List<string>(data.Keys))
				if (key != DeviceKey && key != PushKey) data.Remove(key);
		}

		// An id made once for this install and kept with the PlayerPrefs.
		internal static string InstallId(string key)
		{
			string id = GetString(key);
			if (id != "") return id;
			id = Guid.NewGuid().ToString("N");
			SetString(key, id);
			Save();
			return id;
		}
	}
}

// Stand-in for UnityEngine.PlayerPrefs: a typed key/value store, kept in a file when EngineHost.PrefsFile is set.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();
		internal static string file;

		// One line a key: i, f or s, a tab, the key, a tab, the value; backslash, tab and line breaks escaped.
		internal static void Open(string path)
		{
			file = path;
			store.Clear();
			if (path != null && File.Exists(path))
			{
				foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
				{
					var value = Regex.Unescape(parts[2]);
					store[Regex.Unescape(parts[1])] = parts[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
						: parts[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
				}
			}
		}

		public static void Save()
		{
			if (file != null)
			{
				File.WriteAllLines(file, store.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Escape(p.Key) + "\t"
					+ Escape(System.Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
			}
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static T Get<T>(string key, T defaultValue) => store.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

		static void Set(string key, object value)
		{
			store[key] = value;
			// The file is written on every change, whereas Unity writes to disk on Save or when
			// the application quits.
			Save();
		}

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);

		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);

		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);

		public static void SetInt(string key, int value) => Set(key, value);

		public static void SetFloat(string key, float value) => Set(key, value);

		public static void SetString(string key, string value) => Set(key, value);

		public static bool HasKey(string key) => store.ContainsKey(key);

		public static void DeleteKey(string key)
		{
			store.Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			store.Clear();
			Save();
		}
	}
}

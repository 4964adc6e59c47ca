// Stand-in for Unity's PlayerPrefs: values by key, kept for the whole run.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Memory only, lost on exit; Unity's PlayerPrefs keeps values on disk.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void SetFloat(string key, float value) { values[key] = value; }

		public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }

		public static void SetString(string key, string value) { values[key] = value; }
	}
}

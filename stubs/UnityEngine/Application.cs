// Stand-in for the Unity engine's Application, PlayerPrefs (kept in memory), Time, Input and Debug.
// Debug's console is standard error.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The level is loaded at the end of the frame.
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { Engine.pendingLevel = Engine.LevelIndex(name); }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Time
	{
		/// <summary>
		/// Always Engine.FrameTime (1/32 s) here; Unity's value varies with each frame's real
		/// length.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Input
	{
		internal static bool buttonDown;
		public static Vector3 mousePosition;

		/// <summary>
		/// Buttons 1 and 2 never read as down here, unlike in Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}

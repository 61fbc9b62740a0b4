// Stand-in for the Unity engine's services (Time, Screen, Application, Debug, Resources,
// PlayerPrefs, Input, Touch, WaitForSeconds, attributes): the members the game's scripts call,
// fed and read by Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static double now;
		public static float timeScale = 1;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		internal static void Reset() { now = 0; timeScale = 1; deltaTime = 0; }
		internal static void Advance(float frame) { deltaTime = frame * timeScale; now += deltaTime; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static bool isPlaying = true;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			if (Engine.HasScene(name)) Engine.pendingLevel = name;
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it is not registered");
		}

		public static void OpenURL(string url) { Engine.Print("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.Add("" + message); Console.Error.WriteLine(message); }
		public static void LogError(object message) { Engine.Log.Add("Error: " + message); Console.Error.WriteLine("Error: " + message); }
	}

	public static class Resources
	{
		/// <summary>
		/// Only counts calls in Engine.UnloadCount and returns nothing, unlike Unity, where the
		/// call unloads unreferenced assets and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { Engine.UnloadCount++; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Reset() { values.Clear(); file = null; }

		/// <summary>Host call, no Unity member: reads the file and writes every change through to it.</summary>
		public static void UseFile(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				values[p[1]] = p[0] == "int" ? int.Parse(p[2]) : p[0] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
			}
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(v => (v.Value is int ? "int" : v.Value is float ? "float" : "string")
					+ "\t" + v.Key + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
		}

		static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
		internal bool fresh;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool down, up;
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		internal static void Reset() { axes.Clear(); mousePosition = acceleration = Vector3.zero; touches = new Touch[0]; down = up = false; }

		internal static void BeginFrame()
		{
			down = Engine.mouseHeld && !Engine.mouseWasHeld;
			up = !Engine.mouseHeld && Engine.mouseWasHeld;
			touches = Engine.CurrentTouches();
		}

		internal static void EndFrame()
		{
			Engine.mouseWasHeld = Engine.mouseHeld;
			Engine.EndTouches();
		}

		/// <summary>
		/// Only the left button (0) is ever reported, and it is read from the host's held flag;
		/// every other button index gives false, unlike Unity, which also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

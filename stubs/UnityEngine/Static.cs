// Stand-in for Unity's UnityEngine, not the engine: time, input, prefs, levels and the other static
// services the game scripts call. Engine sets what the host controls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Input
	{
		internal static readonly bool[] mouseButtons = new bool[3];
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button) => mouseButtons[button];
		// True only in the frame after the key was pressed.
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 600;
	}

	public static class GUI
	{
		/// <summary>
		/// The labels drawn in the last frame, for the host to read.
		/// </summary>
		public static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text)
		{
			labels.Add(text);
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The level is loaded at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.levelToLoad = index;
		}

		// No browser here: the address goes to the console.
		public static void OpenURL(string url)
		{
			System.Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public static class Resources
	{
		/// <summary>
		/// Inactive objects too.
		/// </summary>
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			return Engine.objects.SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}

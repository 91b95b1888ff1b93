// Stand-in for the Unity engine (not the engine): time, input, screen, application, saved settings
// and the immediate-mode GUI, as far as src/ uses them. Input is set by the host each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public class Input
	{
		internal static HashSet<string> keys = new HashSet<string>();
		internal static bool mouseDown, mouseHeld, mouseUp;
		internal static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public enum ScreenOrientation { Landscape }

	public class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static ScreenOrientation orientation { get; set; }
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class Application
	{
		public static RuntimePlatform platform { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pending = name; }
		public static void LoadLevel(int index) { Host.pending = index; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	/// <summary>Draws nothing: records the labels shown this frame, and a button is pressed when the host clicks its label.</summary>
	public class GUI
	{
		public delegate void WindowFunction(int id);

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Host.guiLabels.Add(text);
			func(id);
			return clientRect;
		}

		public static bool Button(Rect position, string text)
		{
			Host.guiLabels.Add(text);
			if (Host.guiClick != text)
				return false;
			Host.guiClick = null;
			return true;
		}
	}
}

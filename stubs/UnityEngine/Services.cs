// Stand-in for the Unity engine: time, input, saved settings, level loading, screen, logging and
// the immediate-mode GUI, as the game's scripts use them. Not Unity's own code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get; internal set; }
		public const float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { Escape = 27, Space = 32, F = 102, R = 114 }

	/// <summary>Keys, axes and acceleration as the host sets them.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 acceleration { get; internal set; }
		public static bool anyKey { get { return held.Count > 0; } }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }

		public static float GetAxis(string axisName) { float value; return axes.TryGetValue(axisName, out value) ? value : 0f; }
	}

	/// <summary>Kept for the whole run, across level loads; 0 and "" when missing.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { object value; return values.TryGetValue(key, out value) && value is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object value; return values.TryGetValue(key, out value) && value is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { }
	}

	public class AsyncOperation
	{
		internal int level;
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads the level at the end of the frame; the lines after the call still run.</summary>
		public static void LoadLevel(int index) { Engine.RequestLoad(new AsyncOperation { level = index }); }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			var operation = new AsyncOperation { level = Engine.LevelIndex(levelName) };
			Engine.RequestLoad(operation);
			return operation;
		}
	}

	public static class Screen
	{
		internal static bool constructing;
		static int widthValue = 1280, heightValue = 720;
		public static int width { get { return Read(widthValue, "width"); } internal set { widthValue = value; } }
		public static int height { get { return Read(heightValue, "height"); } internal set { heightValue = value; } }

		/// <summary>Unity refuses the screen size to a script's constructor and field initialisers.</summary>
		static int Read(int value, string member)
		{
			if (constructing) throw new InvalidOperationException("get_" + member + " is not allowed to be called from a MonoBehaviour constructor (or instance field initializer), call it in Awake or Start instead.");
			return value;
		}
	}

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { Engine.ActivityIndicatorOn = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(Convert.ToString(message)); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class GUIStyle
	{
		public int fontSize;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[24];
		public GUIStyle horizontalSlider = new GUIStyle();
		public GUIStyle horizontalSliderThumb = new GUIStyle();

		public GUISkin()
		{
			for (int i = 0; i < customStyles.Length; i++) customStyles[i] = new GUIStyle();
		}
	}

	/// <summary>What one GUI call drew in the frame: a texture, a label's text, or a button's style.</summary>
	public class Drawing
	{
		public Rect rect;
		public Texture texture;
		public string text;
		public GUIStyle style;
		public Color color;
	}

	/// <summary>Immediate-mode GUI, in screen pixels from the top left.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static Color color = Color.white;

		static Drawing Record(Rect position, Texture image, string text, GUIStyle style)
		{
			var drawing = new Drawing { rect = position, texture = image, text = text, style = style, color = color };
			Engine.Drawn.Add(drawing);
			return drawing;
		}

		public static void DrawTexture(Rect position, Texture image) { Record(position, image, null, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record(position, null, text, style); }

		/// <summary>True for the first button whose rect holds the host's pending click.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) { return Engine.TakeClick(Record(position, null, text, style)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Engine.TakeClick(Record(position, image, null, style)); }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
	}
}

// Stand-in for the Unity engine's runtime services: Time, Input, Debug, Application, Screen, PlayerPrefs, Resources, yield instructions, GUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float scaledTime, scaledDelta, unscaledTimeValue, unscaledDelta, scale = 1f;

		public static float time { get { return Engine.inFixedStep ? fixedTime : scaledTime; } }
		public static float deltaTime { get { return Engine.inFixedStep ? fixedDeltaTime : scaledDelta; } }
		public static float unscaledDeltaTime { get { return unscaledDelta; } }
		public static float realtimeSinceStartup { get { return unscaledTimeValue; } }
		public static float fixedDeltaTime = 0.02f;
		public static float fixedTime;
		public static float timeScale { get { return scale; } set { scale = Mathf.Max(0f, value); } }

		internal static void Advance(float dt)
		{
			unscaledDelta = dt;
			unscaledTimeValue += dt;
			scaledDelta = dt * scale;
			scaledTime += scaledDelta;
		}

		internal static void ResetClock()
		{
			scaledTime = scaledDelta = unscaledTimeValue = unscaledDelta = fixedTime = 0f;
			scale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}

	public enum KeyCode { Escape = 27, Space = 32 }
	public enum TouchType { Direct, Stylus }

	public struct Touch
	{
		public float pressure { get; set; }
		public float maximumPossiblePressure { get; set; }
		public TouchType type { get; set; }
	}

	/// <summary>
	/// Pointer, key and touch state that the host sets for the frame; Down lasts one frame.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<int> held = new HashSet<int>(), down = new HashSet<int>();
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		internal static List<Touch> touchList = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }
		public static bool touchPressureSupported { get; internal set; }
		public static bool stylusTouchSupported { get; internal set; }

		public static bool GetMouseButton(int button) { return held.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return down.Contains(button); }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		internal static void SetButton(int button, bool pressed)
		{
			if (pressed && held.Add(button)) down.Add(button);
			if (!pressed) held.Remove(button);
		}

		internal static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && keysHeld.Add(key)) keysDown.Add(key);
			if (!pressed) keysHeld.Remove(key);
		}

		internal static void EndFrame()
		{
			down.Clear(); keysDown.Clear();
		}

		internal static void ResetState()
		{
			held.Clear(); keysHeld.Clear(); touchList.Clear();
			EndFrame();
			mousePosition = Vector3.zero;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { StandIn.Host.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { StandIn.Host.Write("Error: " + message); }
		public static void LogException(Exception e) { StandIn.Host.Write(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
		Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
		ChineseTraditional, Unknown
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// Always Android in this stub, whatever machine it runs on; Unity reports the platform the
		/// player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return StandIn.Host.Language; } }
		public static NetworkReachability internetReachability
		{
			get { return StandIn.Host.Internet ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
		/// <summary>
		/// Only stored in this stub; in Unity it sets the frame rate the player aims to render at.
		/// </summary>
		public static int targetFrameRate { get; set; }

		public static void OpenURL(string url)
		{
			StandIn.Host.OpenedUrls.Add(url);
			Debug.Log("Application.OpenURL: " + url);
		}

		/// <summary>
		/// Quits at the end of the frame, after OnApplicationQuit, as the player does.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quitRequested = true;
		}

		/// <summary>
		/// Only logs the file name in this stub; Unity writes a PNG image of the screen to that
		/// file.
		/// </summary>
		public static void CaptureScreenshot(string filename) { Debug.Log("Screenshot taken: " + filename); }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		/// <summary>
		/// The fullscreen flag is ignored in this stub; Unity switches fullscreen mode with it.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
	}

	public static class QualitySettings
	{
		/// <summary>
		/// Only stored in this stub; in Unity it sets how many vertical blanks to wait between
		/// frames.
		/// </summary>
		public static int vSyncCount { get; set; }
	}

	public static class Physics
	{
		public static int defaultSolverIterations { get; set; } = 6;
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Block", "", "Dead" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	/// <summary>
	/// Kept in the file whose path the host sets, so progress survives a restart; Save writes it,
	/// making its folder when needed.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null) Load();
				return values;
			}
		}

		internal static void Load()
		{
			values = new Dictionary<string, object>();
			string path = StandIn.Host.PrefsPath;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]);
				if (p[0] == "i") values[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else if (p[0] == "f") values[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
				else values[key] = Unescape(p[2]);
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

		public static void Save()
		{
			string path = StandIn.Host.PrefsPath;
			if (path == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture)
					: kv.Value is int ? ((int)kv.Value).ToString(CultureInfo.InvariantCulture) : Escape((string)kv.Value);
				lines.Add(kind + "\t" + Escape(kv.Key) + "\t" + v);
			}
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		internal static void Forget() { values = null; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	/// <summary>
	/// Objects the host registers under a path, and text files under Resources/ next to the program,
	/// each read once.
	/// </summary>
	public static class Resources
	{
		internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o;
			if (registered.TryGetValue(path, out o) && systemTypeInstance.IsInstanceOfType(o)) return o;
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
				if (File.Exists(file)) return registered[path] = new TextAsset(File.ReadAllText(file));
			}
			return null;
		}
	}

	public class YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal Engine.Routine routine;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float until;
		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		internal int startFrame;
		internal float progressValue;
		internal bool done;

		public bool isDone { get { return done; } }
		public float progress { get { return progressValue; } }
		public bool allowSceneActivation { get; set; } = true;
	}

	public enum TextAnchor { UpperLeft }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing in this stub; Unity's GUI.Label draws the text inside the rectangle during
		/// OnGUI.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { }
	}
}

// The engine stand-in's side facing the host program (start/): device settings, scenes, prefabs, input, contacts and the frame loop; the Unity player does this part.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
	public static class Host
	{
		/// <summary>
		/// Length of one frame in seconds; the fixed step stays 0.02 s.
		/// </summary>
		public const float FrameTime = 0.02f;

		public static string Manufacturer = "Generic";
		public static SystemLanguage Language = SystemLanguage.English;
		public static bool Internet = true;
		public static string PrefsPath;
		public static bool PointerOverUI;
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> OpenedUrls = new List<string>();
		public static Action<string> SceneLoading;
		/// <summary>
		/// Told when a source starts a sound, and when a particle system starts or stops.
		/// </summary>
		public static Action<AudioClip> SoundStarted;
		public static Action<ParticleSystem, bool> EffectChanged;

		static readonly Dictionary<FieldInfo, object> staticsAtStart = new Dictionary<FieldInfo, object>();
		static readonly List<Action> later = new List<Action>();

		public static bool QuitRequested { get { return Engine.quitDone; } }
		public static IReadOnlyList<Exception> Errors { get { return Engine.errors; } }

		internal static void Write(string line) { Output(line); }

		/// <summary>
		/// A new start of the player: every object is forgotten and the static fields of the game
		/// and the stand-ins get back the values they had when the process started.
		/// </summary>
		public static void Start(params Assembly[] gameAssemblies)
		{
			List<Assembly> assemblies = new List<Assembly>(gameAssemblies);
			assemblies.Add(typeof(Host).Assembly);
			if (staticsAtStart.Count == 0)
				foreach (Assembly a in assemblies)
					foreach (Type t in a.GetTypes())
					{
						if (t.IsGenericTypeDefinition || t == typeof(Host)) continue;
						foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsLiteral && !f.IsInitOnly && !IsEngineState(f)) staticsAtStart[f] = f.GetValue(null);
					}
			else
				foreach (KeyValuePair<FieldInfo, object> kv in staticsAtStart) kv.Key.SetValue(null, kv.Value);
			Engine.Reset();
			Resources.registered.Clear();
			PlayerPrefs.Forget();
			OpenedUrls.Clear();
			later.Clear();
			PointerOverUI = false;
		}

		static bool IsEngineState(FieldInfo f)
		{
			return f.DeclaringType == typeof(UnityEngine.Object);
		}

		public static void RegisterScene(string name, Action build) { Engine.sceneBuilders[name] = build; }

		/// <summary>
		/// Loads a scene at once: all its objects are built, then Awake runs in creation order.
		/// </summary>
		public static void LoadScene(string name) { Engine.LoadSceneNow(name); }

		/// <summary>
		/// Objects made inside this scope are prefab assets: no scene, no messages, not found by Find.
		/// </summary>
		public static IDisposable PrefabScope()
		{
			Engine.prefabDepth++;
			return new Scope();
		}

		sealed class Scope : IDisposable
		{
			public void Dispose() { Engine.prefabDepth--; }
		}

		public static void RegisterResource(string path, UnityEngine.Object asset) { Resources.registered[path] = asset; }

		public static void SetScreen(int width, int height) { Screen.SetResolution(width, height, true); }

		// ------------------------------------------------------------ frames

		public static void Frame()
		{
			foreach (Action a in later.ToArray()) { later.Remove(a); a(); }
			Engine.Frame(FrameTime);
		}

		/// <summary>
		/// Runs frames for this many seconds of real (unscaled) time, or until the game quits.
		/// </summary>
		public static void Run(float seconds)
		{
			int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime));
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		/// <summary>
		/// What a native plugin does with UnitySendMessage: the call reaches the object next frame.
		/// </summary>
		public static void SendLater(string objectName, string method, string arg)
		{
			later.Add(() =>
			{
				GameObject go = GameObject.Find(objectName);
				if (go != null) go.SendMessage(method, arg);
			});
		}

		// ------------------------------------------------------------ input

		public static void Pointer(Vector2 screenPosition) { Input.mousePosition = screenPosition; }
		public static void MouseButton(int button, bool pressed) { Input.SetButton(button, pressed); }
		public static void Key(KeyCode key, bool pressed) { Input.SetKey(key, pressed); }

		// ------------------------------------------------------------ physics

		/// <summary>
		/// A contact that the physics would have found, reported in the next fixed step (enter, then
		/// stay each step until EndCollision); response runs first, as the solver's bounce would.
		/// normal is the contact normal on a's side.
		/// </summary>
		public static void Collide(Collider2D a, Collider2D b, Vector2 normal, Action response = null)
		{
			Engine.QueueContact(new Engine.Contact { a = a, b = b, normal = normal, response = response });
		}

		public static void EndCollision(Collider2D a, Collider2D b)
		{
			Engine.QueueContact(new Engine.Contact { a = a, b = b, ending = true });
		}

		public static void Trigger(Collider2D a, Collider2D b)
		{
			Engine.QueueContact(new Engine.Contact { a = a, b = b, trigger = true });
		}

		public static void EndTrigger(Collider2D a, Collider2D b)
		{
			Engine.QueueContact(new Engine.Contact { a = a, b = b, trigger = true, ending = true });
		}

		// ------------------------------------------------------------ application

		public static void Pause(bool paused) { Engine.ApplicationPause(paused); }

		/// <summary>
		/// The player is closed: OnApplicationQuit, then PlayerPrefs are written.
		/// </summary>
		public static void Quit()
		{
			Application.Quit();
			Frame();
		}
	}
}

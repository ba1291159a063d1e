using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
	/// <summary>
	/// The device and player settings that the command line chooses.
	/// </summary>
	public sealed class Options
	{
		public string Client = "generic";
		public SystemLanguage Language = SystemLanguage.English;
		public string Manufacturer = "Generic";
		public bool Internet = true;
		public string ForceLanguage = string.Empty;
		public bool DebugLog;
		public string PrefsPath = Path.Combine(AppContext.BaseDirectory, "player.prefs");
		public int? Seed;
	}

	/// <summary>
	/// One run of the game on the engine stand-in: boots the loader scene, then turns typed
	/// commands into the input, contacts and frames the engine would deliver, and tells what the
	/// screen shows.
	/// </summary>
	public sealed class Game
	{
		readonly Options options;
		readonly Screen screen = new Screen();
		readonly List<KeyValuePair<Collider2D, Collider2D>> openTriggers = new List<KeyValuePair<Collider2D, Collider2D>>();
		bool backgrounded;

		public Prefabs Prefabs { get; private set; }
		public bool Quit { get { return Host.QuitRequested; } }

		public Game(Options options) { this.options = options; }

		/// <summary>
		/// Starts the player on the loader scene and runs it until the main scene is on screen and
		/// its intro slide has closed (or the game quits).
		/// </summary>
		public void Boot()
		{
			// Seeded before the start too: the first start runs the static constructors, and the
			// level table draws its fixed positions there.
			if (options.Seed.HasValue) UnityEngine.Random.InitState(options.Seed.Value);
			Host.Start(typeof(GameController).Assembly);
			Host.PrefsPath = options.PrefsPath;
			Host.Language = options.Language;
			Host.Manufacturer = options.Manufacturer;
			Host.Internet = options.Internet;
			if (options.Seed.HasValue) UnityEngine.Random.InitState(options.Seed.Value);
			Host.SetScreen(1280, 720);
			Prefabs = Prefabs.Create();
			Host.RegisterResource("BlackGhost", Prefabs.BlackGhost);
			Host.RegisterResource("Sounds/boost", Build.Clip("boost"));
			Host.RegisterScene(Scenes.Loader, () => Scenes.BuildLoader(options, Prefabs));
			Host.RegisterScene(Scenes.Main, () => Scenes.BuildMain(options, Prefabs));
			Host.SceneLoading = name => screen.Clear(name);
			Host.LoadScene(Scenes.Loader);
			screen.Report();
			for (int i = 0; i < 3000 && !Quit && !IntroDone(); i++) Host.Frame();
			screen.Report();
			if (Quit) Host.Output("[the game has quit]");
		}

		/// <summary>
		/// The intro slide has ended by its animation event and its minimum display time is over,
		/// so a tap can start the game.
		/// </summary>
		bool IntroDone()
		{
			GameController gc = Controller;
			return gc != null && (bool)typeof(GameController).GetField("introDone", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gc)
				&& !gc.tutorial.IsTimerEnabled();
		}

		public GameController Controller
		{
			get
			{
				GameObject go = GameObject.Find("GameController");
				return go == null ? null : go.GetComponent<GameController>();
			}
		}

		public Sun Sun { get { return GameObject.Find("CircleSun").GetComponent<Sun>(); } }

		/// <summary>
		/// Runs one typed command; false when the game has quit.
		/// </summary>
		public bool Command(string line)
		{
			string[] args = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (args.Length == 0) return !Quit;
			Host.Output("> " + line.Trim());
			Host.SoundStarted = clip => Host.Output("[sound] " + clip.name);
			Host.EffectChanged = (ps, on) => { if (ps.transform.root.name == "CircleSun") Host.Output("[effect] " + Screen.Path(ps.transform) + (on ? " on" : " off")); };
			switch (args[0].ToLowerInvariant())
			{
				case "tap": Tap(args); break;
				case "hold": Hold(Seconds(args, 1), args.Length > 2 && args[2] == "hard"); break;
				case "key": PressKey(args.Length > 1 ? args[1] : "escape"); break;
				case "press": PressButton(args.Length > 1 ? line.Trim().Substring(line.Trim().IndexOf(' ') + 1) : ""); break;
				case "wait": Wait(Seconds(args, 1)); break;
				case "touch": Touch(args); break;
				case "rest": Touch(new[] { "touch" }, Seconds(args, 1)); break;
				case "fall": Fall(); break;
				case "pause": backgrounded = true; Host.Pause(true); break;
				case "resume": backgrounded = false; Host.Pause(false); Frames(1); break;
				case "quit": Host.Quit(); break;
				default: Host.Output("unknown command: " + args[0]); break;
			}
			Host.SoundStarted = null;
			Host.EffectChanged = null;
			screen.Report();
			if (Quit) Host.Output("[the game has quit]");
			return !Quit;
		}

		static float Seconds(string[] args, int index)
		{
			float s;
			return args.Length > index && float.TryParse(args[index], NumberStyles.Float, CultureInfo.InvariantCulture, out s) ? s : 1f;
		}

		void Frames(int count)
		{
			for (int i = 0; i < count && !Quit; i++) Host.Frame();
		}

		public void Wait(float seconds)
		{
			if (backgrounded) { Host.Output("(the game is in the background: no frames run)"); return; }
			Host.Run(seconds);
		}

		/// <summary>
		/// A tap in the middle of the screen, or on a named object of the world.
		/// </summary>
		void Tap(string[] args)
		{
			Vector2 at = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
			if (args.Length > 1)
			{
				GameObject target = GameObject.Find(args[1]);
				if (target == null) { Host.Output("nothing named " + args[1] + " on screen"); return; }
				at = Camera.main.WorldToScreenPoint(target.transform.position);
			}
			Host.Pointer(at);
			Host.MouseButton(0, true);
			Frames(1);
			Host.MouseButton(0, false);
			Frames(1);
		}

		/// <summary>
		/// Holds the pointer down; hard adds the second button, as a hard press would.
		/// </summary>
		void Hold(float seconds, bool hard)
		{
			Host.Pointer(new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f));
			Host.MouseButton(0, true);
			if (hard) Host.MouseButton(1, true);
			Wait(seconds);
			Host.MouseButton(0, false);
			Host.MouseButton(1, false);
			Frames(1);
		}

		void PressKey(string name)
		{
			KeyCode key;
			if (!Enum.TryParse(name, true, out key)) { Host.Output("unknown key: " + name); return; }
			Host.Key(key, true);
			Frames(1);
			Host.Key(key, false);
			Frames(1);
		}

		/// <summary>
		/// A click on a button on screen: its onClick listeners run.
		/// </summary>
		void PressButton(string path)
		{
			GameObject go = GameObject.Find(path);
			Button b = go == null ? null : go.GetComponent<Button>();
			if (b == null) { Host.Output("no button " + path + " on screen"); return; }
			if (!b.interactable) { Host.Output("button " + path + " is not interactable"); return; }
			Host.PointerOverUI = true;
			b.onClick.Invoke();
			Frames(1);
			Host.PointerOverUI = false;
		}

		/// <summary>
		/// The sun cannot be moved: the game is paused or the sun is held; says so.
		/// </summary>
		bool SunStill()
		{
			if (UnityEngine.Time.timeScale == 0f) Host.Output("the game is paused: the sun does not move");
			else if (Sun.rb.isKinematic) Host.Output("the sun is held: it does not move");
			else return false;
			return true;
		}

		void CloseTriggers()
		{
			foreach (KeyValuePair<Collider2D, Collider2D> t in openTriggers) Host.EndTrigger(t.Key, t.Value);
			openTriggers.Clear();
		}

		/// <summary>
		/// The engine's part of one bounce: the sun lands on the nearest block ahead of it (of a
		/// type, or carrying a flag, when one is named), the physics bounce is applied and the
		/// contact is reported, enter then exit; "side" hits the block's side instead. A block
		/// with a trigger (a power-up, water, a force zone) is entered instead. A part named after
		/// the type (a house's stack, an antenna) is the collider hit. With rest, the sun lies still
		/// on the block that long (stuck), the contact staying open, before it ends.
		/// </summary>
		void Touch(string[] args, float rest = 0f)
		{
			string type = null, part = null;
			bool side = false;
			for (int i = 1; i < args.Length; i++)
				if (args[i] == "side") side = true; else if (type == null) type = args[i]; else part = args[i];
			if (SunStill()) return;
			Sun sun = Sun;
			Collider2D sunColl = sun.transform.Find("BounceTrigger").GetComponent<Collider2D>();
			BlockBase block = FindBlockAhead(sun.transform.position.x, type);
			if (block == null) { Host.Output("no block ahead" + (type == null ? "" : " of type " + type)); return; }
			Collider2D[] colliders = block.GetComponentsInChildren<Collider2D>();
			Collider2D named = part == null ? null : Array.Find(colliders, c => c.name == part);
			if (part != null && named == null) { Host.Output("no part " + part + " on " + block.GetBlockType()); return; }
			CloseTriggers();
			Collider2D trigger = null, solid = block.GetCollider();
			foreach (Collider2D c in colliders)
			{
				if (c.isTrigger && trigger == null) trigger = c;
				if (!c.isTrigger && (solid == null || solid.isTrigger)) solid = c;
			}
			if (named != null && named.isTrigger) trigger = named;
			else if (named != null) { solid = named; trigger = null; }
			float r = sunColl.bounds.extents.y;
			Rigidbody2D rb = sun.rb;
			if (trigger != null && type != null)
			{
				Bounds tb = trigger.bounds;
				Host.Output("touch: the sun enters " + trigger.name + " of " + block.GetBlockType());
				Host.Trigger(trigger, sunColl);
				openTriggers.Add(new KeyValuePair<Collider2D, Collider2D>(trigger, sunColl));
				sun.transform.position = new Vector3(tb.center.x, tb.center.y, sun.transform.position.z);
				Frames(2);
				return;
			}
			Bounds b = solid.bounds;
			Vector2 normal = side ? new Vector2(-1f, 0f) : new Vector2(0f, 1f);
			Vector3 from = sun.transform.position;
			Vector3 at = side
				? new Vector3(b.min.x - r, Mathf.Clamp(from.y, b.min.y + r, b.max.y - r), from.z)
				: new Vector3(b.size.x > 2f * r ? Mathf.Clamp(from.x, b.min.x + r, b.max.x - r) : b.center.x, b.max.y + r, from.z);
			float bounciness = sunColl.sharedMaterial != null ? sunColl.sharedMaterial.bounciness : 1f;
			Host.Collide(sunColl, solid, normal, () =>
			{
				float drop = Mathf.Max(0f, from.y - at.y);
				float speed = Mathf.Sqrt(rb.velocity.y * rb.velocity.y + 2f * Mathf.Abs(Physics2D.gravity.y * rb.gravityScale) * drop);
				sun.transform.position = at;
				rb.velocity = side ? new Vector2(-Mathf.Abs(rb.velocity.x) * bounciness, rb.velocity.y) : new Vector2(rb.velocity.x, speed * bounciness);
			});
			Frames(1);
			for (int i = 0; i < Mathf.RoundToInt(rest / Host.FrameTime) && !Quit && sun.alive; i++)
			{
				sun.transform.position = at;
				rb.velocity = Vector2.zero;
				Frames(1);
			}
			Host.EndCollision(sunColl, solid);
			Frames(1);
			Host.Output("touch: the sun " + (side ? "hits the side of " : rest > 0f ? "rests on " : "lands on ") + block.GetBlockType()
				+ " at x=" + at.x.ToString("F1", CultureInfo.InvariantCulture) + ", block state " + block.GetNumberOfTouched());
		}

		/// <summary>
		/// The ground blocks of the level (and the floating ones when a type is named), nearest first.
		/// </summary>
		BlockBase FindBlockAhead(float x, string type)
		{
			List<IBlock> blocks = new List<IBlock>(Blocks("blocks"));
			if (type != null) blocks.AddRange(Blocks("floatingBlocks"));
			BlockBase best = null;
			float bestX = float.MaxValue;
			foreach (IBlock ib in blocks)
			{
				BlockBase block = ib.GetRootGO().GetComponent<BlockBase>();
				if (block == null || !block.gameObject.activeInHierarchy) continue;
				if (type == "flag" ? block.GetFlag() == null : type != null && block.GetBlockType() != type) continue;
				Collider2D c = block.GetCollider() ?? block.GetComponentInChildren<Collider2D>();
				if (c == null) continue;
				Bounds bounds = c.bounds;
				if (bounds.max.x <= x || bounds.min.x >= bestX) continue;
				best = block;
				bestX = bounds.min.x;
			}
			return best;
		}

		/// <summary>
		/// One of BlockMachine's lists of the blocks in play: "blocks" (the ground) or "floatingBlocks".
		/// </summary>
		public static List<IBlock> Blocks(string list)
		{
			BlockMachine bm = GameObject.Find("BlockMachine").GetComponent<BlockMachine>();
			return (List<IBlock>)typeof(BlockMachine).GetField(list, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bm);
		}

		/// <summary>
		/// The sun falls on the death floor: the floor's trigger reports it.
		/// </summary>
		void Fall()
		{
			if (SunStill()) return;
			CloseTriggers();
			Sun sun = Sun;
			Collider2D sunColl = sun.transform.Find("BounceTrigger").GetComponent<Collider2D>();
			Collider2D floor = GameObject.Find("/StarDust/Floor").GetComponent<Collider2D>();
			sun.transform.position = new Vector3(sun.transform.position.x, floor.bounds.max.y, sun.transform.position.z);
			Host.Trigger(floor, sunColl);
			Frames(1);
			Host.EndTrigger(floor, sunColl);
			Frames(1);
			Host.Output("fall: the sun falls on the death floor");
		}

		/// <summary>
		/// What the screen shows: the texts that are visible, the sprites and colours of the
		/// visible images, and the windows (the objects of the canvases and the camera's overlays)
		/// that came or went since the last report.
		/// </summary>
		sealed class Screen
		{
			Dictionary<string, string> texts = new Dictionary<string, string>();
			Dictionary<string, string> images = new Dictionary<string, string>();
			Dictionary<string, bool> shown = new Dictionary<string, bool>();
			/// <summary>
			/// A scene is being loaded: what was on screen is gone.
			/// </summary>
			public void Clear(string scene)
			{
				Host.Output("[scene] " + scene);
				sunState = world = "";
				texts.Clear();
				images.Clear();
				shown.Clear();
			}

			public void Report()
			{
				Dictionary<string, bool> nowShown = new Dictionary<string, bool>();
				Dictionary<string, string> nowTexts = new Dictionary<string, string>();
				foreach (GameObject root in Roots())
				{
					if (root.GetComponent<Canvas>() != null) Walk(root.transform, 0, nowShown);
					if (root.name == "MainCamera")
						foreach (string p in new[] { "FollowCamera/Over", "FollowCamera/OverPause" })
						{
							Transform t = root.transform.Find(p);
							if (t != null) nowShown[Path(t)] = t.gameObject.activeInHierarchy;
						}
				}
				foreach (KeyValuePair<string, bool> kv in shown)
					if (!kv.Key.Contains("/") && !nowShown.ContainsKey(kv.Key)) nowShown[kv.Key] = false; // an inactive root is not found
				foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) nowTexts[Path(t.transform)] = t.text;
				foreach (KeyValuePair<string, bool> kv in nowShown)
				{
					bool before;
					if (shown.TryGetValue(kv.Key, out before) && before == kv.Value) continue;
					if (!shown.ContainsKey(kv.Key) && !kv.Value) continue;
					string parent = kv.Key.Contains("/") ? kv.Key.Substring(0, kv.Key.LastIndexOf('/')) : null;
					bool parentChanged = parent != null && nowShown.ContainsKey(parent) && (!shown.ContainsKey(parent) || shown[parent] != nowShown[parent]);
					if (!parentChanged) Host.Output((kv.Value ? "[shown] " : "[hidden] ") + kv.Key);
				}
				foreach (KeyValuePair<string, string> kv in nowTexts)
				{
					string before;
					if (texts.TryGetValue(kv.Key, out before) && before == kv.Value) continue;
					if (kv.Value.Length > 0) Host.Output("[text] " + kv.Key + ": " + kv.Value.Replace("\n", " / "));
				}
				Dictionary<string, string> nowImages = new Dictionary<string, string>();
				foreach (Image i in UnityEngine.Object.FindObjectsOfType<Image>())
				{
					string path = Path(i.transform), now = (i.sprite != null ? i.sprite.name + " " : "") + i.color, before;
					if (images.TryGetValue(path, out before) ? before != now : i.sprite != null || i.color != Color.white)
						Host.Output("[image] " + path + ": " + now);
					nowImages[path] = now;
				}
				shown = nowShown;
				texts = nowTexts;
				images = nowImages;
				ReportWorld();
			}

			string sunState = "", world = "";

			/// <summary>
			/// The world on screen: where the sun is and whether it flies, and how far the ground
			/// blocks reach.
			/// </summary>
			void ReportWorld()
			{
				GameObject sun = GameObject.Find("CircleSun");
				GameObject machine = GameObject.Find("BlockMachine");
				if (sun == null || machine == null) return;
				Vector3 p = sun.transform.position;
				string now = (sun.GetComponent<Rigidbody2D>().isKinematic ? "held" : "flying") + " at x=" + Mathf.Round(p.x) + " y=" + Mathf.Round(p.y);
				if (now != sunState) Host.Output("[sun] " + now);
				sunState = now;
				List<IBlock> blocks = Blocks("blocks");
				if (blocks.Count == 0) return;
				string reach = blocks.Count + " ground blocks from x=" + Mathf.Round(blocks[0].GetPosition().x) + " to x=" + Mathf.Round(blocks[blocks.Count - 1].GetPosition().x);
				if (reach != world) Host.Output("[world] " + reach);
				world = reach;
			}

			static IEnumerable<GameObject> Roots()
			{
				foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
					if (t.parent == null) yield return t.gameObject;
			}

			static void Walk(Transform t, int depth, Dictionary<string, bool> into)
			{
				if (t.GetComponent<Text>() == null) into[Path(t)] = t.gameObject.activeInHierarchy;
				if (depth < 3)
					foreach (Transform child in t) Walk(child, depth + 1, into);
			}

			public static string Path(Transform t)
			{
				return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
			}
		}
	}
}

// Stand-in for the Unity player's runtime: object registry, scene loads, messages, coroutines, Invoke, destroys and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The part of the Unity player that the scripts never see: it keeps every object, runs the
	/// messages found by name on the most derived type, and steps the frame. StandIn.Host drives it.
	/// </summary>
	internal static class Engine
	{
		public const int AssetScene = 0;
		public const int DontDestroyScene = 1;

		static int sceneCounter = 1;
		internal static int activeScene = 2;
		internal static int prefabDepth;
		static int lifecycleSuspended;

		static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		internal static List<Rigidbody2D> bodies = new List<Rigidbody2D>();
		internal static List<Animator> animators = new List<Animator>();
		internal static List<AudioSource> audioSources = new List<AudioSource>();
		internal static List<Camera> cameras = new List<Camera>();
		internal static List<Collider2D> colliders = new List<Collider2D>();
		internal static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static List<AsyncOperation> sceneLoads = new List<AsyncOperation>();
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		internal static int frame;
		internal static bool inFixedStep;
		internal static bool quitRequested, quitDone;
		internal static readonly List<Exception> errors = new List<Exception>();

		/// <summary>
		/// Forgets every object and all engine state, as a new start of the player would.
		/// </summary>
		internal static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear(); byName.Clear(); behaviours.Clear(); pendingStart.Clear();
			bodies.Clear(); animators.Clear(); audioSources.Clear(); cameras.Clear(); colliders.Clear();
			sceneBuilders.Clear(); sceneLoads.Clear(); pendingDestroy.Clear();
			coroutines.Clear(); invokes.Clear(); contacts.Clear(); queuedContacts.Clear(); errors.Clear();
			sceneCounter = 1; activeScene = 2; prefabDepth = 0; lifecycleSuspended = 0;
			frame = 0; inFixedStep = false; quitRequested = false; quitDone = false; fixedAccumulator = 0f;
			Time.ResetClock();
			Input.ResetState();
		}

		internal static int NewObjectScene() { return prefabDepth > 0 ? AssetScene : activeScene; }

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			AddName(go, go.name);
		}

		internal static IEnumerable<GameObject> AllObjects()
		{
			for (int i = 0; i < objects.Count; i++)
				if (!objects[i].destroyed) yield return objects[i];
		}

		static void AddName(GameObject go, string name)
		{
			List<GameObject> list;
			if (!byName.TryGetValue(name ?? "", out list)) byName[name ?? ""] = list = new List<GameObject>();
			int i = list.Count;
			while (i > 0 && list[i - 1].id > go.id) i--;
			list.Insert(i, go);
		}

		internal static void Renamed(GameObject go, string old)
		{
			List<GameObject> list;
			if (old != null && byName.TryGetValue(old, out list)) list.Remove(go);
			AddName(go, go.name);
		}

		/// <summary>
		/// GameObject.Find: active objects of the loaded scenes, by name, "A/B" path or "/Root/Child".
		/// </summary>
		internal static GameObject Find(string path)
		{
			bool absolute = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			List<GameObject> list;
			if (!byName.TryGetValue(parts[parts.Length - 1], out list)) return null;
			foreach (GameObject go in list)
			{
				if (go.destroyed || !go.activeInHierarchy || !go.InScene) continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--)
				{
					t = t.parentTransform;
					match = t != null && t.name == parts[i];
				}
				if (match && absolute && t.parentTransform != null) match = false;
				if (match) return go;
			}
			return null;
		}

		// ---------------------------------------------------------------- messages

		sealed class Message
		{
			public Action<object> call0;
			public MethodInfo method;
			public int parameters;
		}

		static Dictionary<(Type, string), Message> messageCache = new Dictionary<(Type, string), Message>();

		/// <summary>
		/// The most derived declaration wins, private and `new` ones included, as Unity does.
		/// </summary>
		static Message FindMessage(Type type, string name)
		{
			Message m;
			if (messageCache.TryGetValue((type, name), out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				MethodInfo best = null;
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (mi.Name != name || mi.IsGenericMethod || mi.GetParameters().Length > 1) continue;
					if (best == null || mi.GetParameters().Length > best.GetParameters().Length) best = mi;
				}
				if (best == null) continue;
				m = new Message { method = best, parameters = best.GetParameters().Length };
				if (m.parameters == 0)
				{
					ParameterExpression p = Expression.Parameter(typeof(object));
					m.call0 = Expression.Lambda<Action<object>>(Expression.Call(Expression.Convert(p, best.DeclaringType), best), p).Compile();
				}
				break;
			}
			messageCache[(type, name)] = m;
			return m;
		}

		/// <summary>
		/// Calls a message; an exception is logged and play goes on, as in Unity.
		/// </summary>
		internal static bool Send(MonoBehaviour mb, string name, object arg = null)
		{
			Message m = FindMessage(mb.GetType(), name);
			if (m == null) return false;
			try
			{
				// A message declared to return IEnumerator, such as a coroutine Start, is only
				// called here and the returned enumerator is dropped, so none of its body runs,
				// while Unity starts such a Start as a coroutine.
				if (m.call0 != null) m.call0(mb);
				else if (m.parameters == 0) m.method.Invoke(mb, null);
				else
				{
					Type pt = m.method.GetParameters()[0].ParameterType;
					if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
					m.method.Invoke(mb, new[] { arg });
				}
			}
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			catch (Exception e) { LogException(e); }
			return true;
		}

		internal static void LogException(Exception e)
		{
			errors.Add(e);
			Debug.LogException(e);
		}

		internal static bool SendMessage(GameObject go, string name, object arg)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && Send((MonoBehaviour)c, name, arg)) received = true;
			return received;
		}

		static void Broadcast(string name, object arg = null)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.isActiveAndEnabled && mb.owner.InScene) Send(mb, name, arg);
		}

		// ---------------------------------------------------------------- lifecycle

		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			if (c is Rigidbody2D) bodies.Add((Rigidbody2D)c);
			if (c is Animator) animators.Add((Animator)c);
			if (c is AudioSource) audioSources.Add((AudioSource)c);
			if (c is Camera) cameras.Add((Camera)c);
			if (c is Collider2D) colliders.Add((Collider2D)c);
			GameObject go = c.owner;
			if (lifecycleSuspended == 0 && go.InScene && go.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.awoken)
			{
				mb.awoken = true;
				pendingStart.Add(mb);
				Send(mb, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.enabledFlag && !b.destroyed && b.owner.activeInHierarchy) EnableBehaviour(b);
		}

		static void EnableBehaviour(Behaviour b)
		{
			if (b.engineEnabled) return;
			b.engineEnabled = true;
			b.EngineEnable();
			if (b is MonoBehaviour) Send((MonoBehaviour)b, "OnEnable");
		}

		static void DisableBehaviour(Behaviour b)
		{
			if (!b.engineEnabled) return;
			b.engineEnabled = false;
			b.EngineDisable();
			if (b is MonoBehaviour) Send((MonoBehaviour)b, "OnDisable");
		}

		/// <summary>
		/// Awake and OnEnable for every object of the hierarchy that is active, parents first.
		/// </summary>
		static void WakeTree(GameObject go)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (!c.destroyed && go.activeInHierarchy) Wake(c);
			foreach (Transform child in go.transform.children.ToArray())
				WakeTree(child.owner);
		}

		static void SleepTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is Behaviour) DisableBehaviour((Behaviour)c);
				if (c is MonoBehaviour) StopAllCoroutines((MonoBehaviour)c);
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.owner.activeSelfFlag) SleepTree(child.owner);
		}

		internal static void HierarchyActivationChanged(GameObject go, bool wasActive)
		{
			if (lifecycleSuspended > 0 || !go.InScene) return;
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			if (now) WakeTree(go);
			else SleepTree(go);
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			if (lifecycleSuspended > 0 || b.owner == null || !b.owner.InScene || !b.owner.activeInHierarchy) return;
			if (b.enabledFlag) Wake(b);
			else DisableBehaviour(b);
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10 && pendingStart.Count > 0; pass++)
			{
				bool ran = false;
				foreach (MonoBehaviour mb in pendingStart.ToArray())
				{
					if (mb.destroyed) { pendingStart.Remove(mb); continue; }
					if (mb.started || !mb.isActiveAndEnabled || !mb.owner.InScene) continue;
					mb.started = true;
					pendingStart.Remove(mb);
					ran = true;
					Send(mb, "Start");
				}
				if (!ran) break;
			}
		}

		// ---------------------------------------------------------------- scenes

		internal static void LoadSceneNow(string name)
		{
			Action build;
			if (!sceneBuilders.TryGetValue(name, out build))
				throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentTransform == null && go.sceneId == activeScene) DestroyNow(go);
			activeScene = ++sceneCounter + 1;
			if (StandIn.Host.SceneLoading != null) StandIn.Host.SceneLoading(name);
			int first = objects.Count;
			lifecycleSuspended++;
			try { build(); }
			finally { lifecycleSuspended--; }
			int last = objects.Count;
			for (int i = first; i < last; i++)
			{
				GameObject go = objects[i];
				if (go.destroyed || !go.InScene || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (!c.destroyed && go.activeInHierarchy) Wake(c);
			}
		}

		static void ProcessSceneLoads()
		{
			foreach (AsyncOperation op in sceneLoads.ToArray())
			{
				if (op.startFrame >= frame) continue;
				op.progressValue = 0.9f;
				if (!op.allowSceneActivation) continue;
				sceneLoads.Remove(op);
				LoadSceneNow(op.sceneName);
				op.progressValue = 1f;
				op.done = true;
			}
		}

		// ---------------------------------------------------------------- destroy

		internal static void Destroy(Object obj, float delay)
		{
			if (obj == null) return;
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				// Destroying a Transform is silently ignored here, while Unity refuses it with a
				// logged error.
				if (c is Transform) return;
				if (c is Behaviour) DisableBehaviour((Behaviour)c);
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Send((MonoBehaviour)c, "OnDestroy");
				c.owner.components.Remove(c);
				c.destroyed = true;
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			Gather(go, tree);
			if (go.activeInHierarchy && go.InScene) SleepTree(go);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && !c.destroyed) Send((MonoBehaviour)c, "OnDestroy");
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			go.transform.parentTransform = null;
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				List<GameObject> list;
				if (byName.TryGetValue(g.name, out list)) list.Remove(g);
			}
		}

		static void Gather(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform c in go.transform.children) Gather(c.owner, tree);
		}

		static void ProcessDestroys()
		{
			if (pendingDestroy.Count > 0)
			{
				List<KeyValuePair<Object, float>> due = pendingDestroy.FindAll(p => p.Value <= Time.time);
				pendingDestroy.RemoveAll(p => p.Value <= Time.time);
				foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
			}
			if (frame % 50 == 0)
			{
				objects.RemoveAll(o => o.destroyed);
				behaviours.RemoveAll(o => o.destroyed);
				bodies.RemoveAll(o => o.destroyed);
				animators.RemoveAll(o => o.destroyed);
				audioSources.RemoveAll(o => o.destroyed);
				cameras.RemoveAll(o => o.destroyed);
				colliders.RemoveAll(o => o.destroyed);
			}
		}

		// ---------------------------------------------------------------- instantiate

		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone;
			lifecycleSuspended++;
			try
			{
				clone = CloneTree(source, null, map);
				clone.name = source.name + "(Clone)";
				Func<object, object> remap = o => { object c; return o != null && map.TryGetValue(o, out c) ? c : o; };
				foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
					if (pair.Key is Component) ((Component)pair.Key).CopyTo((Component)pair.Value, remap);
			}
			finally { lifecycleSuspended--; }
			if (clone.InScene) WakeTree(clone);
			return original is GameObject ? clone : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<object, object> map)
		{
			GameObject go = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
			go.activeSelfFlag = src.activeSelfFlag;
			go.layer = src.layer;
			go.tag = src.tag;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null)
			{
				go.transform.parentTransform = parent.transform;
				parent.transform.children.Add(go.transform);
			}
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.owner = go;
				if (c is Behaviour) ((Behaviour)cc).enabledFlag = ((Behaviour)c).enabledFlag;
				go.components.Add(cc);
				ComponentAdded(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children)
				CloneTree(child.owner, go, map);
			return go;
		}

		static readonly Assembly engineAssembly = typeof(Engine).Assembly;

		/// <summary>
		/// The stand-in's own components copy all their fields; the game's scripts copy what Unity
		/// serializes: public and [SerializeField] fields of serializable types.
		/// </summary>
		internal static void CopyEngineFields(Component src, Component dst, Func<object, object> remap)
		{
			bool engineType = src.GetType().Assembly == engineAssembly;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly) continue;
					if (engineType) f.SetValue(dst, CopyEngineValue(f.GetValue(src), remap));
					else if (IsSerialized(f)) f.SetValue(dst, CopySerializedValue(f.GetValue(src), remap));
				}
			}
		}

		static object CopyEngineValue(object v, Func<object, object> remap)
		{
			if (v is Object) return remap(v);
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(CopyEngineValue(a.GetValue(i), remap), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) list.Add(CopyEngineValue(o, remap));
				return list;
			}
			if (v is IDictionary && v.GetType().IsGenericType)
			{
				IDictionary d = (IDictionary)Activator.CreateInstance(v.GetType());
				foreach (DictionaryEntry e in (IDictionary)v) d[e.Key] = e.Value;
				return d;
			}
			return v;
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsLiteral || f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
			return IsSerializableType(f.FieldType);
		}

		static bool IsSerializableType(Type t)
		{
			// Every value type counts as serialized here, while Unity serializes a custom struct
			// only when it is marked [Serializable].
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsElementType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsElementType(t.GetGenericArguments()[0]);
			return t.IsClass && !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false)
				&& !typeof(Delegate).IsAssignableFrom(t);
		}

		static bool IsElementType(Type t)
		{
			return IsSerializableType(t) && !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
		}

		static object CopySerializedValue(object v, Func<object, object> remap)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object) return remap(v);
			if (v is Array)
			{
				Array src = (Array)v;
				Array a = Array.CreateInstance(src.GetType().GetElementType(), src.Length);
				for (int i = 0; i < a.Length; i++) a.SetValue(CopySerializedValue(src.GetValue(i), remap), i);
				return a;
			}
			if (v is IList)
			{
				IList list = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) list.Add(CopySerializedValue(o, remap));
				return list;
			}
			object copy = Activator.CreateInstance(v.GetType(), true);
			for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (IsSerialized(f)) f.SetValue(copy, CopySerializedValue(f.GetValue(v), remap));
			return copy;
		}

		// ---------------------------------------------------------------- coroutines

		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator root;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object wait;
			public float waitUntil;
			public int waitFrame;
			public bool done;
			public Coroutine handle;
		}

		static List<Routine> coroutines = new List<Routine>();

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.owner.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { owner = owner, root = routine };
			r.handle = new Coroutine { routine = r };
			r.stack.Push(routine);
			coroutines.Add(r);
			Advance(r);
			return r.handle;
		}

		static void Advance(Routine r)
		{
			while (!r.done)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); r.done = true; break; }
				if (!more)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) r.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				r.wait = y;
				r.waitFrame = frame;
				WaitForSeconds ws = y as WaitForSeconds;
				if (ws != null) r.waitUntil = Time.time + ws.seconds;
				return;
			}
			coroutines.Remove(r);
		}

		static bool Ready(Routine r)
		{
			if (r.waitFrame >= frame) return false;
			object w = r.wait;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time >= r.waitUntil;
			if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).routine == null || ((Coroutine)w).routine.done;
			return true;
		}

		static void ResumeCoroutines(Func<Routine, bool> ready)
		{
			foreach (Routine r in coroutines.ToArray())
			{
				if (r.done) continue;
				if (r.owner.destroyed) { r.done = true; coroutines.Remove(r); continue; }
				if (ready(r)) Advance(r);
			}
		}

		internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Routine r in coroutines.ToArray())
				if (r.owner == owner && r.root == routine) { r.done = true; coroutines.Remove(r); }
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (Routine r in coroutines.ToArray())
				if (r.owner == owner) { r.done = true; coroutines.Remove(r); }
		}

		// ---------------------------------------------------------------- invoke

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		static List<Invocation> invokes = new List<Invocation>();

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == owner && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.due || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (!Send(i.owner, i.method))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		// ---------------------------------------------------------------- physics contacts

		internal sealed class Contact
		{
			public Collider2D a, b;
			public Vector2 normal;
			public bool trigger, ending;
			public Action response;
		}

		static List<Contact> contacts = new List<Contact>();
		static List<Contact> queuedContacts = new List<Contact>();

		internal static void QueueContact(Contact c) { queuedContacts.Add(c); }

		static void DeliverContacts()
		{
			foreach (Contact c in contacts.ToArray())
			{
				if (!c.a || !c.b || !c.a.isActiveAndEnabled || !c.b.isActiveAndEnabled) { contacts.Remove(c); continue; }
				SendContact(c, "Stay");
			}
			List<Contact> now = new List<Contact>(queuedContacts);
			queuedContacts.Clear();
			foreach (Contact c in now)
			{
				if (!c.a || !c.b) continue;
				Contact open = contacts.Find(o => o.a == c.a && o.b == c.b);
				if (c.ending)
				{
					if (open == null) continue;
					contacts.Remove(open);
					SendContact(open, "Exit");
					continue;
				}
				if (c.response != null) c.response();
				if (open != null) continue;
				contacts.Add(c);
				SendContact(c, "Enter");
			}
		}

		static void SendContact(Contact c, string phase)
		{
			if (c.trigger)
			{
				string msg = "OnTrigger" + phase + "2D";
				SendToBodies(c.a, msg, c.b);
				SendToBodies(c.b, msg, c.a);
			}
			else
			{
				string msg = "OnCollision" + phase + "2D";
				SendToBodies(c.a, msg, new Collision2D(c.b, c.normal));
				SendToBodies(c.b, msg, new Collision2D(c.a, -c.normal));
			}
		}

		static void SendToBodies(Collider2D self, string msg, object arg)
		{
			GameObject go = self.gameObject;
			SendMessage(go, msg, arg);
			Rigidbody2D rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != go) SendMessage(rb.gameObject, msg, arg);
		}

		// ---------------------------------------------------------------- frame loop

		static float fixedAccumulator;

		/// <summary>
		/// One frame of the player: starts, fixed steps with physics and contacts, input events,
		/// Update, Invoke, coroutines, scene activation, animation, LateUpdate, OnGUI, destroys.
		/// </summary>
		internal static void Frame(float dt)
		{
			frame++;
			Time.Advance(dt);
			RunStarts();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				inFixedStep = true;
				Time.fixedTime += Time.fixedDeltaTime;
				RunStarts();
				ForEachStarted("FixedUpdate");
				Physics2D.Simulate(Time.fixedDeltaTime);
				DeliverContacts();
				inFixedStep = false;
			}
			if (Time.timeScale == 0f) fixedAccumulator = 0f;
			if (Input.GetMouseButtonDown(0)) MouseDown();
			RunStarts();
			ForEachStarted("Update");
			RunInvokes();
			ProcessSceneLoads();
			ResumeCoroutines(Ready);
			foreach (Animator a in animators.ToArray()) a.Step();
			foreach (AudioSource s in audioSources.ToArray()) s.Step(Time.unscaledDeltaTime);
			ForEachStarted("LateUpdate");
			ForEachStarted("OnGUI");
			ProcessDestroys();
			Input.EndFrame();
			if (quitRequested && !quitDone) QuitNow();
		}

		static void ForEachStarted(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.destroyed || !mb.started || !mb.enabledFlag) continue;
				if (FindMessage(mb.GetType(), message) == null) continue;
				if (!mb.owner.activeInHierarchy || !mb.owner.InScene) continue;
				Send(mb, message);
			}
		}

		/// <summary>
		/// OnMouseDown on the collider under the pointer, the one nearest the camera.
		/// </summary>
		static void MouseDown()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			Vector3 sp = Input.mousePosition;
			Collider2D hit = null;
			float best = float.MaxValue;
			foreach (Collider2D c in colliders.ToArray())
			{
				if (c.destroyed || !c.isActiveAndEnabled || !c.owner.InScene) continue;
				float depth = c.transform.position.z - cam.transform.position.z;
				Vector3 p = cam.ScreenToWorldPoint(new Vector3(sp.x, sp.y, depth));
				Bounds b = c.bounds;
				// The pointer is tested against the collider's axis-aligned bounds, not its shape,
				// so a point in a corner of a circle's bounding box counts as a hit, while Unity
				// tests the collider shape itself.
				if (p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y && depth < best)
				{
					best = depth;
					hit = c;
				}
			}
			if (hit != null) SendMessage(hit.gameObject, "OnMouseDown", null);
		}

		internal static void ApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }

		static void QuitNow()
		{
			quitDone = true;
			Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
		}
	}
}

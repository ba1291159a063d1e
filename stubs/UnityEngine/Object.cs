// Stand-in for the Unity engine's object model: Object, Component, Behaviour, MonoBehaviour, GameObject, ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A destroyed object compares equal to null and is false in a condition, as in Unity.
	/// </summary>
	public class Object
	{
		static int nextId;
		internal readonly int id = ++nextId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public int GetInstanceID() { return id; }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return id; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Moves the whole root hierarchy of any child passed in, while Unity accepts only root
			// objects, or components on them, and only warns for any other object.
			if (go != null) go.transform.root.gameObject.sceneId = Engine.DontDestroyScene;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original); }

		/// <summary>
		/// Components of active objects in the loaded scenes, in creation order.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.AllObjects())
			{
				if (!go.activeInHierarchy || !go.InScene) continue;
				// Only components are searched, so asking for GameObject gives an empty array in
				// this stub, while Unity returns the active GameObjects.
				foreach (Component c in go.components)
					if (c is T && (!(c is Behaviour) || ((Behaviour)c).enabled)) found.Add((T)(Object)c);
			}
			return found.ToArray();
		}
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Only runs the type's parameterless constructor; Awake and OnEnable are not called here,
		/// unlike Unity, which calls both on a new instance.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject { return Activator.CreateInstance<T>(); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public override string name
		{
			get { return owner != null ? owner.name : base.name; }
			set { if (owner != null) owner.name = value; else base.name = value; }
		}

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(false); }

		/// <summary>
		/// Copies what the engine keeps of a component onto its clone; references go through remap.
		/// </summary>
		internal virtual void CopyTo(Component clone, Func<object, object> remap)
		{
			Engine.CopyEngineFields(this, clone, remap);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		internal bool engineEnabled;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				Engine.OnEnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled { get { return enabledFlag && owner != null && owner.activeInHierarchy; } }

		// Engine-side hooks of the stand-in's own components (not messages).
		internal virtual void EngineEnable() { }
		internal virtual void EngineDisable() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(this, routine); }
		public void StopAllCoroutines() { Engine.StopAllCoroutines(this); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
	}

	public enum SendMessageOptions { RequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly Transform transformComponent;
		internal bool activeSelfFlag = true;
		// Meaningful on roots only: which scene the hierarchy belongs to (0 = a prefab asset).
		internal int sceneId;

		public int layer;
		public string tag = "Untagged";

		public GameObject(string name, params Type[] componentTypes)
		{
			bool rect = Array.IndexOf(componentTypes, typeof(RectTransform)) >= 0;
			transformComponent = rect ? new RectTransform() : new Transform();
			transformComponent.owner = this;
			components.Add(transformComponent);
			sceneId = Engine.NewObjectScene();
			base.name = name;
			Engine.Register(this);
			foreach (Type t in componentTypes)
				if (t != typeof(RectTransform)) AddComponent(t);
		}

		public override string name
		{
			get { return base.name; }
			set { string old = base.name; base.name = value; Engine.Renamed(this, old); }
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return transformComponent; } }
		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transformComponent; t != null; t = t.parentTransform)
					if (!t.owner.activeSelfFlag) return false;
				return true;
			}
		}

		/// <summary>
		/// True when the object lives in a loaded scene (or survives loads), false for prefab assets.
		/// </summary>
		internal bool InScene { get { return !destroyed && transform.root.gameObject.sceneId != 0; } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool wasActive = activeInHierarchy;
			activeSelfFlag = value;
			Engine.HierarchyActivationChanged(this, wasActive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (object a in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				Type req = ((RequireComponent)a).m_Type0;
				if (req != null && GetComponent(req) == null) AddComponent(req);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed) list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(transformComponent, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.owner.activeInHierarchy) return;
			list.AddRange(t.owner.GetComponents<T>());
			foreach (Transform child in t.children) Collect(child, includeInactive, list);
		}

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.SendMessage(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		/// <summary>
		/// The text is dropped in this stub, while Unity's attribute keeps it in its tooltip field.
		/// </summary>
		public TooltipAttribute(string tooltip) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}

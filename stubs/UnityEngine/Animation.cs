// Stand-in for the Unity engine's Animator: states, parameters, and clips whose animation events call methods on the object.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorCullingMode { AlwaysAnimate = 0, CullingApplyBoundsUpdate = 1, CullCompletely = 2 }
	public enum AnimatorUpdateMode { Normal, UnscaledTime }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		internal readonly List<AnimationEvent> clipEvents = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent e) { clipEvents.Add(e); }
	}

	/// <summary>
	/// What the editor's animator controller holds: states with clips, the entry state of each
	/// layer, and transitions on bool parameters. Built by the host in code.
	/// </summary>
	public class RuntimeAnimatorController : Object
	{
		internal sealed class Transition
		{
			public string from, to, parameter;
			public bool value;
		}

		internal readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		internal readonly Dictionary<int, string> entry = new Dictionary<int, string>();
		internal readonly List<Transition> transitions = new List<Transition>();

		public void AddState(string state, AnimationClip clip) { clips[state] = clip; }

		public void SetEntryState(int layer, string state) { entry[layer] = state; }

		/// <summary>
		/// from null means any state.
		/// </summary>
		public void AddTransition(string from, string to, string boolParameter, bool value)
		{
			transitions.Add(new Transition { from = from, to = to, parameter = boolParameter, value = value });
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		sealed class Layer
		{
			public string state;
			public float time;
		}

		public RuntimeAnimatorController runtimeAnimatorController;
		public AnimatorCullingMode cullingMode;
		public AnimatorUpdateMode updateMode;
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<int, Layer> layers = new Dictionary<int, Layer>();

		Layer GetLayer(int index)
		{
			Layer l;
			if (!layers.TryGetValue(index, out l)) layers[index] = l = new Layer();
			return l;
		}

		AnimationClip ClipOf(string state)
		{
			AnimationClip c = null;
			if (runtimeAnimatorController != null && state != null) runtimeAnimatorController.clips.TryGetValue(state, out c);
			return c;
		}

		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }

		public void Play(string stateName, int layer, float normalizedTime)
		{
			Layer l = GetLayer(layer < 0 ? 0 : layer);
			l.state = stateName;
			AnimationClip c = ClipOf(stateName);
			l.time = c != null && !float.IsInfinity(normalizedTime) ? normalizedTime * c.length : 0f;
		}

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		/// <summary>
		/// Float parameters are dropped in this stub, while Unity stores them for transitions and
		/// blend trees to read.
		/// </summary>
		public void SetFloat(string name, float value) { }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Layer l = GetLayer(layerIndex);
			return new AnimatorStateInfo { state = l.state };
		}

		/// <summary>
		/// Enabling the animator (or activating its object) starts each layer's entry state again.
		/// </summary>
		internal override void EngineEnable()
		{
			layers.Clear();
			if (runtimeAnimatorController == null) return;
			foreach (KeyValuePair<int, string> e in runtimeAnimatorController.entry)
				GetLayer(e.Key).state = e.Value;
		}

		internal override void CopyTo(Component clone, System.Func<object, object> remap)
		{
			Animator a = (Animator)clone;
			a.runtimeAnimatorController = runtimeAnimatorController;
			a.cullingMode = cullingMode;
			a.updateMode = updateMode;
		}

		/// <summary>
		/// Advances each layer; an event whose time the clip passes is sent to this object.
		/// </summary>
		internal void Step()
		{
			if (destroyed || !isActiveAndEnabled || !owner.InScene) return;
			float dt = updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
			foreach (KeyValuePair<int, Layer> pair in new List<KeyValuePair<int, Layer>>(layers))
			{
				Layer l = pair.Value;
				if (runtimeAnimatorController != null)
					foreach (RuntimeAnimatorController.Transition t in runtimeAnimatorController.transitions)
						if ((t.from == null || t.from == l.state) && t.to != l.state && GetBool(t.parameter) == t.value)
						{
							// A transition switches state at once and restarts the clip from its
							// start, with no exit time or blend, while a Unity transition can wait
							// for exit time and crossfades over its duration.
							l.state = t.to;
							l.time = 0f;
							break;
						}
				AnimationClip clip = ClipOf(l.state);
				if (clip == null || dt <= 0f) continue;
				float before = l.time;
				if (before >= clip.length && before > 0f) continue;
				// Time stops at the clip's end, so each clip plays and fires its events once,
				// while in Unity a clip with loop time set repeats and fires its events on every
				// loop.
				l.time = Mathf.Min(before + dt, clip.length);
				string state = l.state;
				foreach (AnimationEvent e in clip.clipEvents.ToArray())
				{
					if (!(e.time > before || (before == 0f && e.time == 0f)) || e.time > l.time) continue;
					if (!Engine.SendMessage(owner, e.functionName, null))
						Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + state + "' has no receiver!");
					if (destroyed || !isActiveAndEnabled || l.state != state) break;
				}
			}
		}
	}
}

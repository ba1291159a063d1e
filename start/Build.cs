using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Start
{
	/// <summary>
	/// Small helpers to build objects in code the way the editor would: named objects under a
	/// parent, blank placeholder art, colliders, animators with clips and UI widgets.
	/// </summary>
	public static class Build
	{
		static Sprite blankSprite;

		/// <summary>
		/// The blank sprite that the renderers share.
		/// </summary>
		public static Sprite BlankSprite
		{
			get
			{
				if (blankSprite == null)
					blankSprite = NewSprite();
				return blankSprite;
			}
		}

		/// <summary>
		/// A blank sprite of one pixel at 100 pixels per unit: 0.01 x 0.01 world units at scale 1.
		/// </summary>
		public static Sprite NewSprite(string name = "")
		{
			Sprite s = UnityEngine.Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100f);
			s.name = name;
			return s;
		}

		/// <summary>
		/// A blank placeholder sound of one second.
		/// </summary>
		public static AudioClip Clip(string name)
		{
			return AudioClip.Create(name, 44100, 1, 44100, false);
		}

		public static AudioClip[] Clips(string name, int count)
		{
			AudioClip[] clips = new AudioClip[count];
			for (int i = 0; i < count; i++) clips[i] = Clip(name + i);
			return clips;
		}

		public static GameObject Node(string name)
		{
			return new GameObject(name);
		}

		public static GameObject Node(string name, GameObject parent, params Type[] components)
		{
			GameObject go = new GameObject(name, components);
			if (parent != null) go.transform.SetParent(parent.transform, false);
			return go;
		}

		public static T Add<T>(GameObject go) where T : Component
		{
			return go.GetComponent<T>() ?? go.AddComponent<T>();
		}

		/// <summary>
		/// A sprite of the blank 0.01-unit size with a box collider of the same size.
		/// </summary>
		public static GameObject Shape(string name, GameObject parent, bool trigger = false, int layer = 0)
		{
			GameObject go = Node(name, parent);
			go.AddComponent<SpriteRenderer>().sprite = BlankSprite;
			BoxCollider2D box = go.AddComponent<BoxCollider2D>();
			box.size = new Vector2(0.01f, 0.01f);
			box.isTrigger = trigger;
			go.layer = layer;
			return go;
		}

		public static SpriteRenderer Sprite(GameObject go)
		{
			SpriteRenderer sr = Add<SpriteRenderer>(go);
			sr.sprite = BlankSprite;
			return sr;
		}

		public static ParticleSystem Particles(string name, GameObject parent)
		{
			ParticleSystem ps = Node(name, parent).AddComponent<ParticleSystem>();
			ps.playOnAwake = false;
			return ps;
		}

		/// <summary>
		/// An animator whose states hold no clips: it only keeps the state and parameters.
		/// </summary>
		public static Animator Animator(GameObject go)
		{
			return Add<Animator>(go);
		}

		/// <summary>
		/// An animator that plays entryState when enabled; the state's clip calls eventFunction on
		/// this object when it ends.
		/// </summary>
		public static Animator Animator(GameObject go, string entryState, float length, string eventFunction)
		{
			Animator a = Add<Animator>(go);
			RuntimeAnimatorController c = new RuntimeAnimatorController();
			c.name = go.name;
			c.AddState(entryState, EventClip(entryState, length, eventFunction));
			c.SetEntryState(0, entryState);
			a.runtimeAnimatorController = c;
			return a;
		}

		public static AnimationClip EventClip(string name, float length, string eventFunction)
		{
			AnimationClip clip = new AnimationClip { length = length };
			clip.name = name;
			if (eventFunction != null) clip.AddEvent(new AnimationEvent { time = length, functionName = eventFunction });
			return clip;
		}

		public static GameObject UI(string name, GameObject parent, params Type[] components)
		{
			Type[] all = new Type[components.Length + 1];
			all[0] = typeof(RectTransform);
			components.CopyTo(all, 1);
			return Node(name, parent, all);
		}

		public static Text Label(string name, GameObject parent, string text = "")
		{
			Text t = UI(name, parent).AddComponent<Text>();
			t.text = text;
			return t;
		}

		public static Image Picture(string name, GameObject parent)
		{
			return UI(name, parent).AddComponent<Image>();
		}

		/// <summary>
		/// A button whose onClick calls what the editor would have wired, with a "Text" label child.
		/// </summary>
		public static Button Button(string name, GameObject parent, UnityAction onClick, string label = null)
		{
			GameObject go = UI(name, parent);
			go.AddComponent<Image>();
			Button b = go.AddComponent<Button>();
			if (onClick != null) b.onClick.AddListener(onClick);
			if (label != null) Label("Text", go, label);
			return b;
		}

		/// <summary>
		/// Adds a listener to the button of an object that already exists.
		/// </summary>
		public static Button Wire(GameObject go, UnityAction onClick)
		{
			Button b = Add<Button>(go);
			b.onClick.AddListener(onClick);
			return b;
		}
	}
}

// Stand-in for the Unity engine's renderers, particles, camera and audio: they keep the values the code sets; no drawing, no sound device.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		/// <summary>
		/// Width and height are ignored in this stub, which holds no pixels; Unity's constructor
		/// allocates a texture of that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	/// <summary>
	/// A blank placeholder sprite: only its size in world units matters here.
	/// </summary>
	public class Sprite : Object
	{
		public Bounds bounds { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = new Sprite();
			Vector2 size = new Vector2(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit);
			s.bounds = new Bounds(new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f), size);
			return s;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;

		/// <summary>
		/// A plain renderer here reports a zero-size box at its position; Unity's Renderer.bounds
		/// encloses the drawn geometry in world space.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		public override Bounds bounds
		{
			get
			{
				if (sprite == null) return base.bounds;
				Vector3 s = transform.lossyScale;
				Bounds b = sprite.bounds;
				Vector3 size = new Vector3(Mathf.Abs(b.size.x * s.x), Mathf.Abs(b.size.y * s.y), 0f);
				return new Bounds(transform.TransformPoint(b.center), size);
			}
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		public int positionCount
		{
			get { return positions.Length; }
			set { System.Array.Resize(ref positions, value); }
		}

		public void SetVertexCount(int count) { positionCount = count; }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		/// <summary>
		/// Both colors are dropped in this stub; Unity's SetColors sets the line's start and end
		/// colors.
		/// </summary>
		public void SetColors(Color start, Color end) { }
	}

	public class TrailRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position { get; set; }
			public Vector3 velocity { get; set; }
			public float lifetime { get; set; }
			public float rotation { get; set; }
		}

		public struct ShapeModule
		{
			internal ParticleSystem system;
			public Vector3 box { get { return system.shapeBox; } set { system.shapeBox = value; } }
		}

		internal Vector3 shapeBox = Vector3.one;
		internal bool playing;
		internal List<Particle> particles = new List<Particle>();
		public bool playOnAwake = true;
		public float time;
		public Color startColor = Color.white;
		public float startLifetime = 5f;
		public int maxParticles = 1000;

		public ShapeModule shape { get { return new ShapeModule { system = this }; } }
		public bool isPlaying { get { return playing; } }

		public void Play() { Change(true); }
		public void Stop() { Change(false); }

		void Change(bool play)
		{
			if (play != playing && StandIn.Host.EffectChanged != null) StandIn.Host.EffectChanged(this, play);
			playing = play;
		}

		public void Clear() { particles.Clear(); }

		public void Emit(int count)
		{
			// Each particle here starts at the transform's position with zero velocity; Unity
			// places emitted particles by the shape module and gives them their start speed.
			for (int i = 0; i < count && particles.Count < maxParticles; i++)
				particles.Add(new Particle { position = transform.position, lifetime = startLifetime });
		}

		public int GetParticles(Particle[] buffer)
		{
			int n = Mathf.Min(buffer.Length, particles.Count);
			for (int i = 0; i < n; i++) buffer[i] = particles[i];
			return n;
		}

		public void SetParticles(Particle[] buffer, int size)
		{
			particles.Clear();
			for (int i = 0; i < size && i < buffer.Length; i++) particles.Add(buffer[i]);
		}
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

	/// <summary>
	/// Perspective camera math: field of view, aspect, viewport and screen points to world.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		float aspectValue = -1f;

		public float aspect
		{
			get { return aspectValue > 0f ? aspectValue : (float)Screen.width / Screen.height; }
			set { aspectValue = value; }
		}

		/// <summary>
		/// The enabled camera tagged MainCamera on an active object.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.cameras)
					if (!c.destroyed && c.isActiveAndEnabled && c.owner.InScene && c.owner.tag == "MainCamera") return c;
				return null;
			}
		}

		Vector2 HalfExtents(float distance)
		{
			float halfH = distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(halfH * aspect, halfH);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector2 half = HalfExtents(v.z);
			Vector3 local = new Vector3((v.x * 2f - 1f) * half.x, (v.y * 2f - 1f) * half.y, v.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 half = HalfExtents(local.z);
			return new Vector3((local.x / half.x + 1f) * 0.5f, (local.y / half.y + 1f) * 0.5f, local.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.length = (float)lengthSamples / frequency;
			return c;
		}
	}

	/// <summary>
	/// Playing keeps isPlaying true until the clip's length has passed (or for ever when looping).
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public float time;
		internal bool playing, paused;
		float oneShotTime;

		public bool isPlaying { get { return playing || oneShotTime > 0f; } }

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			paused = false;
			time = 0f;
			if (StandIn.Host.SoundStarted != null) StandIn.Host.SoundStarted(clip);
		}

		public void Stop() { playing = paused = false; time = 0f; }
		public void Pause() { if (playing) paused = true; playing = false; }
		public void UnPause() { if (paused) playing = true; paused = false; }
		public void PlayOneShot(AudioClip c)
		{
			if (c == null) return;
			oneShotTime = Mathf.Max(oneShotTime, c.length);
			if (StandIn.Host.SoundStarted != null) StandIn.Host.SoundStarted(c);
		}

		internal override void EngineEnable()
		{
			if (clip != null && !playing) Play();
		}

		internal override void EngineDisable() { playing = false; }

		internal void Step(float dt)
		{
			oneShotTime -= dt;
			if (!playing || destroyed) return;
			time += dt;
			if (!loop && clip != null && time >= clip.length) { playing = false; time = 0f; }
		}
	}
}

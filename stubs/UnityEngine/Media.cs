// Stand-in for the Unity 4 engine's audio, animation, particles, lights, renderers, cameras and GUI: not the
// engine. Nothing is drawn or heard; each keeps the state the scripts set and read, with the timings of the
// project's DESIGN.md, and the host can read what is on the screen.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float length = 1f;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioListener : Behaviour
	{
		/// <summary>
		/// Starts at 0 in this stub, unlike Unity, where the global listener volume starts at 1.
		/// </summary>
		public static float volume { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public float pan;
		bool playing;
		float startedAt;

		// Plays for the clip's length in scaled time, unless it loops.
		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); }
		}

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			startedAt = Time.time;
			Host.Sounds.Add(clip.name);
		}

		public void Stop() { playing = false; }

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

		/// <summary>
		/// Here the clip name is only recorded for the host and volumeScale is ignored, unlike
		/// Unity, which plays the clip through this source at its volume times volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null) Host.Sounds.Add(clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }

		// A temporary "One shot audio" object plays the clip and goes when it ends.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (clip == null) return;
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Object.Destroy(go, clip.length);
		}

		internal override void OnCloned()
		{
			base.OnCloned();
			playing = false;
		}
	}

	public class AnimationState
	{
		public readonly string name;
		public float length = 1f;
		float speedValue = 1f;
		float timeValue;
		float lastSync;
		WrapMode wrap;
		internal Animation owner;
		internal bool playing;
		internal float queuedAt = -1f;

		internal AnimationState(Animation owner, string name)
		{
			this.owner = owner;
			this.name = name;
		}

		internal void Sync()
		{
			if (playing) timeValue += (Time.time - lastSync) * speedValue;
			lastSync = Time.time;
			if (playing && !Loops && (speedValue < 0 ? timeValue <= 0 : timeValue >= length)) playing = false;
		}

		bool Loops
		{
			get
			{
				WrapMode w = wrapMode == WrapMode.Default ? owner.wrapMode : wrapMode;
				return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever;
			}
		}

		public float speed
		{
			get { return speedValue; }
			set
			{
				Sync();
				speedValue = value;
			}
		}

		public float normalizedTime
		{
			get
			{
				Sync();
				return length > 0 ? timeValue / length : 0;
			}
			set
			{
				Sync();
				timeValue = value * length;
			}
		}

		public WrapMode wrapMode { get { return wrap; } set { wrap = value; } }
		public int layer { get; set; }

		internal void Start()
		{
			Sync();
			timeValue = speedValue < 0 ? length : 0;
			playing = true;
			queuedAt = -1f;
		}

		internal bool Playing()
		{
			Sync();
			return playing;
		}
	}

	// Clips are states by name; a state asked for and not set by the scene is a 1 s placeholder.
	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		List<AnimationState> order = new List<AnimationState>();
		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState(this, name);
					states[name] = s;
					order.Add(s);
				}
				return s;
			}
		}

		void StartQueued()
		{
			foreach (AnimationState s in order)
				if (s.queuedAt >= 0 && !order.Exists(o => o != s && o.Playing())) s.Start();
		}

		public bool isPlaying
		{
			get
			{
				StartQueued();
				return order.Exists(s => s.Playing());
			}
		}

		public bool IsPlaying(string name)
		{
			StartQueued();
			AnimationState s;
			return states.TryGetValue(name, out s) && s.Playing();
		}

		public bool Play() { return order.Count > 0 && Play(order[0].name); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		// A state already playing goes on; the others of its layer (or all) stop.
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = this[animation];
			foreach (AnimationState o in order)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer))
				{
					o.Sync();
					o.playing = false;
				}
			if (!s.Playing()) s.Start();
			// Gives true even for a name the scene never set, since the indexer makes a
			// placeholder state; Unity returns false when the animation holds no clip of that
			// name.
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }
		/// <summary>
		/// fadeLength is ignored and the switch is instant, unlike Unity, which blends the states'
		/// weights over fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public AnimationState PlayQueued(string animation)
		{
			AnimationState s = this[animation];
			if (isPlaying) s.queuedAt = Time.time;
			else s.Start();
			return s;
		}

		/// <summary>
		/// Queues with no fade and ignores fadeLength, unlike Unity, which cross-fades into the
		/// queued state over that time.
		/// </summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }

		public void Stop()
		{
			foreach (AnimationState s in order)
			{
				s.Sync();
				s.playing = false;
				s.queuedAt = -1f;
			}
		}

		public IEnumerator GetEnumerator() { return order.ToArray().GetEnumerator(); }

		internal override void OnCloned()
		{
			base.OnCloned();
			Dictionary<string, AnimationState> old = states;
			states = new Dictionary<string, AnimationState>();
			order = new List<AnimationState>();
			foreach (AnimationState s in old.Values)
			{
				AnimationState c = this[s.name];
				c.length = s.length;
				c.speed = s.speed;
				c.wrapMode = s.wrapMode;
				c.layer = s.layer;
			}
		}
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position { get; set; }
			public float lifetime { get; set; }
			public float startLifetime { get; set; }
		}

		public float emissionRate = 10f;
		public bool enableEmission = true;
		public bool loop = true;
		public float startRotation;
		public float startSpeed = 5f;
		public int maxParticles = 1000;
		public float startLifetime = 5f;
		public float startSize = 1f;
		public Color startColor = Color.white;
		public float duration = 5f;
		bool playing;
		bool paused;
		float startedAt;
		float stoppedAt = float.NegativeInfinity;

		public bool isPlaying { get { return playing && !paused && (loop || Time.time - startedAt < duration); } }

		public void Play()
		{
			if (!playing || !paused) startedAt = Time.time;
			playing = true;
			paused = false;
		}

		public void Stop()
		{
			if (playing) stoppedAt = Time.time;
			playing = false;
			paused = false;
		}

		public void Pause() { paused = playing; }

		// Alive while emitting and until the last particles have lived out their lifetime.
		public bool IsAlive()
		{
			float end = playing && !loop ? startedAt + duration : stoppedAt;
			return isPlaying || paused || Time.time < end + startLifetime;
		}

		// Live particles, brought up to the time when read: while it plays with emission on, emissionRate a
		// second are born at its position; they stay where they are and die after startLifetime.
		List<Particle> live = new List<Particle>();
		float liveAt;

		void Live()
		{
			float dt = Time.time - liveAt;
			for (int i = live.Count - 1; i >= 0; i--)
			{
				Particle p = live[i];
				p.lifetime -= dt;
				if (p.lifetime > 0) live[i] = p; else live.RemoveAt(i);
			}
			int born = isPlaying && enableEmission ? (int)(Time.time * emissionRate) - (int)(Math.Max(liveAt, startedAt) * emissionRate) : 0;
			for (int i = 0; i < born && live.Count < maxParticles; i++)
				live.Add(new Particle { position = transform.position, lifetime = startLifetime, startLifetime = startLifetime });
			liveAt = Time.time;
		}

		public int particleCount { get { Live(); return live.Count; } }

		public int GetParticles(Particle[] particles)
		{
			Live();
			int n = Math.Min(particles.Length, live.Count);
			live.CopyTo(0, particles, 0, n);
			return n;
		}

		public void SetParticles(Particle[] particles, int size) { live = new List<Particle>(particles).GetRange(0, size); }

		// A new instance plays at once, as the engine's play-on-awake default does.
		internal override void OnCloned()
		{
			playing = true;
			paused = false;
			startedAt = Time.time;
			stoppedAt = float.NegativeInfinity;
			live = new List<Particle>();
			liveAt = Time.time;
		}
	}

	public class ParticleEmitter : Component
	{
		public float minSize;
		public float maxSize;
	}

	public class Light : Behaviour
	{
		float intensityValue = 1f;
		public float range = 10f;
		public Color color = Color.white;

		// Held to 0..8.
		public float intensity { get { return intensityValue; } set { intensityValue = Mathf.Clamp(value, 0, 8); } }
	}

	public class Shader : Object { }

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Shader shader = new Shader();
		public int renderQueue = 2000;
		internal Dictionary<string, object> properties = new Dictionary<string, object>();

		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }

		public void SetTexture(string propertyName, Texture texture)
		{
			if (propertyName == "_MainTex") mainTexture = texture;
			else properties[propertyName] = texture;
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			if (propertyName == "_MainTex") mainTextureScale = scale;
			else properties[propertyName + "_ST"] = scale;
		}

		internal Material Copy()
		{
			Material m = (Material)ShallowCopy();
			m.properties = new Dictionary<string, object>(properties);
			return m;
		}
	}

	public class Renderer : Component
	{
		bool isEnabled = true;
		Material[] shared = { new Material() };
		bool instanced;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

		// The renderer's own copy of its materials, made on first use as the engine does; a scene may hold several.
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					shared = Array.ConvertAll(shared, m => m.Copy());
					instanced = true;
				}
				return shared;
			}
			set
			{
				shared = value;
				instanced = true;
			}
		}

		public Material material
		{
			get { return materials[0]; }
			set
			{
				shared = new[] { value };
				instanced = true;
			}
		}

		internal override void OnCloned() { instanced = false; }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		internal Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }

		internal override void OnCloned()
		{
			base.OnCloned();
			positions = new Dictionary<int, Vector3>(positions);
		}
	}

	public class Camera : Behaviour
	{
		// The first enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.camera;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			// Maps over the whole screen in this stub; Unity maps over the camera's pixel
			// rectangle, which matches the screen only for a camera whose viewport covers it.
			return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
		}
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		Material shown = new Material();

		public Material material { get { return shown; } }

		internal override void OnCloned()
		{
			base.OnCloned();
			shown = shown.Copy();
		}
	}

	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ScriptableObject : Object { }

	public class GUISkin : ScriptableObject { }

	// OnGUI calls are recorded for the frame; nothing is drawn and no control is dragged.
	public static class GUI
	{
		public static Matrix4x4 matrix { get; set; }
		public static Color color { get; set; }
		public static GUISkin skin { get; set; }
		public static int depth { get; set; }

		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
		{
			Host.GuiCalls.Add("HorizontalScrollbar " + position + " " + value);
			return value;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Host.GuiCalls.Add("HorizontalSlider " + position + " " + value);
			return value;
		}

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			Host.GuiCalls.Add("DrawTexture " + position + " " + (image == null ? "" : image.name));
		}
	}
}

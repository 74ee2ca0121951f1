// Stand-ins for Unity's rendering, audio, camera and animation components. Art is blank: meshes, textures,
// materials and clips are placeholders that keep their names and the values the scripts set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Mesh : Object
	{
		// The meshes combined into this one, in order (a text's glyphs keep their names here).
		public Mesh[] combined = new Mesh[0];
		/// <summary>
		/// Only records which meshes were combined and ignores their transforms; Unity merges the
		/// geometry into this mesh.
		/// </summary>
		public void CombineMeshes(CombineInstance[] instances) { combined = instances.Select(i => i.mesh).ToArray(); }
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() { }
		/// <summary>
		/// Copies only the texture, colour and name; Unity's copy also keeps the texture offset,
		/// scale and the other properties.
		/// </summary>
		public Material(Material source) { mainTexture = source.mainTexture; color = source.color; name = source.name; }
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; if (propertyName == "_Color") color = value; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : color; }
		/// <summary>
		/// Offsets and scales for textures other than _MainTex are dropped here; Unity keeps them
		/// per property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { if (propertyName == "_MainTex") mainTextureScale = scale; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = { new Material() };
		[NonSerialized] bool own;
		public Material sharedMaterial { get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; } set { sharedMaterials = new[] { value }; own = false; } }
		// As in Unity, the first use of material(s) gives this renderer its own copies.
		public Material[] materials
		{
			get
			{
				if (!own) { sharedMaterials = sharedMaterials.Select(m => m == null ? new Material() : new Material(m)).ToArray(); own = true; }
				return sharedMaterials;
			}
			set { sharedMaterials = value; own = true; }
		}
		public Material material
		{
			get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
			set { materials = new[] { value }.Concat(sharedMaterials.Skip(1)).ToArray(); }
		}
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
		public float time = 5, startWidth = 1, endWidth = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission, maxEmission, minSize, maxSize, minEnergy, maxEnergy;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, playOnAwake = true;
		[NonSerialized] float played = -1;
		public bool isPlaying { get { return played >= 0; } }
		public void Play() { played = 0; }
		public void Stop() { played = -1; }
		internal void Advance(float dt)
		{
			if (played < 0) return;
			played += dt * Math.Abs(pitch);
			if (!loop && played >= (clip ? clip.length : 0)) played = -1;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f;
		public bool orthographic;
		public Color backgroundColor;

		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(g => g.camera && g.camera.enabled);
				return o ? o.camera : null;
			}
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			float sx = (p.x / Screen.width) * 2f - 1f, sy = (p.y / Screen.height) * 2f - 1f;
			Transform t = transform;
			if (orthographic)
				return new Ray(t.position + t.right * (sx * orthographicSize * aspect) + t.up * (sy * orthographicSize), t.forward);
			// The ray starts at the camera's position, not on the near clip plane as it does in
			// Unity.
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Ray(t.position, t.forward + t.right * (sx * h * aspect) + t.up * (sy * h));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Transform t = transform;
			Vector3 d = p - t.position;
			float x = Vector3.Dot(d, t.right), y = Vector3.Dot(d, t.up), z = Vector3.Dot(d, t.forward);
			float sx, sy;
			if (orthographic) { sx = x / (orthographicSize * aspect); sy = y / orthographicSize; }
			else
			{
				float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				sx = x / (z * h * aspect); sy = y / (z * h);
			}
			return new Vector3((sx + 1f) * 0.5f * Screen.width, (sy + 1f) * 0.5f * Screen.height, z);
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public int intParameter;
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public bool loop = true;
		public List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f, time;
		public bool enabled;
		public float length { get { return clip.length; } }
	}

	// States by clip name (a name with no clip gets a plain one-second looping clip), one playing at a time;
	// its time advances with deltaTime and calls the clip's events on the object's scripts as it passes them.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public List<AnimationClip> clips = new List<AnimationClip>();
		[NonSerialized] Dictionary<string, AnimationState> states;
		[NonSerialized] AnimationState playing;
		[NonSerialized] bool started;

		public AnimationState this[string name]
		{
			get
			{
				if (states == null) states = new Dictionary<string, AnimationState>();
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					// Unity's indexer gives null for a name with no clip, and its Play then
					// returns false.
					AnimationClip c = clips.FirstOrDefault(x => x.name == name) ?? new AnimationClip { name = name };
					states[name] = s = new AnimationState { name = name, clip = c };
				}
				return s;
			}
		}

		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing != null && playing.name == name; }
		public bool Play() { return clip ? Play(clip.name) : false; }
		public bool Play(string name)
		{
			playing = this[name];
			playing.time = 0;
			playing.enabled = true;
			return true;
		}
		/// <summary>
		/// There is no blending: fadeLength is ignored and the clip starts at once, unlike Unity's
		/// gradual crossfade.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { if (!IsPlaying(name)) Play(name); }
		public void CrossFade(string name) { CrossFade(name, 0.3f); }
		public void Stop() { if (playing != null) playing.enabled = false; playing = null; }
		public void Stop(string name) { if (IsPlaying(name)) Stop(); }

		internal void Advance(float dt)
		{
			if (playing == null && !started && playAutomatically && clip) Play(clip.name);
			started = true;
			AnimationState s = playing;
			if (s == null || !enabled || dt == 0) return;
			float from = s.time, to = from + dt * s.speed, len = Math.Max(s.clip.length, 1e-3f);
			foreach (AnimationEvent e in s.clip.events)
				for (float t = e.time; t <= Math.Max(from, to); t += len)
				{
					if (t >= Math.Min(from, to) && t < Math.Max(from, to))
						Runtime.SendAll(gameObject, e.functionName, e.intParameter);
					if (!s.clip.loop) break;
				}
			s.time = to;
			if (!s.clip.loop && s.time >= len) { s.time = len; if (playing == s) playing = null; }
		}
	}
}

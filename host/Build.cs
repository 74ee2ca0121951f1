// One-line placeholders for the scenes: objects with blank art, scripts with their art fields filled.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Build
{
	static readonly Texture blankTexture = new Texture { name = "blank" };
	static readonly AudioClip blankClip = new AudioClip { name = "blank" };
	static readonly Mesh blankMesh = new Mesh { name = "blank" };

	// A placeholder: blank renderer, mesh, sound, animation and particles, plus the given scripts.
	public static GameObject Obj(string name, string tag = null, params Type[] scripts)
	{
		GameObject g = new GameObject(name);
		if (tag != null) g.tag = tag;
		g.AddComponent<MeshRenderer>();
		g.AddComponent<MeshFilter>().mesh = blankMesh;
		g.AddComponent<AudioSource>();
		g.AddComponent<Animation>();
		g.AddComponent<ParticleEmitter>();
		foreach (Type t in scripts) Add(g, t);
		return g;
	}

	public static GameObject Child(this GameObject parent, string name, string tag = null, params Type[] scripts)
	{
		GameObject g = Obj(name, tag, scripts);
		g.transform.parent = parent.transform;
		g.transform.localPosition = Vector3.zero;
		return g;
	}

	// A prefab: built like a placeholder, but inert until Instantiate copies it.
	public static GameObject Prefab(string name, string tag = null, params Type[] scripts)
	{
		return Runtime.Prefab(() => Obj(name, tag, scripts));
	}
	public static GameObject Prefab(Func<GameObject> make) { return Runtime.Prefab(make); }

	public static T Get<T>(this GameObject g) where T : Component { return g.GetComponent<T>() ?? (T)Add(g, typeof(T)); }

	// Adds a component and gives its empty texture, sound, mesh and material fields blank art.
	public static Component Add(GameObject g, Type type)
	{
		Component c = g.AddComponent(type);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.GetValue(c) == null)
			{
				Type e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				object art = Art(e);
				if (art == null) continue;
				if (!f.FieldType.IsArray) { f.SetValue(c, art); continue; }
				Array a = Array.CreateInstance(e, 64);
				for (int i = 0; i < a.Length; i++) a.SetValue(art, i);
				f.SetValue(c, a);
			}
		return c;
	}

	static object Art(Type t)
	{
		if (t == typeof(Texture)) return blankTexture;
		if (t == typeof(AudioClip)) return blankClip;
		if (t == typeof(Mesh)) return blankMesh;
		if (t == typeof(Material)) return new Material();
		return null;
	}

	public static T Collide<T>(this GameObject g, bool trigger = false) where T : Collider
	{
		T c = g.Get<T>();
		c.isTrigger = trigger;
		return c;
	}

	public static Rigidbody Body(this GameObject g)
	{
		Rigidbody r = g.Get<Rigidbody>();
		r.useGravity = false;
		return r;
	}

	// An animation clip whose events call the named method with the given int when the clip passes their time.
	public static void Clip(this GameObject g, string name, float length, params (float time, string method, int arg)[] events)
	{
		AnimationClip c = new AnimationClip { name = name, length = length };
		foreach (var e in events) c.AddEvent(new AnimationEvent { time = e.time, functionName = e.method, intParameter = e.arg });
		g.GetComponent<Animation>().clips.Add(c);
	}

	public static GameObject Camera(string name = "Main Camera", Vector3 position = default(Vector3))
	{
		GameObject g = new GameObject(name);
		g.tag = "MainCamera";
		g.AddComponent<Camera>();
		g.AddComponent<AudioSource>();
		g.AddComponent<Animation>();
		g.transform.position = position;
		g.transform.localEulerAngles = new Vector3(90, 0, 0);
		return g;
	}
}

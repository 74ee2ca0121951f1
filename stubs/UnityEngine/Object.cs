// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// Instantiate clones a hierarchy with its components' serialized fields and runs the clones' Awake;
// Destroy is deferred to the end of the frame; a destroyed object tests false and == null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		public static Object Instantiate(Object original) { return Clone(original, null, null); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original is GameObject || original is Component)
			{
				GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
				GameObject copy = Cloner.Clone(source, position ?? source.transform.position, rotation ?? source.transform.rotation);
				if (original is GameObject) return copy;
				return copy.components[source.components.IndexOf((Component)original)];
			}
			Object asset = (Object)original.MemberwiseClone();
			asset.name = original.name + "(Clone)";
			return asset;
		}

		public static void Destroy(Object obj)
		{
			if (obj) Runtime.destroyQueue.Add(obj);
		}

		// The live components of that type on active objects.
		public static Object[] FindObjectsOfType(Type type)
		{
			return Runtime.objects.Where(o => o.live && o.active).SelectMany(o => o.components)
				.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		internal bool keep;
		public string tag = "Untagged";
		public int layer;
		public bool active = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			isPrefab = Runtime.buildingPrefab;
			AddComponent(typeof(Transform));
			if (!isPrefab) Runtime.objects.Add(this);
		}

		internal bool live { get { return !destroyed && !isPrefab; } }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Runtime.Created((MonoBehaviour)c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		static IEnumerable<GameObject> Live() { return Runtime.objects.Where(o => o.live && o.active); }

		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject o in Live())
			{
				if (o.name != path[0]) continue;
				if (path.Length == 1) return o;
				Transform t = o.transform.Find(path[1]);
				if (t) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Live().FirstOrDefault(o => o.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Live().Where(o => o.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		/// <summary>
		/// print writes to standard error in this stub, while Unity's print logs through Debug.Log.
		/// </summary>
		public static void print(object message) { Console.Error.WriteLine(message); }
	}

	// Copies a hierarchy as Unity's Instantiate does: every component's serialized fields (public and not
	// [NonSerialized], or [SerializeField]), with references into the copied hierarchy pointed at the copies.
	static class Cloner
	{
		// The copy is placed before its scripts' Awake runs.
		public static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			bool was = Runtime.buildingPrefab;
			Runtime.buildingPrefab = false;
			Runtime.deferAwake++;
			GameObject root = Copy(source, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			Runtime.buildingPrefab = was;
			root.name = source.name + "(Clone)";
			root.transform.localPosition = position;
			root.transform.localRotation = rotation;
			root.transform.localScale = source.transform.localScale;
			Runtime.deferAwake--;
			Runtime.AwakeDeferred();
			return root;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag; copy.layer = source.layer; copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parentRaw = parent;
			if (parent) parent.children.Add(copy.transform);
			foreach (Component c in source.components.Skip(1))
				if (!c.destroyed) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children.ToList())
				if (!child.destroyed) Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Transform)
			{
				Transform a = (Transform)from, b = (Transform)to;
				b.localPosition = a.localPosition; b.localRotation = a.localRotation; b.localScale = a.localScale;
				return;
			}
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool engine = t.Assembly == typeof(Object).Assembly;
					if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Remap(f.GetValue(from), map, engine));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map, bool engine)
		{
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			if (value is Array && !(value is string))
			{
				Array a = (Array)((Array)value).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map, engine), i);
				return a;
			}
			if (engine && value != null && value.GetType().IsGenericType)
			{
				return Activator.CreateInstance(value.GetType(), value);
			}
			return value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}

// The stand-in's frame loop, driven by the host: Start before the first Update, FixedUpdate and the physics
// step every 0.02 s of game time, Update, animation, then deferred destroys and a pending LoadLevel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<MonoBehaviour> awakeQueue = new List<MonoBehaviour>();
		internal static int deferAwake;
		internal static bool buildingPrefab;
		static float fixedClock;

		// The host's builders, one per scene name; each creates that scene's objects.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static event Action<string> sceneLoaded;
		internal static string pendingLevel;
		public static bool quit;
		public static float frameTime = 1f / 60f;

		// Clears every object and setting, for a new run in the same process.
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); destroyQueue.Clear(); awakeQueue.Clear(); scenes.Clear();
			sceneLoaded = null; pendingLevel = null; quit = false; deferAwake = 0; buildingPrefab = false; fixedClock = 0;
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
			AudioListener.volume = 1; Input.held.Clear(); Application.externalCalls.Clear();
			Physics.Reset();
		}

		// Objects made inside Prefab() are prefabs: no messages, not found, cloned by Instantiate.
		public static GameObject Prefab(Func<GameObject> make)
		{
			bool was = buildingPrefab;
			buildingPrefab = true;
			try { return make(); } finally { buildingPrefab = was; }
		}

		internal static void Created(MonoBehaviour b)
		{
			if (b.gameObject.isPrefab) return;
			behaviours.Add(b);
			awakeQueue.Add(b);
			if (deferAwake == 0) AwakeDeferred();
		}

		internal static void AwakeDeferred()
		{
			if (deferAwake > 0) return;
			while (awakeQueue.Count > 0)
			{
				MonoBehaviour b = awakeQueue[0];
				awakeQueue.RemoveAt(0);
				if (b.destroyed || b.awoken || b.gameObject.isPrefab) continue;
				b.awoken = true;
				Send(b, "Awake");
			}
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo Method(Type t, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((t, name), out m))
			{
				for (Type x = t; x != null && m == null; x = x.BaseType)
					m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(i => i.Name == name && i.GetParameters().Length <= 1);
				methods[(t, name)] = m;
			}
			return m;
		}

		internal static void Send(MonoBehaviour b, string message, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}

		// Sends a message to every script on the object, as Unity's SendMessage does.
		internal static void SendAll(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Send((MonoBehaviour)c, message, arg);
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.awoken && b.gameObject.active; }

		static void Starts()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Runs(b) && !b.started) { b.started = true; Send(b, "Start"); }
		}

		// Loads the first scene straight away.
		public static void Boot(string scene)
		{
			pendingLevel = scene;
			EndFrame();
		}

		public static void Frame()
		{
			Time.frameCount++;
			float dt = frameTime * Time.timeScale;
			Time.time += dt;
			Starts();
			fixedClock += dt;
			while (fixedClock >= Time.fixedDeltaTime && dt > 0)
			{
				fixedClock -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in behaviours.ToArray()) if (Runs(b) && b.started) Send(b, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			Starts();
			foreach (MonoBehaviour b in behaviours.ToArray()) if (Runs(b) && b.started) Send(b, "Update");
			foreach (GameObject o in objects.ToArray())
				if (o.live)
					foreach (Component c in o.components.ToArray())
						if (c is Animation && !c.destroyed) ((Animation)c).Advance(dt);
						else if (c is AudioSource && !c.destroyed) ((AudioSource)c).Advance(frameTime);
			EndFrame();
		}

		static void EndFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue) DestroyNow(o);
			}
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject o in objects.ToArray())
					if (!o.transform.root.gameObject.keep) DestroyNow(o);
				objects.RemoveAll(o => o.destroyed);
				behaviours.RemoveAll(b => b.destroyed);
				Physics.Clear();
				Application.loadedLevelName = level;
				if (sceneLoaded != null) sceneLoaded(level);
				deferAwake++;
				try { scenes[level](); }
				finally { deferAwake--; }
				AwakeDeferred();
			}
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				if (c is Transform) return;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			Transform p = go.transform.parentRaw;
			if (p) p.children.Remove(go.transform);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public static class Random
	{
		/// <summary>
		/// Fixed seed 0, so every run gives the same sequence, where Unity seeds differently each
		/// run; value is in [0, 1) here, where Unity's includes 1.
		/// </summary>
		static System.Random rng = new System.Random(0);
		public static int seed { set { rng = new System.Random(value); } }
		public static float value { get { return (float)rng.NextDouble(); } }
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed size here; Unity reports the actual screen or window.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// The buttons the host holds down this frame.
		public static readonly HashSet<string> held = new HashSet<string>();
		/// <summary>
		/// An unknown button name gives false here; Unity throws an ArgumentException for a button
		/// not set up in its input settings.
		/// </summary>
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		/// <summary>
		/// Always empty, with touchCount 0: no touch input reaches this stub.
		/// </summary>
		public static Touch[] touches { get { return new Touch[0]; } }
		public static int touchCount { get { return 0; } }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int targetFrameRate = -1;
		// No web page here: each call is recorded.
		public static readonly List<string> externalCalls = new List<string>();
		public static void LoadLevel(string name)
		{
			// A name missing from scenes throws here; Unity's LoadLevel logs an error instead.
			if (!Runtime.scenes.ContainsKey(name)) throw new ArgumentException("no scene named " + name);
			Runtime.pendingLevel = name;
		}
		public static void Quit() { Runtime.quit = true; }
		public static void ExternalEval(string script) { externalCalls.Add(script); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only for the life of the process; Unity writes PlayerPrefs to persistent
		/// storage.
		/// </summary>
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) { string v; return values.TryGetValue(key, out v) ? v : ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}

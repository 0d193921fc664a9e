// Stand-in for the Unity player loop (engine not available here): UnityEngine.Engine is the stand-in's own class; it runs frames, loads scenes from builders, fills serialized fields and calls the lifecycle methods by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		// Prefabs of Resources.Load(path): a builder that adds the prefab's components and children to the given root.
		public static Dictionary<string, Action<GameObject>> Prefabs = new Dictionary<string, Action<GameObject>>();
		public static bool QuitRequested;

		internal sealed class Invocation
		{
			internal readonly MonoBehaviour owner;
			internal readonly string name;
			internal double at;

			internal Invocation(MonoBehaviour owner, string name, float time)
			{
				this.owner = owner; this.name = name; at = Engine.time + time;
			}
		}

		const double FixedStep = 0.02;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Animator> animators = new List<Animator>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<KeyValuePair<string, bool>> loads = new List<KeyValuePair<string, bool>>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static List<Component> pending; // components a scene builder adds: they wake after it
		internal static double time, fixedTime;
		internal static float deltaTime;
		internal static int frame;
		internal static string sceneName = "";

		public static string PrefsPath { get { return PlayerPrefs.path; } set { PlayerPrefs.Load(value); } }

		public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

		public static void PressKey(KeyCode key) { pressed.Add(key); }

		public static void AddAnimationEvent(Animator a, string state, Action method)
		{
			if (a.events == null) a.events = new Dictionary<string, List<Action>>();
			if (!a.events.ContainsKey(state)) a.events[state] = new List<Action>();
			a.events[state].Add(method);
		}

		// One frame: Start of new components, FixedUpdate steps, Update, coroutines, Invokes, animation events,
		// then the destroys and scene loads asked for during the frame.
		public static void Frame(float deltaTime)
		{
			Engine.deltaTime = deltaTime;
			time += deltaTime;
			frame++;
			keys.UnionWith(pressed);
			pressed.Clear();
			foreach (Component c in components.ToArray())
				if (c.live && !c.started && !c.destroyed) { c.started = true; Call(c, "Start"); }
			for (int n = 0; fixedTime + FixedStep <= time + 1e-9; n++)
			{
				fixedTime = n < 17 ? fixedTime + FixedStep : time;
				foreach (Component c in components.ToArray())
					if (c.live && c.started && !c.destroyed) Call(c, "FixedUpdate");
			}
			foreach (Component c in components.ToArray())
				if (c.live && c.started && !c.destroyed) Call(c, "Update");
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.Ready()) co.Resume();
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || time + 1e-6 < i.at) continue;
				invokes.Remove(i);
				if (i.owner.destroyed) continue;
				if (Find(i.owner.GetType(), i.name, 0) == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
				else Call(i.owner, i.name);
			}
			foreach (Animator a in animators.ToArray()) a.Step(deltaTime);
			keys.Clear();
			ProcessDestroys();
			ProcessLoads();
			ProcessDestroys();
		}

		public static void SendToAll(string method, params object[] args)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && c.awoken && !c.destroyed && c.go.activeInHierarchy) Call(c, method, args);
			if (method == "OnApplicationQuit") PlayerPrefs.Save();
		}

		// Serialized fields (public or [SerializeField]) of the game's own types that are still null and hold a
		// UnityEngine.Object get a child object named after the field: active, except GameObjects and the game's own
		// MonoBehaviours, which start inactive and get their own fields filled. Assets get a blank placeholder.
		public static void Fill(Component c) { Fill(c, 0); }

		/// <summary>
		/// Unity leaves unassigned object references null and creates nothing. Here, recursion into
		/// the game's own MonoBehaviours stops after eight nested levels, so components created at
		/// that depth keep their own fields null.
		/// </summary>
		static void Fill(Component c, int depth)
		{
			Assembly stubs = typeof(Engine).Assembly;
			for (Type t = c.GetType(); t != null && t.Assembly != stubs; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly
						|| !typeof(Object).IsAssignableFrom(ft) || ft.IsAbstract || ft == typeof(Object) || ft == typeof(Component)
						|| ft == typeof(Behaviour) || ft == typeof(MonoBehaviour) || f.GetValue(c) != null) continue;
					bool own = ft.Assembly != stubs && typeof(MonoBehaviour).IsAssignableFrom(ft);
					Object v;
					if (ft == typeof(GameObject)) v = Child(c, f.Name, false);
					else if (typeof(Transform).IsAssignableFrom(ft)) v = Child(c, f.Name, true).transform;
					else if (typeof(Component).IsAssignableFrom(ft))
					{
						Component k = Child(c, f.Name, !own).AddComponent(ft);
						if (own && depth < 8) Fill(k, depth + 1);
						v = k;
					}
					else
					{
						v = (Object)Activator.CreateInstance(ft, true);
						v.name = f.Name;
					}
					f.SetValue(c, v);
				}
		}

		static GameObject Child(Component c, string name, bool active)
		{
			var g = new GameObject(name);
			g.self = active;
			g.transform.SetParent(c.transform, false);
			return g;
		}

		internal static void FillTree(GameObject g)
		{
			var list = new List<Component>();
			AddTree(g, list);
			foreach (Component c in list) Fill(c);
		}

		public static void Reset()
		{
			// Like quitting: every object gets OnDisable and OnDestroy, so nothing keeps observing.
			foreach (GameObject g in roots.ToArray()) DestroyNow(g);
			foreach (Component c in components) c.destroyed = true;
			roots.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); animators.Clear();
			destroyQueue.Clear(); loads.Clear(); keys.Clear(); pressed.Clear(); Resources.cache.Clear();
			pending = null;
			time = fixedTime = 0;
			deltaTime = 0;
			frame = 0;
			sceneName = "";
			QuitRequested = false;
			PlayerPrefs.Load(null);
			Application.ClearCallbacks();
		}

		internal static MethodInfo Find(Type type, string name, int argc)
		{
			MethodInfo m;
			var key = (type, name, argc);
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == argc);
			return methods[key] = m;
		}

		internal static void Call(Component c, string name, params object[] args)
		{
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
		}

		internal static void Added(Component c)
		{
			if (pending != null) pending.Add(c);
			else if (c.go.activeInHierarchy) Wake(c);
		}

		internal static void Added(GameObject g)
		{
			if (pending != null) AddTree(g, pending);
			else if (g.activeInHierarchy) Activate(g);
		}

		static void AddTree(GameObject g, List<Component> list)
		{
			list.AddRange(g.components.Where(c => !(c is Transform)));
			foreach (Transform t in g.transform.children) AddTree(t.go, list);
		}

		static void Wake(Component c)
		{
			if (c.destroyed) return;
			if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			if (!c.live && c.on && !c.destroyed && c.go.activeInHierarchy) { c.live = true; Call(c, "OnEnable"); }
		}

		static void Sleep(Component c)
		{
			if (c.live) { c.live = false; Call(c, "OnDisable"); }
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == c) co.Stop();
		}

		internal static void EnabledChanged(Component c)
		{
			if (pending != null || c.destroyed) return;
			if (c.on) { if (c.awoken && !c.live && c.go.activeInHierarchy) { c.live = true; Call(c, "OnEnable"); } }
			else if (c.live) { c.live = false; Call(c, "OnDisable"); }
		}

		internal static void ActiveChanged(GameObject g, bool was)
		{
			if (pending != null) return;
			bool now = g.activeInHierarchy;
			if (!was && now) Activate(g);
			else if (was && !now) Deactivate(g);
		}

		static void Activate(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (g.activeInHierarchy) Wake(c);
			foreach (Transform t in g.transform.children.ToArray())
				if (t.go.activeInHierarchy) Activate(t.go);
		}

		static void Deactivate(GameObject g)
		{
			foreach (Component c in g.components.ToArray()) Sleep(c);
			foreach (Transform t in g.transform.children.ToArray())
				if (t.go.self) Deactivate(t.go);
		}

		static void ProcessDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null)
			{
				if (g.activeInHierarchy) Deactivate(g);
				Kill(g, true);
				g.transform.Detach();
			}
			else if (c is Transform) Debug.LogError("Destroying the transform component is not permitted.");
			else if (c != null)
			{
				Sleep(c);
				Kill(c, true);
				c.go.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Kill(GameObject g, bool callbacks)
		{
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.go, callbacks);
			foreach (Component c in g.components.ToArray()) Kill(c, callbacks);
			g.destroyed = true;
		}

		static void Kill(Component c, bool callbacks)
		{
			if (c.destroyed) return;
			if (callbacks && c.awoken) Call(c, "OnDestroy");
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == c) co.Stop();
			invokes.RemoveAll(i => i.owner == c);
			components.Remove(c);
			c.destroyed = true;
		}

		static void ProcessLoads()
		{
			while (loads.Count > 0)
			{
				KeyValuePair<string, bool> load = loads[0];
				loads.RemoveAt(0);
				Action build;
				if (!Scenes.TryGetValue(load.Key, out build))
				{
					Debug.LogError("Scene '" + load.Key + "' couldn't be loaded because it has not been added to the build settings.");
					continue;
				}
				if (!load.Value)
				{
					foreach (GameObject g in roots.ToArray())
						if (!g.keep) DestroyNow(g);
					sceneName = load.Key;
				}
				pending = new List<Component>();
				try { build(); }
				catch (Exception e) { Debug.LogException(e); }
				foreach (Component c in pending.ToArray())
					if (!c.destroyed) Fill(c);
				List<Component> added = pending;
				pending = null;
				foreach (Component c in added)
					if (c.go.activeInHierarchy) Wake(c);
			}
		}
	}
}

// Stand-in for Unity's UnityEngine.Object (engine not available here): names, destroyed-equals-null, Destroy at end of frame, DontDestroyOnLoad, Instantiate, FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = (object)x == null, yn = (object)y == null;
			if (xn && yn) return true;
			if (yn) return x.destroyed;
			if (xn) return y.destroyed;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return exists != null; }

		public override bool Equals(object other) { return (other == null || other is Object) && this == (Object)other; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj)
		{
			if ((object)obj != null) Engine.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (g == null) return;
			while (g.transform.parent != null) g = g.transform.parent.gameObject;
			g.keep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.components.Where(c => !c.destroyed && c.gameObject.activeInHierarchy).OfType<T>().ToArray();
		}

		public static Object Instantiate(Object original) { return Clone(original, null, false, null); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Clone(original, null, false, t => { t.position = position; t.rotation = rotation; });
		}

		public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
		{
			return (T)Clone(original, parent, instantiateInWorldSpace, null);
		}

		// Copies the hierarchy of a GameObject (or of a component's GameObject) with its components; fields that
		// point inside the original hierarchy point to the copies, like Unity's clone.
		static Object Clone(Object original, Transform parent, bool worldStays, Action<Transform> place)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Component comp = original as Component;
			GameObject src = comp != null ? comp.gameObject : original as GameObject;
			if (src == null)
			{
				Object o = (Object)original.MemberwiseClone();
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(src, map);
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map.ToArray())
				if (p.Key is Component && !(p.Key is Transform)) CopyFields((Component)p.Key, (Component)p.Value, map);
			Transform t = copy.transform;
			if (parent != null)
			{
				t.Attach(parent);
				if (worldStays) { t.position = src.transform.position; t.rotation = src.transform.rotation; }
			}
			if (place != null) place(t);
			Engine.Added(copy);
			return comp != null ? map[comp] : copy;
		}

		static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name);
			g.self = src.self;
			g.tag = src.tag;
			g.transform.CopyFrom(src.transform);
			map[src] = g;
			map[src.transform] = g.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var k = (Component)Activator.CreateInstance(c.GetType(), true);
				k.go = g;
				g.components.Add(k);
				Engine.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in src.transform.children)
				Copy(child.gameObject, map).transform.Attach(g.transform);
			return g;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			// This stub copies every instance field declared below Behaviour or Component,
			// including private ones without SerializeField; Unity's clone copies only serialized
			// fields and leaves the others at their defaults.
			for (Type t = src.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, Remap(f.GetValue(src), map));
			dst.on = src.on;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object r;
			if (v is Object) return map.TryGetValue((Object)v, out r) ? r : v;
			// In this stub UnityEvent fields come out empty; Unity's clone keeps their persistent
			// listeners, though not ones added with AddListener.
			if (v is Events.UnityEventBase) return Activator.CreateInstance(v.GetType(), true);
			Array a = v as Array;
			if (a != null && a.Rank == 1)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in (IList)v) n.Add(Remap(x, map));
				return n;
			}
			return v;
		}
	}
}

// Stand-in for Unity's UnityEngine.GameObject (engine not available here): active flags, components, a RectTransform, tag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, keep, asset;
		readonly RectTransform _transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			// Every object here carries a RectTransform. In Unity, an object made with new
			// GameObject gets a plain Transform.
			_transform = new RectTransform();
			_transform.go = this;
			_transform.awoken = true;
			components.Add(_transform);
			Engine.roots.Add(this);
		}

		public string tag { get; set; } = "Untagged";

		public Transform transform { get { return _transform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && !asset && self && (_transform.parentT == null || _transform.parentT.go.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			Engine.ActiveChanged(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			Engine.components.Add(c);
			Engine.Added(c);
			return c;
		}

		// An engine component that the object lacks is added, as the scene object would carry it.
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			if (!destroyed && type.Assembly == typeof(Engine).Assembly && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
				&& type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour))
				return AddComponent(type);
			return null;
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}
}

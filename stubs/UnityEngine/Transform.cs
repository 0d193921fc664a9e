// Stand-in for Unity's UnityEngine.Transform and RectTransform (engine not available here): hierarchy, siblings, positions, rotation and scale as plain values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 _position, _scale = new Vector3(1, 1, 1);
		Quaternion _rotation = Quaternion.identity;

		public Transform parent { get { return parentT; } set { SetParent(value); } }

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(parent, parentT)) return;
			bool was = go.activeInHierarchy;
			Vector3 p = position;
			Quaternion r = rotation;
			Attach(parent);
			if (worldPositionStays) { position = p; rotation = r; }
			Engine.ActiveChanged(go, was);
		}

		internal void Attach(Transform p)
		{
			Detach();
			parentT = p;
			if (p != null) p.children.Add(this);
			else if (!go.asset) Engine.roots.Add(go);
		}

		internal void Detach()
		{
			if (parentT != null) parentT.children.Remove(this);
			else Engine.roots.Remove(go);
		}

		internal void CopyFrom(Transform t)
		{
			_position = t._position;
			_rotation = t._rotation;
			_scale = t._scale;
			((RectTransform)this).sizeDelta = ((RectTransform)t).sizeDelta;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public int GetSiblingIndex() { return parentT != null ? parentT.children.IndexOf(this) : Engine.roots.IndexOf(go); }

		public void SetSiblingIndex(int index)
		{
			if (parentT != null) Move(parentT.children, this, index);
			else if (!go.asset) Move(Engine.roots, go, index);
		}

		static void Move<T>(List<T> list, T item, int index)
		{
			list.Remove(item);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), item);
		}

		public Vector3 localPosition { get { return _position; } set { _position = value; } }

		public Vector3 position
		{
			// In this stub the parent's rotation and scale are ignored, so the world position is
			// the parent's position plus the local offset; Unity applies the parent's full
			// rotation and scale.
			get { return parentT == null ? _position : parentT.position + _position; }
			set { _position = parentT == null ? value : value - parentT.position; }
		}

		public Quaternion localRotation { get { return _rotation; } set { _rotation = value; } }

		public Quaternion rotation
		{
			get { return parentT == null ? _rotation : parentT.rotation * _rotation; }
			set { _rotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Vector3 localEulerAngles { get { return _rotation.eulerAngles; } set { _rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Vector3 localScale { get { return _scale; } set { _scale = value; } }

		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { _rotation = (_rotation * Quaternion.Euler(xAngle, yAngle, zAngle)).Normalized(); }

		public void Rotate(Vector3 axis, float angle) { _rotation = (_rotation * Quaternion.AngleAxis(angle, axis)).Normalized(); }

		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}
}

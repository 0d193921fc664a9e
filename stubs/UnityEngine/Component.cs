// Stand-in for Unity's UnityEngine.Component, Behaviour, MonoBehaviour and coroutines (engine not available here): lifecycle state, StartCoroutine, Invoke.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, live, started, on = true;

		public GameObject gameObject { get { return go; } }

		public Transform transform { get { return go.transform; } }

		public string tag { get { return go.tag; } set { go.tag = value; } }

		public override string name
		{
			get { return go != null ? go.name : base.name; }
			set { if (go != null) go.name = value; else base.name = value; }
		}

		/// <summary>
		/// Goes through GameObject.GetComponent, so a missing engine component type is created and
		/// returned, whereas Unity returns null.
		/// </summary>
		public T GetComponent<T>() { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled
		{
			get { return on; }
			set { if (on == value) return; on = value; Engine.EnabledChanged(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return Run(routine);
		}

		internal Coroutine Run(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine, frame = -1 };
			Engine.coroutines.Add(c);
			c.Resume();
			return c;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in Engine.coroutines.ToArray())
				if (c.owner == this && c.routine == routine) c.Stop();
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.Stop();
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation(this, methodName, time)); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	// One running coroutine: resumed once a frame after Update when what it yielded is over.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object wait;
		internal Coroutine child;
		internal double until;
		internal int frame;

		internal bool Ready()
		{
			if (frame >= Engine.frame) return false;
			if (wait is WaitForSeconds) return Engine.time + 1e-6 >= until;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			// WaitForEndOfFrame also ends up here, so the routine resumes after the next frame's
			// Update. Unity resumes it at the end of the frame in which it was yielded.
			return true;
		}

		internal void Resume()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (done) return;
			if (!more) { Finish(); return; }
			wait = routine.Current;
			frame = Engine.frame;
			if (wait is WaitForSeconds) until = Engine.time + ((WaitForSeconds)wait).seconds;
			else if (wait is IEnumerator) wait = child = owner.Run((IEnumerator)wait);
		}

		void Finish()
		{
			done = true;
			Engine.coroutines.Remove(this);
			foreach (Coroutine c in Engine.coroutines.ToArray())
				if (c.wait == this && !c.done) c.Resume();
		}

		internal void Stop()
		{
			if (done) return;
			done = true;
			Engine.coroutines.Remove(this);
			if (child != null) child.Stop();
		}
	}
}

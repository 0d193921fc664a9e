using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Base of the table states. Listeners are added on Enter and removed on Exit and when the
	/// component is destroyed.
	/// </summary>
	public abstract class State : MonoBehaviour
	{
		public virtual void Enter ()
		{
			AddListeners ();
		}

		public virtual void Exit ()
		{
			RemoveListeners ();
		}

		protected virtual void OnDestroy ()
		{
			RemoveListeners ();
		}

		protected virtual void AddListeners ()
		{
		}

		protected virtual void RemoveListeners ()
		{
		}
	}
}

/*
 * Keeps one current State component and switches between states. ChangeState fetches the state
 * component on the same GameObject, adding it if absent, and Transition calls Exit on the old
 * state before Enter on the new one.
 */
namespace AssemblyCSharp
{
	using UnityEngine;

	public class StateMachine : MonoBehaviour
	{
		protected State _currentState;
		protected bool _inTransition;

		public StateMachine ()
		{
		}

		public virtual State CurrentState {
			get { return _currentState; }
			set { this.Transition (value); }
		}

		public virtual T GetState<T> () where T : State
		{
			T target = GetComponent<T> ();

			if (target == null) {
				target = gameObject.AddComponent<T> ();
			}

			return target;
		}

		public virtual void ChangeState<T> () where T : State
		{
			this.CurrentState = GetState<T> ();
		}

		protected virtual void Transition (State value)
		{
			// Assigning the state that is already current does nothing, so Enter is not run again.
			if (_currentState == value) 
			{
				return;
			}

			_inTransition = true;

			if (_currentState != null) 
			{
				_currentState.Exit ();
			}

			_currentState = value;

			if (_currentState != null) 
			{
				_currentState.Enter ();
			}

			_inTransition = false;
		}
	}
}

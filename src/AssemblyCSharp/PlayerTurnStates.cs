/*
 * Five turn states, one for each local seat from 1 to 5, share one base class. Enter shows that
 * seat's wave view and starts its timer coroutine for the Time in Game.PlayerTurnData. Exit stops
 * that coroutine and hides the view. TeenPattiController.Turn picks the class from the turn's
 * local position, using MyTurn for seat 0.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Another seat's turn: that seat's timer runs while the turn lasts. One state a local seat
	/// (1 to 5); TableController.ResetComponents removes them between hands.
	/// </summary>
	public abstract class PlayerTurnState : BaseGameState
	{
		/// <summary>
		/// Kept so Exit can stop the timer when the turn moves on before the time runs out.
		/// </summary>
		private Coroutine WaveCoroutine;

		/// <summary>
		/// The seat counted from the local player's own seat, which is 0. Each subclass returns one
		/// fixed value, 1 to 5.
		/// </summary>
		protected abstract int LocalSeat { get; }

		public override void Enter ()
		{
			base.Enter ();
			PlayerController player = PlayerContainer.GetPlayerUsingLocal (LocalSeat);
			player.ShowWaveView ();
			WaveCoroutine = StartCoroutine (player.RunWaveAnim (Game.PlayerTurnData.Time));
		}

		public override void Exit ()
		{
			base.Exit ();
			// Stays null if Exit comes without an Enter having started the timer.
			if (WaveCoroutine != null) {
				StopCoroutine (WaveCoroutine);
			}
			PlayerContainer.GetPlayerUsingLocal (LocalSeat).HideWaveView ();
		}
	}

	public class Player1TurnState : PlayerTurnState
	{
		protected override int LocalSeat { get { return 1; } }
	}

	public class Player2TurnState : PlayerTurnState
	{
		protected override int LocalSeat { get { return 2; } }
	}

	public class Player3TurnState : PlayerTurnState
	{
		protected override int LocalSeat { get { return 3; } }
	}

	public class Player4TurnState : PlayerTurnState
	{
		protected override int LocalSeat { get { return 4; } }
	}

	public class Player5TurnState : PlayerTurnState
	{
		protected override int LocalSeat { get { return 5; } }
	}
}

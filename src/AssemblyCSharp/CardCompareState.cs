/*
 * Game state that, on entry, starts a coroutine revealing every active player's cards, then after
 * two seconds hands control to WinnerState through the controller.
 */
namespace AssemblyCSharp
{
	using UnityEngine;
	using System.Collections;

	public class CardCompareState : BaseGameState
	{
		public const string WINNER_DECLATED_EVENT 	= "CardCompareState:WinnerDeclatedEvent";

		public CardCompareState () : base()
		{

		}


		override public void Enter()
		{
			base.Enter ();

			base.StartCoroutine (CompareCards ());
		}

		override public void Exit()
		{
			base.Exit ();

		}

		IEnumerator CompareCards () {
			// Waits one frame before reading the active players.
			yield return null;
			var ActivePlayers = PlayerContainer.GetActivePlayers ();
			foreach(PlayerController player in ActivePlayers)
			{
				player.HideState ();
				player.StartSeeCardAnimation ();
			}
			yield return new WaitForSeconds (2f);
			Controller.ChangeState<WinnerState>();
		}
	}
}

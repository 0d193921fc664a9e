/*
 * Plays a two-seat side-show duel, with the seats taken from Game.SideShowFrom and
 * Game.SideShowTo, and then applies its result. Enter caches both seats and the local seat, then
 * starts the ThrowHammer coroutine. ThrowHammer runs the ring and hammer animations in turn and
 * finally sends the end event. Exit, or a duelling seat leaving, stops the coroutine and hides the
 * rings. ShowWinner, given the winning seat, packs the other seat.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;


namespace AssemblyCSharp
{
		public class HammerState : BaseGameState
		{

				/// <summary>
				/// Handle kept so Stop can cancel the animation; Stop does nothing while it is
				/// null.
				/// </summary>
				private Coroutine ThrowHammerCoroutine = null;
				int FromPosition = -1;
				int ToPosition = -1;
				int MyPos = -1;
						
				public HammerState ()
				{
				}

				public override void Enter ()
				{
						base.Enter ();
						FromPosition = Game.SideShowFrom;
						ToPosition = Game.SideShowTo;
						// The local player's seat, compared with both duel seats to decide whether
						// state views and card animations are toggled on this client.
						MyPos = this.PlayerContainer.GetMyPosition ();
						ThrowHammerCoroutine = this.StartCoroutine (ThrowHammer ());
				}

				public override void Exit ()
				{
						base.Exit ();
						Stop ();
				}
						

				private void Stop ()
				{
						if (ThrowHammerCoroutine != null) {
								this.TableController.HideRings ();
								this.StopCoroutine (ThrowHammerCoroutine);
						}
				}

				public override void PlayerLeft (int GlobalPosition)
				{
						// Only the departure of one of the two duelling seats cancels the
						// animation; any other departure goes straight to the base handling.
						if (GlobalPosition == FromPosition || GlobalPosition == ToPosition) {
								Stop ();
						}
						base.PlayerLeft (GlobalPosition);
				}

				public void ShowWinner (int WinnerPosition)
				{
						PlayerController FromPlayer = this.PlayerContainer.Get (FromPosition);
						PlayerController ToPlayer = this.PlayerContainer.Get (ToPosition);
						if (FromPosition == MyPos || ToPosition == MyPos) {
								FromPlayer.ShowState ();
								ToPlayer.ShowState ();
						}
						// For example, a winner equal to FromPosition packs ToPosition; a winner
						// matching neither seat packs nobody.
						if (WinnerPosition == FromPosition) {
								PackPlayer (ToPosition);
						} else if (WinnerPosition == ToPosition) {
								PackPlayer (FromPosition);
						}

				}

				public IEnumerator ThrowHammer ()
				{
						PlayerController FromPlayer = this.PlayerContainer.Get (FromPosition);
						PlayerController ToPlayer = this.PlayerContainer.Get (ToPosition);

						this.TableController.ShowRings ();
						// Each yield waits for that animation to finish, so the hammer animation
						// starts only after the ring move completes.
						yield return this.StartCoroutine (this.TableController.DiagonalYelloTranslate (FromPlayer.RingSource, ToPlayer.RingSource, false, 2));
						yield return this.StartCoroutine (this.TableController.HammerAnim (FromPlayer.HammerObject, ToPlayer.HammerObject));
						if (FromPosition == MyPos || ToPosition == MyPos) {
								FromPlayer.HideState ();
								ToPlayer.HideState ();
								FromPlayer.StartSeeCardAnimation ();
								ToPlayer.StartSeeCardAnimation ();
						}
						// The end event is sent only by a valid user, after both animations have
						// finished.
						if (PlayerContainer.isValidUser ()) {
								Controller.SendHammerEndEvent (FromPosition, ToPosition);
						}
				}


				void PackPlayer (int PlayerPosition)
				{

						PlayerContainer.PackPlayer (PlayerPosition);
						PlayerController LosePlayer = this.PlayerContainer.Get (PlayerPosition);
						if (LosePlayer != null) {
							LosePlayer.GetComponent<DisabledState> ().DeActiveState ();
							LosePlayer.PlayerType = PlayerType.PACK;
							// A local loser also loses the pack and chaal controls and is shown
							// the game limits instead.
							if (PlayerPosition == MyPos) {
								LosePlayer.HideSeeCardsButton ();
								LosePlayer.HideSeeCardsobject ();
								LosePlayer.ShowPackObject ();
								LosePlayer.StartPackCardAnimation ();
								this.TableController.HidePackButton ();
								this.TableController.HideChaalAmountView ();
								this.TableController.HideChaalButton ();
								this.TableController.ShowGameLimitView (Game.MaxBlind, Game.MaxChaal, Game.BootAmount, Game.MaxPot);
							} else {
								LosePlayer.HideSeeCardsobject ();
								LosePlayer.ShowPackObject ();
								LosePlayer.StartPackCardAnimation ();
							}
						}
				}
		}
}

/*
 * Puts the table into its idle, between-games look. On entry it resets the player container, the
 * table and the game model, hides every per-round view, and clears each seat back to a default.
 * After that only the local player is shown, together with a wait message. For private tables the
 * invite panel is also shown, with a code taken from the room name. Exit hides the message and the
 * local player again.
 */
using System;
using DG.Tweening;
using Facebook.Unity;
using Pathfinding.Serialization.JsonFx;
using Photon;
using UnityEngine;

namespace AssemblyCSharp
{
 public class HiddenState : BaseGameState
 {
  public HiddenState() : base()
  {
  }

  public override void Enter()
  {
   base.Enter ();
   VLog.d (new[]{ "HiddenState", "Enter" });
   PlayerContainer.Reset ();
   TableController.Reset ();
   Game.Reset ();
   TableController.HideNextGameMessage ();
   TableController.HideFooterView ();
   TableController.HideHukumCard ();
   TableController.HideChatViews ();
   TableController.HideSideShowFrom ();
   TableController.HideSideShowTo ();
   TableController.HideHammerView ();
   TableController.ResetCheckboxs ();
   TableController.PotPanel.Reset ();
   TableController.PotPanel.HidePot ();
   TableController.HideAnimPot ();
   TableController.HideNextGameGuestMessage ();
   TableController.ShowGameMode ();
   TableController.HideRings ();
   // A room name such as "abc_1234" splits into two parts, and "1234" becomes the invite code. A
   // name with no underscore, or with more than one, gives some other part count, and no code is
   // set.
   if (GameType.PRIVATE_TABLE == GameType) {
    TableController.ShowInvitePannel ();
    string roomname = GameController.Instance.RoomName;
    if (!string.IsNullOrEmpty (roomname)) {
     string[] roomNameParts = roomname.Split (new char[]{ '_' });
     if (roomNameParts.Length == 2) {
      TableController.SetInviteCode (roomNameParts [1]);
     }
    }
   } else {
    TableController.HideInvitePannel ();
   }
   // Every available seat returns to blind, non-bot and hidden. A PreviousChaal of -1 is the value
   // MyTurn's bet calculation treats as no earlier bet of its own.
   foreach (PlayerController player in AvailablePlayers) {
    player.PlayerType = PlayerType.WHO;
    player.gameObject.GetComponent<DisabledState> ().ActiveState ();
    player.IsBot = false;
    player.HideChaalAmountView ();
    player.ResetCardImages ();
    player.StopAnimation ();
    player.ResetCardAnimator ();
    player.Hide ();
    player.HideHammer ();
    player.HideWinnerTextImage ();
    player.ChaalType = PlayerController.BLIND;
    player.PreviousChaal = -1;
    player.HideCardsPanel ();
    player.HideShowView ();
    player.SetDealer (false);
    player.HideState ();
    player.HideWaveView ();
    player.HideWinnerWheal ();
    player.HideStarAnim ();
   }
   // The local seat is shown only after the loop has hidden it along with everyone else.
   PlayerController me = PlayerContainer.GetMePlayer ();
   PlayerDataModel myData = PlayerConfig.GetPlayerData ();
   me.Show ();
   me.SetData (myData);
   TableController.ShowNextGameMessage ();
   TableController.SetWaitMessage ("Please Wait...");
  }

  public void SetWaitMessage (string message)
  {
   TableController.SetWaitMessage (message);
  }


  public override void Exit()
  {
   base.Exit ();
   VLog.d (new[]{ "HiddenState", "Exit" });
   TableController.HideNextGameMessage ();
   PlayerController me = PlayerContainer.GetMePlayer ();
   me.Hide ();
  }
 }
}

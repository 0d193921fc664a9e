/*
 * Resets the table and every seat between rounds, then asks the network controller to report the
 * finished game so the next one can start. Enter clears the shared Game model and the
 * TableController views, shows an invite code on private tables, and puts each seat back to the
 * WHO player type with its round visuals cleared; seats without an occupant are also emptied and
 * hidden. Players who join during the wait are added as guests and shown with the profile stored
 * in their Photon custom properties. StartNextGame runs at the end of Enter and again after the
 * optional countdown coroutine, and Exit hides the wait message and every seat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class NextGameWaitState : BaseGameState
    {
        public NextGameWaitState() : base()
        {
        }

        public override void Enter()
        {
            base.Enter();
            TableController.ShowNextGameMessage();
            // Plain wait text; NextGameWaitTime later rewrites it with the remaining seconds
            // appended.
            TableController.SetWaitMessage("Next game start shortly, Please wait...");
            // Clears the table controller and the Game model that the other states read, so values
            // from the finished round do not carry into the next one.
            TableController.Reset();
            Game.Reset();

            TableController.HideFooterView();
            TableController.HideChatViews();
            TableController.HideSideShowFrom();

            TableController.HideHukumCard();
            TableController.HideSideShowTo();
            TableController.ResetCheckboxs();
            TableController.HideHammerView();
            TableController.PotPanel.Reset();
            TableController.PotPanel.HidePot();
            TableController.HideAnimPot();
            TableController.HideNextGameGuestMessage();
            TableController.HideRings();

            // The invite code is the part of the room name after its single underscore:
            // "table_AB12" gives "AB12". A name with no underscore or with two of them splits into
            // 1 or 3 parts, and the code is left unset.
            if (GameType == GameType.PRIVATE_TABLE)
            {
                TableController.ShowInvitePannel();
                string RoomName = GameController.Instance.RoomName;
                if (!string.IsNullOrEmpty(RoomName))
                {
                    string[] RoomNameSplit = RoomName.Split('_');
                    if (RoomNameSplit.Length == 2)
                    {
                        TableController.SetInviteCode(RoomNameSplit[1]);
                    }
                }
            }
            else

            {
                TableController.HideInvitePannel();
            }
            // Every seat, occupied or not, loses its bot flag, goes back to the WHO type and has
            // its DisabledState activated until a new round seats it.
            foreach (PlayerController Player in AvailablePlayers)
            {
                Player.PlayerType = PlayerType.WHO;
                Player.IsBot = false;
                Player.GetComponent<DisabledState>().ActiveState();
                Player.ResetCardImages();
                Player.HideWinnerTextImage();
                Player.HideChaalAmountView();
                Player.StopAnimation();
                Player.ResetCardAnimator();
                // Occupied seats keep their picture and stay visible; only empty seats have their
                // image reset and are hidden.
                if (PlayerContainer.IsOccupant(Player))
                {
                }
                else
                {
                    Player.ResetPlayerImage();
                    Player.Hide();
                }
                Player.HideHammer();
                Player.ChaalType = ChaalType.NORMAL;
                // -1 is the previous-chaal value a seat holds before it has made any chaal in the
                // new round.
                Player.PreviousChaal = new decimal(-1);
                Player.HideCardsPanel();
                Player.HideShowView();
                Player.SetDealer(false);
                Player.HideState();
                Player.HideWaveView();
                Player.HideWinnerWheal();
                Player.HideStarAnim();
            }
            // Called directly, so Enter does not wait on the NextGameWaitTime countdown.
            StartNextGame();
        }

        /// <summary>
        /// Hides every seat, occupants included; SetPlayersState shows the active ones again when
        /// it is entered.
        /// </summary>
        public override void Exit()
        {
            base.Exit();
            TableController.HideNextGameMessage();
            foreach (PlayerController Player in AvailablePlayers)
            {
                Player.Hide();
            }
        }

        /// <summary>
        /// Seats a player who arrives during the wait as a guest of type WHO. If the Photon ID does
        /// not match a connected player, only a log line is written and no seat changes.
        /// </summary>
        public override void PlayerJoin(int PlayerPos, int PhotonID)
        {
            PhotonPlayer Player = PhotonPlayer.Find(PhotonID);
            if (Player != null)
            {
                VLog.d("PhotonId Id found");
                PlayerContainer.AddGuestPlayer(PlayerPos, PhotonID);
                PlayerController PlayerController = PlayerContainer.Get(PlayerPos);
                PlayerController.PlayerType = PlayerType.WHO;
                PlayerController.GlobalPosition = PlayerPos;
                PlayerController.PhotonID = PhotonID;

                ExitGames.Client.Photon.Hashtable userData = Player.customProperties;
                // The seat is shown even when the profile is empty; it then keeps whatever data it
                // had before.
                string PlayerDataJson = (string)userData["profile"];
                VLog.d("PlayerDataJson", PlayerDataJson);

                PlayerContainer.Get(PlayerPos).Show();

                if (!string.IsNullOrEmpty(PlayerDataJson))
                {
                    PlayerDataModel PlayerData = JsonUtility.FromJson<PlayerDataModel>(PlayerDataJson);
                    PlayerController.SetData(PlayerData);
                }
                // All three branches call ShowPlayerScore, so the score is shown whatever the
                // table type.
                if (GameType == GameType.OPEN_TABLE)
                {
                    PlayerController.ShowPlayerScore();
                }
                else if (GameType == GameType.JOKER_TABLE)
                {
                    PlayerController.ShowPlayerScore();
                }
                else
                {
                    PlayerController.ShowPlayerScore();
                }

            }
            else
            {
                VLog.d("Photon Id not found");
            }
        }

        /// <summary>
        /// Counts down once per second. Starting from 3 it shows "...3", "...2", "...1" and then
        /// starts the game; 2.5 shows 2.5, 1.5 and 0.5; a value of 0 or less starts the game at
        /// once.
        /// </summary>
        public System.Collections.IEnumerator NextGameWaitTime(float NextGameStartTime)
        {
            while (NextGameStartTime > 0)
            {
                TableController.SetWaitMessage("Next game start shortly, Please wait..." + NextGameStartTime);
                yield return new WaitForSeconds(1.0f);
                NextGameStartTime--;
            }
            StartNextGame();
        }

        public void StartNextGame()
        {
            Debug.Log("StartNextGame()");
            // Only a valid user sends the game-complete event.
            if (PlayerContainer.isValidUser())
            {
                Controller.SendGameCompleteEvent();
            }
        }
    }
}

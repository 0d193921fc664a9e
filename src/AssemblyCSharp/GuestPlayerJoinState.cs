/*
 * Restores the table for a player who joins while a hand is already under way, using a
 * GuestGameRecord from the server. SyncGame seats the joiner to wait for the next game.
 * SyncGameForegroundPlayer first wipes the container and every seat's visuals, then rebuilds the
 * table and gives the local player the action buttons if their record is Active. Both set the
 * container offset from the record whose ActorNr matches this client, because every later
 * registration and lookup needs it, and then register seats, restore each controller and set the
 * pot. SetUserData loads a seat's profile from room or player custom properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using model;

namespace AssemblyCSharp
{
    public class GuestPlayerJoinState : BaseGameState
    {
        public GuestPlayerJoinState()
        {

        }
        public override void Enter()
        {
            base.Enter();
        }
        public void SyncGame(GuestGameRecord gameRecord)
        {
            int pID = PhotonNetwork.player.ID;
            // The offset must be set before the first Add call. If no record matches this client's
            // actor, the offset keeps its previous value.
            foreach (UserData data in gameRecord.UserData)
            {
                if (pID == data.ActorNr)
                {
                    PlayerContainer.SetOffset(data.Position);
                    Debug.Log("USER POSITION RECEIVED FROM SERVER : " + data.Position);
                    break;
                }
            }
            List<UserData> UserData = gameRecord.UserData;
            for (int i = 0; i < UserData.Count; i++)
            {
                // A state other than Active, InActive or Pack registers nothing, but the seat
                // still gets its position, actor number and profile below.
                if (UserData[i].ActorDetail.PlayerState.Equals("Active"))
                {
                    PlayerContainer.AddActivePlayer(UserData[i].Position, UserData[i].ActorNr);
                }
                else if (UserData[i].ActorDetail.PlayerState.Equals("InActive"))
                {
                    PlayerContainer.AddGuestPlayer(UserData[i].Position, UserData[i].ActorNr);
                }
                else if (UserData[i].ActorDetail.PlayerState.Equals("Pack"))
                {
                    PlayerContainer.AddPackPlayer(UserData[i].Position, UserData[i].ActorNr);
                }
                PlayerController controller = PlayerContainer.Get(UserData[i].Position);
                controller.GlobalPosition = UserData[i].Position;
                controller.PhotonID = UserData[i].ActorNr;

                // A PlayerType of "D" marks the dealer, whose global seat is stored in
                // Game.DealerPos.
                if (UserData[i].ActorDetail.PlayerType.Equals("D"))
                {
                    Game.DealerPos = UserData[i].Position;
                }
                PlayerContainer.Get(UserData[i].Position).Show();
                SetUserData(UserData[i].ActorDetail.ActorNr, PlayerContainer.Get(UserData[i].Position));
            }
            // Runs once every seat is registered and has its profile. It applies the background
            // flag, restores each seat from its record and shows its cards.
            for (int i = 0; i < UserData.Count; i++)
            {
                PlayerController controller = PlayerContainer.Get(UserData[i].Position);
                controller.InBackground = UserData[i].ActorDetail.IsBackground;
                controller.Show();
                controller.RestorePlayer(UserData[i]);
                controller.ShowCardsPanel();

                // All three branches show the score.
                if (controller is MyPlayerController)
                {
                    controller.ShowPlayerScore();
                }
                else if (GameType == GameType.OPEN_TABLE || GameType == GameType.JOKER_TABLE)
                {
                    controller.ShowPlayerScore();
                }
                else
                {
                    controller.ShowPlayerScore();
                }
                // Other players show their state; the local player's DisabledState is switched off
                // instead.
                if (!(controller is MyPlayerController))
                {
                    controller.ShowState();
                }
                else
                {
                    controller.GetComponent<DisabledState>().DeActiveState();
                }
            }
            if (GameType == GameType.HUKUM)
            {
                TableController.ShowHukumCard();
                // The trump card image is taken from the first user record.
                TableController.SetHukumCardImage(gameRecord.UserData[0].HukumCard);
            }
            // CurrentPotValue is converted to decimal, stored on the game and shown on the pot
            // panel.
            Game.SetChipsOnTable(Convert.ToDecimal(gameRecord.CurrentPotValue));
            TableController.SetPotChipsValue(Game.GetChipsOnTable().ToString());
            TableController.PotPanel.ShowPot();
            // The next-game guest message is shown here, whereas SyncGameForegroundPlayer hides
            // it.
            TableController.ShowNextGameGuestMessage();
            TableController.ShowFooterview();
            TableController.ShowChatButton();

            TableController.ShowGameLimitView((decimal)Game.MaxBlind, Game.MaxChaal, Game.BootAmount, Game.MaxPot);
        }

        public void SyncGameForegroundPlayer(GuestGameRecord gameRecord)
        {
            // Reset clears all position tables and the offset, so the Add calls below cannot meet
            // a seat that is already registered.
            PlayerContainer.Reset();
            // Returns each of the six controllers to a blank, hidden, non-bot seat before the
            // record is applied.
            foreach (PlayerController Controller in AvailablePlayers)
            {
                Controller.PlayerType = PlayerType.VALID;
                Controller.GetComponent<DisabledState>().ActiveState();
                Controller.IsBot = false;
                Controller.HideChaalAmountView();
                Controller.ResetCardImages();
                Controller.StopAnimation();
                Controller.ResetCardAnimator();
                Controller.Hide();
                Controller.HideHammer();
                Controller.HideWinnerTextImage();
                Controller.ChaalType = 0;
                Controller.PreviousChaal = -1;
                Controller.HideCardsPanel();
                Controller.HideShowView();
                Controller.SetDealer(false);
                Controller.HideState();
                Controller.HideWaveView();
                Controller.HideWinnerWheal();
            }
            int ID = PhotonNetwork.player.ID;
            foreach (UserData data in gameRecord.UserData)
            {
                if (ID == data.ActorNr)
                {
                    PlayerContainer.SetOffset(data.Position);
                    break;
                }
            }
            Game.SetChipsOnTable(Convert.ToDecimal(gameRecord.CurrentPotValue));
            TableController.SetPotChipsValue(Game.GetChipsOnTable().ToString());
            TableController.PotPanel.ShowPot();
            TableController.HideNextGameGuestMessage();
            TableController.ShowFooterview();
            TableController.ShowChatButton();
            int myId = PhotonNetwork.player.ID;

            List<UserData> UserData = gameRecord.UserData;
            for (int i = 0; i < UserData.Count; i++)
            {
                if (UserData[i].ActorDetail.PlayerState.Equals("Active"))
                {
                    PlayerContainer.AddActivePlayer(UserData[i].Position, UserData[i].ActorNr);
                    // Only an Active local player gets the pack, chaal and show controls; an
                    // InActive or Pack local player gets just the limit view.
                    if (UserData[i].ActorNr == myId)
                    {
                        TableController.ShowPackButton();
                        TableController.ShowChaalButton();
                        TableController.EnablePackChaalCheckbox();
                        TableController.EnableShowCheckbox();
                        TableController.ShowChaalAmountView();
                    }
                }
                else if (UserData[i].ActorDetail.PlayerState.Equals("InActive"))
                {
                    PlayerContainer.AddGuestPlayer(UserData[i].Position, UserData[i].ActorNr);
                    if (UserData[i].ActorNr == myId)
                    {
                        TableController.ShowGameLimitView((decimal)Game.MaxBlind, Game.MaxChaal, Game.BootAmount, Game.MaxPot);
                    }
                }
                else if (UserData[i].ActorDetail.PlayerState.Equals("Pack"))
                {
                    PlayerContainer.AddPackPlayer(UserData[i].Position, UserData[i].ActorNr);
                    if (UserData[i].ActorNr == myId)
                    {
                        TableController.ShowGameLimitView((decimal)Game.MaxBlind, Game.MaxChaal, Game.BootAmount, Game.MaxPot);
                    }
                }
                // Runs once per user record, but always reads the first record's card.
                if (GameType == GameType.HUKUM)
                {
                    TableController.ShowHukumCard();
                    TableController.SetHukumCardImage(gameRecord.UserData[0].HukumCard);
                }
                PlayerController controller = PlayerContainer.Get(UserData[i].Position);
                // In this path the background flag is set in the first pass, before any restore.
                controller.InBackground = UserData[i].ActorDetail.IsBackground;
                controller.GlobalPosition = UserData[i].Position;
                controller.PhotonID = UserData[i].ActorNr;

                if (UserData[i].ActorDetail.PlayerType.Equals("D"))
                {
                    Game.DealerPos = UserData[i].Position;
                }
                PlayerContainer.Get(UserData[i].Position).Show();
                SetUserData(UserData[i].ActorDetail.ActorNr, PlayerContainer.Get(UserData[i].Position));
            }
            for (int i = 0; i < UserData.Count; i++)
            {
                PlayerController controller = PlayerContainer.Get(UserData[i].Position);
                controller.Show();
                controller.RestorePlayer(UserData[i]);

                // On open and joker tables other players' scores are hidden; on every other table
                // all scores are shown.
                if (controller is MyPlayerController)
                {
                    controller.ShowPlayerScore();
                }
                else if (GameType == GameType.OPEN_TABLE || GameType == GameType.JOKER_TABLE)
                {
                    controller.HidePlayerScore();
                }
                else
                {
                    controller.ShowPlayerScore();
                }
            }
        }

        /// <summary>
        /// A bot actor number gets the profile stored in the room's "BotProperties" property, so
        /// every bot receives the same data. A human gets their own "profile" player property. A
        /// missing Photon player or an empty profile leaves the controller unchanged.
        /// </summary>
        private void SetUserData(int PhotonID, PlayerController PlayerController)
        {
            Debug.Log("COUNT : ");
            if (BotPhotonID.IsBot(PhotonID))
            {
                String JsonData = (String)PhotonNetwork.room.customProperties["BotProperties"];
                PlayerDataModel PlayerDataModel = JsonUtility.FromJson<PlayerDataModel>(JsonData);
                if (PlayerDataModel != null)
                {
                    PlayerController.SetData(PlayerDataModel);
                    PlayerController.IsBot = true;
                }
            }
            else
            {
                PhotonPlayer PhotonPlayer = PhotonPlayer.Find(PhotonID);
                if (PhotonPlayer != null)
                {
                    ExitGames.Client.Photon.Hashtable customData = PhotonPlayer.customProperties;
                    String playerDataJson = (String)customData["profile"];
                    VLog.d("Forground Player Data", playerDataJson);
                    if (!String.IsNullOrEmpty(playerDataJson))
                    {
                        PlayerDataModel PlayerData = JsonUtility.FromJson<PlayerDataModel>(playerDataJson);
                        PlayerController.SetData(PlayerData);
                    }
                }
            }
        }
    }
}

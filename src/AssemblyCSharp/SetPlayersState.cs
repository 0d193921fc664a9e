/*
 * Shows each active seat with its score and loads its profile when the state is entered. A bot's
 * profile comes from the room's BotProperties entry; any other seat's profile comes from the
 * matching Photon player's "profile" property. A bot seat is flagged IsBot only when that data
 * parses.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class SetPlayersState : BaseGameState
    {
        public SetPlayersState() : base()
        {
        }
        public override void Enter()
        {
            base.Enter();
            VLog.d("SetPlayersState", "Enter");
            foreach (PlayerController Player in PlayerContainer.GetActivePlayers())
            {
                Player.Show();
                // Every branch calls ShowPlayerScore, so the score is shown for every seat.
                if (GameType == GameType.OPEN_TABLE && !(Player is MyPlayerController))
                {
                    Player.ShowPlayerScore();
                }
                else if (GameType == GameType.JOKER_TABLE && !(Player is MyPlayerController))
                {
                    Player.ShowPlayerScore();
                }
                else
                {
                    Player.ShowPlayerScore();
                }
                SetUserData(Player.PhotonID, Player);
            }
        }
        public override void Exit()
        {
            base.Exit();
            VLog.d("SetPlayersState", "Exit");
        }

        private void SetUserData(int PhotonID, PlayerController PlayerController)
        {
            // All bots read the single room-level BotProperties JSON, so every bot seat gets the
            // same profile data.
            if (BotPhotonID.IsBot(PhotonID))
            {
                string PlayerDataJson = (string)PhotonNetwork.room.customProperties["BotProperties"];
                PlayerDataModel PlayerData = JsonUtility.FromJson<PlayerDataModel>(PlayerDataJson);
                // If parsing gives no object, the seat keeps its old data and IsBot is left as it
                // was.
                if (PlayerData != null)
                {
                    PlayerController.SetData(PlayerData);
                    PlayerController.IsBot = true;
                }
            }
            else
            {
                PhotonPlayer Player = PhotonPlayer.Find(PhotonID);
                // A player who is no longer found or has an empty profile leaves the seat's data
                // unchanged.
                if (Player != null)
                {
                    ExitGames.Client.Photon.Hashtable userData = Player.customProperties;
                    string PlayerDataJson = (string)userData["profile"];
                    if (!string.IsNullOrEmpty(PlayerDataJson))
                    {
                        PlayerDataModel PlayerData = JsonUtility.FromJson<PlayerDataModel>(PlayerDataJson);
                        PlayerController.SetData(PlayerData);
                    }
                }
            }
        }
    }
}

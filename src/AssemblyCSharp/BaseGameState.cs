/*
 * Maps the six seat controllers of a Teen Patti table between server seat numbers (global
 * positions 0–5) and screen slots (local positions, where 0 is the local player). It also tracks
 * which seats are occupied, which are still in the hand, and which Photon actor sits where.
 * SetOffset must be called with the local player's global seat before any registration or seat
 * lookup; until then those calls leave the lobby and throw. Turn, dealer and side-show searches
 * walk seats downward, wrapping from 0 to 5. BaseGameState is the shared base for table states: it
 * caches the controller's collaborators on Awake and handles players leaving and joining through
 * the container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ExitGames.Client.Photon;
using model;
using DG.Tweening;

namespace AssemblyCSharp
{
    /// <summary>
    /// Holds exactly six controllers; the constructor rejects a list of any other length.
    /// </summary>
    public class PlayerContainer
    {
        /// <summary>
        /// Indexed by local position: element 0 is the local player's controller, as GetMePlayer
        /// shows.
        /// </summary>
        private List<PlayerController> Players;

        /// <summary>
        /// Maps global position to Photon actor number. It is filled alongside Occupants and
        /// searched by GetUsingID and GetPosUsingID.
        /// </summary>
        private Dictionary<int, int> PosIDDic = new Dictionary<int, int>();

        /// <summary>
        /// Global positions still in the current hand. Packing removes a seat here but leaves it in
        /// Occupants and PosIDDic, and the turn and dealer searches only stop on seats in this set.
        /// </summary>
        private HashSet<int> ActiveSet = new HashSet<int>();

        /// <summary>
        /// Maps global position to actor number for every seated player, whether active, packed or
        /// guest; used by GetEmptySlot, GetAllPlayers, isValidUser and ContainsPhotonID.
        /// </summary>
        private Dictionary<int, int> Occupants = new Dictionary<int, int>();

        /// <summary>
        /// Maps each controller to its global position. SetOffset rebuilds it for all six
        /// controllers, whether or not the seat is occupied.
        /// </summary>
        private Dictionary<PlayerController, int> PlayerPosMap = new Dictionary<PlayerController, int>();

        /// <summary>
        /// The local player's global position; -1 means unset.
        /// </summary>
        private int Offset = -1;

        public PlayerContainer(List<PlayerController> Players)
        {
            this.Players = Players;
            if (this.Players.Count != 6)
            {
                throw new Exception("Please input proper length array");
            }
        }

        /// <summary>
        /// Occupants is cleared here but ActiveSet and PosIDDic are not; only Reset clears all
        /// three.
        /// </summary>
        public void SetOffset(int Offset)
        {
            this.Offset = Offset;
            PlayerPosMap.Clear();
            Occupants.Clear();

            // For each global seat i, records which controller shows that seat and gives the
            // controller its screen slot.
            for (int i = 0; i < Players.Count; i++)
            {
                PlayerPosMap.Add(Get(i), i);
                Get(i).LocalPosition = GetLocalPosition(i);
            }
        }

        public PlayerController Get(int GlobalPosition)
        {
            if (Offset == -1)
            {
                TeenPattiController.Instance.ExitLobby(null, null);
                throw new Exception("Please set offset first");
            }
            // The slot is (6 + Offset - global), reduced once by 6 when above 5, so seats run in
            // reverse order on screen. With Offset 2: global 2 gives 0 (the local player), global
            // 1 gives 1, and global 3 gives 5. Inputs 0–5 give 1–11 before the reduction, so one
            // subtraction always lands in 0–5.
            int Pos = (6 + Offset - GlobalPosition);
            if (Pos > 5)
            {
                Pos -= 6;
            }
            return Players[Pos];
        }

        /// <summary>
        /// Indexes the controller list directly by screen slot, with no conversion.
        /// </summary>
        public PlayerController GetPlayerUsingLocal(int LocalPosition)
        {
            if (Offset == -1)
            {
                TeenPattiController.Instance.ExitLobby(null, null);
                throw new Exception("Please set offset first");
            }
            return Players[LocalPosition];
        }


        /// <summary>
        /// Matches on the controller's PlayerData.UserID and returns null when no controller has
        /// that id.
        /// </summary>
        public PlayerController GetPlayerUsingUserId(string UserId)
        {
            return Players.Where(x => x.PlayerData.UserID == UserId).FirstOrDefault();
        }

        public PlayerController GetMePlayer()
        {
            return Players[0];
        }

        /// <summary>
        /// Returns the offset itself, which is the local player's global seat, or -1 before
        /// SetOffset.
        /// </summary>
        public int GetMyPosition()
        {
            return Offset;
        }


        public int GetLocalPosition(int GlobalPosition)
        {
            if (Offset == -1)
            {
                TeenPattiController.Instance.ExitLobby(null, null);
                throw new Exception("Please set offset first");
            }
            // Same formula as Get, returning the slot index instead of the controller.
            int Pos = (6 + Offset - GlobalPosition);
            if (Pos > 5)
            {
                Pos -= 6;
            }
            return Pos;
        }

        /// <summary>
        /// Registers a seat as occupied and in the hand. Dictionary.Add throws on a key that is
        /// already present, so a seat must be removed, or the container reset, before it is
        /// registered again.
        /// </summary>
        public void AddActivePlayer(int Position, int ID)
        {
            if (Offset == -1)
            {
                TeenPattiController.Instance.ExitLobby(null, null);
                throw new Exception("Please set offset first");
            }
            Occupants.Add(Position, ID);
            ActiveSet.Add(Position);
            PosIDDic.Add(Position, ID);
        }

        /// <summary>
        /// A packed player keeps the seat but is left out of ActiveSet, so the turn searches skip
        /// it.
        /// </summary>
        public void AddPackPlayer(int Position, int ID)
        {
            if (Offset == -1)
            {
                TeenPattiController.Instance.ExitLobby(null, null);
                throw new Exception("Please set offset first");
            }
            Occupants.Add(Position, ID);
            PosIDDic.Add(Position, ID);
        }

        /// <summary>
        /// Guest players are recorded like packed ones: seated and with an actor number, but not in
        /// the hand.
        /// </summary>
        public void AddGuestPlayer(int Position, int ID)
        {
            if (Offset == -1)
            {
                TeenPattiController.Instance.ExitLobby(null, null);
                throw new Exception("Please set offset first");
            }
            Occupants.Add(Position, ID);
            PosIDDic.Add(Position, ID);
        }

        /// <summary>
        /// Same effect as AddActivePlayer, with an added 0–5 range check.
        /// </summary>
        public void Enable(int Position, int ID)
        {
            if (Offset == -1)
            {
                TeenPattiController.Instance.ExitLobby(null, null);
                throw new Exception("Please set offset first");
            }
            if (Position < 0 || Position > 5)
            {
                throw new Exception("Please input valid value");
            }
            Occupants.Add(Position, ID);
            ActiveSet.Add(Position);
            PosIDDic.Add(Position, ID);
        }

        /// <summary>
        /// Decides whether this client should act for the table. Occupied seats are scanned from
        /// the lowest global position, skipping bots, and the first seat whose player is not in the
        /// background decides: true if that seat is this client's actor, false otherwise. Example:
        /// seat 1 is a bot, seat 2 is in the background and seat 4 is mine in the foreground, so
        /// the result is true. If every human seat is in the background, the master client is
        /// chosen.
        /// </summary>
        public bool isValidUser()
        {
            int ID = PhotonNetwork.player.ID;
            List<int> positionList = new List<int>(Occupants.Keys);
            positionList.Sort();
            foreach (int position in positionList)
            {
                PlayerController player = Get(position);
                if (player.IsBot)
                {
                    continue;
                }
                if ((player.InBackground == false && ID != Occupants[position]))
                {
                    return false;
                }
                else
                {
                    if ((player.InBackground == false && ID == Occupants[position]))
                    {
                        return true;
                    }
                }
            }
            return PhotonNetwork.isMasterClient;
        }
        /// <summary>
        /// Searches Occupants, so packed and guest players count as present and removed players do
        /// not.
        /// </summary>
        public bool ContainsPhotonID(int PhotonID)
        {
            if (Occupants.ContainsValue(PhotonID))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only drops the seat from the hand; its occupant and actor number stay recorded.
        /// </summary>
        public void PackPlayer(int Position)
        {
            if (Offset == -1)
            {
                TeenPattiController.Instance.ExitLobby(null, null);
                throw new Exception("Please set offset first");
            }
            if (Position < 0 || Position > 5)
            {
                throw new Exception("Please input valid value");
            }
            ActiveSet.Remove(Position);
        }

        /// <summary>
        /// Clears the seat from all three position tables, which makes it available to GetEmptySlot
        /// again.
        /// </summary>
        public void RemovePlayer(int Position)
        {
            if (Offset == -1)
            {
                TeenPattiController.Instance.ExitLobby(null, null);
                throw new Exception("Please set offset first");
            }
            if (Position < 0 || Position > 5)
            {
                throw new Exception("REMOVE PLAYER POSITION IS " + Position + " Please input valid value");
            }
            ActiveSet.Remove(Position);
            Occupants.Remove(Position);
            PosIDDic.Remove(Position);
        }

        /// <summary>
        /// Steps downward from the seat before CurrentPosition, wrapping from 0 to 5, and stops at
        /// the first active seat. Example: with active seats {1,4} and current seat 1, it tries 0,
        /// then 5, then returns 4. If CurrentPosition is the only active seat, the walk comes full
        /// circle and returns it. The empty check keeps the loop from running forever.
        /// </summary>
        public int FindPreviousPlayer(int CurrentPosition)
        {
            if (ActiveSet.Count == 0)
            {
                return -1;
            }
            int pos = (CurrentPosition - 1);
            if (pos < 0)
            {
                pos = 5;
            }
            while (!ActiveSet.Contains(pos))
            {
                pos = pos - 1;
                if (pos < 0)
                {
                    pos = 5;
                }
            }
            return pos;
        }
        /// <summary>
        /// Active players in ascending global position.
        /// </summary>
        public List<PlayerController> GetActivePlayers()
        {
            List<PlayerController> Controllers = new List<PlayerController>();

            for (int i = 0; i <= 5; i++)
            {
                if (ActiveSet.Contains(i))
                {
                    Controllers.Add(Get(i));
                }
            }
            return Controllers;
        }

        /// <summary>
        /// Picks the human before the local player in turn order. The order is the active seats
        /// below the local global position, nearest first, followed by those above it, highest
        /// first. With the local player at 3 and active seats {1,2,4,5}, the order is 2, 1, 5, 4.
        /// The strict comparisons leave out the local player, and null is returned when no
        /// candidate matches.
        /// </summary>
        public PlayerController GetPreviousPlayer()
        {
            PlayerController previousPlayer;

            var othersInOrder = GetActivePlayers().Where(x => x.GlobalPosition < GetMePlayer().GlobalPosition).OrderByDescending(y => y.GlobalPosition).ToList();
            var playersAbove = GetActivePlayers().Where(x => x.GlobalPosition > GetMePlayer().GlobalPosition).OrderByDescending(y => y.GlobalPosition).ToList();

            othersInOrder.AddRange(playersAbove);
            foreach (var item in othersInOrder)
            {
                Debug.Log(string.Format("Name:::{0}::::Chips:::{1}::::ChaalType::::{2}::::Position:::{3}".Colored(Colors.red).Sized(15), item.Name, item.GetScore(), Enum.GetName(typeof(ChaalTypeTemp), item.ChaalType), item.LocalPosition));
            }

            var humanPlayers = othersInOrder.Where(x => x.PlayerType != PlayerType.BOT);
            // When a side show is allowed, the candidate must also be on NORMAL chaal; otherwise
            // any human with a positive score qualifies.
            if (IsCanSideShow())
            {
                previousPlayer = humanPlayers.Where(x => x.GetScore() > 0 && x.GlobalPosition != GetMePlayer().GlobalPosition && x.ChaalType == (int)ChaalTypeTemp.NORMAL).FirstOrDefault();
            }
            else
            {
                previousPlayer = humanPlayers.Where(x => x.GlobalPosition != GetMePlayer().GlobalPosition && x.GetScore() > 0).FirstOrDefault();
            }

            return previousPlayer;
        }

        /// <summary>
        /// Builds the same turn-order list as GetPreviousPlayer and keeps the humans with a
        /// positive score, not counting the local player. A side show needs at least two of them,
        /// the local player on NORMAL chaal, and the first of them (the nearest previous funded
        /// human) also on NORMAL.
        /// </summary>
        public bool IsCanSideShow()
        {
            bool canSideShow = false;
            var othersInOrder = GetActivePlayers().Where(x => x.GlobalPosition < GetMePlayer().GlobalPosition).OrderByDescending(y => y.GlobalPosition).ToList();
            var playersAbove = GetActivePlayers().Where(x => x.GlobalPosition > GetMePlayer().GlobalPosition).OrderByDescending(y => y.GlobalPosition).ToList();

            othersInOrder.AddRange(playersAbove);
            foreach (var item in othersInOrder)
            {
                Debug.Log(string.Format("Name:::{0}::::Chips:::{1}::::ChaalType::::{2}::::Position:::{3}".Colored(Colors.red).Sized(13), item.Name, item.GetScore(), Enum.GetName(typeof(ChaalTypeTemp), item.ChaalType), item.LocalPosition));
            }

            List<PlayerController> fundedHumans = othersInOrder.Where(x => x.PlayerType != PlayerType.BOT && x.GetScore() > 0).ToList();
            
            Debug.Log(string.Format("ActivePlayer:::::count:::{0}", fundedHumans.Count));
            if (fundedHumans.Count() >= 2)
            {
                // The inner Where repeats the score filter, so this is simply the first element of
                // fundedHumans.
                if (GetMePlayer().ChaalType == (int)ChaalTypeTemp.NORMAL && fundedHumans.Where(x => x.GetScore() > 0).FirstOrDefault().ChaalType == (int)ChaalTypeTemp.NORMAL)
                {
                    canSideShow = true;
                }
                else
                {
                    canSideShow = false;
                }
            }
            else
            {
                canSideShow = false;
            }
            return canSideShow;
        }

        /// <summary>
        /// Every occupied seat in ascending global position, including packed and guest players.
        /// </summary>
        public List<PlayerController> GetAllPlayers()
        {
            List<PlayerController> Controllers = new List<PlayerController>();

            for (int i = 0; i <= 5; i++)
            {
                if (Occupants.ContainsKey(i))
                {
                    Controllers.Add(Get(i));
                }
            }
            return Controllers;
        }
        
        /// <summary>
        /// Finds the controller seated with the given actor number through PosIDDic; returns null
        /// when there is none.
        /// </summary>
        public PlayerController GetUsingID(int ID)
        {
            foreach (int position in PosIDDic.Keys)
            {
                int PhotonID = PosIDDic[position];
                if (PhotonID == ID)
                {
                    return Get(position);
                }
            }
            return null;
        }
       
        /// <summary>
        /// Same search, returning the global position, or -1 when there is none.
        /// </summary>
        public int GetPosUsingID(int ID)
        {
            foreach (int position in PosIDDic.Keys)
            {
                int PhotonID = PosIDDic[position];
                if (PhotonID == ID)
                {
                    return position;
                }
            }
            return -1;
        }

        /// <summary>
        /// Only active seats are checked, so a dealer who has packed is not found and null is
        /// returned.
        /// </summary>
        public PlayerController GetDealer()
        {
            foreach (PlayerController Controller in GetActivePlayers())
            {
                if (Controller.IsDealer)
                {
                    return Controller;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the map built by SetOffset; a null or unknown controller gives -1.
        /// </summary>
        public int GetPosUsingPlayer(PlayerController Controller)
        {
            if (Controller == null)
            {
                return -1;
            }

            if (PlayerPosMap.ContainsKey(Controller))
            {
                return PlayerPosMap[Controller];
            }
            return -1;
        }

        /// <summary>
        /// Returns the container to the unset state. PlayerPosMap and the controllers'
        /// LocalPosition values stay until the next SetOffset.
        /// </summary>
        public void Reset()
        {
            Offset = -1;
            Occupants.Clear();
            ActiveSet.Clear();
            PosIDDic.Clear();
        }

        /// <summary>
        /// Same downward walk with wraparound as FindPreviousPlayer, starting at the seat before
        /// the dealer. Example: with the dealer at 0 and active seats {2,5}, it starts at 5 and
        /// returns 5. It expects at least one active seat, because the loop only ends when it finds
        /// one.
        /// </summary>
        public int FindNextChaalFromDealer(int DealerPosition)
        {
            int CurrentPosition = DealerPosition;
            int FirstValue = CurrentPosition - 1;
            if (FirstValue < 0)
            {
                FirstValue += 6;
            }
            while (!ActiveSet.Contains(FirstValue))
            {
                CurrentPosition = FirstValue - 1;
                if (CurrentPosition < 0)
                {
                    CurrentPosition += 6;
                }
                FirstValue = CurrentPosition;
            }
            return FirstValue;
        }

        /// <summary>
        /// Gives the next turn after CurrentChaalPosition by walking downward with wraparound;
        /// returns -1 when nobody is active. If the current player is the only one left, their own
        /// seat is returned.
        /// </summary>
        public int FindNextChaalFromPlayer(int CurrentChaalPosition)
        {
            if (ActiveSet.Count == 0)
            {
                return -1;
            }
            int pos = (CurrentChaalPosition - 1);
            if (pos < 0)
            {
                pos += 6;
            }
            while (!ActiveSet.Contains(pos))
            {
                pos = pos - 1;
                if (pos < 0)
                {
                    pos += 6;
                }
            }
            return pos;
        }

        /// <summary>
        /// The dealer passes to the nearest active seat below the previous dealer, wrapping from 0
        /// to 5; returns -1 when no seat is active.
        /// </summary>
        public int FindNextDealer(int PreviousDealerPos)
        {
            if (ActiveSet.Count == 0)
            {
                return -1;
            }

            int CurrentPosition = PreviousDealerPos;
            int FirstValue = CurrentPosition - 1;
            if (FirstValue < 0)
            {
                FirstValue += 6;
            }
            while (!ActiveSet.Contains(FirstValue))
            {
                CurrentPosition = FirstValue - 1;
                if (CurrentPosition < 0)
                {
                    CurrentPosition += 6;
                }
                FirstValue = CurrentPosition;
            }
            return FirstValue;
        }

        /// <summary>
        /// Active players keyed by global position.
        /// </summary>
        public Dictionary<int, PlayerController> GetActivePlayersWithPos()
        {
            Dictionary<int, PlayerController> Controllers = new Dictionary<int, PlayerController>();

            for (int i = 0; i <= 6; i++)
            {
                if (ActiveSet.Contains(i))
                {
                    Controllers.Add(i, Get(i));
                }
            }
            return Controllers;
        }

        /// <summary>
        /// Checks PlayerPosMap, which SetOffset fills for all six controllers, rather than
        /// Occupants.
        /// </summary>
        public bool IsOccupant(PlayerController Player)
        {
            int pos = GetPosUsingPlayer(Player);
            if (pos == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lowest unoccupied global position, or -1 when all six seats are taken.
        /// </summary>
        public int GetEmptySlot()
        {
            for (int i = 0; i <= 5; i++)
            {
                if (!Occupants.ContainsKey(i))
                {
                    return i;
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// Base for table states; its fields mirror the TeenPattiController on the same object, so
    /// subclasses can reach the shared game objects directly.
    /// </summary>
    public abstract class BaseGameState : State
    {
        public const String STATE_EXIT = "BaseGameState:Exit";
        public TeenPattiController Controller;
        public List<PlayerController> AvailablePlayers;
        public TableController TableController;
        public PlayerContainer PlayerContainer;
        public GameType GameType;
        public Dictionary<int, PlayerDataModel> BotsData;
        public TeenPattiGame Game;

        /// <summary>
        /// Unity calls Awake once when the component loads; the references are copied here so the
        /// states do not look them up on every use.
        /// </summary>
        void Awake()
        {
            Controller = GetComponent<TeenPattiController>();
            AvailablePlayers = Controller.AvailablePlayers;
            TableController = Controller.TableController;
            PlayerContainer = Controller.PlayerContainer;
            GameType = Controller.GameType;
            Game = Controller.Game;
            BotsData = Controller.Bots;
        }

        public override void Exit()
        {
            base.Exit();
        }

        public virtual void PlayerLeft(int GlobalPosition)
        {
            // Get throws if the offset is unset. Otherwise the seat's controller is hidden and the
            // seat is cleared from every position table.
            PlayerController Player = PlayerContainer.Get(GlobalPosition);

            if (Player == null)
            {
                return;
            }
            Player.Hide();
            PlayerContainer.RemovePlayer(GlobalPosition);
        }
        /// <summary>
        /// Uses the controller's own GlobalPosition, so that field must be current.
        /// </summary>
        public virtual void PlayerLeft(PlayerController Player)
        {
            Player.Hide();
            PlayerContainer.RemovePlayer(Player.GlobalPosition);
        }

        /// <summary>
        /// Seats a newly arrived Photon player as a guest: occupied but outside the current hand,
        /// marked INACTIVE, with the profile loaded from the player's "profile" custom property.
        /// Nothing happens if the actor number does not match a player in the room.
        /// </summary>
        public virtual void PlayerJoin(int PlayerPos, int PhotonID)
        {
            VLog.d(StringLoggingExtensions.Colored("Player Join", Colors.darkblue));

            //check photon player id
            PhotonPlayer photonPlayer = PhotonPlayer.Find(PhotonID);

            if (photonPlayer != null)
            {
                VLog.d("PhotonId Id found");
                PlayerContainer.AddGuestPlayer(PlayerPos, PhotonID);
                PlayerController Controller = PlayerContainer.Get(PlayerPos);
                Controller.GetComponent<DisabledState>().DeActiveState();
                Controller.PlayerType = PlayerType.INACTIVE;
                Controller.GlobalPosition = PlayerPos;
                Controller.PhotonID = PhotonID;
                photonPlayer.isInactive = false;

                ExitGames.Client.Photon.Hashtable data = photonPlayer.customProperties;
                String PlayerDataJson = (String)data["profile"];

                VLog.d("PlayerDataJson", PlayerDataJson);

                // The seat is shown before the profile is applied; an empty profile leaves the
                // controller's previous data in place.
                PlayerContainer.Get(PlayerPos).Show();
                if (!String.IsNullOrEmpty(PlayerDataJson))
                {
                    PlayerDataModel PlayerData = JsonUtility.FromJson<PlayerDataModel>(PlayerDataJson);
                    Controller.SetData(PlayerData);
                }

                // Every game type shows the score here.
                if (GameType == GameType.OPEN_TABLE)
                {
                    Controller.ShowPlayerScore();
                }
                else if (this.GameType == GameType.JOKER_TABLE)
                {
                    Controller.ShowPlayerScore();
                }
                else if (GameType == GameType.NORMAL_TABLE)
                {
                    Controller.ShowPlayerScore();
                }
                else
                {
                    Controller.ShowPlayerScore();
                }
             }
            else
            {
                VLog.d("Photon Id not found");
            }
        }
    }
}

using System;
using System.Collections.Generic;
using JsonData;
using model;
using Pathfinding.Serialization.JsonFx;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// State machine of the table scene. It joins the table, moves the states on the server's
	/// events and sends the actions the states call. The states read the seats, the table and the
	/// game model from here.
	///
	/// Payloads (JSON text; the table plugin "LatestTeenPatti" writes and reads the same).
	/// Client to server, read by the plugin, which knows the sender by its actor:
	///   52 CHAAL_EVENT       ChaalModel {UserId, Points, ChalStatus "blind" or "seen", ActualChaal}
	///   55 USER_PACK_EVENT   {UserId}
	///   22 CARD_SEEN_EVENT   CardSeenModel {UserId}
	///   56 SHOW_EVENT, 57 SIDE_SHOW_EVENT, 60 HAMMER_CHAAL
	///                        ChaalModel {UserId, Points, ChalStatus "show", "side_show" or "hammer",
	///                        ToUserId, HammerValue}; the target is the previous active seat
	///   59 SIDE_SHOW_ACCEPT  SideShowData {from, to}
	///   58 SIDE_SHOW_CANCEL  {UserId}
	///   61 HAMMER_RESULT     SideShowData {from, to}
	///   53 GAME_COMPLETE     {UserId}
	///   80 TIP_LIMIT_SEND    {UserId}
	///   34 TIP_EVENT         {UserId, DealerUrl "", DealerCoins}: the tip
	///   64 DEALER_CHANGED_EVENT {UserId, DealerUrl, DealerCoins}: the dealer one chose
	///   62 USER_BACKGROUND   PlayerStatusModel {PlayerStatus}: true going to the background, false back
	/// Server to the players of the hand (sender 0):
	///   51 GAME_START        "" (the next hand is about to start)
	///   11 TABLE_RULES       TableRules
	///   9  NORMAL_PLAYER_START GuestGameRecord: one UserData a seat of the hand (Position, ActorNr,
	///                        Score before the boot, ActorDetail.PlayerType "D" on the dealer)
	///   3  GAME_CARDS        GameCards list, every seat of the hand
	///   12 TURN_EVENT        PhotonUserData {Position, Time, ChalValue, LastChalStatus,
	///                        actualChaalValue, actulChaalStatus}: the last bet, none on the first turn
	///   52 CHAAL_EVENT, 31 BOT_CHAAL  BotTurnData {Points, ChalStatus, Position}: a player's or a
	///                        bot's bet (a show or side show request pays one too)
	///   22 CARD_SEEN_EVENT, 32 BOT_CARD_SEEN  BotTurnData {Position}
	///   15 PACK_EVENT, 17 PLAYER_LEAVE  BotTurnData {Position}
	///   57 SIDE_SHOW_EVENT, 60 HAMMER_CHAAL  SideShowData {from, to}: the request
	///   59 SIDE_SHOW_ACCEPT, 58 SIDE_SHOW_CANCEL  SideShowData {from, to}: the answer; the loser of
	///                        an accepted side show then comes as 15
	///   61 HAMMER_RESULT     BotTurnData {Position}: the winner
	///   56 SHOW_EVENT, 14 MAX_POT_WINNER_EVENT, 16 PACK_WINNER_EVENT
	///                        BotTurnData {Position, Points}: the winner and his chips after the pot
	///   81 TIP_LIMIT_RECEIVE PhotonUserData {DealerTip}: the most one may tip (to the asker only)
	///   66 TIP_EVENT_RECEIVED BotTurnData {Position, Points}: the tipper and the tip
	///   70 DEALER_CHANGED_EVENT_RECEIVED DealerPojo {dealeriamge, dealercoins}: the new dealer
	///   19 PLAYER_STATUS_CHANGE ActorDetail {Position, IsBackground}
	///   21 FOREGROUND_PLAYER GuestGameRecord, as 9 with each seat's state, to one who came back during a hand
	/// There is no chat event: a chat message shows in one's own seat only.
	/// </summary>
	public class TeenPattiController : StateMachine, IBaseScene
	{
		public static TeenPattiController Instance;

		public List<PlayerController> AvailablePlayers;
		public TableController TableController;
		public PlayerContainer PlayerContainer;
		public GameType GameType;
		public TeenPattiGame Game;
		public Dictionary<int, PlayerDataModel> Bots;
		public GameObject ImageGameAboutToStart;
		public bool IsClickOnExitToLobby;
		public ReconnectPopup ReConnectPopup;

		public event Action<string> eventTipLimit;

		void Awake ()
		{
			Instance = this;
			GameType = GameController.Instance.TypeOfGame;
			Game = new TeenPattiGame ();
			PlayerContainer = new PlayerContainer (AvailablePlayers);
			Bots = new Dictionary<int, PlayerDataModel> ();
			PhotonNetwork.OnEventCall += OnEvent;
			// Added before MyTurn ever adds its own, so the seat is seen before MyTurn relabels.
			this.AddObserver (CardSee, PlayerController.CARD_SEE);
			this.AddObserver (ExitLobby, MenuPopup.EXIT_LOBBY);
			this.AddObserver (SwitchTable, MenuPopup.SWITCH_TABLE);
			this.AddObserver (Chat, ChatPopup.SEND_MESSAGE);
			GameController.Instance.AttachScene (this);
		}

		void Start ()
		{
			ChangeState<HiddenState> ();
			PhotonUtils.SaveUserInPhoton ();
			if (PhotonNetwork.room == null) {
				if (PhotonNetwork.connectedAndReady) {
					JoinTable ();
				} else {
					GameController.Instance.ConnectToServer ();
				}
			}
		}

		void OnDestroy ()
		{
			PhotonNetwork.OnEventCall -= OnEvent;
			this.RemoveObserver (CardSee, PlayerController.CARD_SEE);
			this.RemoveObserver (ExitLobby, MenuPopup.EXIT_LOBBY);
			this.RemoveObserver (SwitchTable, MenuPopup.SWITCH_TABLE);
			this.RemoveObserver (Chat, ChatPopup.SEND_MESSAGE);
		}

		/// <summary>
		/// The table the lobby chose when it did not join it itself: a game in progress by its
		/// recorded room (made afresh when it is gone), a casino table by the settings its list item
		/// recorded, a private table by its name, else a random table of the game type.
		/// </summary>
		void JoinTable ()
		{
			GameController game = GameController.Instance;
			if (GameController.IsPlayingExists) {
				JsonUtils.ExistsPlayingGameInfo playing = PlayerConfig.GetExistsPlayingGameInfo ();
				PhotonManager.Instance.CreateAndJoinGame (playing.LobbyName, playing.RoomName, playing.GameType, playing.TableId);
			} else if (OpenCasinoItemHandler.IsPlayerComingFromLobby) {
				JsonUtils.TableModel t = PlayerConfig.GetFullEntertainmentCommonData ().TableInfo [0];
				PhotonManager.Instance.CreateAndJoinGame (t.LobbyName, game.RoomName, PlayerPrefs.GetString ("GAME_VARIATION"), game.Id, game.BetValue,
					t.AdminShare, t.MaxBlind, game.MexBet, game.MaxPotValue, t.DealerImage, t.PackTime, t.PackTimeExtended, t.WaitingCharges,
					t.Forceslideshow, t.GameInterval, string.Empty, OpenCasinoItemHandler.IsPlayerComingFromLobby);
			} else if (GameType == GameType.PRIVATE_TABLE) {
				game.JoinPrivateGame (GameType, game.RoomName);
			} else {
				game.JoinGame (GameType);
			}
		}

		public void ServerConnected ()
		{
			ReConnectPopup.Hide ();
			if (PhotonNetwork.room == null && !IsClickOnExitToLobby) {
				JoinTable ();
			}
		}

		/// <summary>
		/// The connection is lost (or a retry failed): the popup shows and another try follows.
		/// </summary>
		public void ServerDisconnected ()
		{
			if (!IsClickOnExitToLobby) {
				ReConnectPopup.Show ();
				Invoke ("Reconnect", 3);
			}
		}

		void Reconnect ()
		{
			GameController.Instance.ConnectToServer ();
		}

		public void LoginSuccessfully ()
		{
		}

		public void RoomJoinSuccess ()
		{
		}

		public void RoomJoinFailure ()
		{
			ExitLobby (null, null);
		}

		/// <summary>
		/// Leaves the room for the lobby, once. It must not look up seats: PlayerContainer calls it
		/// when a lookup comes before the seats are known.
		/// </summary>
		public void ExitLobby (object sender, object args)
		{
			if (IsClickOnExitToLobby) {
				return;
			}
			IsClickOnExitToLobby = true;
			// The lobby shows the saved chips until the server's next score.
			PlayerDataModel me = PlayerConfig.GetPlayerData ();
			PlayerController seat = AvailablePlayers [0];
			me.Score = (seat.GetScore () + Convert.ToDecimal (seat.PlayerData.Difference)).ToString ();
			me.Difference = "0";
			PlayerConfig.SavePlayerData (me);
			PhotonNetwork.LeaveRoom ();
			GameController.Instance.DetachScene ();
			TableController.LoadGameMenuScene ();
		}

		/// <summary>
		/// Leaves the room and opens the table scene again, which joins another table of the type.
		/// </summary>
		public void SwitchTable (object sender, object args)
		{
			GameController.IsPlayingExists = false;
			PhotonNetwork.LeaveRoom ();
			UnityEngine.SceneManagement.SceneManager.LoadScene ("TeenPattiGamePlay");
		}

		void Chat (object sender, object args)
		{
			TableController.ShowMessage (0, (string)args);
		}

		void OnApplicationPause (bool paused)
		{
			Send (PhotonEventCodes.USER_BACKGROUND, new PlayerStatusModel (paused));
		}

		/// <summary>
		/// One line of the game history, written once: by the seat's own client, or a bot's by the master client.
		/// </summary>
		void History (int position, string line)
		{
			PlayerController seat = PlayerContainer.Get (position);
			if (seat is MyPlayerController || BotPhotonID.IsBot (seat.PhotonID) && PhotonNetwork.isMasterClient) {
				TableController.WriteInStates (seat.PlayerName.text + ": " + line);
			}
		}

		void OnEvent (byte code, object content, int senderId)
		{
			if (senderId != 0) {
				return;
			}
			string json = content as string;
			switch (code) {
			case PhotonEventCodes.GAME_START:
				ImageGameAboutToStart.SetActive (true);
				break;
			case PhotonEventCodes.TABLE_RULES:
				PlayerConfig.SetTableRules (JsonReader.Deserialize<TableRules> (json));
				break;
			case PhotonEventCodes.NORMAL_PLAYER_START:
				StartHand (JsonReader.Deserialize<GuestGameRecord> (json));
				break;
			case PhotonEventCodes.GAME_CARDS:
				TableController.ClearStates ();
				ChangeState<SetDealerCardsState> ();
				GetState<SetDealerCardsState> ().Set (JsonReader.Deserialize<List<GameCards>> (json));
				break;
			case PhotonEventCodes.TURN_EVENT:
				Turn (JsonReader.Deserialize<PhotonUserData> (json));
				break;
			case PhotonEventCodes.CHAAL_EVENT:
			case PhotonEventCodes.BOT_CHAAL:
				BotTurnData bet = JsonReader.Deserialize<BotTurnData> (json);
				History (bet.Position, bet.ChalStatus + " " + bet.Points);
				Bet (bet);
				break;
			case PhotonEventCodes.CARD_SEEN_EVENT:
			case PhotonEventCodes.BOT_CARD_SEEN:
				PlayerController seen = PlayerContainer.Get (JsonReader.Deserialize<BotTurnData> (json).Position);
				if (!(seen is MyPlayerController)) {
					if (GameType == GameType.JOKER_TABLE) {
						seen.SeeCardJoker ();
					} else {
						seen.SeeCard ();
					}
				}
				break;
			case PhotonEventCodes.PACK_EVENT:
				Game.PackedPlayerPosition = JsonReader.Deserialize<BotTurnData> (json).Position;
				History (Game.PackedPlayerPosition, "pack");
				CurrentState = null;
				ChangeState<PackState> ();
				break;
			case PhotonEventCodes.PLAYER_LEAVE:
				((BaseGameState)CurrentState).PlayerLeft (JsonReader.Deserialize<BotTurnData> (json).Position);
				break;
			case PhotonEventCodes.SIDE_SHOW_EVENT:
			case PhotonEventCodes.HAMMER_CHAAL:
				SideShowData request = JsonReader.Deserialize<SideShowData> (json);
				Game.SideShowFrom = request.from;
				Game.SideShowTo = request.to;
				if (code == PhotonEventCodes.HAMMER_CHAAL) {
					ChangeState<HammerState> ();
				} else {
					ChangeState<SideShowState> ();
				}
				break;
			case PhotonEventCodes.SIDE_SHOW_ACCEPT:
			case PhotonEventCodes.SIDE_SHOW_CANCEL:
				// The target answered on its own client already.
				if (JsonReader.Deserialize<SideShowData> (json).to != PlayerContainer.GetMyPosition ()) {
					if (code == PhotonEventCodes.SIDE_SHOW_ACCEPT) {
						GetState<SideShowState> ().SideShowAccepted ();
					} else {
						GetState<SideShowState> ().SideShowRejected ();
					}
				}
				break;
			case PhotonEventCodes.HAMMER_RESULT:
				GetState<HammerState> ().ShowWinner (JsonReader.Deserialize<BotTurnData> (json).Position);
				break;
			case PhotonEventCodes.SHOW_EVENT:
			case PhotonEventCodes.MAX_POT_WINNER_EVENT:
			case PhotonEventCodes.PACK_WINNER_EVENT:
				BotTurnData winner = JsonReader.Deserialize<BotTurnData> (json);
				Game.WinnerPosition = winner.Position;
				Game.WinAmount = winner.Points;
				History (winner.Position, "won");
				if (code == PhotonEventCodes.PACK_WINNER_EVENT) {
					ChangeState<WinnerState> ();
				} else {
					ChangeState<CardCompareState> ();
				}
				break;
			case PhotonEventCodes.TIP_LIMIT_RECEIVE:
				if (eventTipLimit != null) {
					eventTipLimit (JsonReader.Deserialize<PhotonUserData> (json).DealerTip);
				}
				break;
			case PhotonEventCodes.TIP_EVENT_RECEIVED:
				BotTurnData tip = JsonReader.Deserialize<BotTurnData> (json);
				PlayerController tipper = PlayerContainer.Get (tip.Position);
				tipper.SetScore (tipper.GetScore () - tip.Points);
				StartCoroutine (tipper.GiveTip (tip.Points));
				break;
			case PhotonEventCodes.DEALER_CHANGED_EVENT_RECEIVED:
				TableController.DealerChange (JsonReader.Deserialize<JsonUtils.DealerPojo> (json).dealeriamge);
				break;
			case PhotonEventCodes.PLAYER_STATUS_CHANGE:
				ActorDetail status = JsonReader.Deserialize<ActorDetail> (json);
				PlayerContainer.Get (status.Position).InBackground = status.IsBackground;
				break;
			case PhotonEventCodes.FOREGROUND_PLAYER:
				ChangeState<GuestPlayerJoinState> ();
				GetState<GuestPlayerJoinState> ().SyncGameForegroundPlayer (JsonReader.Deserialize<GuestGameRecord> (json));
				break;
			}
		}

		/// <summary>
		/// A new hand: the rules again (the states' Game.Reset wipes them), the seats from the
		/// server, then the seats are shown with the server's chips.
		/// </summary>
		void StartHand (GuestGameRecord hand)
		{
			TableRules rules = PlayerConfig.getTableRules ();
			Game.BootAmount = Convert.ToInt64 (rules.BootAmt);
			Game.MaxBlind = Convert.ToInt64 (rules.MaxBlind);
			Game.MaxChaal = Convert.ToDecimal (rules.MaxChaal);
			Game.MaxPot = rules.MaxPot;
			Game.UserBlind = Convert.ToInt64 (rules.UserBlind);
			Game.MaxSideShow = Convert.ToInt64 (rules.MaxSideShow);
			PlayerContainer.Reset ();
			PlayerContainer.SetOffset (hand.UserData.Find (u => u.ActorNr == PhotonNetwork.player.ID).Position);
			foreach (UserData user in hand.UserData) {
				PlayerContainer.AddActivePlayer (user.Position, user.ActorNr);
				PlayerController seat = PlayerContainer.Get (user.Position);
				seat.GlobalPosition = user.Position;
				seat.PhotonID = user.ActorNr;
				if (user.ActorDetail.PlayerType == "D") {
					Game.DealerPos = user.Position;
				}
			}
			ChangeState<SetPlayersState> ();
			foreach (UserData user in hand.UserData) {
				PlayerContainer.Get (user.Position).SetScore (user.Score);
			}
		}

		/// <summary>
		/// Leaves the state of the last turn first, so a seat that plays twice in a row gets its
		/// turn again and MyTurn stops taking clicks once the turn moves on.
		/// </summary>
		void Turn (PhotonUserData turn)
		{
			Game.PlayerTurnData = turn;
			Game.SetPlayerTurnPosition (turn.Position);
			CurrentState = null;
			switch (PlayerContainer.GetLocalPosition (turn.Position)) {
			case 0:
				ChangeState<MyTurn> ();
				break;
			case 1:
				ChangeState<Player1TurnState> ();
				break;
			case 2:
				ChangeState<Player2TurnState> ();
				break;
			case 3:
				ChangeState<Player3TurnState> ();
				break;
			case 4:
				ChangeState<Player4TurnState> ();
				break;
			default:
				ChangeState<Player5TurnState> ();
				break;
			}
		}

		/// <summary>
		/// Another seat's bet, with the steps MyTurn.PlayChaal takes on one's own seat. One's own
		/// bets were played when they were sent.
		/// </summary>
		void Bet (BotTurnData bet)
		{
			if (bet.Position == PlayerContainer.GetMyPosition ()) {
				return;
			}
			int type = bet.ChalStatus == "blind" ? PlayerController.BLIND : PlayerController.CHAAL;
			PlayerController seat = PlayerContainer.Get (bet.Position);
			Game.SetChipsOnTable (Game.GetChipsOnTable () + bet.Points);
			Game.PreviousStack = bet.Points;
			Game.PreviousChaalType = type;
			seat.ShowChaalAmountView (bet.Points, type);
			seat.PreviousChaal = bet.Points;
			seat.SetScore (seat.GetScore () - bet.Points);
			StartCoroutine (seat.MoveChaalView (bet.Points));
			StartCoroutine (TableController.AnimateTextSet (bet.Points, true));
		}

		/// <summary>
		/// One's own cards: from the see-cards button, or from MyTurn past the blind limit.
		/// </summary>
		void CardSee (object sender, object args)
		{
			PlayerController me = PlayerContainer.GetMePlayer ();
			if (me.ChaalType == PlayerController.CHAAL) {
				return;
			}
			Send (PhotonEventCodes.CARD_SEEN_EVENT, new CardSeenModel (PlayerConfig.GetPlayerData ().UserID));
			if (GameType == GameType.JOKER_TABLE) {
				me.SeeCardJoker ();
			} else {
				me.SeeCard ();
			}
			if (CurrentState is MyTurn) {
				GetState<MyTurn> ().SeeCard ();
			}
		}

		void Send (byte code, object content)
		{
			PhotonNetwork.RaiseEvent (code, JsonWriter.Serialize (content), true, new RaiseEventOptions ());
		}

		ChaalModel Request (string status, decimal value, int to)
		{
			return new ChaalModel { UserId = PlayerConfig.GetPlayerData ().UserID, Points = value.ToString (), ChalStatus = status,
				ToUserId = PlayerContainer.Get (to).userId };
		}

		Dictionary<string, string> Me ()
		{
			return new Dictionary<string, string> { { "UserId", PlayerConfig.GetPlayerData ().UserID } };
		}

		public void PlayChaalOnPlayers (decimal ChaalValue, int ChaalType, decimal ActualPreviousChaal)
		{
			Send (PhotonEventCodes.CHAAL_EVENT, new ChaalModel { UserId = PlayerConfig.GetPlayerData ().UserID, Points = ChaalValue.ToString (),
				ChalStatus = ChaalType == PlayerController.BLIND ? "blind" : "seen", ActualChaal = ActualPreviousChaal.ToString () });
			StartCoroutine (GetState<MyTurn> ().PlayChaal (ChaalValue, ChaalType, ActualPreviousChaal));
		}

		public void SendPackEvent ()
		{
			Send (PhotonEventCodes.USER_PACK_EVENT, Me ());
		}

		public void SideShowPlayer (decimal ChaalValue, int ChaalType, int FromPosition, int ToPosition)
		{
			Send (PhotonEventCodes.SIDE_SHOW_EVENT, Request ("side_show", ChaalValue, ToPosition));
			StartCoroutine (GetState<MyTurn> ().PlaySideShow (ChaalValue, ChaalType, FromPosition, ToPosition));
		}

		public void ShowPlayer (decimal ChaalValue, int ChaalType, int FromPosition, int ToPosition)
		{
			Send (PhotonEventCodes.SHOW_EVENT, Request ("show", ChaalValue, ToPosition));
			StartCoroutine (GetState<MyTurn> ().PlayShow (ChaalValue, ChaalType, FromPosition, ToPosition));
		}

		public void HammerPlayer (decimal ChaalValue, int ChaalType, int FromPosition, int ToPosition)
		{
			ChaalModel hammer = Request ("hammer", ChaalValue, ToPosition);
			hammer.HammerValue = "15";
			Send (PhotonEventCodes.HAMMER_CHAAL, hammer);
			StartCoroutine (GetState<MyTurn> ().PlayHammer (ChaalValue, ChaalType, FromPosition, ToPosition));
		}

		public void AcceptSideShow ()
		{
			GetState<SideShowState> ().SideShowAccepted ();
		}

		public void RejectSideShow ()
		{
			GetState<SideShowState> ().SideShowRejected ();
		}

		public void SendSideShowAcceptEvent (int FromPlayerPos, int ToPlayerPos)
		{
			Send (PhotonEventCodes.SIDE_SHOW_ACCEPT, new SideShowData { from = FromPlayerPos, to = ToPlayerPos });
		}

		public void SendSideShowCancelEvent ()
		{
			Send (PhotonEventCodes.SIDE_SHOW_CANCEL, Me ());
		}

		public void SendHammerEndEvent (int FromPosition, int ToPosition)
		{
			Send (PhotonEventCodes.HAMMER_RESULT, new SideShowData { from = FromPosition, to = ToPosition });
		}

		public void SendGameCompleteEvent ()
		{
			Send (PhotonEventCodes.GAME_COMPLETE, Me ());
		}
	}
}

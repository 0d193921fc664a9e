// Stand-in for the game server's "LatestTeenPatti" Photon plugin (the real one can't be had): seats the players, fills the table with bots, deals, runs the turns and settles each hand.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using ExitGames.Client.Photon;
using model;
using Newtonsoft.Json;
using static JsonData.JsonUtils;
using TableRules = AssemblyCSharp.TableRules;

namespace Server
{
	/// <summary>
	/// One table. Payloads are the ones listed in TeenPattiController. Seats are 0-5; the turn goes
	/// up (seat + 1, wrapping), so the player one seat down is the one who bet before. The table's
	/// players keep their chips in their accounts; bots (negative actor numbers) share the room's
	/// "BotProperties" profile. The time-outs stand in for players who do not answer.
	/// </summary>
	public class TeenPattiPlugin : IRoomPlugin
	{
		public class Seat
		{
			public int Actor;
			public string UserId, Name;
			public decimal Stack, LastChaal, InPot;
			public bool Active, Seen, AskedSideShow, Background;
			public int Turns;
			public Card[] Cards;
			public bool Bot { get { return Actor < 0; } }
		}

		const float BotDelay = 1, DealTime = 3;
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		public readonly Seat[] Seats = new Seat[6];
		public decimal Pot;
		/// <summary>The number of this hand's hukum card on a Hukum table (0 elsewhere): a card of it in a hand is wild.</summary>
		public int Hukum;
		ServerRoom room;
		TableRules rules;
		PlayerDataModel bot;
		decimal boot, maxChaal, maxPot, stake;
		float playerTime, interval, wait;
		bool joker, playing, completed;
		string variation;
		int dealer = -1, turn = -1, sideFrom = -1, sideTo = -1;
		string status;
		Action next;

		/// <summary>The room's settings; the ones the client leaves at 0 come from the backend's first table.</summary>
		public void OnCreate(ServerRoom room)
		{
			this.room = room;
			string data = Path.Combine(Path.GetDirectoryName(typeof(Backend).Assembly.Location), "data");
			TableModel t = JsonConvert.DeserializeObject<TableModel[]>(File.ReadAllText(Path.Combine(data, "tables.json")))[0];
			boot = Prop("boot_amount", t.BootAmt);
			maxChaal = Prop("max_chaal", t.MaxChal);
			maxPot = Prop("max_pot", t.MaxPotValue);
			playerTime = (float)Prop("PlayerTime", "20");
			interval = (float)Prop("GameInterval", t.GameInterval);
			variation = Convert.ToString(room.Properties["GameVariation"]);
			joker = variation == "Joker";
			rules = new TableRules { BootAmt = S(boot), MaxBlind = S(Prop("max_blind", t.MaxBlind)), MaxChaal = S(maxChaal), MaxPot = (int)maxPot,
				UserBlind = "0", MaxSideShow = S(Prop("Forceslideshow", t.Forceslideshow)) };
			bot = new PlayerDataModel();
			bot.CopyBotData(JsonConvert.DeserializeObject<BotPojo[]>(Backend.Handle("GetBot", new Dictionary<string, string>()))[0]);
			room.SetProperties(new Hashtable { { "BotProperties", JsonConvert.SerializeObject(bot) } });
		}

		decimal Prop(string key, string fallback)
		{
			decimal v;
			return decimal.TryParse(Convert.ToString(room.Properties[key], Inv), NumberStyles.Number, Inv, out v) && v > 0 ? v : decimal.Parse(fallback, Inv);
		}

		public void OnJoin(ServerRoom room, int actorNr)
		{
			if (!playing && next == null)
				Schedule(DealTime, StartHand);
		}

		/// <summary>A player who leaves the room gives up the table; one whose connection ends keeps it in the account.</summary>
		public void OnLeave(ServerRoom room, int actorNr, bool disconnected)
		{
			int s = Array.FindIndex(Seats, x => x != null && x.Actor == actorNr);
			if (s < 0)
				return;
			Accounts.Refresh();
			Account account = disconnected ? null : Accounts.Find(Seats[s].UserId);
			if (account != null)
			{
				account.ExistsPlayingGameInfo = null;
				Accounts.Save();
			}
			bool active = playing && Seats[s].Active;
			if (active)
				Fold(s, PhotonEventCodes.PLAYER_LEAVE);
			Seats[s] = new Seat { Actor = -(s + 1) };
			if (active && (s == turn || Active().Count == 1))
				Advance();
		}

		public void OnSetProperties(ServerRoom room, int actorNr, Hashtable changed, int targetActor) { }

		public void Update(ServerRoom room, float deltaTime)
		{
			if (next != null && (wait -= deltaTime) <= 0)
			{
				Action a = next;
				next = null;
				a();
			}
		}

		void Schedule(float seconds, Action action)
		{
			wait = seconds;
			next = action;
		}

		public void OnRaiseEvent(ServerRoom room, int actorNr, byte code, object content)
		{
			int s = Array.FindIndex(Seats, x => x != null && x.Actor == actorNr);
			string json = content as string;
			if (s < 0)
				return;
			switch (code)
			{
				case PhotonEventCodes.TIP_LIMIT_SEND:
					Send(PhotonEventCodes.TIP_LIMIT_RECEIVE, new PhotonUserData { DealerTip = S(TipLimit(s)) }, actorNr);
					return;
				case PhotonEventCodes.TIP_EVENT:
					decimal tip = D(JsonConvert.DeserializeObject<Dictionary<string, string>>(json)["DealerCoins"]);
					if (tip > 0 && tip <= TipLimit(s))
					{
						Seats[s].Stack -= tip;
						Credit(Seats[s], -tip);
						Send(PhotonEventCodes.TIP_EVENT_RECEIVED, new BotTurnData { Position = s, Points = tip });
					}
					return;
				case PhotonEventCodes.DEALER_CHANGED_EVENT:
					Dictionary<string, string> d = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
					Send(PhotonEventCodes.DEALER_CHANGED_EVENT_RECEIVED, new DealerPojo { dealeriamge = d["DealerUrl"], dealercoins = d["DealerCoins"] });
					return;
				case PhotonEventCodes.USER_BACKGROUND:
					// The seat is kept; one who comes back during a hand gets the hand's state.
					Seats[s].Background = JsonConvert.DeserializeObject<PlayerStatusModel>(json).PlayerStatus;
					Send(PhotonEventCodes.PLAYER_STATUS_CHANGE, new ActorDetail { Position = s, IsBackground = Seats[s].Background });
					if (playing && !Seats[s].Background)
						Send(PhotonEventCodes.FOREGROUND_PLAYER, Record(), actorNr);
					return;
			}
			if (!playing && code != PhotonEventCodes.GAME_COMPLETE)
				return;
			switch (code)
			{
				case PhotonEventCodes.GAME_COMPLETE:
					if (!playing && !completed)
					{
						completed = true;
						Send(PhotonEventCodes.GAME_START, "");
						Schedule(interval, StartHand);
					}
					break;
				case PhotonEventCodes.CARD_SEEN_EVENT:
					See(s);
					break;
				case PhotonEventCodes.USER_PACK_EVENT:
				case PhotonEventCodes.PACK_TURN_EVENT:
					if (Seats[s].Active)
					{
						Fold(s, PhotonEventCodes.PACK_EVENT);
						if (s == turn || Active().Count == 1)
							Advance();
					}
					break;
				case PhotonEventCodes.CHAAL_EVENT:
				case PhotonEventCodes.SHOW_EVENT:
				case PhotonEventCodes.SIDE_SHOW_EVENT:
				case PhotonEventCodes.HAMMER_CHAAL:
					if (s != turn || sideFrom >= 0)
						return;
					ChaalModel m = JsonConvert.DeserializeObject<ChaalModel>(json);
					decimal v = decimal.Parse(m.Points, Inv);
					Bet(s, v, code == PhotonEventCodes.CHAAL_EVENT ? decimal.Parse(m.ActualChaal ?? m.Points, Inv) : v, m.ChalStatus);
					if (code == PhotonEventCodes.CHAAL_EVENT)
						AfterChaal();
					else if (code == PhotonEventCodes.SHOW_EVENT)
						Show(s);
					else if (code == PhotonEventCodes.SIDE_SHOW_EVENT)
						SideShow(s);
					else
					{
						sideFrom = s;
						sideTo = Prev(s);
						Send(PhotonEventCodes.HAMMER_CHAAL, new SideShowData { from = sideFrom, to = sideTo });
						Schedule(10, Hammer);
					}
					break;
				case PhotonEventCodes.SIDE_SHOW_ACCEPT:
				case PhotonEventCodes.SIDE_SHOW_CANCEL:
					if (s == sideTo)
					{
						if (code == PhotonEventCodes.SIDE_SHOW_ACCEPT)
							Accept();
						else
							Reject();
					}
					break;
				case PhotonEventCodes.HAMMER_RESULT:
					if (sideFrom >= 0)
						Hammer();
					break;
			}
		}

		/// <summary>Seats the room's players (new ones in free or bots' seats), bots in the rest, takes the boot and deals.</summary>
		void StartHand()
		{
			List<int> players = room.Actors.Keys.OrderBy(a => a).ToList();
			if (players.Count == 0)
				return;
			// A bot keeps its seat and chips; the seat a player left (a bot with no profile) is freed.
			for (int s = 0; s < 6; s++)
				if (Seats[s] != null && (Seats[s].Bot ? Seats[s].UserId == null : !players.Contains(Seats[s].Actor)))
					Seats[s] = null;
			foreach (int a in players.Where(a => !Seats.Any(x => x != null && x.Actor == a)))
			{
				int free = Array.FindIndex(Seats, x => x == null || x.Bot);
				if (free >= 0)
					Seats[free] = new Seat { Actor = a };
			}
			// The hukum card is the first of a seventh hand, so no seat holds it.
			Card[][] cards = joker ? CardGenerator.ShuffleJoker(6) : CardGenerator.Shuffle(variation == "Hukum" ? 7 : 6);
			Hukum = cards.Length > 6 ? cards[6][0].cardNumber : 0;
			Accounts.Refresh();
			for (int s = 0; s < 6; s++)
			{
				Seat x = Seats[s] ?? (Seats[s] = new Seat { Actor = -(s + 1), UserId = bot.UserID, Name = bot.UserName, Stack = D(bot.Score) });
				if (!x.Bot)
				{
					PlayerDataModel p = JsonConvert.DeserializeObject<PlayerDataModel>((string)room.Actors[x.Actor]["profile"] ?? "{}");
					Account a = Accounts.Find(p.UserID);
					x.UserId = p.UserID;
					x.Name = p.UserName;
					x.Stack = (a != null ? a.Chips : D(p.Score)) - D(p.Difference);
					if (a != null)
					{
						a.ExistsPlayingGameInfo = new ExistsPlayingGameInfo { GameType = variation,
							LobbyName = Convert.ToString(room.Properties["LobbyName"]), RoomName = room.Name, TableId = Convert.ToString(room.Properties["TableId"]) };
						Accounts.Save();
					}
				}
				x.Active = true;
				x.Seen = x.AskedSideShow = false;
				x.Turns = 0;
				x.LastChaal = x.InPot = 0;
				x.Cards = cards[s];
			}
			dealer = Next(dealer);
			turn = dealer;
			Pot = stake = 0;
			status = null;
			playing = true;
			completed = false;
			Send(PhotonEventCodes.TABLE_RULES, rules);
			Send(PhotonEventCodes.NORMAL_PLAYER_START, Record());
			for (int s = 0; s < 6; s++)
				Take(s, boot);
			// A new hand starts a new game history ("G_H", which the clients append to).
			room.SetProperties(new Hashtable { { "PotValue", S(Pot) }, { "G_H", "" } });
			Send(PhotonEventCodes.GAME_CARDS, Seats.Select((x, s) => new GameCards { ActorNr = x.Actor, Possition = s, Cards = x.Cards, FinalCards = Final(x.Cards), HukumCard = Hukum }).ToList());
			Schedule(DealTime, NextTurn);
		}

		/// <summary>The seats of the hand as they are now, the pot with them.</summary>
		GuestGameRecord Record()
		{
			return new GuestGameRecord { CurrentPotValue = Pot, UserData = Seats.Select((x, s) => new UserData { ActorNr = x.Actor, Position = s, Score = x.Stack,
				Hammer = "0", HukumCard = Hukum, ActorDetail = new ActorDetail { ActorNr = x.Actor, UserId = x.UserId, UserName = x.Name, PlayerState = x.Active ? "Active" : "Pack",
				PlayerType = s == dealer ? "D" : "", IsBot = x.Bot, Position = s, IsCardSeen = x.Seen, IsBackground = x.Background } }).ToList() };
		}

		/// <summary>A tip is at most one boot, and no more than one's chips.</summary>
		decimal TipLimit(int s) { return Math.Min(boot, Seats[s].Stack); }

		void NextTurn()
		{
			turn = Next(turn);
			string last = status == null ? null : S(stake);
			Send(PhotonEventCodes.TURN_EVENT, new PhotonUserData { Position = turn, ActorNr = Seats[turn].Actor, ChalValue = last, LastChalStatus = status,
				actualChaalValue = last, actulChaalStatus = status });
			if (Seats[turn].Bot)
				Schedule(BotDelay, BotPlay);
			else
				Schedule(playerTime + 3, () => { Fold(turn, PhotonEventCodes.PACK_EVENT); Advance(); });
		}

		/// <summary>
		/// Bots play blind once, then see; a high card without an ace packs, and so does any hand
		/// when the pot limit is near. Two left: show; else a side show once with a seen player
		/// before; else chaal at the minimum.
		/// </summary>
		void BotPlay()
		{
			int s = turn;
			Seat b = Seats[s];
			if (b.Turns > 0)
				See(s);
			decimal v = MinChaal(b);
			CardWinner hand = CardGenerator.GetWinner(Final(b.Cards), s);
			if (maxPot > 0 && Pot + v >= maxPot || b.Seen && hand.WinType == 6 && hand.HighCardNumber < 14)
			{
				Fold(s, PhotonEventCodes.PACK_EVENT);
				Advance();
			}
			else if (b.Seen && Active().Count == 2)
			{
				Bet(s, v, v, "show");
				Show(s);
			}
			else if (b.Seen && !b.AskedSideShow && Seats[Prev(s)].Seen)
			{
				b.AskedSideShow = true;
				Bet(s, v, v, "side_show");
				SideShow(s);
			}
			else
			{
				Bet(s, v, v, b.Seen ? "seen" : "blind");
				AfterChaal();
			}
		}

		/// <summary>The least a seat may bet, by the rules of MyTurn.SetChaalAmount.</summary>
		decimal MinChaal(Seat b)
		{
			bool lastSeen = status != null && status != "blind";
			decimal v = status == null ? boot : stake;
			if (b.Seen && !lastSeen)
				v *= 2;
			else if (!b.Seen && lastSeen)
				v = Math.Max(v / 2, b.LastChaal);
			return maxChaal > 0 ? Math.Min(v, maxChaal) : v;
		}

		void See(int s)
		{
			if (Seats[s].Seen)
				return;
			Seats[s].Seen = true;
			Send(Seats[s].Bot ? PhotonEventCodes.BOT_CARD_SEEN : PhotonEventCodes.CARD_SEEN_EVENT, new BotTurnData { Position = s });
		}

		void Bet(int s, decimal value, decimal actual, string chalStatus)
		{
			Seat x = Seats[s];
			Take(s, value);
			x.LastChaal = value;
			x.Turns++;
			stake = actual;
			status = chalStatus;
			room.SetProperties(new Hashtable { { "PotValue", S(Pot) } });
			Send(x.Bot ? PhotonEventCodes.BOT_CHAAL : PhotonEventCodes.CHAAL_EVENT, new BotTurnData { Points = value, ChalStatus = chalStatus, Position = s });
		}

		void Take(int s, decimal value)
		{
			Seats[s].Stack -= value;
			Seats[s].InPot += value;
			Pot += value;
			Credit(Seats[s], -value);
		}

		void AfterChaal()
		{
			if (maxPot > 0 && Pot >= maxPot)
				Schedule(BotDelay, () => Win(Best(Active().ToArray()), PhotonEventCodes.MAX_POT_WINNER_EVENT));
			else
				NextTurn();
		}

		void Show(int s)
		{
			int to = Prev(s);
			Schedule(BotDelay, () => Win(Best(s, to), PhotonEventCodes.SHOW_EVENT));
		}

		void SideShow(int s)
		{
			sideFrom = s;
			sideTo = Prev(s);
			Send(PhotonEventCodes.SIDE_SHOW_EVENT, new SideShowData { from = sideFrom, to = sideTo });
			if (Seats[sideTo].Bot)
				Schedule(BotDelay, Accept);
			else
				Schedule(14, Reject);
		}

		/// <summary>Both hands are shown to the two; the loser packs a moment later.</summary>
		void Accept()
		{
			Send(PhotonEventCodes.SIDE_SHOW_ACCEPT, new SideShowData { from = sideFrom, to = sideTo });
			int loser = Best(sideFrom, sideTo) == sideFrom ? sideTo : sideFrom;
			sideFrom = sideTo = -1;
			Schedule(2, () => { Fold(loser, PhotonEventCodes.PACK_EVENT); Advance(); });
		}

		void Reject()
		{
			Send(PhotonEventCodes.SIDE_SHOW_CANCEL, new SideShowData { from = sideFrom, to = sideTo });
			sideFrom = sideTo = -1;
			NextTurn();
		}

		/// <summary>The duel's loser is folded by the clients' HammerState.</summary>
		void Hammer()
		{
			int winner = Best(sideFrom, sideTo);
			Seats[winner == sideFrom ? sideTo : sideFrom].Active = false;
			Send(PhotonEventCodes.HAMMER_RESULT, new BotTurnData { Position = winner });
			sideFrom = sideTo = -1;
			Schedule(2, Advance);
		}

		void Fold(int s, byte code)
		{
			Seats[s].Active = false;
			Send(code, new BotTurnData { Position = s });
		}

		void Advance()
		{
			List<int> left = Active();
			if (left.Count == 1)
				Schedule(BotDelay, () => Win(left[0], PhotonEventCodes.PACK_WINNER_EVENT));
			else
				NextTurn();
		}

		/// <summary>The pot goes to the winner; the next hand comes after GAME_COMPLETE (or anyway, later).</summary>
		void Win(int s, byte code)
		{
			Seat w = Seats[s];
			decimal pot = Pot;
			w.Stack += pot;
			Credit(w, pot);
			playing = false;
			Pot = 0;
			Send(code, new BotTurnData { Position = s, Points = w.Stack });
			Accounts.Refresh();
			foreach (Seat x in Seats.Where(x => !x.Bot))
			{
				Account a = Accounts.Find(x.UserId);
				if (a == null)
					continue;
				a.GamePlayed++;
				if (x == w) { a.GameWon++; a.WonCoin += pot - x.InPot; } else a.GameLost++;
				a.GameStatics.Add(new GameStatics { GameStatue = x == w ? "Won" : "Lost", Coin = S(x == w ? pot - x.InPot : -x.InPot) });
			}
			Accounts.Save();
			Schedule(interval + 15, StartHand);
		}

		void Credit(Seat x, decimal value)
		{
			if (x.Bot)
				return;
			Accounts.Refresh();
			Account a = Accounts.Find(x.UserId);
			if (a == null)
				return;
			a.Chips += value;
			Accounts.Save();
		}

		/// <summary>The winner of the seats' final hands; on a Muflis table the lowest hand, the one left once the best are taken away.</summary>
		int Best(params int[] seats)
		{
			List<int> left = seats.ToList();
			while (true)
			{
				int best = CardGenerator.GetWinnerFinal(left.Select(s => new CardContainer { Position = s, Cards = Final(Seats[s].Cards) }).ToArray()).Position;
				if (variation != "Muflis" || left.Count == 1)
					return best;
				left.Remove(best);
			}
		}

		/// <summary>The hand as it plays: each card of the hukum's number is replaced by what JokerChange makes of the other two.</summary>
		Card[] Final(Card[] cards)
		{
			Card[] final = (Card[])cards.Clone();
			for (int i = 0; i < 3; i++)
				if (final[i].cardNumber == Hukum)
					final[i] = CardGenerator.JokerChange(final.Where((c, j) => j != i).ToArray());
			return final;
		}

		List<int> Active() { return Enumerable.Range(0, 6).Where(s => Seats[s].Active).ToList(); }
		int Next(int s) { do s = (s + 1) % 6; while (!Seats[s].Active); return s; }
		int Prev(int s) { do s = (s + 5) % 6; while (!Seats[s].Active); return s; }

		/// <summary>To the players seated in this hand who are still in the room, or to one of them.</summary>
		void Send(byte code, object content, int actor = 0)
		{
			room.RaiseEvent(code, JsonConvert.SerializeObject(content, new Plain()), 0, actor != 0 ? new[] { actor } : Seats.Where(x => x != null && !x.Bot).Select(x => x.Actor).ToArray());
		}

		/// <summary>Chips as the client shows them: 15000, not 15000.0.</summary>
		class Plain : JsonConverter<decimal>
		{
			public override void WriteJson(JsonWriter writer, decimal value, JsonSerializer serializer) { writer.WriteRawValue(S(value)); }
			public override decimal ReadJson(JsonReader reader, Type type, decimal value, bool has, JsonSerializer serializer) { throw new NotSupportedException(); }
		}

		static string S(decimal v) { return v.ToString("0.##", Inv); }
		static decimal D(string s) { decimal v; return decimal.TryParse(s, NumberStyles.Number, Inv, out v) ? v : 0; }
	}
}

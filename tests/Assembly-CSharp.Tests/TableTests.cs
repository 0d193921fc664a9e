/*
 * Tests a Teen Patti table end to end through a running client and server, and also tests the hand
 * ranking in CardGenerator directly. Helpers turn card strings into Card objects, seat the player
 * through the lobby, and overwrite the server plugin's seat hands once the first deal starts, so
 * the outcomes are known in advance. Each table test starts a fresh session with Play.Start and
 * LogIn, presses buttons by invoking their onClick handlers, waits on controller states with
 * Play.Until, and ends with Leave. The ranking tests need no session.
 */
using System;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using Server;
using UnityEngine;
using Xunit;

public class TableTests
{
	// Cards as "9c 9s 2h": ranks 2-10, J, Q, K, A; suits c, s, h, d (types 0-3).
	static Card[] Hand(string cards)
	{
		// The suit is the last character, and its index in "cshd" is the type, so an unknown
		// letter gives -1. The rank comes from the first character: J, Q, K and A map to 11-14,
		// and anything else is parsed from the leading digits. For example, "10h" becomes number
		// 10, type 2, and "Ah" becomes number 14, type 2.
		return cards.Split(' ').Select(c => new Card("cshd".IndexOf(c[c.Length - 1]),
			"JQKA".IndexOf(c[0]) >= 0 ? 11 + "JQKA".IndexOf(c[0]) : int.Parse(c.Substring(0, c.Length - 1)))).ToArray();
	}

	static int Winner(params string[] hands)
	{
		// Positions follow argument order, so the returned Position is the index of the winning
		// hand string.
		return CardGenerator.GetWinnerFinal(hands.Select((h, i) => new CardContainer { Position = i, Cards = Hand(h) }).ToArray()).Position;
	}

	static TeenPattiPlugin Plugin()
	{
		// Takes the first room whose plugin is a TeenPattiPlugin, or null if there is none, so it
		// is only useful once a table has been joined.
		return PhotonServer.Rooms.Select(r => r.PluginInstance).OfType<TeenPattiPlugin>().FirstOrDefault();
	}

	/// <summary>
	/// Logs in, asks for a random table from the lobby and waits for the first deal; the plugin's
	/// hands are then set (the player sits at seat 0, the bots at 1-5, who play in that order).
	/// </summary>
	static TeenPattiController Sit(params string[] hands)
	{
		Play.Start();
		Play.LogIn();
		GameController.Instance.JoinGame(GameType.NORMAL_TABLE);
		// The hands are written only after this state is seen, so they replace the cards of the
		// hand just being dealt. Passing fewer than six hands leaves the remaining seats as dealt.
		Play.Until(() => Play.Find<TeenPattiController>() != null && Play.Find<TeenPattiController>().CurrentState is SetDealerCardsState);
		for (int i = 0; i < hands.Length; i++) {
			Plugin().Seats[i].Cards = Hand(hands[i]);
		}
		return Play.Find<TeenPattiController>();
	}

	static void Leave(TeenPattiController table)
	{
		table.ExitLobby(null, null);
		// Runs the engine briefly so the exit is processed before the next test calls Play.Start.
		Play.Run(0.2f);
	}

	static decimal Chips()
	{
		// Reads the server-side account of the logged-in user, so the UI score can be checked
		// against the stored chips.
		return Accounts.Find(PlayerConfig.GetPlayerData().UserID).Chips;
	}

	[Fact]
	public void RandomTableSeatsPlayerAndBotsAndDealsAfterTheBoot()
	{
		TeenPattiController table = Sit();
		Play.Run(2);
		Assert.Equal("ann", table.AvailablePlayers[0].PlayerName.text);
		Assert.All(table.AvailablePlayers, seat => Assert.True(seat.gameObject.activeSelf));
		Assert.Equal(Chips(), table.AvailablePlayers[0].GetScore());
		// Server seat 1 appears at client index 5, so the client's seat order differs from the
		// server's.
		Assert.Equal(Plugin().Seats[1].Stack, table.AvailablePlayers[5].GetScore());
		// With six seats, the pot is six boots of 100 each: 6 × 100 = 600.
		Assert.Equal("600", table.TableController.TableChips.text);
		Assert.Equal("playcard", table.AvailablePlayers[0].Card1.sprite.name);
		Leave(table);
	}

	[Fact]
	public void MyTurnBoundsFollowTheLastBetAndSeeingDoublesThem()
	{
		TeenPattiController table = Sit();
		TableController view = table.TableController;
		// An open table's rules: no chaal cap, so the chaal may rise up to one's chips.
		table.Game.MaxChaal = -1;
		Play.Until(() => table.CurrentState is MyTurn);
		Assert.Equal("Blind", view.ChaalButtonText.text);
		// The blind amount starts at the boot, 100. Plus doubles it (100, 200, 400), and minus
		// halves it back down.
		Assert.Equal("100", view.ChaalAmountText.text);
		view.PlusAmountButton.onClick.Invoke();
		Assert.Equal("200", view.ChaalAmountText.text);
		view.PlusAmountButton.onClick.Invoke();
		Assert.Equal("400", view.ChaalAmountText.text);
		view.MinusAmountButton.onClick.Invoke();
		view.MinusAmountButton.onClick.Invoke();
		Assert.Equal("100", view.ChaalAmountText.text);
		table.AvailablePlayers[0].SeeCardButton.onClick.Invoke();
		Assert.Equal("Chaal", view.ChaalButtonText.text);
		// Seeing the cards doubles the current bet, so the seen chaal is 200 and that much leaves
		// the account.
		Assert.Equal("200", view.ChaalAmountText.text);
		decimal chips = Chips();
		view.ChaalButton.onClick.Invoke();
		Play.Run(1);
		Assert.Equal(chips - 200, Chips());
		Assert.True(Plugin().Seats[0].Seen);
		// Turn then passes to client index 5, which is server seat 1.
		Play.Until(() => table.CurrentState is Player5TurnState);
		Leave(table);
	}

	[Fact]
	public void LastPlayerLeftAfterThePacksWinsThePotAndTheNextHandFollows()
	{
		TeenPattiController table = Sit("2c 5s 9h", "2d 5c 9s", "3c 6s 10h", "3d 6c 10s", "4c 7s Jh", "4d 7c Jc");
		Play.Until(() => table.CurrentState is MyTurn);
		table.TableController.ChaalButton.onClick.Invoke();
		Play.Until(() => table.CurrentState is WinnerState);
		Assert.Equal(0, table.Game.WinnerPosition);
		// The pot and the bot's stack are read while WinnerState holds, before the next hand
		// starts.
		decimal pot = Plugin().Seats.Sum(seat => seat.InPot);
		decimal bot = Plugin().Seats[1].Stack;
		Play.Until(() => table.CurrentState is NextGameWaitState);
		Assert.Equal(Chips(), table.AvailablePlayers[0].GetScore());
		Assert.Equal(1, Accounts.Find(PlayerConfig.GetPlayerData().UserID).GameWon);
		Assert.Equal(1200, pot);
		Play.Until(() => table.CurrentState is SetDealerCardsState);
		// The next hand takes a 100 boot from the bot's stack, which shows that the deal
		// continues.
		Assert.Equal(bot - 100, Plugin().Seats[1].Stack);
		Leave(table);
	}

	[Fact]
	public void ShowWhenTwoRemainPaysTheBetterHand()
	{
		// Seat 1 keeps a pair and chaals; the rest pack once they see.
		TeenPattiController table = Sit("Ac As Ad", "9c 9s 2h", "3c 6s 10h", "3d 6c 10s", "4c 7s Jh", "4d 7c Jc");
		Play.Until(() => table.CurrentState is MyTurn);
		table.TableController.ChaalButton.onClick.Invoke();
		Play.Until(() => !(table.CurrentState is MyTurn));
		// Waiting for the turn to leave and then come back makes this MyTurn the next round, when
		// only two players remain and Show is offered.
		Play.Until(() => table.CurrentState is MyTurn);
		Assert.Equal("Show", table.TableController.ShowButtonText.text);
		table.TableController.ShowButton.onClick.Invoke();
		Play.Until(() => table.CurrentState is CardCompareState);
		Assert.Equal(0, table.Game.WinnerPosition);
		Play.Until(() => table.CurrentState is NextGameWaitState);
		Assert.Equal(Chips(), table.AvailablePlayers[0].GetScore());
		// The payout must reach both the server seat's stack and the account.
		Assert.Equal(Plugin().Seats[0].Stack, Chips());
		Leave(table);
	}

	/// <summary>Sits at a table of a variation as the lobby's resume does it: the variation saved, then the game type joined.</summary>
	static TeenPattiController SitAt(string variation, GameType type)
	{
		Play.Start();
		Play.LogIn();
		// The variation is stored in prefs before JoinGame, matching the order the lobby uses.
		PlayerPrefs.SetString("GAME_VARIATION", variation);
		GameController.Instance.JoinGame(type);
		Play.Until(() => Play.Find<TeenPattiController>() != null && Play.Find<TeenPattiController>().CurrentState is SetDealerCardsState);
		return Play.Find<TeenPattiController>();
	}

	/// <summary>
	/// Must be called right after SitAt, while the first deal is still on, so the rigged hands take
	/// effect. It then bets blind once, waits for its turn to come round again, and asks for a show
	/// against the one remaining hand.
	/// </summary>
	static void ShowAgainstSeat1(TeenPattiController table, params string[] hands)
	{
		for (int i = 0; i < hands.Length; i++) {
			Plugin().Seats[i].Cards = Hand(hands[i]);
		}
		Play.Until(() => table.CurrentState is MyTurn);
		table.TableController.ChaalButton.onClick.Invoke();
		Play.Until(() => !(table.CurrentState is MyTurn));
		Play.Until(() => table.CurrentState is MyTurn);
		table.TableController.ShowButton.onClick.Invoke();
		Play.Until(() => table.CurrentState is CardCompareState);
	}

	[Fact]
	public void HukumCardIsSentAndItsNumberIsWildInTheFinalCards()
	{
		TeenPattiController table = SitAt("Hukum", GameType.HUKUM);
		int hukum = Plugin().Hukum;
		Assert.Equal("cards/" + hukum, table.TableController.HukumCard.sprite.name);
		foreach (PlayerController seat in table.AvailablePlayers) {
			Card[] final = seat.Cards.ToArray();
			for (int i = 0; i < 3; i++) {
				// Each card matching the hukum number is replaced by JokerChange of the other two
				// cards, giving the expected final card at that position.
				if (final[i].cardNumber == hukum) {
					final[i] = CardGenerator.JokerChange(final.Where((c, j) => j != i).ToArray());
				}
			}
			// Cards are compared by the key type × 100 + number; for example, Ah is 2 × 100 + 14 =
			// 214.
			Assert.Equal(final.Select(c => c.cardType * 100 + c.cardNumber), seat.FinalCards.Select(c => c.cardType * 100 + c.cardNumber));
		}
		// The wild 5 makes the player's kings a trio, over seat 1's queens.
		Plugin().Hukum = 5;
		ShowAgainstSeat1(table, "5d Kc Ks", "Qc Qs Qh", "3c 6s 10h", "3d 6c 10s", "4c 7s Jh", "4d 7c Jc");
		Assert.Equal(0, table.Game.WinnerPosition);
		Leave(table);
	}

	[Fact]
	public void MuflisShowGoesToTheLowerHand()
	{
		TeenPattiController table = SitAt("Muflis", GameType.MUFLIS_TABLE);
		// Under Muflis, the high card 2-3-5 beats seat 1's pair of nines because the lower hand
		// wins.
		ShowAgainstSeat1(table, "2c 3s 5h", "9c 9s 2h", "3c 6s 10h", "3d 6c 10s", "4c 7s Jh", "4d 7c Jc");
		Assert.Equal(0, table.Game.WinnerPosition);
		Leave(table);
	}

	[Fact]
	public void SideShowAskedOfThePlayerIsAcceptedAndTheLowerHandPacks()
	{
		// Seat 1 keeps a pair and asks the seen player before it, who holds a trio.
		TeenPattiController table = Sit("Ac As Ad", "9c 9s 2h", "3c 6s 10h", "3d 6c 10s", "4c 7s Jh", "4d 7c Jc");
		Play.Until(() => table.CurrentState is MyTurn);
		table.AvailablePlayers[0].SeeCardButton.onClick.Invoke();
		table.TableController.ChaalButton.onClick.Invoke();
		Play.Until(() => table.CurrentState is SideShowState);
		// The request comes from server seat 1.
		Assert.Equal(1, table.Game.SideShowFrom);
		Assert.True(table.TableController.SideShowToView.activeSelf);
		table.TableController.SideAccept.onClick.Invoke();
		// Client index 5 is server seat 1, whose pair loses to the trio and packs.
		Play.Until(() => table.AvailablePlayers[5].CardPackObject.activeSelf);
		Play.Until(() => table.CurrentState is WinnerState);
		Assert.Equal(0, table.Game.WinnerPosition);
		Leave(table);
	}

	[Fact]
	public void QuitDuringAHandOpensThatTableOnTheNextStartUntilItIsLeft()
	{
		Sit();
		// The prefs folder and room name are captured before the quit, so the restart can reuse
		// them and be compared.
		string data = Path.GetDirectoryName(Engine.PrefsPath), room = PhotonNetwork.room.name;
		// Not remembered: the quit logs out, and the connection ends without leaving the room.
		Engine.SendToAll("OnApplicationQuit");
		Play.Run(1);
		// Restarting with the same data folder keeps the saved prefs, which is what reopens the
		// table.
		Play.Start(data);
		Play.LogIn();
		Play.Until(() => Play.Find<TeenPattiController>() != null && Play.Find<TeenPattiController>().CurrentState is SetDealerCardsState);
		Assert.Equal(room, PhotonNetwork.room.name);
		Leave(Play.Find<TeenPattiController>());
		Play.Start(data);
		Play.LogIn();
		// After a proper leave, no table should open within three seconds of logging in again.
		Play.Run(3);
		Assert.Null(Play.Find<TeenPattiController>());
	}

	[Fact]
	public void HandsRankFromTrioDownToHighCardWithA23BelowAKQ()
	{
		string[] types = { "7c 7s 7h", "4h 5h 6h", "4h 5c 6h", "2d 9d Kd", "Jc Js 3h", "2c 9s Kh" };
		for (int i = 0; i < types.Length; i++) {
			// WinType counts from 1 in the order of the array: trio, pure sequence, sequence,
			// color, pair, high card.
			Assert.Equal(i + 1, CardGenerator.GetWinner(Hand(types[i]), 0).WinType);
		}
		Assert.Equal(1, Winner("Kc Qs Jh", "Ac 2s 3h"));
		// A-2-3 beats K-Q-J but loses to A-K-Q.
		Assert.Equal(1, Winner("Ac 2s 3h", "Ad Ks Qh"));
	}

	[Theory]
	[InlineData("9c 9s 2h|9h 9d 3c|8c 8s Kh", 1)]
	[InlineData("Kh Qh Jh|Ac 2c 3c|Ad 2d 3d", 1)]
	[InlineData("Kc Qs Jh|Ac 2s 3h|Ad 2c 3s", 1)]
	[InlineData("Ac 9c 2c|Ad 9d 3d|Qh 8h 7h", 1)]
	[InlineData("Ac 9s 2h|Ad 9c 3s|Qh 8c 7d", 1)]
	[InlineData("Ac 5c 2c|Ad 4d 3d|Kh Qh 9h", 0)]
	[InlineData("Ac 5s 2h|Ad 4c 3s|Kh Qc 9d", 0)]
	public void TiesAreBrokenInsideTheBestHandsOnly(string hands, int winner)
	{
		// Each case has three hands. In the first, both pairs of nines beat the eights, and the 3
		// kicker beats the 2, so index 1 wins. In "Ac 5c 2c" against "Ad 4d 3d", the 5 beats the 4
		// at the second card, so index 0 wins.
		Assert.Equal(winner, Winner(hands.Split('|')));
	}

	[Fact]
	public void JokerDealsNoCardTwice()
	{
		// Across 300 deals, six hands of three cards must give 18 distinct type-and-number keys.
		for (int deal = 0; deal < 300; deal++) {
			Card[] cards = CardGenerator.ShuffleJoker(6).SelectMany(hand => hand).ToArray();
			Assert.Equal(18, cards.Select(c => c.cardType * 100 + c.cardNumber).Distinct().Count());
		}
	}
}

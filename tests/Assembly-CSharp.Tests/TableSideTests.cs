/*
 * Tests of the table's side features: each logs in, joins a normal table through GameController
 * and waits for the first deal, then presses the table's buttons and popups. The texts are checked
 * against the stored account and against the server-side TeenPattiPlugin in PhotonServer.Rooms.
 * The player sits at seat 0 with bots in the other seats. Me and Plugin are read anew on each use,
 * and Dealt is waited for again whenever another table comes up.
 */
using System;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using Server;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The table's popups and side jobs, each from a table the player sits at.</summary>
public class TableSideTests
{
	/// <summary>
	/// Presses the button, then runs frames; 0 seconds runs none.
	/// </summary>
	static void Tap(Button button, float seconds = 0.5f)
	{
		button.onClick.Invoke();
		Play.Run(seconds);
	}

	/// <summary>Logs in and sits at a random table (seat 0, bots at 1-5) until the first deal.</summary>
	static TeenPattiController Sit()
	{
		Play.Start();
		Play.LogIn();
		GameController.Instance.JoinGame(GameType.NORMAL_TABLE);
		return Dealt();
	}

	static TeenPattiController Dealt()
	{
		// Waits, for up to 40 seconds of frames, until a table controller exists and has reached
		// the dealing state; Until fails the test if it never does.
		Play.Until(() => Play.Find<TeenPattiController>() != null && Play.Find<TeenPattiController>().CurrentState is SetDealerCardsState);
		return Play.Find<TeenPattiController>();
	}

	static TeenPattiSceneScript Scene { get { return Play.Find<TeenPattiSceneScript>(); } }

	static PopupHandler Popups { get { return Play.Find<PopupHandler>(); } }

	static Account Me { get { return Accounts.Find(PlayerConfig.GetPlayerData().UserID); } }

	static TeenPattiPlugin Plugin()
	{
		// The first room whose plugin is a TeenPattiPlugin; First throws when none is found.
		return PhotonServer.Rooms.Select(r => r.PluginInstance).OfType<TeenPattiPlugin>().First();
	}

	[Fact]
	public void MenuOpensWithEscapeSwitchesToAnotherTableOfTheTypeAndExits()
	{
		Sit();
		// Kept to check that switching joins a different room.
		string first = PhotonNetwork.room.name;
		Engine.PressKey(KeyCode.Escape);
		Play.Run(0.2f);
		Assert.True(Popups.MenuPopup.gameObject.activeSelf);
		Tap(Popups.MenuPopup.StoreButton, 1);
		Assert.True(Popups.BuyPopup.gameObject.activeSelf);
		Tap(Popups.BuyPopup.btnClose);
		Tap(Scene.MenuButton);
		Tap(Popups.MenuPopup.SwitchTableButton);
		// The deal of the new table is waited for again before the room is compared.
		TeenPattiController table = Dealt();
		Assert.NotEqual(first, PhotonNetwork.room.name);
		Assert.Equal(GameType.NORMAL_TABLE, table.GameType);
		Tap(Scene.MenuButton);
		decimal chips = Me.Chips;
		Tap(Popups.MenuPopup.ExitLobbyButton, 3);
		Assert.Null(PhotonNetwork.room);
		Assert.Equal("choose_scene", SceneManager.GetActiveScene().name);
		// The boot stays in the pot; back in the lobby, the user data credits the welcome gift (3000) handed out on the first visit.
		Assert.Equal(chips + 3000, Me.Chips);
	}

	[Fact]
	public void InformationShowsTheTypesLimitsAndTheRulesPopupsOpenAndClose()
	{
		TableController view = Sit().TableController;
		Tap(Scene.InformationButton);
		InfoPopup info = Popups.InfoPopup;
		// The normal table's boot, maximum blinds and pot limit; FormatScore is used so the
		// expected texts are formatted as the popup formats them.
		Assert.Equal(CommonUtils.FormatScore("100"), info.BootAmountText.text);
		Assert.Equal("4", info.MaxBlindText.text);
		Assert.Equal(CommonUtils.FormatScore("102400"), info.MaxPotText.text);
		Tap(info.OkButton);
		Assert.False(info.gameObject.activeSelf || Popups.MainOverlay.activeSelf);
		Tap(view.ButtonGameRules);
		// activeInHierarchy also needs the panels above the scroll view to be active.
		Assert.True(view.SimpleScrollView.activeInHierarchy);
		Tap(view.ButtonCloseGameRules);
		Assert.False(view.MasterPanel.activeSelf);
		Tap(view.RulesPopupButton);
		Assert.Equal("support@example.com", view.EmailText.text);
		Tap(view.CloseRulesPopupButton);
		Assert.False(view.RulesPopup.activeSelf);
	}

	[Fact]
	public void SettingsFromTheMenuAreTheLobbysPopup()
	{
		Sit();
		Tap(Scene.MenuButton);
		Tap(Popups.MenuPopup.SettingsButton);
		SettingsPopup settings = Popups.SettingPopup;
		Assert.Equal("Player ID = " + Me.UserId, settings.PlayerId.text);
		Tap(settings.btnSupport);
		Assert.True(Popups.SupportPopup.gameObject.activeSelf);
		Tap(Popups.SupportPopup.btnClose);
		Assert.False(Popups.MainOverlay.activeSelf);
	}

	[Fact]
	public void BuyListsThePlansAndAPaidPurchaseCreditsItsPlan()
	{
		Sit();
		Tap(Scene.BuyButton, 1);
		VipBuyItemScript[] plans = UnityEngine.Object.FindObjectsOfType<VipBuyItemScript>();
		Assert.Equal(6, plans.Length);
		decimal chips = Me.Chips;
		Store.PayNext();
		Tap(plans[1].GetComponent<Button>(), 1);
		Assert.False(Popups.BuyPopup.gameObject.activeSelf);
		Assert.Equal(chips + 120000, Me.Chips);
		// The purchase updates the stored account and the player data's Score alike: +120000 for
		// plan index 1.
		Assert.Equal((chips + 120000).ToString(), PlayerConfig.GetPlayerData().Score);
	}

	[Fact]
	public void TypedAndReadyChatMessagesShowInOnesOwnBubble()
	{
		TableController view = Sit().TableController;
		Tap(Scene.ChatButton);
		ChatItemScript[] phrases = UnityEngine.Object.FindObjectsOfType<ChatItemScript>();
		Assert.Equal(new[] { "Hello!", "Good luck" }, phrases.Take(2).Select(p => p.MessageText.text));
		Popups.ChatPopup.MessageInput.text = "hi all";
		Tap(Popups.ChatPopup.SendMessageButton);
		// ChatView0 is the bubble over seat 0, the local player's own.
		Assert.Equal("hi all", view.ChatView0.ChatMessage.text);
		Tap(Scene.ChatButton);
		Tap(UnityEngine.Object.FindObjectsOfType<ChatItemScript>()[1].GetComponent<Button>());
		Assert.Equal("Good luck", view.ChatView0.ChatMessage.text);
		Assert.True(view.ChatView0.gameObject.activeSelf);
		Assert.False(Popups.ChatPopup.gameObject.activeSelf || Popups.MainOverlay.activeSelf);
	}

	[Fact]
	public void TipStaysWithinTheLimitTheTableGivesAndIsTakenFromOnesChips()
	{
		TeenPattiController table = Sit();
		TableController view = table.TableController;
		Tap(view.DealerButton);
		for (int i = 0; i < 4; i++) {
			Tap(view.AddButton, 0);
		}
		// Four presses of Add from the opening amount show 100; one Minus brings it to 50, the tip
		// that is paid.
		Assert.Equal("100", view.TipAmountText.text);
		Tap(view.MinusButton, 0);
		decimal chips = Me.Chips;
		Tap(view.PayTipButton, 1);
		Assert.Equal(chips - 50, Me.Chips);
		// Seat 0's shown score follows the account after the tip.
		Assert.Equal(Me.Chips, table.AvailablePlayers[0].GetScore());
		for (int i = 0; i < 3; i++) {
			Tap(view.MinusButton, 0);
		}
		// Three more Minus presses from 50 leave 10 shown.
		Assert.Equal("10", view.TipAmountText.text);
	}

	[Fact]
	public void ChosenDealerBecomesTheTablesDealerAndTheRoomIsTold()
	{
		TableController view = Sit().TableController;
		var codes = new System.Collections.Generic.List<byte>();
		// Play.Start cleared OnEventCall, so only this test's handler records the event codes.
		PhotonNetwork.OnEventCall += (code, content, sender) => codes.Add(code);
		Tap(view.DealerButton);
		Tap(view.OpenDealerPopupButton, 1);
		DealerItemScript[] dealers = UnityEngine.Object.FindObjectsOfType<DealerItemScript>();
		Assert.Equal(new[] { "Anita", "Riya", "Kabir" }, dealers.Select(d => d.DealerName.text));
		// The second dealer, Riya, whose picture is dealer2.png, becomes the dealer shown, and
		// DEALER_CHANGED_EVENT_RECEIVED reaches the room.
		Tap(dealers[1].GetComponent<Button>(), 1);
		Assert.Equal("https://example.com/dealers/dealer2.png", view.DealerImage.sprite.name);
		Assert.True(view.PopUpDealerChangeResponse.activeSelf);
		Assert.Contains(PhotonEventCodes.DEALER_CHANGED_EVENT_RECEIVED, codes);
	}

	[Fact]
	public void SeatStatisticsButtonShowsTheAccountsStatistics()
	{
		TeenPattiController table = Sit();
		Tap(table.AvailablePlayers[0].buttonOpenStats, 1);
		UserStaticsScript stats = table.TableController.DialogUserStatics.GetComponent<UserStaticsScript>();
		Assert.True(stats.gameObject.activeSelf);
		Assert.Equal("ann", stats.TextUserName.text);
		// The format "0.##" drops trailing zeros and shows at most two decimals.
		Assert.Equal(Me.Chips.ToString("0.##"), stats.TextCoinBalance.text);
		Tap(table.AvailablePlayers[5].buttonOpenStats, 1);
		// View seat 5 shows server seat 1: seats count down from the local player at 0, so (0 − 1)
		// mod 6 = 5.
		Assert.Equal(Plugin().Seats[1].Name, stats.TextUserName.text);
	}

	[Fact]
	public void PasswordChangedAtTheTableShowsTheResponse()
	{
		TableController view = Sit().TableController;
		Tap(view.ButtonChangePassword);
		view.InputFieldPassword.text = "new";
		view.InputFieldConfirmPassword.text = "new";
		Tap(view.ButtonChangePassOk, 1);
		Assert.False(view.ChangePasswordPopup.activeSelf);
		Assert.True(view.PasswordChangeResponsePopup.activeSelf);
		Assert.Equal("new", Me.Password);
	}

	[Fact]
	public void PrivateTableShowsItsCodeSharesItAndCannotBeSwitched()
	{
		Play.Start();
		Play.LogIn();
		Play.Find<ChooseGameSceneScript>().ShowPrivateTablePopup();
		Play.Run(1);
		Tap(ChoosePopScript.Instance.PrivateTablePopup.CreateButton);
		TableController view = Dealt().TableController;
		// The saved private table name has the form prefix_code; the part after the underscore is
		// the code shown and shared.
		string code = Me.PrivateTable.Split('_')[1];
		Assert.True(view.InvitePanel.activeSelf);
		Assert.Equal(code, view.InviteNumberText.text);
		string shared = Play.Printed(() => Tap(view.InviteButton));
		Assert.Contains("NativeShare: ", shared);
		Assert.Contains("Use my Code " + code, shared);
		Tap(Scene.MenuButton);
		// A private table's menu keeps the switch button disabled.
		Assert.False(Popups.MenuPopup.SwitchTableButton.interactable);
	}

	[Fact]
	public void GameHistoryListsTheHandsActionsAndSlidesDownAndUp()
	{
		TeenPattiController table = Sit();
		TableController view = table.TableController;
		// Waits for the local player's turn, so the pack is ann's own action.
		Play.Until(() => table.CurrentState is MyTurn);
		Tap(view.PackButton, 1);
		Assert.Contains(": blind 100\n", view.TextGameHistory.text);
		Assert.EndsWith("ann: pack", view.TextGameHistory.text);
		// The history panel shows the room's G_H property.
		Assert.Equal(PhotonNetwork.room.customProperties["G_H"], view.TextGameHistory.text);
		Tap(view.ButtonSlideDownGameHistory, 1.5f);
		Assert.Equal(view.GameHistoryPanelDest.transform.position, view.GameHistoryPanel.transform.position);
		Assert.False(view.ButtonSlideDownGameHistory.gameObject.activeSelf);
		Tap(view.ButtonSlideUpGameHistory, 1.5f);
		Assert.Equal(view.GameHistoryPanelSource.transform.position, view.GameHistoryPanel.transform.position);
		Assert.True(view.ButtonSlideDownGameHistory.gameObject.activeSelf);
		Play.Until(() => table.CurrentState is SetDealerCardsState);
		Play.Until(() => view.TextGameHistory.text != "");
		// After the next deal, once history text reappears, the previous hand's pack is no longer
		// in it.
		Assert.DoesNotContain("ann: pack", view.TextGameHistory.text);
	}

	[Fact]
	public void BackFromTheBackgroundKeepsTheSeatAndTheHandGoesOn()
	{
		TeenPattiController table = Sit();
		int actor = PhotonNetwork.player.ID;
		// Pause true and then false stand for the app going to the background and back; the seat
		// keeps the same actor number.
		Engine.SendToAll("OnApplicationPause", true);
		Play.Run(0.5f);
		Assert.True(table.AvailablePlayers[0].InBackground);
		Engine.SendToAll("OnApplicationPause", false);
		Play.Run(0.5f);
		Assert.IsType<GuestPlayerJoinState>(table.CurrentState);
		Assert.False(table.AvailablePlayers[0].InBackground);
		Assert.Equal(actor, Plugin().Seats[0].Actor);
		Assert.Equal("ann", table.AvailablePlayers[0].PlayerName.text);
		Assert.Equal(Me.Chips, table.AvailablePlayers[0].GetScore());
		Play.Until(() => table.CurrentState is MyTurn);
	}

	[Fact]
	public void LostConnectionShowsTheReconnectPopupAndRejoinsWhenBack()
	{
		TeenPattiController table = Sit();
		// Four seconds unreachable drops the room; once reachable again, the wait ends when the
		// client is back in a room whose pot holds chips.
		PhotonServer.Reachable = false;
		Play.Run(4);
		Assert.Null(PhotonNetwork.room);
		Assert.True(table.ReConnectPopup.gameObject.activeSelf);
		PhotonServer.Reachable = true;
		Play.Until(() => PhotonNetwork.room != null && Plugin().Pot > 0);
		Play.Run(0.5f);
		Assert.False(table.ReConnectPopup.gameObject.activeSelf);
		Assert.Equal(Me.Chips, table.AvailablePlayers[0].GetScore());
	}
}

/*
 * Lobby tests: each writes ann's account straight into Server.Accounts with the chips, table coin,
 * bonus time and redeemed offers it needs, logs in through the login scene, then presses the
 * lobby's buttons and popups and checks both the texts shown and the saved account. The gameplay
 * scene is replaced by an empty loader, so reaching a table only changes the active scene's name
 * and the room joined. Some tests wrap PhotonServer.WebRpcHandler to alter one reply. Tests that
 * relaunch use a folder from NewData, so the second Start reads the same prefs and accounts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class LobbyTests
{
	const string Id = "100001";

	/// <summary>
	/// Read anew on each use, so assertions see what the backend has saved rather than an earlier
	/// copy.
	/// </summary>
	static Server.Account Account { get { return Server.Accounts.Find(Id); } }

	/// <summary>
	/// Starts the game and logs in to the lobby as ann, whose account has, unless asked, 20000 chips, the daily bonus
	/// taken just now and the gift had. The table scene is a bare one: reaching it is what a lobby job does.
	/// </summary>
	static ChooseGameSceneScript Lobby(string data = null, bool remember = false, string tableCoin = "12", bool bonusDue = false, bool gift = false, decimal chips = 20000)
	{
		Start(data);
		// Added after Start has installed the backend on this run's folder; BonusTime two days
		// back makes the daily bonus due, and an empty RedeemedOffers list leaves offer "1", the
		// gift, still to hand out.
		Server.Accounts.All.Add(new Server.Account { UserId = Id, Login = "ann", Password = "pw", Name = "ann", Chips = chips, Hammers = 10,
			TableCoin = tableCoin, CoinLength = "14", PlayerTime = "20", RefferCode = "REF" + Id, Pic = "https://example.com/avatars/avatar1.png",
			BonusTime = DateTime.Now.AddDays(bonusDue ? -2 : 0), RedeemedOffers = gift ? new List<string>() : new List<string> { "1" } });
		// Saved to the accounts file before the login below, which has to find ann there.
		Server.Accounts.Save();
		LoginSceneScript login = Play.Find<LoginSceneScript>();
		login.UsernameInputField.text = "ann";
		login.PasswordInputField.text = "pw";
		// Remember decides whether a later Start on the same folder skips the login scene.
		login.ToggleRemember.isOn = remember;
		login.UserLoginButton.onClick.Invoke();
		Play.Run(4);
		return Play.Find<ChooseGameSceneScript>();
	}

	/// <summary>Starts the game (again, after quitting, on the same data: a remembered login goes to the lobby).</summary>
	static ChooseGameSceneScript Start(string data, bool quit = false)
	{
		if (quit) {
			// Sent before relaunching so the game's quit handlers run; without remember me they
			// end the session, as ExitWithoutRememberLogsOutBeforeThePlayerEnds checks.
			Engine.SendToAll("OnApplicationQuit");
		}
		Play.Start(data);
		// Set after Play.Start and before any frame runs, so joining a table loads nothing but
		// still makes TeenPattiGamePlay the active scene.
		Engine.Scenes["TeenPattiGamePlay"] = () => { };
		Play.Run(4);
		return Play.Find<ChooseGameSceneScript>();
	}

	static string NewData()
	{
		// An empty folder made here so a test can hand the same path to a second Start.
		return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName())).FullName;
	}

	static ChoosePopScript Popups { get { return ChoosePopScript.Instance; } }

	static void Tap(UnityEngine.UI.Button button, float seconds = 1)
	{
		// Frames run after the press let replies arrive; with 0 seconds the loop in Run does no
		// frame, so only what the handler does at once is seen.
		button.onClick.Invoke();
		Play.Run(seconds);
	}

	static T[] Cells<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectsOfType<T>();
	}

	static string Coins(decimal chips)
	{
		return CommonUtils.getCoinsInWord(chips);
	}

	[Fact]
	public void EditUserNameRenamesTheAccount()
	{
		ChooseGameSceneScript lobby = Lobby();
		Tap(lobby.ButtonOpenDialogEditUserName, 0);
		lobby.InputFieldUserName.text = "Annie";
		Tap(lobby.ButtonConfirmEditUserName);
		Assert.Equal("Annie", lobby.UserName.text);
		Assert.False(lobby.DialogEditUserName.activeSelf);
		Assert.Equal("Annie", Account.Name);
	}

	[Fact]
	public void ChangedPasswordKeepsTheRememberedLogin()
	{
		string data = NewData();
		ChooseGameSceneScript lobby = Lobby(data, remember: true);
		Tap(lobby.ButtonChangePassword, 0);
		lobby.InputFieldPassword.text = "new";
		lobby.InputFieldConfirmPassword.text = "other";
		Tap(lobby.ButtonChangePassOk);
		// A mismatch is caught before any request is made: the stored password is still pw.
		Assert.Equal("Password did not match !", lobby.ErrorText.text);
		Assert.Equal("pw", Account.Password);
		lobby.InputFieldConfirmPassword.text = "new";
		Tap(lobby.ButtonChangePassOk);
		Assert.True(lobby.PasswordChangeResponsePopup.activeSelf);
		Assert.Equal("new", Account.Password);
		// Relaunch on the same folder: the remembered login still opens the lobby after the
		// password change.
		Assert.Equal("ann", Start(data, true).UserName.text);
	}

	[Fact]
	public void PickedAvatarBecomesTheProfilePicture()
	{
		ChooseGameSceneScript lobby = Lobby();
		Tap(lobby.ImagePanel);
		AvtarItemScript[] avatars = Cells<AvtarItemScript>();
		Assert.Equal(6, avatars.Length);
		Assert.False(Popups.AvtarPopup.text.gameObject.activeSelf);
		// Index 2 is the third avatar, whose picture ends in avatar3.png; the picked address
		// becomes both the sprite's name and the saved Pic.
		Tap(avatars[2].GetComponent<UnityEngine.UI.Button>());
		Assert.Equal("https://example.com/avatars/avatar3.png", lobby.UserImage.sprite.name);
		Assert.Equal("https://example.com/avatars/avatar3.png", Account.Pic);
		Assert.False(Popups.AvtarPopup.gameObject.activeSelf);
	}

	[Fact]
	public void SettingsAreSavedReadBackAndLogoutClearsThem()
	{
		string data = NewData();
		ChooseGameSceneScript lobby = Lobby(data, remember: true);
		Tap(lobby.SettingButton);
		SettingsPopup settings = Popups.SettingPopup;
		foreach (var button in new[] { settings.btnSound, settings.btnVibrate, settings.btnNotification, settings.btnHandstrength }) {
			// Every setting first shows sprite notification2; one press each stores 0, and after a
			// relaunch they all show notification1.
			Assert.Equal("notification2", button.image.sprite.name);
			button.onClick.Invoke();
		}
		Assert.Equal(new[] { 0, 0, 0, 0 },
			new[] { PlayerConfig.GetSoundData(), PlayerConfig.GetVibrationData(), PlayerConfig.GetNotificationData(), PlayerConfig.GetHandstrengthData() });
		Tap(settings.btnAboutUs);
		Assert.True(Popups.AboutUsPopup.gameObject.activeSelf);

		lobby = Start(data, true);
		Tap(lobby.SettingButton);
		settings = Popups.SettingPopup;
		Assert.All(new[] { settings.btnSound, settings.btnVibrate, settings.btnNotification, settings.btnHandstrength },
			b => Assert.Equal("notification1", b.image.sprite.name));
		Tap(settings.btnSupport);
		Assert.True(Popups.SupportPopup.gameObject.activeSelf);
		Tap(settings.Logout, 2);
		Assert.Equal("login_scene", SceneManager.GetActiveScene().name);
		// Logout removes both the settings key and the stored player data from prefs.
		Assert.False(PlayerPrefs.HasKey("player_sound") || PlayerPrefs.HasKey("player_data"));
	}

	[Fact]
	public void RateUsOpensTheStorePage()
	{
		ChooseGameSceneScript lobby = Lobby();
		Tap(lobby.SettingButton);
		// OpenURL shows up in standard output as "OpenURL <address>", which Printed captures; the
		// settings button and RateUs give the same store page.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Play.Printed(() => Tap(Popups.SettingPopup.btnRateus)));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Play.Printed(lobby.RateUs));
	}

	[Fact]
	public void CreatedPrivateTableIsJoinedWithTheSliderBoot()
	{
		ChooseGameSceneScript lobby = Lobby();
		lobby.ShowPrivateTablePopup();
		Play.Run(1);
		PrivateTablePopupScript popup = Popups.PrivateTablePopup;
		popup.SelectionSlider.value = 330;
		// Released at 330, the slider's boot is shown as 300, and that value goes into the room's
		// boot_amount property.
		popup.SliderButtonUp();
		Assert.Equal("300", popup.Text_BootAmount.text);
		Tap(popup.CreateButton, 2);
		Assert.Equal("TeenPattiGamePlay", SceneManager.GetActiveScene().name);
		// The room joined is named by the private table saved on the account.
		Assert.Equal(Account.PrivateTable, PhotonNetwork.room.name);
		Assert.Equal("300", PhotonNetwork.room.customProperties["boot_amount"]);

		// A boot above the chips held makes no table.
		lobby = Lobby(chips: 500);
		lobby.ShowPrivateTablePopup();
		Play.Run(1);
		popup = Popups.PrivateTablePopup;
		popup.SelectionSlider.value = 1000;
		popup.SliderButtonUp();
		// With 500 chips a boot of 1000 is refused: a message shows and the active scene stays
		// choose_scene.
		Tap(popup.CreateButton, 2);
		Assert.StartsWith("You don't have enough chips", Popups.MessagePopup.Message.text);
		Assert.Equal("choose_scene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void PrivateTableJoinsByAKnownCodeOnly()
	{
		ChooseGameSceneScript lobby = Lobby();
		// A second account owning table 123456 gives that code a match; any other code is
		// rejected.
		Server.Accounts.All.Add(new Server.Account { UserId = "100002", Login = "bob", PrivateTable = "123456" });
		Server.Accounts.Save();
		lobby.ShowPrivateTablePopup();
		Play.Run(1);
		PrivateTablePopupScript popup = Popups.PrivateTablePopup;
		popup.EnterCodeText.text = "654321";
		Tap(popup.EnterButton);
		Assert.Equal("Entered code is not valid", popup.MessageText.text);
		Assert.False(lobby.LoginOverlay.gameObject.activeSelf);
		popup.EnterCodeText.text = "123456";
		Tap(popup.EnterButton, 2);
		Assert.Equal("TeenPattiGamePlay", SceneManager.GetActiveScene().name);
		Assert.Equal("123456", PhotonNetwork.room.name);
	}

	[Fact]
	public void CasinoPopupsListTheirTablesAndAChosenOneGoesToTheTable()
	{
		ChooseGameSceneScript lobby = Lobby();
		Tap(lobby.FullEntertainmentOpenCasino);
		Assert.True(lobby.PopupOpenCasino.activeSelf);
		// Only the first 12 characters are compared, which is exactly "Open Table 1" and "Open
		// Table 2".
		Assert.Equal(new[] { "Open Table 1", "Open Table 2" }, Cells<OpenCasinoItemHandler>().Select(c => c.TableText.text.Substring(0, 12)));
		Tap(lobby.BtnCloseOpencasinoPopup, 0);
		Tap(lobby.ButtonPrivateTable);
		OpenCasinoItemHandler table = Assert.Single(Cells<OpenCasinoItemHandler>());
		Assert.StartsWith("VIP Room", table.TableText.text);
		Tap(table.GetComponent<UnityEngine.UI.Button>());
		// Tapping the VIP row hands its id and bet to GameController before the scene changes.
		Assert.Equal("101", GameController.Instance.Id);
		Assert.Equal("1000", GameController.Instance.BetValue);
		Assert.Equal("TeenPattiGamePlay", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void BankPopupSetsTheTableChipsAndGoesToTheTable()
	{
		ChooseGameSceneScript lobby = Lobby(tableCoin: "4");
		Tap(lobby.FullEntertainmentOpenCasino);
		BankPopupScript bank = Popups.BankPopup;
		Assert.True(bank.gameObject.activeSelf);
		bank.mainSlider.value = 50;
		Assert.Equal("Poket Coin : " + Coins(4999), bank.PoketCoinText.text);
		Tap(bank.okButton);
		Assert.Equal("15000", PlayerConfig.GetPlayerData().Difference);
		Assert.Equal("TeenPattiGamePlay", SceneManager.GetActiveScene().name);

		// A table maximum above the banked coins takes no more than they hold.
		lobby = Lobby(tableCoin: "6", chips: 20000.5m);
		Tap(lobby.FullEntertainmentOpenCasino);
		Popups.BankPopup.mainSlider.value = 50;
		Tap(Popups.BankPopup.okButton);
		// The half chip leaves the banked coins fractional; the saved Difference still comes out
		// as the whole 10000.
		Assert.Equal("10000", PlayerConfig.GetPlayerData().Difference);
	}

	[Fact]
	public void StoreListsThePlansAndAPaidPurchaseCreditsItsPlan()
	{
		ChooseGameSceneScript lobby = Lobby();
		lobby.ShowBuyCoin();
		Play.Run(1);
		Assert.Equal(6, Cells<VipBuyItemScript>().Length);
		Assert.Equal("Rs. 99", Cells<VipBuyItemScript>()[1].AmountText.text);
		Assert.Equal("999", Play.Find<VipClubScript>().TextMonth1.text);
		// PayNext makes the next purchase a paid one; plan index 1 then takes ann from 20000 to
		// 140000, a credit of 120000.
		Store.PayNext();
		Tap(Cells<VipBuyItemScript>()[1].GetComponent<UnityEngine.UI.Button>());
		Assert.False(Popups.BuyPopup.gameObject.activeSelf);
		Assert.Equal(140000, Account.Chips);
		Assert.Equal(Coins(140000), lobby.UserCoin.text);

		// Four plans fill two rows of three: both lists are two rows high.
		var backend = PhotonServer.WebRpcHandler;
		PhotonServer.WebRpcHandler = (name, p) => {
			// Only the plan list is altered: it is parsed, cut to its first four normal plans and
			// sent on as JSON.
			if (name != "getplanlist") {
				return backend(name, p);
			}
			var plans = Newtonsoft.Json.Linq.JObject.Parse(backend(name, p));
			plans["NormalPlan"] = new Newtonsoft.Json.Linq.JArray(plans["NormalPlan"].Take(4));
			return plans.ToString();
		};
		lobby.ShowBuyCoin();
		Play.Run(1);
		Assert.Equal(4, Cells<VipBuyItemScript>().Length);
		Assert.Equal(950, ((RectTransform)Play.Find<BuyListScript>().Content.transform).sizeDelta.y);
		Assert.Equal(950, ((RectTransform)Play.Find<VipListScript>().Content.transform).sizeDelta.y);
	}

	[Fact]
	public void ReadInboxMessageShowsItsBonusAndAddsItsChips()
	{
		ChooseGameSceneScript lobby = Lobby();
		lobby.ShowInboxPopup();
		Play.Run(1);
		NotificationListItemScript[] messages = Cells<NotificationListItemScript>();
		Assert.Equal(2, messages.Length);
		Assert.StartsWith("1. Welcome", messages[0].Message.text);
		// The first message, Welcome, carries 5000 chips, taken together with the bonus popup:
		// 20000 + 5000 = 25000.
		Tap(messages[0].GetComponent<UnityEngine.UI.Button>());
		Assert.Equal("You Get 5,000 Bonus Coins.", Popups.BonusPopup.Message.text);
		Tap(Popups.BonusPopup.OkButton);
		Assert.Equal(Coins(25000), lobby.UserCoin.text);
		Assert.Equal(25000, Account.Chips);
	}

	[Fact]
	public void ReferralCodeShowsInvalidRedeemedAndAlreadyRedeemed()
	{
		ChooseGameSceneScript lobby = Lobby();
		EnterCodepopupScript enter = Popups.EnterCodePopup;
		// Each redeem opens the invite popup again, goes to the claim dialog and submits the code,
		// as a user would.
		Action<string> redeem = code => {
			lobby.ShowInvitePopup();
			Play.Run(0.1f);
			Tap(Popups.InvitePopup.RefrralClameButton);
			enter.EnterCodeText.text = code;
			Tap(enter.EnterButton);
		};
		redeem("NOPE");
		Assert.Equal("Invalid Referral Code", enter.ErrorMessageText.text);
		redeem("WELCOME");
		Assert.False(enter.gameObject.activeSelf);
		Tap(Popups.BonusPopup.OkButton);
		Assert.Equal(Coins(25000), lobby.UserCoin.text);
		redeem("WELCOME");
		// The second WELCOME is refused, and the chips stay at 25000.
		Assert.Equal("Already Redeemed", enter.ErrorMessageText.text);
		Assert.Equal(25000, Account.Chips);
	}

	[Fact]
	public void InvitePopupShowsTheInviteDataAndShareHandsOverTheLink()
	{
		ChooseGameSceneScript lobby = Lobby();
		lobby.ShowInvitePopup();
		Play.Run(1);
		InvitePopup invite = Popups.InvitePopup;
		// The texts come from the account and backend: the code is REF plus the user id, here
		// REF100001.
		Assert.Equal(new[] { "2500", "2", "5000", "REF100001" },
			new[] { invite.OfferCoinText.text, invite.OfferHammerText.text, invite.InviteCoinText.text, invite.ReffralCodeText.text });
		string shared = Play.Printed(() => Tap(invite.ShareRefferalCodeButton));
		// The share sheet is printed as "NativeShare: " followed by the Play Store address with
		// the referral code as referrer.
		Assert.Contains("NativeShare: " + Urls.PLAY_STORE_URL + "&referrer=REF100001", shared);
		Assert.False(invite.gameObject.activeSelf);
	}

	[Fact]
	public void DueDailyBonusThenTheGiftAreTakenAndTheTimerShowsTheNextBonus()
	{
		ChooseGameSceneScript lobby = Lobby(bonusDue: true, gift: true);
		// Daily bonus first, then the gift: 20000 + 2000 = 22000, then + 3000 = 25000.
		Assert.Equal("You Get 2,000 Bonus Coins.", Popups.BonusPopup.Message.text);
		Tap(Popups.BonusPopup.OkButton);
		Assert.Equal(Coins(22000), lobby.UserCoin.text);
		Assert.Equal("A welcome gift for you!", Popups.GiftPopup.Message.text);
		Tap(Popups.GiftPopup.OkButton, 6);
		Assert.Equal(Coins(25000), lobby.UserCoin.text);
		Assert.Equal(25000, Account.Chips);
		Assert.Matches(@"^23:59:\d\d$", lobby.BonusTimerText.text);

		// A countdown that ran out and was taken gives way to the next one: no second redeem follows.
		lobby = Lobby(bonusDue: true);
		// Bonus time a day back plus two seconds sets the next bonus two seconds ahead by the
		// server's clock.
		Account.BonusTime = DateTime.Now.AddDays(-1).AddSeconds(2);
		Server.Accounts.Save();
		Tap(Popups.BonusPopup.OkButton, 3);
		Assert.Equal("Get Bonus", lobby.BonusTimerText.text);
		System.Threading.Thread.Sleep(2000); // the server's clock, not frame time, must reach the bonus time
		lobby.BonusClick();
		Play.Run(1);
		Tap(Popups.BonusPopup.OkButton, 4);
		Assert.False(Popups.BonusPopup.gameObject.activeSelf);
	}

	[Fact]
	public void WithdrawShowsEachOutcome()
	{
		ChooseGameSceneScript lobby = Lobby();
		lobby.WithdrawProcess();
		// Three amounts against 20000 chips: 30000 is over the balance, 300 under the 500 minimum,
		// and 1000 goes through, leaving 19000.
		foreach (var step in new[] { Tuple.Create("30000", "Withdrawn Amount must be less than Available Amount"),
			Tuple.Create("300", "Minimum Withdrawl Amount is 500 Chips"),
			Tuple.Create("1000", "Withdraw Request Submitted Successfully ! We will get back to you soon.") }) {
			lobby.InputFieldAmount.text = step.Item1;
			Tap(lobby.Ok);
			Assert.Equal(step.Item2, lobby.MsgText.text);
			// Each message is closed before the next amount is typed.
			Tap(lobby.InfoPopupExit, 0);
		}
		Assert.False(lobby.WithdrawPopup.activeSelf);
		Assert.Equal(19000, Account.Chips);
	}

	[Fact]
	public void ComingSoonLeaderboardAndExitDialogsOpenAndClose()
	{
		ChooseGameSceneScript lobby = Lobby();
		// Six buttons, all of which open the same coming-soon dialog that its OK closes.
		foreach (var button in new[] { lobby.BuyCoin, lobby.FreeBounsButton, lobby.FacebookLoginButton, lobby.BonusButton, lobby.VipBankButton, lobby.ButtonWhatsapp }) {
			Tap(button, 0);
			Assert.True(lobby.comingSoonDialog.activeSelf);
			Tap(lobby.buttonComingSoonOk, 0);
			Assert.False(lobby.comingSoonDialog.activeSelf);
		}
		lobby.ShowCommingSoonPopupPopup();
		Assert.True(Popups.CommingSoonPopup.gameObject.activeSelf && Popups.MainOverlay.activeSelf);
		Play.Run(0.1f);
		// OK hides both the popup and the shared main overlay.
		Tap(Popups.CommingSoonPopup.OkButton, 0);
		Assert.False(Popups.CommingSoonPopup.gameObject.activeSelf || Popups.MainOverlay.activeSelf);
		Tap(lobby.ButtonOpenLeaderboardDialog, 0);
		Assert.True(lobby.DialogLeaderboard.activeSelf);
		// Escape opens the exit dialog even with the leaderboard open.
		Engine.PressKey(KeyCode.Escape);
		Play.Run(0.1f);
		Assert.True(lobby.DialogGameExit.activeSelf);
	}

	[Fact]
	public void ExitWithoutRememberLogsOutBeforeThePlayerEnds()
	{
		ChooseGameSceneScript lobby = Lobby();
		Assert.NotNull(Account.SessionKey);
		// Yes only requests the quit; the logout without remember me happens when
		// OnApplicationQuit is sent, which clears the session key.
		lobby.ButtonYes.onClick.Invoke();
		Assert.True(Engine.QuitRequested);
		Engine.SendToAll("OnApplicationQuit");
		Assert.Null(Account.SessionKey);
	}

	[Fact]
	public void ReconnectPopupShowsWhileTheConnectionIsDown()
	{
		ChooseGameSceneScript lobby = Lobby();
		Assert.False(lobby.ReConnectPopup.gameObject.activeSelf);
		// Reachable false cuts the link: within 2 s the lobby shows its reconnect popup, and 7 s
		// after the link comes back the client is connected and the popup is gone.
		PhotonServer.Reachable = false;
		Play.Run(2);
		Assert.True(lobby.ReConnectPopup.gameObject.activeSelf);
		PhotonServer.Reachable = true;
		Play.Run(7);
		Assert.True(PhotonNetwork.connectedAndReady);
		Assert.False(lobby.ReConnectPopup.gameObject.activeSelf);
	}
}

/*
 * End-to-end checks of login and account handling: each test boots the game with Play.Start, runs
 * frames, types into the login scene and presses its buttons, then compares the scene's texts with
 * the account the test backend keeps in Server.Accounts. Passing the data folder returned by one
 * Play.Start to the next one relaunches on the same prefs and accounts files. Sending
 * OnApplicationQuit first lets the game's quit handlers run as they would on a real exit.
 */
using System.IO;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AccountTests
{
	[Fact]
	public void FirstStartConnectsAndOpensLogin()
	{
		Play.Start();
		// Three seconds at the fixed 0.05 s step is 60 frames, the wait these tests give the
		// splash scene to connect and open the login scene.
		Play.Run(3);
		Assert.True(PhotonNetwork.connectedAndReady);
		Assert.Equal("login_scene", SceneManager.GetActiveScene().name);
		Assert.NotNull(Play.Find<LoginSceneScript>());
	}

	[Fact]
	public void NewNameMakesAnAccountAndOpensLobbyWithItsChips()
	{
		Play.Start();
		Play.LogIn("ann", "pw");
		ChooseGameSceneScript lobby = Play.Find<ChooseGameSceneScript>();
		Assert.NotNull(lobby);
		Assert.Equal("ann", lobby.UserName.text);
		// The expected texts are built from the stored account, so they hold for whatever chips
		// and hammers the backend gives a new account.
		Server.Account account = Server.Accounts.Find(PlayerConfig.GetPlayerData().UserID);
		Assert.Equal(CommonUtils.getCoinsInWord(account.Chips), lobby.UserCoin.text);
		Assert.Equal(account.Hammers.ToString(), lobby.UserHamer.text);
		Assert.False(lobby.LoginOverlay.gameObject.activeSelf);
	}

	[Fact]
	public void DeviceTokenIsRegisteredWithTheAccount()
	{
		Play.Start();
		Play.LogIn("ann", "pw");
		string token = PlayerConfig.GetDeviceToken();
		Assert.False(string.IsNullOrEmpty(token));
		Assert.Equal(token, Server.Accounts.Find(PlayerConfig.GetPlayerData().UserID).DeviceToken);
	}

	[Fact]
	public void EmptyFieldsAndWrongPasswordShowTheirMessages()
	{
		string data = Play.Start();
		LoginSceneScript login = Play.LogIn("", "pw");
		Assert.Equal("Please enter username", login.textValidation.text);
		login = Play.LogIn("ann", "");
		Assert.Equal("Please enter password", login.textValidation.text);
		Play.LogIn("ann", "pw");
		// Relaunching on the same data keeps ann's account, so the next attempt is a wrong
		// password rather than a new name.
		Play.Start(data);
		login = Play.LogIn("ann", "other");
		Assert.Equal("Invalid username or password", Play.Find<LoginSceneScript>().textValidation.text);
		Assert.Null(Play.Find<ChooseGameSceneScript>());
	}

	[Fact]
	public void RememberMeGoesFromSplashToLobbyOnTheNextStart()
	{
		string data = Play.Start();
		Play.LogIn("ann", "pw", true);
		Engine.SendToAll("OnApplicationQuit");
		Play.Start(data);
		Play.Run(4);
		Assert.Equal("ann", Play.Find<ChooseGameSceneScript>().UserName.text);

		// A server sending an empty CurrentVersion leaves the lobby's setup to run on: its bonus timer starts.
		Engine.SendToAll("OnApplicationQuit");
		Play.Start(data);
		var backend = PhotonServer.WebRpcHandler;
		// The replacement is plain text, so it only changes replies that hold exactly
		// "CurrentVersion":"1.0"; other replies pass through unchanged.
		PhotonServer.WebRpcHandler = (name, p) => backend(name, p).Replace("\"CurrentVersion\":\"1.0\"", "\"CurrentVersion\":\"\"");
		Play.Run(4);
		Assert.Matches(@"^23:59:\d\d$", Play.Find<ChooseGameSceneScript>().BonusTimerText.text);

		data = Play.Start();
		Play.LogIn("bob", "pw");
		Engine.SendToAll("OnApplicationQuit");
		Play.Start(data);
		Play.Run(4);
		// Bob logged in without remember me, so the relaunch stops at the login scene.
		Assert.NotNull(Play.Find<LoginSceneScript>());
	}

	[Fact]
	public void CaptchaAfterFourFailedLoginsClosesOnlyOnTheRightEntry()
	{
		string data = Play.Start();
		Play.LogIn("ann", "pw");
		Play.Start(data);
		// failedLoginAttempt is static and survives between tests in the same process, so it is
		// zeroed before counting starts.
		LoginSceneScript.failedLoginAttempt = 0;
		LoginSceneScript login = Play.LogIn("ann", "bad");
		// The wrong login inside LogIn is the first failure; these three presses, with the fields
		// still filled, bring the count to four.
		for (int i = 0; i < 3; i++) {
			login = Play.Find<LoginSceneScript>();
			login.UserLoginButton.onClick.Invoke();
			Play.Run(2);
		}
		login = Play.Find<LoginSceneScript>();
		Assert.True(login.captchaDialog.activeSelf);
		string code = login.textCaptcha.text;
		Assert.Equal(6, code.Length);
		login.ifCaptcha.text = "wrong";
		login.btnSubmitCaptcha.onClick.Invoke();
		Assert.Equal("Incorrect Captcha", login.textErrorMsg.text);
		login.btnRefreshCaptcha.onClick.Invoke();
		// A refresh must show a code different from the one it replaced.
		Assert.NotEqual(code, login.textCaptcha.text);
		login.ifCaptcha.text = login.textCaptcha.text;
		login.btnSubmitCaptcha.onClick.Invoke();
		Assert.False(login.captchaDialog.activeSelf);
	}

	[Fact]
	public void EscapeShowsExitDialogNoClosesYesQuits()
	{
		Play.Start();
		Play.Run(3);
		LoginSceneScript login = Play.Find<LoginSceneScript>();
		Engine.PressKey(KeyCode.Escape);
		// 0.1 s is two frames, giving the scene's update a chance to see the key.
		Play.Run(0.1f);
		Assert.True(login.DialogGameExit.activeSelf);
		login.ButtonNo.onClick.Invoke();
		Assert.False(login.DialogGameExit.activeSelf);
		login.ButtonYes.onClick.Invoke();
		// Yes only sets Engine.QuitRequested here; the test process keeps running.
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void FacebookLoginEndsWithNotLoggedInAndStaysInLobby()
	{
		Play.Start();
		Play.LogIn("ann", "pw");
		ChooseGameSceneScript lobby = Play.Find<ChooseGameSceneScript>();
		string printed = Play.Printed(() => {
			lobby.FacebookLogin();
			Play.Run(2);
		});
		// The sign-in answers not logged in: the game logs the failure and the lobby stays as it was.
		Assert.Contains("Facebook login failed: Not logged in: sign-in is not available here", printed);
		Assert.Equal("ann", Play.Find<ChooseGameSceneScript>().UserName.text);
	}

	[Fact]
	public void InactiveOrForcedOutAccountIsLoggedOutWithItsMessage()
	{
		string data = Play.Start();
		Play.LogIn("ann", "pw", true);
		Server.Account account = Server.Accounts.Find(PlayerConfig.GetPlayerData().UserID);
		account.IsActive = false;
		Server.Accounts.Save();
		Engine.SendToAll("OnApplicationQuit");
		Play.Start(data);
		Play.Run(6);
		LoginSceneScript login = Play.Find<LoginSceneScript>();
		Assert.Equal("Your account has been deactivated. Kindly contact Support", login.TextDialogUserDeactivated.text);
		Assert.Equal("", PlayerPrefs.GetString("LOGIN_STATUS"));

		// Looked up again because Play.Start reinstalled the backend on the accounts file, and the
		// object read before may not be the one now in use.
		account = Server.Accounts.Find(account.UserId);
		account.IsActive = true;
		account.ForcefullyLogout = true;
		Server.Accounts.Save();
		Play.LogIn("ann", "pw");
		Play.Run(3);
		Assert.Equal("Your have been logged out. Kindly contact Support", Play.Find<LoginSceneScript>().TextDialogUserDeactivated.text);
	}
}

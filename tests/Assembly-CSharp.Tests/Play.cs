using System;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Starts the game the way the player does, on a fresh data folder, and runs frames at a fixed step.</summary>
static class Play
{
	public static string Start(string data = null)
	{
		Engine.Reset();
		PhotonServer.Reset();
		PhotonNetwork.OnEventCall = null;
		if (data == null) {
			data = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
			Directory.CreateDirectory(data);
		}
		Engine.PrefsPath = Path.Combine(data, "prefs.json");
		Server.Backend.Install(Path.Combine(data, "accounts.json"));
		Scenes.Register();
		SceneManager.LoadScene("SplashScene");
		return data;
	}

	public static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += 0.05f) {
			Engine.Frame(0.05f);
		}
	}

	/// <summary>Waits for the login scene, logs in as a user does and lets the next scene come up.</summary>
	public static LoginSceneScript LogIn(string user = "ann", string password = "pw", bool remember = false)
	{
		Run(3);
		LoginSceneScript login = Find<LoginSceneScript>();
		login.UsernameInputField.text = user;
		login.PasswordInputField.text = password;
		login.ToggleRemember.isOn = remember;
		login.UserLoginButton.onClick.Invoke();
		Run(4);
		return login;
	}

	public static void Until(Func<bool> done, float seconds = 40)
	{
		for (float t = 0; t < seconds && !done(); t += 0.05f) {
			Engine.Frame(0.05f);
		}
		Assert.True(done());
	}

	/// <summary>What a step logs to standard output (the share sheet's text, for one).</summary>
	public static string Printed(Action step)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try {
			step();
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault();
	}
}

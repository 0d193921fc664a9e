using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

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

	public static T Find<T>() where T : Object
	{
		return Object.FindObjectsOfType<T>().FirstOrDefault();
	}
}

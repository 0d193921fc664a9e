// The scenes' data, which Unity keeps in scene files: each builder makes a scene's root objects with their scripts and
// the few facts the code needs that the engine stand-in's field filling does not give (managers that must be awake,
// seats, components that prefabs carry, animation events).
using AssemblyCSharp;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.Scenes["SplashScene"] = () => {
			// The persistent managers come first, so their Awake and Start run before the splash script's.
			new GameObject("GameController").AddComponent<GameController>();
			new GameObject("PhotonManager").AddComponent<PhotonManager>();
			new GameObject("SoundManager").AddComponent<SoundManager>();
			new GameObject("OSNotificationManager").AddComponent<OSNotificationManager>();
			new GameObject("LogManager").AddComponent<LogManager>();
			new GameObject("SplashScene").AddComponent<SplashSceneScript>();
		};
		Engine.Scenes["login_scene"] = () => {
			new GameObject("login_scene").AddComponent<LoginSceneScript>();
		};
		Engine.Scenes["choose_scene"] = () => {
			new GameObject("NetworkManager").AddComponent<NetworkManager>();
			GameObject lobby = new GameObject("choose_scene");
			ChoosePopScript popups = lobby.AddComponent<ChoosePopScript>();
			lobby.AddComponent<ChooseGameSceneScript>().ChoosePopScripts = popups;
		};
	}
}

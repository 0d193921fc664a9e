/*
 * Runs the splash screen: it animates a progress bar and a dotted status line while repeatedly
 * asking the game controller to connect to Photon. When ServerConnected is called, GetTableRules
 * waits briefly for table info, then loads the login scene if no player data is stored or the
 * choose scene otherwise. A stored "remember" login status triggers a guest login; any other value
 * wipes all PlayerPrefs.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using AssemblyCSharp;
using UnityEngine.SceneManagement;
using OneSignalPush.MiniJSON;
using System.Collections.Generic;

public class SplashSceneScript : BaseScene
{
	private const string LOADING_DATA = "Loading data and configuring";

	private const string CONNECTING_SERVER = "Connecting to server";

	public Image ProgressImage;

	public Text ProgressText;

	public Text text;

	private string SelectedText = LOADING_DATA;

	private IGameController GameControllerInstance;

	public Image Source;

	public Image Target;
	/// <summary>
	/// Set by the "PhotonManager.InfoDataReceived" observer, which is registered in OnEnable and
	/// removed in OnDisable.
	/// </summary>
	public bool TableInfoRetrived;

	void OnEnable ()
	{
		NotificationExtensions.AddObserver (this, TableInfoFetched, "PhotonManager.InfoDataReceived");
	}

	void OnDisable ()
	{
		NotificationExtensions.RemoveObserver (this, TableInfoFetched, "PhotonManager.InfoDataReceived");
	}

	private void Start ()
	{
		string version = Application.version;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		OneSignal.StartInit ("YOUR_ONESIGNAL_APP_ID")
			.HandleNotificationOpened (HandleNotificationOpened)
			.EndInit ();

		StartCoroutine (AnimateLoadingProgress ());
		StartCoroutine (AnimateLoadingText ());

		// IGameController Instance
		GameControllerInstance = GameController.Instance;
		GameControllerInstance.AttachScene (this);

		// check storage data
		if (PlayerPrefs.GetString ("LOGIN_STATUS") == "remember") {
			GameControllerInstance.GuestLogin ("1");
		} else {
			PlayerPrefs.SetString ("LOGIN_STATUS", string.Empty);
			// Deleting every preference also removes the stored player data, so LoadNextScene will
			// later open login_scene.
			PlayerPrefs.DeleteAll ();
			GameController.IsLastTablePType = false;
			GameController.IsLastTableOpen = false;
		}
	}

	IEnumerator AnimateLoadingProgress ()
	{
		SelectedText = LOADING_DATA;
		// iterator to for loading
		for (int i = 0; i <= 10; i++) {
			// Runs once per iteration, so up to eleven ConnectServer loops may run at once, each
			// retrying every three seconds until connectedAndReady.
			StartCoroutine (ConnectServer ());
			if (i == 5) {
				SelectedText = CONNECTING_SERVER;
			}
		
			// The bar fills 0, 0.1 … 1.0 over eleven 0.3-second waits, about 3.3 seconds; the
			// status text switches at i = 5, about 1.5 seconds in.
			ProgressImage.fillAmount = (float)i / 10f;
	
			yield return new WaitForSeconds (0.3f);
		}
	}

	public IEnumerator ConnectServer ()
	{
		
		while (!PhotonNetwork.connectedAndReady) {
			
			try {
				GameControllerInstance.ConnectToServer ();
			} catch (Exception ex) {
				Debug.Log (ex);
			}

			yield return new WaitForSeconds (3);

		}
	}

	IEnumerator AnimateLoadingText ()
	{
		var i = 1;
		while (true) {

			String ProgressString = SelectedText;
			// Dots cycle 1, 2, 3, 1 each second, e.g. "Connecting to server." then "Connecting to
			// server..".
			ProgressString += new string ('.', i);

			if (i == 3) {
				i = 1;
			} else {
				i++;
			}
			ProgressText.text = ProgressString;
			yield return new WaitForSeconds (1.0f);
		}
	}

	#region IBaseScene implementation
	public override void ServerConnected ()
	{
		// if photon is connected, then server connected method is being called
		StartCoroutine (GetTableRules ());

	}

	public override void ServerDisconnected ()
	{

	}
	#endregion

	void LoadNextScene ()
	{
		PlayerDataModel playerData = PlayerConfig.GetPlayerData ();
		if (playerData == null) {
			SceneManager.LoadScene ("login_scene");
		} else {
			SceneManager.LoadScene ("choose_scene");
		}
	}

	public void TableInfoFetched (object sender, object args)
	{
		TableInfoRetrived = true;
	}

	public IEnumerator GetTableRules ()
	{
		yield return null;
		// If table info has not arrived by the next frame, logs in and requests common data while
		// connected, then waits one second; the scene loads whether or not the info ever arrives.
		if (!TableInfoRetrived) {
			if (PhotonNetwork.connectedAndReady) {
				if (PlayerPrefs.GetString ("LOGIN_STATUS", string.Empty) == "remember") {
					GameControllerInstance.GuestLogin ("1");
				} else {
					PlayerPrefs.SetString ("LOGIN_STATUS", string.Empty);
				}
				GameController.Instance.GetCommonData ();
			}
			yield return new WaitForSeconds (1f);
		}
		LoadNextScene ();
	}

	private static void HandleNotificationOpened (OSNotificationOpenedResult result)
	{
	}

	private static void HandleNotificationReceived (OSNotification notification)
	{
		OSNotificationPayload osNotificationPayload = notification.payload;

		string message = osNotificationPayload.body;

		Dictionary<string,object> additionalData= osNotificationPayload.additionalData;
		object obj = additionalData["logout"];
		var logout = obj.ToString();
		// Posts "ExitToSeen" only when the "logout" value is exactly "true".
		if (!string.IsNullOrEmpty(logout) && logout.Equals ("true")) {
				NotificationExtensions.PostNotification (logout, "ExitToSeen");
		}
	}
}

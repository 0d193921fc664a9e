/*
 * Persistent singleton that sets up OneSignal push notifications and reacts to them. Start
 * registers the received and opened handlers and the observers, then applies sound and vibration a
 * second later. A received notification whose additional data has "logout" equal to "true" is
 * reposted as an "ExitToSeen" notification. Each frame, Update checks for a missing saved device
 * token. When it finds one, it captures the OneSignal user id and starts a coroutine that waits
 * for Photon and player data before sending the id through GameController.
 */
using UnityEngine;
using AssemblyCSharp;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class OSNotificationManager : MonoBehaviour
{

	public static OSNotificationManager Instance
	{
		get
        {
			return instance;
        }
	}
	static OSNotificationManager instance = null;

	void Awake()
	{
		// A second copy that appears in a later scene destroys its own GameObject. This keeps
		// exactly one set of OneSignal handlers registered.
		if (instance != null && instance != this)//ensure singleton exists and is not second   
		{
			Destroy(this.gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(this);
	}

	string DeviceToken;
	// Use this for initialization
	void Start()
	{
		// Verbose logging for OneSignal. (logLevel, visualLogLevel)
		OneSignal.SetLogLevel(OneSignal.LOG_LEVEL.VERBOSE, OneSignal.LOG_LEVEL.NONE);

		// Both handlers must be attached between StartInit and EndInit to be part of the
		// initialisation.
		OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
		   .HandleNotificationReceived(HandleNotificationReceived)
		   .HandleNotificationOpened(HandleNotificationOpened)
		   .EndInit();


		// Shows incoming pushes as system notifications even while the app is in the foreground.
		OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

		OneSignal.permissionObserver += OneSignal_permissionObserver;
		OneSignal.subscriptionObserver += OneSignal_subscriptionObserver;
		if (!Application.isEditor)
		{
			var status = OneSignal.GetPermissionSubscriptionState();
		}
		// Invoke looks the method up by its string name after 1 second. Renaming ConfigSettings
		// without updating this string silently stops sound and vibration from being enabled.
		Invoke("ConfigSettings", 1f);

	}

	private void ConfigSettings()
    {
		OneSignal.EnableSound(true);
		OneSignal.EnableVibrate(true);
	}
    void OneSignal_subscriptionObserver(OSSubscriptionStateChanges stateChanges)
	{
	}

	private void OneSignal_permissionObserver(OSPermissionStateChanges stateChanges)
	{
	}

	// Gets called when a notification is received.
	private static void HandleNotificationReceived(OSNotification notification)
	{
		OSNotificationPayload payload = notification.payload;
		string message = payload.body;

		print("GameControllerExample:HandleNotificationReceived: " + message);
		print("displayType: " + notification.displayType);
		Dictionary<string, object> data = payload.additionalData;
		if (data == null)
		{
			Debug.Log("[HandleNotificationReceived] Additional Data == null");
		}
		else
		{
			Debug.Log("[HandleNotificationReceived] message " + message + ", additionalData: " + OneSignalPush.MiniJSON.Json.Serialize(data));
		}
	
			Dictionary<string, object> data2 = payload.additionalData;

			object value;
			// Returns quietly when there is no additional data, when there is no "logout" entry,
			// or when the entry is null.
			if (data2 == null || !data2.TryGetValue("logout", out value) || value == null)
			{
				return;
			}

			Debug.Log("Notification Data  " + value.ToString() + "    message " + message);

			string logout = value.ToString();
				// The comparison is exact and case-sensitive. "true" triggers the repost, while
				// "True" or "1" do nothing.
				if (!string.IsNullOrEmpty(logout) && logout.Equals("true"))
				{
					NotificationExtensions.PostNotification(logout, "ExitToSeen");
			}
		
	}

	// Gets called when the player opens the notification.
	public void HandleNotificationOpened(OSNotificationOpenedResult result)
	{
		OneSignal.ClearOneSignalNotifications();
	}
	void LoadSceneAdditive(string scene)
	{
		SceneManager.LoadSceneAsync(scene, LoadSceneMode.Additive);
	}
	void Update()
    {
		// Runs every frame on device builds. It only acts while the saved token is empty or still
		// equals the literal checked below.
		string savedDeviceToken = PlayerConfig.GetDeviceToken();
        if (!Application.isEditor)
        {
			// After SaveDeviceToken stores a real id, this check fails on later frames. That stops
			// further coroutines from starting.
			if (savedDeviceToken == "123456" || string.IsNullOrEmpty(savedDeviceToken))
			{
				if (OneSignal.GetPermissionSubscriptionState().subscriptionStatus.subscribed)
				{
					DeviceToken = OneSignal.GetPermissionSubscriptionState().subscriptionStatus.userId;
					if (DeviceToken != null)
					{
						PlayerConfig.SaveDeviceToken(DeviceToken);
						StartCoroutine(UpdateToken(DeviceToken));
					}
				}
			}
		}
	}
	
	public IEnumerator UpdateToken(string token)
	{

		// Retries every 5 seconds until Photon is connected and ready and the player data has a
		// non-empty UserID. It then sends the token once and ends. If those conditions never hold,
		// the loop runs for as long as this object lives.
		while (true)
		{
			var PlayerData = PlayerConfig.GetPlayerData();
			if (PlayerData != null)
			{
				var userId = PlayerData.UserID;
				if (PhotonNetwork.connectedAndReady && !string.IsNullOrEmpty(userId))
				{
					GameController.Instance.UpdateDeviceToken(token);					
					break;
				}
			}
			yield return new WaitForSeconds(5f);
		}
	}
}

// Stand-in for the OneSignal Unity SDK 2.x (push service not available here): init completes, no notification ever arrives; the device is subscribed with a user id made once for this install.
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
	public enum LOG_LEVEL { NONE, VERBOSE }
	public enum OSInFocusDisplayOption { Notification }

	public delegate void NotificationReceived(OSNotification notification);
	public delegate void NotificationOpened(OSNotificationOpenedResult result);
	public delegate void PermissionObservable(OSPermissionStateChanges stateChanges);
	public delegate void SubscriptionObservable(OSSubscriptionStateChanges stateChanges);

	public class UnityBuilder
	{
		internal string appID;

		/// <summary>
		/// This delegate, like the one given to HandleNotificationOpened, is dropped and never
		/// called; the SDK calls them on notifications.
		/// </summary>
		public UnityBuilder HandleNotificationReceived(NotificationReceived inNotificationReceivedDelegate)
		{
			return this;
		}

		public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate)
		{
			return this;
		}

		public void EndInit()
		{
			Debug.Log("OneSignal init " + appID);
		}
	}

	public static event PermissionObservable permissionObserver;
	public static event SubscriptionObservable subscriptionObserver;

	public static OSInFocusDisplayOption inFocusDisplayType { get; set; }

	public static UnityBuilder StartInit(string appID, string googleProjectNumber = null)
	{
		return new UnityBuilder { appID = appID };
	}

	public static void SetLogLevel(LOG_LEVEL inLogLevel, LOG_LEVEL inVisualLevel)
	{
	}

	public static void EnableSound(bool enable)
	{
	}

	public static void EnableVibrate(bool enable)
	{
	}

	public static void ClearOneSignalNotifications()
	{
	}

	/// <summary>
	/// Always reports a subscribed device whatever the user allowed; the SDK reports the actual
	/// state.
	/// </summary>
	public static OSPermissionSubscriptionState GetPermissionSubscriptionState()
	{
		return new OSPermissionSubscriptionState { subscriptionStatus = new OSSubscriptionState { subscribed = true, userId = PlayerPrefs.InstallId(PlayerPrefs.PushKey) } };
	}
}

public class OSNotification
{
	public enum DisplayType { Notification }

	public DisplayType displayType;
	public OSNotificationPayload payload;
}

public class OSNotificationPayload
{
	public string body;
	public Dictionary<string, object> additionalData;
}

public class OSNotificationOpenedResult
{
}

public class OSPermissionSubscriptionState
{
	public OSSubscriptionState subscriptionStatus;
}

public class OSSubscriptionState
{
	public bool subscribed;
	public string userId;
}

public class OSPermissionStateChanges
{
}

public class OSSubscriptionStateChanges
{
}

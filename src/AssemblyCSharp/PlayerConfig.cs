using UnityEngine;
using AssemblyCSharp;
using JsonData;
using LitJson;

namespace AssemblyCSharp
{
	/// <summary>
	/// Static wrapper over PlayerPrefs. Each value has its own key, and every setter calls
	/// PlayerPrefs.Save so the value is written at once instead of at application quit. Renaming a
	/// key constant leaves values already stored on devices under the old name unreadable.
	/// </summary>
	public class PlayerConfig
	{

		private const string KEY_PLAYER_NOTIFICATION = "player_notification";

		private const string KEY_PLAYER_HANDSTRENGTH = "player_handstrength";

		private const string KEY_PLAYER_DATA = "player_data";

		private const string KEY_PLAYER_SOUND = "player_sound";

		private const string KEY_PLAYER_VIBRATION = "player_vibration";

		private const string KEY_DEVICE_TOKEN = "device_token";

		private const string KEY_MESSAGE_DATA = "message_data";

		private const string KEY_TABLE_INFO = "table_info";

		private const string KEY_BOT_NOT_AVAILABLE = "Bot_Not_Available";

		private const string KEY_IAP_DATA = "Iap_Data";

		private const string KEY_COMMON_DATA = "CommonData";

		private const string KEY_USER_COMMON_DATA = "UserCommonData";

		private const string KEY_COIN_LIMIT = "CoinLimit";

		private const string KEY_TABLE_RULES = "table_rules";

		private const string KEY_ADD_TIME = "video_add_timer";

		private const string KEY_CUSTOM_BOOT_AMOUNT = "custom_boot_amount";

		private const string KEY_FULL_ENTERTAINMENT_COMMON_DATA = "full_entertainment_data";

		private const string KEY_OPEN_CASINO_TABLE_DATA = "open_casino_table_data";

		private const string KEY_EXISTS_PLAYING_GAME_INFO = "exists_playing_game_info";

		private const string KEY_FULL_ENTERTAINMENT_DEALER_DATA = "full_entertainment_dealer_data";

		public PlayerConfig ()
		{

		}

		/// <summary>
		/// Sets the custom boot amount.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void SetCustomBootAmount (string data)
		{
			PlayerPrefs.SetString (KEY_CUSTOM_BOOT_AMOUNT, data);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the custom boot amount.
		/// </summary>
		/// <returns>The custom boot amount.</returns>
		public static string GetCustomBootAmount ()
		{
			// GetString with no default returns an empty string when the key was never set, so
			// callers see empty, never null.
			string customBootAmount = string.Empty;
			customBootAmount = PlayerPrefs.GetString (KEY_CUSTOM_BOOT_AMOUNT);
			return customBootAmount;
		}


		/// <summary>
		/// Saves the player data.
		/// </summary>
		/// <param name="DataModel">Data model.</param>
		public static void SavePlayerData (PlayerDataModel DataModel)
		{
			// JsonUtility writes only the public fields of a [Serializable] type, so a new
			// PlayerDataModel member is saved only if it is a public field.
			var playerDataJSON = JsonUtility.ToJson (DataModel);
			PlayerPrefs.SetString (KEY_PLAYER_DATA, playerDataJSON);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the player data.
		/// </summary>
		/// <returns>The player data.</returns>
		public static PlayerDataModel GetPlayerData ()
		{
			PlayerDataModel playerData = null;
			string playerDataJSON = PlayerPrefs.GetString (KEY_PLAYER_DATA);
			// Before the first save the key is missing and the empty string yields null, so
			// callers must null-check. LoadNextScene relies on this null to choose the login
			// scene.
			if (!string.IsNullOrEmpty (playerDataJSON)) {
				playerData = JsonUtility.FromJson<PlayerDataModel> (playerDataJSON);
			}
			return playerData;
		}

		/// <summary>
		/// Saves the notification data.
		/// </summary>
		/// <param name="IsNotification">Is notification.</param>
		public static void SaveNotificationData (int IsNotification)
		{
			PlayerPrefs.SetInt (KEY_PLAYER_NOTIFICATION, IsNotification);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the notification data.
		/// </summary>
		/// <returns>The notification data.</returns>
		public static int GetNotificationData ()
		{
			// Notifications count as on (1) until a value is saved. The GetInt default decides
			// this, and the initial assignment is always overwritten.
			int isNotificationOn = 1;
			isNotificationOn = PlayerPrefs.GetInt (KEY_PLAYER_NOTIFICATION, 1);
			return isNotificationOn;
		}


		/// <summary>
		/// Saves the handstrength data.
		/// </summary>
		/// <param name="IsHandstrength">Is handstrength.</param>
		public static void SaveHandstrengthData (int IsHandstrength)
		{
			PlayerPrefs.SetInt (KEY_PLAYER_HANDSTRENGTH, IsHandstrength);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the handstrength data.
		/// </summary>
		/// <returns>The handstrength data.</returns>
		public static int GetHandstrengthData ()
		{
			// Defaults to 1 when nothing has been saved.
			int handStrengthMeter = 1;
			handStrengthMeter = PlayerPrefs.GetInt (KEY_PLAYER_HANDSTRENGTH, 1);
			return handStrengthMeter;
		}

		/// <summary>
		/// Saves the sound data.
		/// </summary>
		/// <param name="IsSound">Is sound.</param>
		public static void SaveSoundData (int IsSound)
		{
			PlayerPrefs.SetInt (KEY_PLAYER_SOUND, IsSound);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the sound data.
		/// </summary>
		/// <returns>The sound data.</returns>
		public static int GetSoundData ()
		{
			// Defaults to 1 when nothing has been saved.
			int isSound = 1;
			isSound = PlayerPrefs.GetInt (KEY_PLAYER_SOUND, 1);
			return isSound;
		}

		/// <summary>
		/// Saves the vibration data.
		/// </summary>
		/// <param name="IsVibrate">Is vibrate.</param>
		public static void SaveVibrationData (int IsVibrate)
		{
			PlayerPrefs.SetInt (KEY_PLAYER_VIBRATION, IsVibrate);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the vibration data.
		/// </summary>
		/// <returns>The vibration data.</returns>
		public static int GetVibrationData ()
		{
			// Defaults to 1 when nothing has been saved.
			int isVibrate = 1;
			isVibrate = PlayerPrefs.GetInt (KEY_PLAYER_VIBRATION, 1);
			return isVibrate;
		}

		/// <summary>
		/// Saves the device token.
		/// </summary>
		/// <param name="DeviceToken">Device token.</param>
		public static void SaveDeviceToken (string DeviceToken)
		{
			PlayerPrefs.SetString (KEY_DEVICE_TOKEN, DeviceToken);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the device token.
		/// </summary>
		/// <returns>The device token.</returns>
		public static string GetDeviceToken ()
		{
			string deviceToken = string.Empty;
			deviceToken = PlayerPrefs.GetString (KEY_DEVICE_TOKEN);
			return deviceToken;
		}

		/// <summary>
		/// Saves the message data.
		/// </summary>
		/// <param name="DataModel">Data model.</param>
		public static void SaveMessageData (JsonUtils.ChattingMessagemain DataModel)
		{
			var messageJSON = JsonUtility.ToJson (DataModel);
			PlayerPrefs.SetString (KEY_MESSAGE_DATA, messageJSON);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the message data.
		/// </summary>
		/// <returns>The message data.</returns>
		public static JsonUtils.ChattingMessagemain GetMessageData ()
		{
			JsonUtils.ChattingMessagemain messageData = null;
			string messageDataJSON = PlayerPrefs.GetString (KEY_MESSAGE_DATA);
			if (!string.IsNullOrEmpty (messageDataJSON)) {
				messageData = JsonUtility.FromJson<JsonUtils.ChattingMessagemain> (messageDataJSON);
			}
			return messageData;
		}

		/// <summary>
		/// Saves the table data.
		/// </summary>
		/// <param name="DataModel">Data model.</param>
		public static void SaveTableData (JsonUtils.TablePotInfo DataModel)
		{
			var tableDataJSON = JsonUtility.ToJson (DataModel);
			PlayerPrefs.SetString (KEY_TABLE_INFO, tableDataJSON);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the table data.
		/// </summary>
		/// <returns>The table data.</returns>
		public static JsonUtils.TablePotInfo GetTableData ()
		{
			JsonUtils.TablePotInfo tableData = null;
			string tableDataJSON = PlayerPrefs.GetString (KEY_TABLE_INFO);
			if (!string.IsNullOrEmpty (tableDataJSON)) {
				tableData = JsonUtility.FromJson<JsonUtils.TablePotInfo> (tableDataJSON);
			}
			return tableData;
		}

		/// <summary>
		/// Sets the table rules.
		/// </summary>
		/// <param name="tableRules">Table rules.</param>
		public static void SetTableRules (TableRules tableRules)
		{
			// Table rules use LitJson's JsonMapper, unlike the other entries, which use
			// JsonUtility. The stored string must be read back with JsonMapper, as getTableRules
			// does.
			string tableRulesJSON = JsonMapper.ToJson (tableRules);
			PlayerPrefs.SetString (KEY_TABLE_RULES, tableRulesJSON);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the table rules.
		/// </summary>
		/// <returns>The table rules.</returns>
		public static TableRules getTableRules ()
		{
			string tableRulesJSON = PlayerPrefs.GetString (KEY_TABLE_RULES);
			if (!string.IsNullOrEmpty (tableRulesJSON)) {
				// Returns null, not an empty TableRules, when nothing is stored.
				TableRules tableRules = JsonMapper.ToObject<TableRules> (tableRulesJSON);
				return tableRules;
			}
			return null;
		}

		/// <summary>
		/// Saves the bot availability.
		/// </summary>
		/// <param name="IsBotNotAvailable">Is bot not available.</param>
		public static void SaveBotAvailability (int IsBotNotAvailable)
		{
			PlayerPrefs.SetInt (KEY_BOT_NOT_AVAILABLE, IsBotNotAvailable);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the bot availability.
		/// </summary>
		/// <returns>The bot availability.</returns>
		public static int GetBotAvailability ()
		{
			// Defaults to 0 when nothing is stored, unlike the settings flags above, which default
			// to 1.
			int isBotNotAvailable = 0;
			isBotNotAvailable = PlayerPrefs.GetInt (KEY_BOT_NOT_AVAILABLE, 0);
			return isBotNotAvailable;
		}

		/// <summary>
		/// Saves the IAP data.
		/// </summary>
		/// <param name="DataModel">Data model.</param>
		public static void SaveIAPData (JsonUtils.IAPDataPojo DataModel)
		{
			var iapDataJSON = JsonUtility.ToJson (DataModel);
			PlayerPrefs.SetString (KEY_IAP_DATA, iapDataJSON);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the IAP data.
		/// </summary>
		/// <returns>The IAP data.</returns>
		public static JsonUtils.IAPDataPojo GetIAPData ()
		{
			JsonUtils.IAPDataPojo iapData = null;
			string iapDataJSON = PlayerPrefs.GetString (KEY_IAP_DATA);
			if (!string.IsNullOrEmpty (iapDataJSON)) {
				iapData = JsonUtility.FromJson<JsonUtils.IAPDataPojo> (iapDataJSON);
			}
			return iapData;
		}


		/// <summary>
		/// Saves the common data.
		/// </summary>
		/// <param name="DataModel">Data model.</param>
		public static void SaveCommonData (JsonUtils.CommonUserDataPojo DataModel)
		{
			var commonDataJSON = JsonUtility.ToJson (DataModel);
			PlayerPrefs.SetString (KEY_COMMON_DATA, commonDataJSON);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the common data.
		/// </summary>
		/// <returns>The common data.</returns>
		public static JsonUtils.CommonUserDataPojo GetCommonData ()
		{
			JsonUtils.CommonUserDataPojo commonData = null;
			string commonDataJSON = PlayerPrefs.GetString (KEY_COMMON_DATA);
			if (!string.IsNullOrEmpty (commonDataJSON)) {
				commonData = JsonUtility.FromJson<JsonUtils.CommonUserDataPojo> (commonDataJSON);
			}
			return commonData;
		}

		/// <summary>
		/// Saves the common user data.
		/// </summary>
		/// <param name="DataModel">Data model.</param>
		public static void SaveCommonUserData (JsonUtils.CommonUserData DataModel)
		{
			var commonUserDataJSON = JsonUtility.ToJson (DataModel);
			PlayerPrefs.SetString (KEY_USER_COMMON_DATA, commonUserDataJSON);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the common user data.
		/// </summary>
		/// <returns>The common user data.</returns>
		public static JsonUtils.CommonUserData GetCommonUserData ()
		{
			JsonUtils.CommonUserData commonData = null;
			string commonUserDataJSON = PlayerPrefs.GetString (KEY_USER_COMMON_DATA);
			if (!string.IsNullOrEmpty (commonUserDataJSON)) {
				commonData = JsonUtility.FromJson<JsonUtils.CommonUserData> (commonUserDataJSON);
			}
			return commonData;
		}

		/// <summary>
		/// Saves the limit time.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void SaveLimitTime (string data)
		{
			// Stored as a raw string with no parsing or checks. Its format is whatever the caller
			// writes, and the caller must parse it back.
			PlayerPrefs.SetString (KEY_COIN_LIMIT, data);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the limit time.
		/// </summary>
		/// <returns>The limit time.</returns>
		public static string GetLimitTime ()
		{
			string limitTime = string.Empty;
			limitTime = PlayerPrefs.GetString (KEY_COIN_LIMIT);
			return limitTime;
		}

		/// <summary>
		/// Saves the video add time.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void SaveVideoAddTime (string data)
		{
			// Raw string, like the coin limit: an empty result means nothing was saved.
			PlayerPrefs.SetString (KEY_ADD_TIME, data);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the video add time.
		/// </summary>
		/// <returns>The video add time.</returns>
		public static string GetVideoAddTime ()
		{
			string addTime = string.Empty;
			addTime = PlayerPrefs.GetString (KEY_ADD_TIME);
			return addTime;
		}

		/// <summary>
		/// Clear all setting.
		/// </summary>
		public static void Clear ()
		{
			Debug.Log ("|||||||||||||||||||||||Preference Deleted [Clear Method]||||||||||||||||||||||");
			// DeleteAll removes every PlayerPrefs key of the app, not only those listed here. This
			// includes the splash screen's LOGIN_STATUS, so the next launch does not sign in the
			// remembered guest.
			PlayerPrefs.DeleteAll ();
		}

		/// <summary>
		/// JsonUtility round-trip under its own key. Returns null from the getter until the first
		/// save.
		/// </summary>
		public static void SaveFullEntertainmentCommonData (JsonUtils.UserInfo DataModel)
		{
			var entertainmentData = JsonUtility.ToJson (DataModel);
			PlayerPrefs.SetString (KEY_FULL_ENTERTAINMENT_COMMON_DATA, entertainmentData);
			PlayerPrefs.Save ();
		}

		public static JsonUtils.UserInfo GetFullEntertainmentCommonData ()
		{
			JsonUtils.UserInfo entertainmentData = null;
			string commonDataJSON = PlayerPrefs.GetString (KEY_FULL_ENTERTAINMENT_COMMON_DATA);
			if (!string.IsNullOrEmpty (commonDataJSON)) {
				entertainmentData = JsonUtility.FromJson<JsonUtils.UserInfo> (commonDataJSON);
			}
			return entertainmentData;
		}

		#region open casino table json data

		/// <summary>
		/// Saves the table information.
		/// </summary>
		/// <param name="TableModel">Table model.</param>
		public static void SaveOpenCasinoTableInfo (JsonUtils.OpencasinoTable TableModel)
		{

			// Overwrites the previously stored table, so only the most recent one is kept.
			string TableInfoJson = JsonUtility.ToJson (TableModel);
			PlayerPrefs.SetString (KEY_OPEN_CASINO_TABLE_DATA, TableInfoJson);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the table information.
		/// </summary>
		/// <returns>The table information.</returns>
		public static JsonUtils.OpencasinoTable GetOpenCasinoTableInfo ()
		{
			JsonUtils.OpencasinoTable tableData = null;
			string tableInfoJson = PlayerPrefs.GetString (KEY_OPEN_CASINO_TABLE_DATA);
			if (!string.IsNullOrEmpty (tableInfoJson)) {
				tableData = JsonUtility.FromJson<JsonUtils.OpencasinoTable> (tableInfoJson);
			}
			return tableData;
		}
		#endregion


		#region Exists playing game info
		/// <summary>
		/// Saves the exists playing game info.
		/// </summary>
		/// <param name="TableModel">Table model.</param>
		public static void SaveExistsPlayingGameInfo (JsonUtils.ExistsPlayingGameInfo TableModel)
		{
			// Only one playing-game entry is kept, and each save replaces the last.
			string TableInfoJson = JsonUtility.ToJson (TableModel);
			PlayerPrefs.SetString (KEY_EXISTS_PLAYING_GAME_INFO, TableInfoJson);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Gets the exists playing game info.
		/// </summary>
		/// <returns>The exists playing game info.</returns>
		public static JsonUtils.ExistsPlayingGameInfo GetExistsPlayingGameInfo ()
		{
			JsonUtils.ExistsPlayingGameInfo tableData = null;
			string tableInfoJson = PlayerPrefs.GetString (KEY_EXISTS_PLAYING_GAME_INFO);
			if (!string.IsNullOrEmpty (tableInfoJson)) {
				tableData = JsonUtility.FromJson<JsonUtils.ExistsPlayingGameInfo> (tableInfoJson);
			}
			return tableData;
		}
		#endregion
	}
}

/*
 * Holds one player's profile and session values as a serializable record, which PlayerConfig
 * stores as JSON with JsonUtility and reads back as null when nothing is stored. Every field
 * except PhotonID holds text, numbers included. Three methods fill it from different sources, each
 * overwriting a different set of fields: a bot record, a parsed user response, or a string
 * dictionary from the API.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using JsonData;

namespace AssemblyCSharp
{
	/// <summary>
	/// JsonUtility writes only the public fields of classes marked Serializable, so removing this
	/// would stop SavePlayerData from storing the fields.
	/// </summary>
	[Serializable]
	public class PlayerDataModel
	{
		/// <summary>
		/// PhotonID is the only numeric field; the constructor sets it to -1, and none of the three
		/// copy methods change it.
		/// </summary>
		public int PhotonID;
		public string UserID;
		public string FacebookID;
		public string UserEmail;
		public string UserName;
		public string ProfilePicUrl;
		public string FacebookAccessToken;
		public string UniqueDeviceIdentifier;
		public string PlatformName;
		public string Score;
		public string Level;
		public string Hammer;
		public string CreateDate;
		public string DeviceType;
		public string IsGuest;
		public string DeviceToken;
		public string RefferCode;
		public string RefferalUrl;
		public string PlayerId;
		public string SessionKey;		
		public string Difference;
		public string TableCoin;
		public string CoinLength;
		public string Status;
		public string Msg;
		public string showType;
		public string userIdOfaskShow;
		/// <summary>
		/// Defaults a new model to a guest named "Guest" with IsGuest "1" and Score, Difference and
		/// CoinLength "0"; CreateDate, DeviceToken, RefferCode, RefferalUrl, showType and
		/// userIdOfaskShow are left null.
		/// </summary>
		public PlayerDataModel ()
		{
			PhotonID = -1;
			UserID = string.Empty;
			FacebookID = string.Empty;
			UserEmail = string.Empty;
			UserName = "Guest";
			ProfilePicUrl = string.Empty;
			FacebookAccessToken = string.Empty;
			UniqueDeviceIdentifier = string.Empty;
			PlatformName = string.Empty;
			Score = "0";
			Hammer = string.Empty;
			Level = string.Empty;
			DeviceType = string.Empty;
			IsGuest = "1";
			PlayerId = string.Empty;
			SessionKey = string.Empty;
			Difference = "0";
			TableCoin = string.Empty;
			CoinLength = "0";
			Status = string.Empty;
			Msg = string.Empty;
		}

		/// <summary>
		/// Overwrites twelve fields from the bot; SessionKey, Level, TableCoin, CoinLength, Status,
		/// Msg and the rest keep whatever the model already held.
		/// </summary>
		public void CopyBotData (JsonUtils.BotPojo Bot)
		{
			this.UserID = Bot.UserId;
			this.UserName = Bot.Name;
			this.Score = Bot.Points;
			this.ProfilePicUrl = Bot.Pic;
			this.Hammer = Bot.Hammer;
			this.UniqueDeviceIdentifier = Bot.DeviceId;
			this.IsGuest = Bot.IsGuest;
			this.FacebookID = Bot.FacebookId;
			this.UserEmail = Bot.Email;
			this.DeviceType = Bot.DeviceType;
			this.CreateDate = Bot.CreateDate;
			this.PlayerId = Bot.PlayerId;
		}

		/// <summary>
		/// Copies twenty-one fields, leaving PhotonID, Difference, showType and userIdOfaskShow
		/// untouched.
		/// </summary>
		public void SaveFromUserResponse (JsonUtils.UserModel UserPojo)
		{
			this.UniqueDeviceIdentifier = UserPojo.DeviceId;
			this.UserID = UserPojo.UserId;
			this.UserName = UserPojo.UserName;
			this.Score = UserPojo.Points;
			this.ProfilePicUrl = UserPojo.Pic;
			this.Hammer = UserPojo.Hammer;
			this.IsGuest = UserPojo.IsGuest;
			this.FacebookID = UserPojo.FacebookId;
			this.UserEmail = UserPojo.Email;
			this.DeviceType = UserPojo.DeviceType;
			this.CreateDate = UserPojo.CreateDate;
			this.DeviceToken = UserPojo.DeviceToken;
			this.RefferCode = UserPojo.RefferCode;
			this.RefferalUrl = UserPojo.RefferalUrl;
			this.Level = UserPojo.Level;
			this.PlayerId = UserPojo.PlayerId;
			this.SessionKey = UserPojo.SessionKey;
			// TableCoin and CoinLength are turned into text with ToString, whatever type the
			// response gives them.
			this.TableCoin = UserPojo.TableCoin.ToString ();
			this.CoinLength = UserPojo.CoinLength.ToString ();
			this.Status = UserPojo.Status;
			this.Msg = UserPojo.Msg;

		}

		/// <summary>
		/// Reads eighteen keys with the dictionary indexer, which throws KeyNotFoundException for a
		/// missing key; because every read comes before any assignment, such a failure leaves the
		/// model unchanged. Key names differ from field names, e.g. "Points" goes to Score and
		/// "DeviceId" to UniqueDeviceIdentifier, and DeviceToken and the referral fields are not
		/// set.
		/// </summary>
		public void SavePlayerFromApi (Dictionary<string, string> Response)
		{
			var UserId = Response ["UserId"];
			var Name = Response ["Name"];
			var Points = Response ["Points"];
			var Pic = Response ["Pic"];
			var Hammer = Response ["Hammer"];
			var DeviceId = Response ["DeviceId"];
			var IsGuest = Response ["IsGuest"];
			var Email = Response ["Email"];
			var CreateDate = Response ["CreateDate"];
			var DeviceType = Response ["DeviceType"];
			var Level = Response ["Level"];
			var FacebookId = Response ["FacebookId"];
			var PlayerId = Response ["PlayerId"];
			var SessionKey = Response ["SessionKey"];
			var TableCoin = Response ["TableCoin"];
			var CoinLength = Response ["CoinLength"];
			var Status = Response ["Status"];
			var Msg = Response ["Msg"];

			this.UserID = UserId;
			this.UserName = Name;
			this.Score = Points;
			this.ProfilePicUrl = Pic;
			this.Hammer = Hammer;
			this.UniqueDeviceIdentifier = DeviceId;
			this.IsGuest = IsGuest;
			this.UserEmail = Email;
			this.FacebookID = FacebookId;
			this.DeviceType = DeviceType;
			this.Level = Level;
			this.CreateDate = CreateDate;
			this.PlayerId = PlayerId;
			this.SessionKey = SessionKey;
			this.TableCoin = TableCoin;
			this.CoinLength = CoinLength;
			this.Status = Status;
			this.Msg = Msg;
		}
	}
}

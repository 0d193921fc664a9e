// Stand-in of the game's server (the real one can't be had): the player accounts, kept in one JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using JsonData;
using Newtonsoft.Json;

namespace Server
{
	/// <summary>One player as the server keeps it. IsActive and ForcefullyLogout are for a tester to edit in the file.</summary>
	public class Account
	{
		public string UserId, Login, Password, FacebookId, IsGuest, Name, Email, Pic, DeviceId, DeviceType, DeviceToken;
		public string SessionKey, RefferCode, CreateDate, Level, TableCoin, CoinLength, PlayerTime, DealerId, PrivateTable, PendingOffer;
		public decimal Chips, Hammers, WonCoin;
		public int GamePlayed, GameWon, GameLost;
		public bool IsActive = true, ForcefullyLogout;
		public DateTime? BonusTime, VideoBonusTime;
		public List<string> ReadMessages = new List<string>(), RedeemedCodes = new List<string>(), RedeemedOffers = new List<string>();
		public List<JsonUtils.GameStatics> GameStatics = new List<JsonUtils.GameStatics>();
		// The table the plugin seats the player at, until the player leaves its room.
		public JsonUtils.ExistsPlayingGameInfo ExistsPlayingGameInfo;
	}

	/// <summary>The accounts file: read when it changes on disk, written after each change.</summary>
	public static class Accounts
	{
		public static List<Account> All = new List<Account>();
		public static string FilePath;
		static DateTime stamp;

		public static void Load(string path)
		{
			FilePath = Path.GetFullPath(path);
			All = new List<Account>();
			stamp = default(DateTime);
			Refresh();
		}

		public static void Refresh()
		{
			if (File.Exists(FilePath) && File.GetLastWriteTimeUtc(FilePath) != stamp)
			{
				All = JsonConvert.DeserializeObject<List<Account>>(File.ReadAllText(FilePath)) ?? new List<Account>();
				stamp = File.GetLastWriteTimeUtc(FilePath);
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(All, Formatting.Indented));
			stamp = File.GetLastWriteTimeUtc(FilePath);
		}

		public static Account Find(string userId)
		{
			return All.Find(a => a.UserId == userId);
		}
	}
}

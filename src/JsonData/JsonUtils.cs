/*
 * Defines serializable payload classes that mirror JSON messages, plus two ways to parse them.
 * JsonHelper goes through UnityEngine.JsonUtility, which fills public fields by exact name. It
 * wraps arrays in an object holding an Items field, because JsonUtility cannot read a bare
 * top-level array. dictionaryFromJson instead strips the quotes and splits the text by hand into
 * flat string pairs. Most numbers, flags and dates travel as strings, so callers parse them before
 * doing arithmetic or comparisons.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;

namespace JsonData
{
	
	
	/// <summary>
	/// Holds no state; it only scopes the nested payload classes, JsonHelper and the static
	/// dictionaryFromJson.
	/// </summary>
	public class JsonUtils
	{
		public JsonUtils(){}
		
		
		/// <summary>
		/// Side-pot record. Unlike most classes here, its count and positions are ints and
		/// IsWinning is a bool, so JsonUtility reads those from JSON numbers and booleans, while
		/// the chip amounts stay strings.
		/// </summary>
		[System.Serializable]
		public class SidePotVm{
			
				
				public int SnumberOfSidePot;
				public string InvolveUsers;
				public string dueTomakeSidePotUserId;
				public int dueTomakeSidePotPosition;
				public string totalSidePotValue;
				public string WinnerPotUserId;
				public int WinnerPosition;
				public string PlayerWonChips;
				public string totalmainPot;
				public bool IsWinning;
		}
		
		/// <summary>
		/// Carries a table's settings, the same fields OpencasinoTable has apart from Userlist. It
		/// adds the sender's id, name and score and the game, variation, room and lobby names.
		/// </summary>
		[System.Serializable]
		public class JoinOnRequestdata
		{
			public string Id;
			public string Subcordinatorid;
			public string GameType;
			public string TableName;
			public string InitialBet;
			public string MaxBet;
			public string MaxPot;
			public string MaxPlayer;
			public string OccupentPlayer;
			public string Method;
			public string Grossshare;
			public string PrivateTableId;
			public string fromCurrentScore;
			public string fromUserName;
			public string fromUserId;
			public string GameName;
			public string GameVariation;
			public string RoomName;
			public string LobbyName;
		}
		
		
		[System.Serializable]
		
		public class OnlinePlayer
		{
			public string OpenCasino;
			
			public string PrivateCasino;
		}
		
		
		[System.Serializable]
		public class LeaderBoard
		{
			public string serialNo;
			
			
			public string HandsWon;
			
			public string Wins;
			
			public string UserId;
			
			public string playerName;
			
			public string playerScore;
			
			public string imageUrl;
			
			public string Durationplayed;
			
			public string LoginId;
		}
		
		
		[System.Serializable]
		public class Ranking
		{
			public string title;
			
			public string details;
		}
		
		[System.Serializable]
		public class Friends
		{
			public string imageUrl;
			
			public string playerName;
			
			public string playerUserId;
		}
		
		/// <summary>
		/// GameStatics is a nested array of coin and status records, which JsonUtility fills from a
		/// JSON array under the same key.
		/// </summary>
		[System.Serializable]
		public class UserStats{
			public string UserId;
			
			public string Name;
			
			public string Pic;
			
			public string BalanceCoin;
			
			public string WonCoin;
			
			public string GamePlayed;
			
			public string GameWon;
			
			public string GameLost;
			
			public string Method;
			
			public GameStatics[] GameStatics;
			
			
		}
		
		[System.Serializable]
		public class GameStatics{
			public string Coin;
			
			public string GameStatue;
			
		}
		
		[System.Serializable]
		public class ExistsPlayingGameInfo{
			
			public string GameType;
			
			public string LobbyName;
			
			public string RoomName;
			
			public string TableId;
		}
		
		
		[System.Serializable]
		public class OpencasinoTable{
			public string Id;
			public string Subcordinatorid;
			public string GameType;
			public string TableName;
			public string MaxPlayer;
			public string OccupentPlayer;
			public string InitialBet;
			public string MaxBet;
			public string MaxPot;
			public string Method;
			public string Grossshare;
			public string PrivateTableId;
			/// <summary>
			/// Starts as an empty string rather than null when the object is created with new.
			/// </summary>
			public string Userlist = string.Empty;
		}
		
		/// <summary>
		/// Pairs user records with table records, read from the JSON keys UserProfile and
		/// TableInfo.
		/// </summary>
		[System.Serializable]
		public class UserInfo
		{
			public UserModel[] UserProfile;
			public TableModel[] TableInfo;
		}
		
		/// <summary>
		/// Uses the same UserProfile key as UserInfo, but its entries hold only Msg, Method and
		/// Status.
		/// </summary>
		[System.Serializable]
		public class Error
		{
			public UserProfile[] UserProfile;
		}
		
		
		[System.Serializable]
		public class UserProfile
		{
			public string Msg;
			
			public string Method;
			
			public string Status;
		}
		
		/// <summary>
		/// Holds its values in auto-properties, which UnityEngine.JsonUtility does not serialize,
		/// unlike the public fields of the other types here.
		/// </summary>
		[System.Serializable]
		public class CustomProfilePic
		{
			public string UserId { get; set; }
			public byte[] Base64Image { get; set; }
		}
				
		/// <summary>
		/// Every field here is a string, including Points, Level and Status. UserPojo carries a
		/// similar profile with Level as an int and Status as a bool.
		/// </summary>
		[System.Serializable]
		public class UserModel
		{
			
			public string UserId;
			public string UserName;
			public string Points;
			public string Pic;
			public string Method;
			public string Hammer;
			public string TableCoin;
			public string CoinLength;
			public string PlayerId;
			public string DeviceId;
			public string OldDeviceId;
			public string OldDeviceToken;
			public string IsGuest;
			public string FacebookId;
			public string Email;
			public string DeviceType;
			public string LogoutMsg;
			public string CreateDate;
			public string Level;
			public string DeviceToken;
			public string RefferCode;
			public string RefferalUrl;
			public string SessionKey;
			public string Status;
			public string Msg;
			public string IsPlaying;
			public string MyVersion;
			public string LatestVersion;
		}
		
		/// <summary>
		/// Table configuration in which every value is held as a string, including the amounts, the
		/// times and the open and private flags.
		/// </summary>
		[System.Serializable]
		public class TableModel
		{
			public string LobbyName;
			public string TableId;
			public string MaxBlind;
			public string BootAmt;
			public string MaxChal;
			public string MaxPotValue;
			public string TableName;
			public string DealerImage;
			public string PackTime;
			public string PackTimeExtended;
			public string WaitingCharges;			
			public string AdminShare;			
			public string Forceslideshow;
			public string GameInterval;
			public string IsOpenCasino;
			public string IsPrivateCasino;
		}
		
		[System.Serializable]
		public class Adminshare
		{
			public string AdminShare;
		}

		[System.Serializable]
		public class Bootsetting
		{
			public string MinBoot;
			public string MaxBoot;
			public string Differance;
		}

		[System.Serializable]
		public class TableRules
		{
			public string MsgEnglish;
			public string MsgHindi;
			public string EmailSupport;
			public string PhoneSupport;
			public string ShowMsg;
			public string MsgOnTable;
		}

		[System.Serializable]
		public class WithdrawPojo
		{
			public string UserId;
			public string Coins;
			public string Msg;
			public string Method;
		}
		
		[System.Serializable]
		public class DealerChangeResponsePojo
		{
			public string UserId;
			public string Points;
			public string Method;
		}
		
		[System.Serializable]
		public class GetScorePojo
		{
			public string Points;
			public string Hammer;
			public string Method;
			public string UserId;
			public string Name;
			public string PlayerId;
			public string SessionKey;
			public string IsActive;
			public string IsSessionKey;
			public string StatusMessage;
			public string SessionError;
			public string ValidChal;
			public string TableCoin;
			public string CoinLength;
			public string IsOpenCasino;
			public string IsPrivateCasino;
			public string UserName;
			public string ForcefullyLogout;
			public string PlayerTime;
			public string IsPlaying;
		}
		
		[System.Serializable]
		public class StartGamePojo
		{
			public string GameId;
			public string RoomName;
			public string GameName;
			public string GameType;
			public string ParticipentsIds;
			public string UserId;
			public string Method;
		}
		
		[System.Serializable]
		public class BotPojo
		{
			public string UserId;
			public string Name;
			public string Points;
			public string Pic;
			public string Method;
			public string Hammer;
			public string DeviceId;
			public string IsGuest;
			public string FacebookId;
			public string Email;
			public string DeviceType;
			public string CreateDate;
			public string Status;
			public string PlayerId;
			public string SessionKey;
		}
		
		
		[System.Serializable]
		public class UserPojo
		{
			public string UserId;
			public string Name;
			public string Points;
			public string Pic;
			public string Method;
			public string Hammer;
			public string DeviceId;
			public string IsGuest;
			public string FacebookId;
			public string Email;
			public string DeviceType;
			public string CreateDate;
			public string DeviceToken;
			public string RefferCode;
			public string RefferalUrl;
			public string PlayerId;
			public string SessionKey;
			/// <summary>
			/// Level is an int, and AlreadyPlaying and Status are bools, unlike the string fields
			/// around them.
			/// </summary>
			public int Level;
			public string Difference;
			public string TableCoin;
			public bool AlreadyPlaying;
			public string LogoutMsg;
			public string CoinLength;
			public bool Status;
			public string Msg;
		}
		
		[System.Serializable]
		public class QuestionList
		{
						/// <summary>
						/// JsonUtility supports List&lt;T&gt; fields, so this reads an object whose
						/// list key holds GetScorePojo records.
						/// </summary>
						public List<GetScorePojo> list;
		}
		
		[System.Serializable]
		public class PlanPurchagePojo
		{
				/// <summary>
				/// Splits the purchase catalogue into regular plans and VIP plans; each VIP plan
				/// holds its own PlanDetail entries of time and amount.
				/// </summary>
				public GetBuyPlan[] NormalPlan;

				public VipClubPojo[] VipPlan;
		}
		
		[System.Serializable]
		public class VipClubPojo
		{
				public string PlanName;
				public string CoinLimit;
				public string ContactNo;
				public VipClubPlanPojo[] PlanDetail;
				
		}
		
		[System.Serializable]
		public class VipClubPlanPojo
		{
				public string Time;
				public string Amt;
		}

		[System.Serializable]
		public class GetBuyPlan
		{
			public string PlanId;
			
			public string PlanName;
			
			public string PurType;
			
			public string Coins;
			
			public string Hammer;
			
			public string PlanPrice;
			
			public string Extra;
			
			public string Method;
			
			public string TotalCoins;
			
			public string TotalHammer;
			
			public string StoreKey;
			
			public bool IsActive;
			
			public string CreateDate;
		}
		
		[Serializable]
		public class CreatePrivateTable
		{
			public string Exists;
			public string TableNo;
			public string TableName;
			public string UserId;
			public string Method;
		}
		
		[Serializable]
		public class RefrralCodeData
		{	
			public string TotalHammer;
			
			public string TotalCoins;
			
			public string Status;
			
			public string OfferCoins;
			
			public string OfferHammer;
			
			public string Method;
			
			public string UserId;
		}
		
		[System.Serializable]
		public class InboxData
		{			
			public string Id;
			
			public string UserId;			
			
			public string Msg;
			
			public string IsType;			
			
			public string Method;		
		}
		
		[System.Serializable]
		public class InviteData
		{
			public string RefferCode;
			
			public string InvitorHammer;
			
			public string InvitorCoins;
			
			public string InviteeHammer;
			
			public string InviteeCoins;
			
			public string Method;
		}
		
		[System.Serializable]
		public class BonusData
		{
			public string TotalHammer;
			
			public string TotalCoins;
			
			public string BonusCoins;
			
			public string BonusHammer;
			
			public string Method;
			
			public string UserId;
			
			public string LastRedeemed;
			
			public string CurrentDate;
			
			public string UpComingRedeemOn;
		}		
		
		[System.Serializable]
		public class SignUpBenefit
		{
			public string GuestPoint;
			public string GuestHammer;
			public string FacebookPoint;
			public string FacebookHammer;
			public string CurrentVersion;
			public string MaxCoinLength;
			public string Method;
		}
		
		[System.Serializable]
		public class ChattingMessage
		{
			public string Id;
			public string Message;
			public string Method;
		}
		
		
		[System.Serializable]
		public class ChattingMessagemain
		{
			public ChattingMessage[] Items;
		}
		
		[System.Serializable]
		public class TableInfo
		{
			public string Id;
			public string TableType;
			public string BootAmount;
			public string MaxBlind;
			public string MaxChaal;
			public string MaxPot;
			public string CreateDate;
			public string Method;
		}
		
		[System.Serializable]
		public class TablePotInfo
		{
			public TableInfo[] Items;
		}
		
		[Serializable]
		public class UpdateDeviceToken
		{
			public string UserId;
			public string DeviceToken;
			public string Method;
		}
		
		
		[System.Serializable]
		public class CommonBonusPojo
		{
			public string TotalHammer;
			
			public string TotalCoins;
			
			public string BonusCoins;
			
			public string BonusHammer;
		}
		

		
		
		[System.Serializable]
		public	class GiftPojo
		{
			public string OfferId;
						
			public string OfferCoins;
			
			public string OfferHammer;
			
			public string OfferMessage;
			
			public string TotalCoins;
			
			public string TotalHammer;
			
			public string Status;
			
			public string Method;
		}
		
		[System.Serializable]
		public	class RangePojo
		{
			public string StagePlanId;
						
			public string StageName;
			
			public string MinimumRange;
			
			public string MaximumRange;
			
			public string Extra;
			
			public string CoinTransfer;
			
			public string Method;
		}
		
		[System.Serializable]
		public class AvtarData
		{
			public AvtarPojo[] Items;			
		}
		
		[System.Serializable]
		public	class DealerPojo
		{
			public string dealerid;
			
			public string dealername;
			
			public string dealercoins;
			
			public string dealeriamge;
			
			public string method;	
		}

		
		[System.Serializable]
		public	class AvtarPojo
		{
			public string Image;

			public string Method;

			public string ImgType; 
		}
		
		[System.Serializable]
		public class IAPPojo
		{
				public IAPDataPojo[] Items;
		}
		
		[System.Serializable]
		public class IAPDataPojo
		{
				public string PlanId;
				public string ReceptDetail;
		}
		
		
		[System.Serializable]
		public class CommonUserDataPojo
		{		
			/// <summary>
			/// JsonUtility matches field names to JSON keys exactly, so these names follow the
			/// response: tablerules holds TableInfo records, while Table5 holds TableRules records.
			/// </summary>
			public SignUpBenefit[] signupbenefit;
			
			public TableInfo[] tablerules;
			
			public ChattingMessage[] chatmessages;
			
			public Adminshare[] adminshare;
			
			public Bootsetting[] bootsetting;
			
			public TableRules[] Table5;
		}
		
		
		[System.Serializable]
		public class CommonUserData
		{		
			/// <summary>
			/// Groups several arrays from one response and reuses record types defined above, such
			/// as GetScorePojo under Score and GiftPojo under redeemoffer.
			/// </summary>
			public AvtarPojo[] AvatarImage;
			
			public GetScorePojo[] Score;
			
			public InviteData[] invitedate;
			
			public BonusData[] bonustime;
			
			public GiftPojo[] redeemoffer;
			
			public ExistsPlayingGameInfo[] ExistsPlayingGameInfo;
			
			public OnlinePlayer[] OnlinePlayer;
			
		}


		/// <summary>
		/// Lets JsonUtility, which only reads and writes objects, handle arrays by passing them
		/// through a private wrapper with a single Items field.
		/// </summary>
		public static class JsonHelper
		{
				/// <summary>
				/// Expects the array already wrapped, as in {"Items":[{"Coin":"10"}]}; JsonUtility
				/// rejects a bare [...] string.
				/// </summary>
				public static T[] FromJson<T>(string json)
				{
						Wrapper<T> wrapper = UnityEngine.JsonUtility.FromJson<Wrapper<T>>(json);
						return wrapper.Items;
				}
				
				/// <summary>
				/// The output is wrapped the same way, so two records serialize as
				/// {"Items":[{...},{...}]} and FromJson can read them back.
				/// </summary>
				public static string ToJson<T>(T[] array)
				{
						Wrapper<T> wrapper = new Wrapper<T>();
						wrapper.Items = array;
						return UnityEngine.JsonUtility.ToJson(wrapper);
				}
				
				/// <summary>
				/// Same as the overload above; prettyPrint adds indentation and line breaks.
				/// </summary>
				public static string ToJson<T>(T[] array, bool prettyPrint)
				{
						Wrapper<T> wrapper = new Wrapper<T>();
						wrapper.Items = array;
						return UnityEngine.JsonUtility.ToJson(wrapper, prettyPrint);
				}
				
				/// <summary>
				/// The field name Items fixes the JSON key that both directions use, so renaming it
				/// changes the expected format.
				/// </summary>
				[Serializable]
				private class Wrapper<T>
				{
						public T[] Items;
				}
		}
		
		[Serializable]
		public class PlayerChaalData
		{
		    public decimal ChaalValue;
		    public decimal ActualPreviousChaal;
		    public bool IsPlayerAllIn;
		}
		
		
		/// <summary>
		/// Parses a flat JSON object into string pairs without a JSON library. For example,
		/// [{"a":"1","t":"10:30"}] becomes a:1,t:10:30, and then the pairs a=1 and t=10:30.
		/// </summary>
		public static Dictionary<string, string> dictionaryFromJson(string jsonString)
		{
			// Removing every double quote first also strips quotes inside values and makes strings
			// and numbers look alike, so every value comes back as text.
			jsonString = jsonString.Replace("\"", string.Empty);
			// Drops two leading and two trailing characters, such as [{ and }], so the input must
			// be wrapped that way. A string shorter than four characters throws
			// ArgumentOutOfRangeException.
			jsonString = jsonString.Remove(0, 2);
			jsonString = jsonString.Remove(jsonString.Length - 2, 2);
			
			// Splits only on a comma whose next part holds a colon before any other comma, so a
			// value containing a comma, such as a:Hi, there,b:2, stays in its pair.
			string[] tokenStrings = System.Text.RegularExpressions.Regex.Split(jsonString, ",(?=[^,:]*:)");


			Dictionary<string, string> result = new Dictionary<string, string>();
			for (int i = 0; i < tokenStrings.Length; ++i)
			{
				string pair = tokenStrings[i];
				// Splits on either character, which is only ':' once the quotes are gone. Only an
				// object without any colon gives a pair without one, and tokens[1] then throws
				// IndexOutOfRangeException.
				string[] tokens = pair.Split("\":".ToCharArray());
				
				string key = tokens[0].Replace("\"", string.Empty);
				string value = tokens[1].Replace("\"", string.Empty);
				
				// A value with one colon, such as a time, splits into three parts: t:10:30 gives
				// t, 10 and 30, and this step rejoins 10 and 30 with a colon.
				if(tokens.Length>2)
				{
					value = value +":" + tokens[2].Replace("\"", string.Empty);
				}
				
				// Regex.Unescape turns escapes such as \n back into characters and throws
				// ArgumentException on an escape it does not recognise.
				key = System.Text.RegularExpressions.Regex.Unescape(key);
				value = System.Text.RegularExpressions.Regex.Unescape(value);
				
				// Add throws ArgumentException when a key repeats, so a duplicate key in the input
				// aborts the whole parse.
				result.Add(key, value);
			}
			return result;
		}
	}
}

/*
 * Holds the shared constants used across the game: byte codes for Photon raised events, string
 * keys for player and table data, scene names, and web RPC method names. Every member is a
 * compile-time constant except HUKUM_CARD_NO, a writable static int. No class here has methods,
 * and none depend on one another. Same-named constants in different classes are unrelated values,
 * so always qualify them with the class name.
 */
using UnityEngine;
using ExitGames.Client.Photon;

namespace AssemblyCSharp
{
    /// <summary>
    /// Each constant is a byte event code, so its value must fit in 0 to 255. A sender and a
    /// receiver match on the number, not the name. Values are not listed in numeric order, so scan
    /// the whole class before choosing a new number.
    /// </summary>
    public class PhotonEventCodes
    {
        #region GameRelatedPhoton


        /// <summary>
        /// The codes 0, 1, 2 and, further down, 3 (GAME_CARDS) make up the lowest block.
        /// </summary>
        public const byte NEW_PLAYER_JOINED = 0;
        public const byte GAME_STATE = 1;
        public const byte NOTIFY_MASTER_PLAYER_JOIN = 2;

        /// <summary>
        /// The codes 51 through 62 are one unbroken run. Adding a code inside this block means
        /// taking 63 or a value outside it.
        /// </summary>
        public const byte GAME_START = 51;
        public const byte CHAAL_EVENT = 52;
        public const byte GAME_COMPLETE = 53;
        public const byte PACK_TURN_EVENT = 54;
        public const byte USER_PACK_EVENT = 55;
        public const byte SHOW_EVENT = 56;
        public const byte SIDE_SHOW_EVENT = 57;
        public const byte SIDE_SHOW_CANCEL = 58;
        public const byte SIDE_SHOW_ACCEPT = 59;
        public const byte HAMMER_CHAAL = 60;
        public const byte HAMMER_RESULT = 61;
        public const byte USER_BACKGROUND = 62;

        /// <summary>
        /// Placed after the 51 to 62 block, but numerically it continues the 0 to 2 block.
        /// </summary>
        public const byte GAME_CARDS = 3;

        public const byte TABLE_RULES = 11;

        /// <summary>
        /// The start codes are 9 (NORMAL_PLAYER_START), 10 and 18. They are spread apart, not
        /// adjacent.
        /// </summary>
        public const byte GUEST_PLAYER_START = 10;

        public const byte GUEST_PLAYER_START_NEW = 18;

        public const byte NORMAL_PLAYER_START = 9;

        public const byte TURN_EVENT = 12;

        public const byte MAX_POT_WINNER_EVENT = 14;

        public const byte PACK_EVENT = 15;

        public const byte PACK_WINNER_EVENT = 16;

        public const byte PLAYER_LEAVE = 17;

        public const byte PLAYER_STATUS_CHANGE = 19;

        public const byte PLAYER_KICK = 20;

        public const byte FOREGROUND_PLAYER = 21;

        public const byte CARD_SEEN_EVENT = 22;

        public const byte TURN_EVENT_AFTER_FOREGROUND = 23;

        /// <summary>
        /// BOT_CARD_SEEN is 32 and BOT_CHAAL is 31. The order in the source is the reverse of the
        /// numeric order.
        /// </summary>
        public const byte BOT_CARD_SEEN = 32;

        public const byte BOT_CHAAL = 31;

        public const byte TEST_EVENT_SERVER = 99;

        /// <summary>
        /// At 199 this is the highest code here. Photon reserves event codes 200 and above for its
        /// own events, so any new code must stay at or below 199.
        /// </summary>
        public const byte DUMMY_EVENT = 199;

        ///Dealer Changed
        public const byte DEALER_CHANGED_EVENT = 64;

        public const byte DEALER_CHANGED_EVENT_RECEIVED = 70;

        ///Timeoout Started
        public const byte TIME_UP_EVENT = 65;

        public const byte TIP_EVENT = 34;

        public const byte TIP_EVENT_RECEIVED = 66;

        public const byte GAME_INTERVAL_TIME = 67;

        public const byte FORCE_SHOW = 68;

        public const byte USER_LEAVE_ROOM = 35;

        public const byte USER_LEAVE = 69;

        public const byte IS_PLAYING_EXISTS_GAME = 70;

        /// <summary>
        /// These two use mixed-case names but are ordinary byte codes, like the rest.
        /// </summary>
        public const byte PlayerDeactive = 36;
        public const byte PlayerLogout = 37;

        public const byte FORCEFULLY_CANCEL_SIDESHOW = 71;

        ///Throw Resource
        public const byte THROW_PLAYER = 72;

        public const byte KNOCK_OUT = 73;


        public const byte LEAVE_CURRENT_ROOM = 75;

        public const byte LEAVE_CURRENT_ROOM_RESPONSE = 76;

        public const byte SP_SHOW_CARD = 77;

        public const byte SP_MAKE_SIDE_POT = 78;

        public const byte SP_MAKE_SIDE_POT_NETWORK_ISSUE = 79;

        /// <summary>
        /// 80 and 81 are the highest values in the 64-and-up block.
        /// </summary>
        public const byte TIP_LIMIT_SEND = 80;

        public const byte TIP_LIMIT_RECEIVE = 81;

        #endregion

    }
    /// <summary>
    /// Each string is the key text that is actually used when reading or writing data. Renaming a
    /// constant is harmless. Changing its string value means data written under the old text is no
    /// longer found.
    /// </summary>
    public class PlayerConstants


    {
        public const string KEY_PLAYER_CARD = "PlayerCard";
        public const string KEY_DEALER = "GameDealer";
        public const string KEY_GAME_STATE = "GameState";
        public const string KEY_PLAYER_STATE = "PlayerState";

        public const string KEY_UserId = "UserId";
        public const string KEY_UserPosition = "UserPosition";

        public const string KEY_PackTime = "PackTime";
        public const string KEY_DealerId = "DealerId";
        public const string KEY_DealerUrl = "DealerUrl";
        public const string KEY_DealerCoins = "DealerCoins";

        public const string KEY_TableId = "TableId";
        public const string KEY_Name = "Name";
        public const string KEY_Points = "Points";
        public const string KEY_Pic = "Pic";
        public const string KEY_Hammer = "Hammer";
        public const string KEY_DeviceId = "DeviceId";
        public const string KEY_IsGuest = "IsGuest";
        public const string KEY_Email = "Email";
        public const string KEY_CreateDate = "CreateDate";
        public const string KEY_DeviceType = "DeviceType";
        public const string KEY_Level = "Level";
        public const string KEY_FacebookId = "FacebookId";
        public const string KEY_PlayerId = "PlayerId";
        public const string KEY_FacebookToken = "FacebookToken";

        public const string KEY_IsSound = "IsSound";
        public const string KEY_IsVibrate = "IsVibrate";
        public const string KEY_PlanId = "PlanId";

        public const string KEY_TableNo = "TableNo";

        public const string KEY_DeviceToken = "DeviceToken";

        public const string KEY_ReferralCode = "ReferralCode";

        public const string KEY_Id = "Id";

        public const string KEY_RECEIPT = "Receipt";

        /// <summary>
        /// Unlike its neighbours, this is a mutable static field, not a const. It stays 0 until
        /// something assigns it, and it holds one value for the whole process.
        /// </summary>
        public static int HUKUM_CARD_NO;

        public const string KEY_Status = "Status";
        public const string KEY_Msg = "Msg";

        public const string KEY_Base64Image = "Base64Image";
        /// <summary>
        /// Despite lacking the KEY_ prefix, these are key strings of the same kind as the rest of
        /// the class.
        /// </summary>
        public const string CURRENT_VERSION = "CurrentVersion";
        public const string KEY_APP_VERSION = "AppVersion";
        public const string PLAN_FOR = "PlanFor";
        public const string KEY_SESSION = "SessionKey";
        public const string KEY_PIC_URL = "PicUrl";

        public const string KEY_TableCoin = "TableCoin";
        public const string KEY_CoinLength = "CoinLength";
        public const string KEY_Password = "Password";
    }

    /// <summary>
    /// Unity loads scenes by name, so each string must match a scene name in the build settings
    /// exactly, including case.
    /// </summary>
    public class Scenes
    {
        public const string LOGIN_SCENE = "login_scene";
        public const string GAME_MENU = "choose_scene";
        public const string TEEN_PATTI_GAME = "TeenPattiGamePlay";
        public const string SPLASH = "SplashScene";

    }
    /// <summary>
    /// Web RPC method names. Casing is inconsistent, for example StartGame next to getplanlist.
    /// Copy each name exactly as written rather than normalising it, because the text itself is
    /// what gets sent.
    /// </summary>
    public class WebRpcConstants
    {
        public const string USER_LOGOUT = "UserLogout";
        public const string CREATE_PROFILE = "CreateProfile";
        public const string UPDATE_POINTS = "UpdatePoints";
        public const string UPDATE_HAMMER = "UpdateHammer";
        public const string GET_SCORE = "getscorewithsessionkeyappversion";
        public const string START_GAME = "StartGame";
        public const string GAME_CHAAL = "GameChalnew";
        public const string GAME_HAMMER = "GameHammer";
        public const string GAME_WINNER = "gamewinnernew";
        public const string GET_BOT = "GetBot";
        public const string GET_PLAN = "getplanlist";
        public const string SEND_PLAN = "planpurchase";
        public const string CREATE_PRIVATE_TABLE = "createtable";
        public const string JOIN_PRIVATE_TABLE = "jointable";
        public const string SEND_REFERRAL_CODE = "redeemreferral";
        public const string GET_INBOX_LIST = "notificationlist";
        public const string UPDATE_INBOX_STATUS = "readnotification";
        public const string INVITE_DATA = "invitedata";
        public const string GET_BONUS_TIME = "getbonustime";
        public const string GET_REDEEM_BONUS = "redeembonus";
        public const string GET_SIGNUP_BENEFIT = "SignUpBenefit";
        public const string GET_CHAT_MESSAGE = "GetChatMessage";
        /// <summary>
        /// Unrelated to PhotonEventCodes.GAME_CARDS, which is the byte 3.
        /// </summary>
        public const string GAME_CARDS = "gamecardsnew";
        public const string GAME_TABLE_RULES = "getGameTableRules";
        public const string UPDATE_DEVICE_TOKEN = "updatedevicetoken";
        public const string GET_GIFT_DATA = "RedeemOffer";
        public const string GET_RANGE_PLAN = "getstageplan";
        public const string GET_AVTAR_IMAGE = "GetAvatarImage";
        public const string UPDATE_USER_IMAGE = "updateprofilepic";
        public const string DEFAULT_USER_DATA = "defaultuserdata";
        public const string GET_USER_DATA = "getuserdatanew";
        public const string GET_VIDEO_BONUS = "redeemvideobonus";
        public const string WITHDRAW = "withdrawalrequest";
        public const string GET_DEALER_AVTAR_IMAGE = "dealerlist";
        public const string CHANGE_DEALER_AVTAR_IMAGE = "dealerchange";
        public const string CHANGE_PASSWORD = "changepassword";
        public const string UPLOAD_CUSTOM_DP = "profilepic";
        public const string GET_OPEN_CASINO_LIST = "getplayontable";
        /// <summary>
        /// The same constant name exists in PhotonEventCodes as the byte 70. The two are distinct,
        /// so always qualify which class you mean.
        /// </summary>
        public const string IS_PLAYING_EXISTS_GAME = "playingOnExistsTable";
        public const string GET_PRIVATE_CASINO_LIST = "getprivatecasinolist";
        public const string UPDATE_USERNAME = "updateplayername";
        public const string USER_STATS = "getplayerstatic";
        public const string KICK = "kick";

        public const string GET_LEADERBOARD_DATA_MONTHLY = "getLeaderBoardDataMonthly";
        public const string GET_LEADERBOARD_DATA_WEEKLY = "getLeaderBoardDataWeekly";
        public const string GET_RANKING_RULES = "rankingRules";

        //Share Earn Friend
        public const string GET_FRIEND_LIST = "getFriendList";
        public const string INVITE_FRIEND = "inviteFriend";


    }
}

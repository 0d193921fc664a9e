/*
 * Holds the shared constants for a card game: card value separators, rank and suit codes, Photon
 * event codes, player and game state codes, result codes, large point amounts and property-key
 * strings. It also has one static helper that turns a game type number into a name. All members
 * are const or static, so callers reach them through the class name without an instance, and the
 * empty Start and Update add no behaviour.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour
{

    public const string CARD_VALUE_SPLITTER_DASH = "_";
    public const string CARD_VALUE_SPLITTER_COMMA = ",";
    public const int INVALID_TURN = -1;

    /// <summary>
    /// Ranks run 2 to 14 with the face cards continuing the sequence, so plain integer comparison
    /// orders them with ace highest, e.g. CARD_K 13 &lt; CARD_A 14.
    /// </summary>
    public const int CARD_2 = 2;
    public const int CARD_3 = 3;
    public const int CARD_4 = 4;
    public const int CARD_5 = 5;
    public const int CARD_6 = 6;
    public const int CARD_7 = 7;
    public const int CARD_8 = 8;
    public const int CARD_9 = 9;
    public const int CARD_10 = 10;
    public const int CARD_J = 11;
    public const int CARD_Q = 12;
    public const int CARD_K = 13;
    public const int CARD_A = 14;

    /// <summary>
    /// Suits are numbered 0 to 3 in alphabetical order of their names.
    /// </summary>
    public const int CARD_TYPE_CLUBS = 0;
    public const int CARD_TYPE_DIAMONDS = 1;
    public const int CARD_TYPE_HEARTS = 2;
    public const int CARD_TYPE_SPADES = 3;

    //Event Code For Photon Network And Its Use For Multiplayer Game Logic Sync
    public const int EVENT_START_MATCHING_PLAYERS = 1;
    public const int EVENT_SET_GAME_PLAYERS = 2;
    public const int EVENT_START_GAME_PLAY = 3;
    public const int EVENT_PLAYER_JOINED_GAME = 4;
    public const int EVENT_PLAYER_LEFT_GAME = 5;
    public const int EVENT_SHUFFLE_CARD_IN_GAME = 6;
    public const int EVENT_PLAYER_PACK = 7;
    public const int EVENT_PLAYER_TURN = 8;

    public const int PLAYER_STATE_IN_ACTIVE = 0;
    public const int PLAYER_STATE_ACTIVE = 1;

    /// <summary>
    /// These are bytes, unlike the int event and player-state codes, and the four game states 0 to
    /// 3 must stay distinct.
    /// </summary>
    public const byte GAME_MAX_PLAYER = 5;
    public const byte GAME_STATE_MATCHING_PLAYER = 0;
    public const byte GAME_STATE_SET_PLAYERS = 1;
    public const byte GAME_STATE_RUNNING = 2;
    public const byte GAME_STATE_SHUFFLE_CARD = 3;
    public const byte GAME_MATCHING_TIME_OUT = 7;

    public const int ERROR_CODE_MATCH_NOT_FOUND = 32760;


    public const int RESULT_SERVER_CONNECTION = 1;
    public const int RESULT_CREATE_PROFILE_API = 2;
    public const int RESULT_JOINED_ROOM = 3;

    /// <summary>
    /// These need long because from FIVE_HUNDRED_CRORE (5,000,000,000) upward the values exceed
    /// int.MaxValue (2,147,483,647).
    /// </summary>
    public const long ONE_LAC = 100000;
    public const long TEN_LAC = 1000000;
    public const long FIFTY_LAC = 5000000;
    public const long ONE_CRORE = 10000000;
    public const long FIVE_CRORE = 50000000;
    public const long FIFTY_CRORE = 500000000;
    public const long FIVE_HUNDRED_CRORE = 5000000000;
    public const long FIFTEEN_HUNDRED_CRORE = 15000000000;
    public const long FIVE_THOUSAND_CRORE = 50000000000;
    public const long TEN_THOUSAND_CRORE = 100000000000;
    public const long ONE_LAC_CRORE = 1000000000000;
    /// <summary>
    /// This is an alias, so changing FIVE_THOUSAND_CRORE (50,000,000,000) also moves this
    /// threshold.
    /// </summary>
    public const long BOT_ALLOW_SCORE = FIVE_THOUSAND_CRORE;


    //Store Data In Photon Network Room And Sent Across Others Player For Game Parsing
    public const string KEY_PLAYER_CARD = "PlayerCard";
    public const string KEY_DEALER = "GameDealer";
    public const string KEY_GAME_STATE = "GameState";
    public const string KEY_PLAYER_STATE = "PlayerState";

    //Store Player In Photon Player CustomProperties
    public const string KEY_UserId = "UserId";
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
    public const string KEY_FacebookToken = "FacebookToken";
    public const string KEY_IsSound = "IsSound";
    public const string KEY_IsVibrate = "IsVibrate";

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Maps 0 to "teenpatti" and 1 to "cutpatti"; any other value, e.g. 2 or -1, falls through both
    /// branches and returns null, so callers must handle null.
    /// </summary>
    public static string gameTypeString(int gameType)
    {
        string gameTypeString = null;
        if (gameType == 0)
        {
            gameTypeString = "teenpatti";
        }
        else if (gameType == 1)
        {
            gameTypeString = "cutpatti";
        }
        return gameTypeString;
    }
}

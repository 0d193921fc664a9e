using AssemblyCSharp;

/// <summary>
/// String view of the player data and settings that PlayerConfig keeps in PlayerPrefs. The flags
/// read "true" or "false"; nothing returns null.
/// </summary>
public static class GamePrefs {

	private static PlayerDataModel PlayerData () {
		return PlayerConfig.GetPlayerData () ?? new PlayerDataModel ();
	}

	public static string getIsGuest () {
		return PlayerData ().IsGuest == "1" ? "true" : "false";
	}

	public static string getIsSound () {
		return PlayerConfig.GetSoundData () == 1 ? "true" : "false";
	}

	public static string getIsVibrate () {
		return PlayerConfig.GetVibrationData () == 1 ? "true" : "false";
	}

	public static string getUserName () {
		return PlayerData ().UserName ?? string.Empty;
	}

	public static string getScore () {
		return PlayerData ().Score ?? string.Empty;
	}

	public static string getUserProfilePicUrl () {
		return PlayerData ().ProfilePicUrl ?? string.Empty;
	}

	public static string getUserId () {
		return PlayerData ().UserID ?? string.Empty;
	}
}

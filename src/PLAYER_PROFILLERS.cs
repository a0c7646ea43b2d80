using UnityEngine;

/// <summary>
/// The player's stored profile, kept in PlayerPrefs: coins, games started and the health level.
/// </summary>
public static class PLAYER_PROFILLERS {
	public static void AddCoin (int num) {
		PlayerPrefs.SetInt ("COIN", GetCoin () + num);
	}

	public static int GetCoin () {
		return PlayerPrefs.GetInt ("COIN", 0);
	}

	public static void Add_TIME_PLAY (int num) {
		PlayerPrefs.SetInt ("TIME_PLAY", GetTimePlay () + num);
	}

	public static int GetTimePlay () {
		return PlayerPrefs.GetInt ("TIME_PLAY", 0);
	}

	/// <summary>
	/// The hearts a game starts with; 3 while nothing is stored.
	/// </summary>
	public static int GetHealthLevel () {
		return PlayerPrefs.GetInt ("HEALTH_LEVEL", 3);
	}
}

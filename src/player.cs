using UnityEngine;

/// <summary>
/// The player's state that other scripts read.
/// </summary>
public class player : MonoBehaviour {
	public static int health;
	public static float timescale;
	public static player instance;
	public int powerCount;

	void Awake () {
		instance = this;
		// Each game starts with the stored health level.
		health = PLAYER_PROFILLERS.GetHealthLevel ();
	}
}

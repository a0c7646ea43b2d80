using UnityEngine;

/// <summary>
/// The scrolling speed shared by the game's scripts; GameController.Start sets it.
/// </summary>
public static class staticSpeed {
	public static Vector3 scrollingSpeed;
}

/// <summary>
/// The current score, which sets the level in GameController.CurrentLevel.
/// </summary>
public static class scoreDisplayer {
	public static int score;
}

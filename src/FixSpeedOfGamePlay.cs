/*
 * Raises game speed slightly for each level beyond 22, polling GameController's level every frame
 * and pushing the value to Time.timeScale unless player.instance.powerCount is 3 or more.
 */
using UnityEngine;

public class FixSpeedOfGamePlay : MonoBehaviour {
	public static float MIN_HIGH_START_DESTROY = -140;
	public int currentLevel;
	public float baseTimeScale = 1.1f; 

	// Use this for initialization
	void Start () {
		player.timescale = baseTimeScale;
		ResetTimeScale ();
	}
	
	// Update is called once per frame
	void Update () {
		currentLevel = GameController.instance.CurrentLevel ();
		if (currentLevel > 22) {
			ResetTimeScale ();
		}
	}

	private void ResetTimeScale ()
	{
		if (currentLevel > 22) {
			
			// Level 32 gives 1.1 + 0.0005 × 10 = 1.105.
			player.timescale = baseTimeScale + 0.0005f * (currentLevel-22);

			if (player.instance.powerCount < 3) {
				Time.timeScale = player.timescale;
			}
		}

	}
}

// Does the Unity player's part and no more: builds the game scene in code, wired as a scene file
// would wire it, runs its frames, and stands in for the player's input and for the parts of the
// game these scripts do not hold (the score, collisions, falling and damage).
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main ()
	{
		var spawner = new GameObject ("GameController").AddComponent<GameController> ();
		spawner.UiCam = new GameObject ("UiCam").AddComponent<Camera> ();
		// Thresholds 0, 10, …, 300: entry i is i * 10, so the score level * 10 set below lands
		// exactly on the threshold of that level, for levels 0 to 30.
		spawner.levelscoresList = Enumerable.Range (0, 31).Select (i => i * 10).ToList ();
		var coin = new GameObject ("Coin");
		coin.AddComponent<CoinController> ();
		for (int i = 1; i <= 12; i++) {
			// Fills the public fields objectsLevel1 to objectsLevel12 by name; each pool gets its
			// own rock plus the one shared coin object.
			typeof (GameController).GetField ("objectsLevel" + i).SetValue (spawner, new[] { new GameObject ("Rock" + i), coin });
		}
		new GameObject ("Player").AddComponent<player> ();
		var forms = new[] { "runing", "lon", "bird", "ong", "squirrel" }.Select (n => new GameObject (n)).ToArray ();
		var sprites = new GameObject ("PlayerSprites").AddComponent<playerSpritsController> ();
		foreach (var form in forms) {
			// Each form goes into the private field named after its GameObject, so these names
			// must match playerSpritsController's field names.
			Engine.SetField (sprites, form.name, form.transform);
		}
		var banner = new GameObject ("HealthBanner").AddComponent<HealthBannerController> ();
		banner.hearts = Enumerable.Range (1, 5).Select (i => new GameObject ("Heart" + i)).ToList ();
		banner.heartsBgs = Enumerable.Range (1, 5).Select (i => new GameObject ("HeartBg" + i)).ToList ();
		banner.cointTxtMesh = new GameObject ("CoinText").AddComponent<TextMesh> ();
		var sound = new GameObject ("Sound").AddComponent<NewSoundController> ();
		sound.coin = sound.gameObject.AddComponent<AudioSource> ();
		new GameObject ("Speed").AddComponent<FixSpeedOfGamePlay> ();
		new GameObject ("Ads").AddComponent<ObroriaAdmobCall> ();
		// Fills the two private fields a scene would set: the object to message and the method to
		// call on it.
		GameObject Button<T> (string method) where T : MonoBehaviour, new ()
		{
			var button = new GameObject (method + "Button").AddComponent<T> ();
			Engine.SetField (button, "ControllerOBJ", sprites.gameObject);
			Engine.SetField (button, "MethodName", method);
			return button.gameObject;
		}
		var birdButton = Button<JPUIButton> ("Bird");
		var squirrelButton = Button<OtherGameBtnInput> ("Squirrel");
		var falling = new GameObject ("Falling").AddComponent<AutoDestroy> ();
		falling.highMin = FixSpeedOfGamePlay.MIN_HIGH_START_DESTROY;

		var spawned = spawner.transform;
		void Print (string line) => Console.WriteLine ($"[{Time.time:0.00} s] {line}");
		// GetChild (childCount - 1) needs at least one spawned child, so this is only called after
		// the first Run.
		string Spawned () => $"level {spawner.CurrentLevel ()}, {spawned.childCount} spawned, last {spawned.GetChild (spawned.childCount - 1).gameObject.name}";
		string Form () => "form shown: " + forms.First (f => f.activeSelf).name;
		string Hearts () => "hearts shown: " + banner.hearts.Count (h => h.activeSelf);

		// PlayerPrefs is a file kept between runs, so plays add up; the tests put the first spawn
		// at 2.5 s, or at 4.1 s once five plays are stored.
		Engine.Run (7);
		Print ($"{Spawned ()}; {Form ()}; {Hearts ()}");
		birdButton.SendMessage ("OnMouseUp");
		Engine.Run (0.2f);
		Print (Form ());
		squirrelButton.SendMessage ("OnMouseUp");
		Engine.Run (0.2f);
		Print (Form ());

		CoinController hit;
		// Spawned clones carry a copy of the coin's CoinController, so this waits in 4 s steps
		// until one of them appears.
		while ((hit = Enumerable.Range (0, spawned.childCount).Select (i => spawned.GetChild (i).gameObject.GetComponent<CoinController> ()).FirstOrDefault (c => c != null)) == null) {
			Engine.Run (4);
		}
		hit.Hit ();
		Engine.Run (0.2f);
		Print ($"hit a spawned coin: {PLAYER_PROFILLERS.GetCoin ()} coins stored, coin text \"{banner.cointTxtMesh.text}\", coin sound playing: {sound.coin.isPlaying}");

		foreach (int level in new[] { 10, 20, 23, 30 }) {
			scoreDisplayer.score = level * 10;
			Engine.Run (4);
			Print ($"score {scoreDisplayer.score}: {Spawned ()}; Time.timeScale {Time.timeScale:0.####}");
		}

		falling.transform.position = new Vector3 (0, -150, 0);
		Engine.Run (0.1f);
		Print ($"AutoDestroy object moved below {falling.highMin}: gone: {falling == null}");

		// Lowers health one step at a time; the banner test sees the hearts follow health within
		// about 1.5 s, hence the 1.6 s runs.
		for (int health = 2; health >= 0; health--) {
			player.health = health;
			Engine.Run (1.6f);
			Print ($"player.health {health}: {Hearts ()}");
		}
		// Health is 0 by now; the game-over test sees the UI camera drop to depth -100 and the
		// GameController destroyed.
		Engine.Run (5);
		Print ($"UI camera depth {spawner.UiCam.depth}; GameController gone: {spawner == null}");
	}
}

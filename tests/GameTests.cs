/*
 * Drives the game's scripts through Engine.Run in frames of 0.02 s and checks what they do to the
 * scene, PlayerPrefs and the static game state. The constructor resets the scene, Time and
 * PlayerPrefs before each test. Parallel runs are turned off because all of that state is static
 * and shared. Most asserts sit just before and just after a due time, so each one pins an event to
 * a 0.04 s window.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Counts calls to its private Ping, which MonoBehaviour.Call can reach because it also looks up
/// non-public methods.
/// </summary>
public class Receiver : MonoBehaviour
{
	public int calls;
	void Ping () { calls++; }
}

public class GameTests
{
	player runner;

	public GameTests ()
	{
		// xUnit builds a new instance for each test, so this reset runs before every test.
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// Builds a player and a GameController with the given thresholds, a level-1 pool of one rock,
	/// and the given score.
	/// </summary>
	GameController Spawner (int score, params int[] thresholds)
	{
		runner = new GameObject ("player").AddComponent<player> ();
		var controller = new GameObject ("GameController").AddComponent<GameController> ();
		controller.levelscoresList = thresholds.ToList ();
		controller.objectsLevel1 = new[] { new GameObject ("rock") };
		scoreDisplayer.score = score;
		return controller;
	}

	[Fact]
	public void SpawnsFromTheLevelsPoolEveryRepeatTime ()
	{
		var controller = Spawner (25, 0, 10, 20, 30);
		controller.objectsLevel2 = new[] { new GameObject ("level2") };
		controller.repeatTime = 1;
		// Run rounds to whole frames: at 2.48 s nothing has spawned and at 2.52 s one level-2
		// clone has, as score 25 is level 2; there is still one at 3.48 s and two at 3.52 s.
		Engine.Run (2.48f);
		Assert.Equal (0, controller.transform.childCount);
		Engine.Run (0.04f);
		Assert.Equal ("level2(Clone)", controller.transform.GetChild (0).gameObject.name);
		Engine.Run (0.96f);
		Assert.Equal (1, controller.transform.childCount);
		Engine.Run (0.04f);
		Assert.Equal (2, controller.transform.childCount);
	}

	[Fact]
	public void CurrentLevelIsTheLastThresholdAtOrBelowTheScore ()
	{
		var controller = Spawner (-1, 0, 10, 20, 30);
		Assert.Equal (0, controller.CurrentLevel ());
		scoreDisplayer.score = 20;
		Assert.Equal (2, controller.CurrentLevel ());
		scoreDisplayer.score = 99;
		Assert.Equal (3, controller.CurrentLevel ());
	}

	[Theory]
	[InlineData (0, 1)]
	[InlineData (1, 1)]
	[InlineData (13, 11)]
	[InlineData (35, 12)]
	public void EachLevelTakesItsPool (int level, int pool)
	{
		// Thresholds 0 to 39 make the level equal the score; each pool is a separate array, so
		// Assert.Same tells which one the private CurrentList returned.
		var controller = Spawner (level, Enumerable.Range (0, 40).ToArray ());
		for (int i = 1; i <= 12; i++) {
			typeof (GameController).GetField ("objectsLevel" + i).SetValue (controller, new GameObject[i]);
		}
		var list = typeof (GameController).GetMethod ("CurrentList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (controller, null);
		Assert.Same (typeof (GameController).GetField ("objectsLevel" + pool).GetValue (controller), list);
	}

	[Fact]
	public void GameOverStopsSpawningAndHidesTheUi ()
	{
		var controller = Spawner (0, 0);
		controller.repeatTime = 1;
		controller.UiCam = new GameObject ("UiCam").AddComponent<Camera> ();
		Engine.Run (2.52f);
		var spawned = controller.transform.GetChild (0).gameObject;
		player.health = 0;
		// At 3.98 s no second spawn has come, though one was due at about 3.5 s; by 4.02 s the
		// camera is at -100 and the controller and its spawn are destroyed.
		Engine.Run (1.46f);
		Assert.Equal (1, controller.transform.childCount);
		Assert.Equal (0, controller.UiCam.depth);
		Engine.Run (0.04f);
		Assert.Equal (-100, controller.UiCam.depth);
		Assert.True (controller == null && spawned == null);
	}

	[Theory]
	[InlineData (5, true, 4.1f)]
	[InlineData (4, false, 2.5f)]
	public void AfterFivePlaysAnAdShowsAndDelaysTheFirstSpawn (int plays, bool ad, float firstSpawn)
	{
		PLAYER_PROFILLERS.Add_TIME_PLAY (plays);
		new GameObject ("ads").AddComponent<ObroriaAdmobCall> ();
		var controller = Spawner (0, 0);
		var output = new StringWriter ();
		Console.SetOut (output);
		Engine.Run (1.58f);
		// One play is added by 1.58 s; with five plays stored beforehand, the interstitial's
		// printed line appears between 1.58 s and 1.62 s in the redirected console.
		Assert.Equal (plays + 1, PLAYER_PROFILLERS.GetTimePlay ());
		Assert.DoesNotContain ("Interstitial", output.ToString ());
		Engine.Run (0.04f);
		Assert.Equal (ad, output.ToString ().Contains ("Interstitial ad shown"));
		// Brings the time to firstSpawn - 0.02 s, so the next 0.04 s pins the first spawn at 4.1 s
		// after an ad and at 2.5 s without one.
		Engine.Run (firstSpawn - 1.64f);
		Assert.Equal (0, controller.transform.childCount);
		Engine.Run (0.04f);
		Assert.Equal (1, controller.transform.childCount);
	}

	[Theory]
	[InlineData (30, 0, 1.104f, 1.104f)]
	[InlineData (30, 3, 1f, 1.104f)]
	[InlineData (22, 0, 1f, 1.1f)]
	public void PastLevel22TheGameSpeedsUp (int level, int powerCount, float timeScale, float playerTimescale)
	{
		Spawner (level, Enumerable.Range (0, 31).ToArray ());
		runner.powerCount = powerCount;
		new GameObject ("speed").AddComponent<FixSpeedOfGamePlay> ();
		Engine.Run (0.04f);
		Assert.Equal (timeScale, Time.timeScale, 4);
		Assert.Equal (playerTimescale, player.timescale, 4);
	}

	[Fact]
	public void ACoinCountsOnceAndPlaysItsSound ()
	{
		var sound = new GameObject ("sound").AddComponent<NewSoundController> ();
		sound.coin = sound.gameObject.AddComponent<AudioSource> ();
		var coin = new GameObject ("coin").AddComponent<CoinController> ();
		// One frame first, because Awake and Start only run inside Run; the second Hit adds no
		// coin, and the coin is gone after the next frame.
		Engine.Run (0.02f);
		coin.Hit ();
		coin.Hit ();
		Assert.Equal (1, PLAYER_PROFILLERS.GetCoin ());
		Assert.True (sound.coin.isPlaying);
		Engine.Run (0.02f);
		Assert.True (coin == null);
	}

	[Fact]
	public void TheBannerShowsCoinsAndHearts ()
	{
		PLAYER_PROFILLERS.AddCoin (7);
		PlayerPrefs.SetInt ("HEALTH_LEVEL", 3);
		new GameObject ("player").AddComponent<player> ();
		var banner = new GameObject ("banner").AddComponent<HealthBannerController> ();
		banner.hearts = Enumerable.Range (0, 5).Select (i => new GameObject ("heart")).ToList ();
		banner.heartsBgs = Enumerable.Range (0, 5).Select (i => new GameObject ("bg")).ToList ();
		banner.cointTxtMesh = new GameObject ("coins").AddComponent<TextMesh> ();
		// With HEALTH_LEVEL 3 the player starts at 3 hearts; after health drops to 1, the shown
		// hearts follow within 1.52 s while all three backgrounds stay.
		Engine.Run (0.02f);
		Assert.Equal ("7", banner.cointTxtMesh.text);
		Assert.Equal (3, banner.hearts.Count (h => h.activeSelf));
		player.health = 1;
		Engine.Run (1.52f);
		Assert.Equal (1, banner.hearts.Count (h => h.activeSelf));
		Assert.Equal (3, banner.heartsBgs.Count (h => h.activeSelf));
	}

	[Fact]
	public void JPUIButtonClicks () => Clicks<JPUIButton> ();

	[Fact]
	public void OtherGameBtnInputClicks () => Clicks<OtherGameBtnInput> ();

	/// <summary>
	/// With changeScaleWhenClick, a second click right after the first is dropped, and the scale is
	/// 2 / 1.15 at 0.1 s and back to 2 by 0.14 s; without it, every click goes through and the
	/// scale stays at 2.
	/// </summary>
	static void Clicks<T> () where T : MonoBehaviour, new ()
	{
		var receiver = new GameObject ("receiver").AddComponent<Receiver> ();
		GameObject Button (bool changeScale)
		{
			var button = new GameObject ("button").AddComponent<T> ();
			button.transform.localScale = new Vector3 (2, 2, 2);
			Engine.SetField (button, "ControllerOBJ", receiver.gameObject);
			Engine.SetField (button, "MethodName", "Ping");
			Engine.SetField (button, "changeScaleWhenClick", changeScale);
			return button.gameObject;
		}
		var shrinking = Button (true);
		var steady = Button (false);
		Engine.Run (0.02f);
		shrinking.SendMessage ("OnMouseUp");
		shrinking.SendMessage ("OnMouseUp");
		Assert.Equal (1, receiver.calls);
		Engine.Run (0.08f);
		Assert.Equal (2 / 1.15f, shrinking.transform.localScale.x);
		Engine.Run (0.04f);
		Assert.Equal (2, shrinking.transform.localScale.x);
		steady.SendMessage ("OnMouseUp");
		steady.SendMessage ("OnMouseUp");
		Assert.Equal (3, receiver.calls);
		Assert.Equal (2, steady.transform.localScale.x);
	}

	[Fact]
	public void EachFormShowsAlone ()
	{
		var names = new[] { "runing", "lon", "bird", "ong", "squirrel" };
		var forms = names.Select (n => new GameObject (n)).ToArray ();
		var sprites = new GameObject ("player").AddComponent<playerSpritsController> ();
		for (int i = 0; i < 5; i++) {
			Engine.SetField (sprites, names[i], forms[i].transform);
		}
		Engine.Run (0.02f);
		Assert.Equal (new[] { forms[0] }, forms.Where (f => f.activeSelf));
		var methods = new[] { "Running", "Lon", "Bird", "Ong", "Squirrel" };
		// The order 1, 2, 3, 4, 0 changes the form on every call and ends back on Running.
		foreach (int i in new[] { 1, 2, 3, 4, 0 }) {
			sprites.gameObject.SendMessage (methods[i]);
			Assert.Equal (new[] { forms[i] }, forms.Where (f => f.activeSelf));
		}
	}

	[Fact]
	public void AutoDestroyRemovesAfterItsTimeOrBelowItsHeight ()
	{
		var timed = new GameObject ("timed").AddComponent<AutoDestroy> ();
		timed.autoForTime = true;
		timed.timeAutoDelete = 1;
		var falling = new GameObject ("falling").AddComponent<AutoDestroy> ();
		falling.transform.position = new Vector3 (0, 5, 0);
		// At 0.96 s both objects remain; by 1.02 s the timed one has passed its 1 s, and the
		// falling one, moved from y 5 to y -1, has gone below its default height.
		Engine.Run (0.96f);
		Assert.False (timed == null || falling == null);
		falling.transform.position = new Vector3 (0, -1, 0);
		Engine.Run (0.06f);
		Assert.True (timed == null && falling == null);
	}
}

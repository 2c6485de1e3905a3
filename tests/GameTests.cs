/*
 * Drives the game end to end through text commands, then checks the scene, PlayerPrefs,
 * GameManager fields and the collected log. xUnit builds a new GameTests for every test, so the
 * constructor's reset, log hook and Program.Start run before each test body and Dispose runs after
 * it. Find, Text, Colour and Bar only read the scene; they go through GameObject.Find, so a hidden
 * or removed object gives null, which many tests use to assert that a screen has closed. Most
 * tests call Play first and then reach the state they need with more commands or by setting
 * GameManager fields directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared scene and cleared PlayerPrefs, builds the scenes of the start
/// and drives them with its commands. No script may log an error.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// Keeps only the message text; the stack trace and log type are dropped, so every log check
	/// matches on how the text starts.
	/// </summary>
	readonly List<string> logs = new List<string>();

	public GameTests()
	{
		// PlayerPrefs are cleared and the handler added before Program.Start, so start-up reads no
		// saved control and its logs are collected.
		PlayerPrefs.DeleteAll();
		Application.logMessageReceived += Logged;
		Program.Start();
	}

	public void Dispose()
	{
		// Unsubscribes before asserting, so a failed check cannot leave this instance attached to
		// the static event for later tests.
		Application.logMessageReceived -= Logged;
		Assert.DoesNotContain(logs, line => line.StartsWith("Error"));
	}

	void Logged(string condition, string stackTrace, LogType type) { logs.Add(condition); }

	static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>
	/// Throws NullReferenceException when the object is hidden, absent or has no TextMesh.
	/// </summary>
	static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

	static Color Colour(string name) { return Find(name).GetComponent<SpriteRenderer>().color; }

	static GameManager Game { get { return GameManager.instance; } }

	/// <summary>
	/// Loads the game with a control saved, past the Loader's wait.
	/// </summary>
	static void Play()
	{
		// With a control already saved, Start skips the picker, as the first test shows.
		PlayerPrefs.SetString("inputControl", "Touch");
		Run("tap Start", "wait 1");
	}

	static List<Color> Bar(string name)
	{
		List<Color> shown = new List<Color>();
		// Children are visited in order and pieces with a disabled Renderer are skipped, so the
		// count is the number of lit pieces and the indexes follow the lit pieces only.
		foreach (Transform piece in Find(name).transform)
			if (piece.GetComponent<Renderer>().enabled)
				shown.Add(piece.GetComponent<SpriteRenderer>().color);
		return shown;
	}

	[Fact]
	public void StartShowsThePickerWithoutASavedControlAndLoadsTheGameWithOne()
	{
		Run("tap Start");
		Assert.InRange(Find("Control Camera").transform.position.y, -0.5f, 0.5f);
		Assert.True(Find("OK").GetComponent<ButtonControlOk>().play);
		Assert.Null(Find("GameManager"));

		PlayerPrefs.SetString("inputControl", "Swipe");
		// Prefs are not cleared here, so the restarted title sees the saved Swipe and Start loads
		// the game.
		Program.Start();
		Run("tap Start");
		Assert.NotNull(Find("GameManager"));
	}

	[Fact]
	public void AControlChoiceIsSavedAndHighlightedAndOkLoadsTheGame()
	{
		Run("tap Start", "tap Touch");
		Assert.Equal("Touch", PlayerPrefs.GetString("inputControl"));
		Assert.Equal(Color.yellow, Colour("Touch"));
		Assert.Equal(Color.white, Colour("Gyros"));
		Run("tap OK");
		Assert.NotNull(Find("GameManager"));
		Assert.Equal("Touch", Game.inputControl);
		AudioSource music = Find("SoundManager").GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("GameMusic", music.clip.name);
	}

	[Fact]
	public void SwipingMovesBetweenBoats()
	{
		Play();
		Assert.Null(Find("Left Arrow"));
		Run("swipe left");
		// One left swipe moves the selection from 0 to 1; that boat is locked and costs 100.
		Assert.Equal(1, PlayerPrefs.GetInt("currentSelected"));
		Assert.NotNull(Find("Lock"));
		Assert.Equal("100", Text("Boat Cost"));
		Assert.Equal("STORM", Text("Boat Name"));
		Assert.Equal(6, Bar("Speed Bar").Count);
		Assert.Equal(5, Bar("Boost Bar").Count);
		Run("swipe left", "swipe left");
		Assert.Null(Find("Right Arrow"));
		Run("swipe right", "swipe right");
		Assert.Null(Find("Lock"));
		Assert.Null(Find("Left Arrow"));
		Assert.Equal("SPRAY", Text("Boat Name"));
	}

	[Fact]
	public void BuyingABoatNeedsTheCoinsAndTheThirdPurchaseEarnsTheAchievement()
	{
		Play();
		// With no coins, Go on the locked boat buys nothing.
		Run("swipe left", "tap Go");
		Assert.Equal(0, PlayerPrefs.GetInt("boatbought1"));
		Assert.NotNull(Find("Lock"));

		// 130 coins less the 100 shown as this boat's cost leaves 30; boatcount 2 makes this the
		// third boat, which earns Unlocker.
		Game.totalCoins = 130;
		PlayerPrefs.SetInt("boatcount", 2);
		Run("tap Go");
		Assert.Equal(1, PlayerPrefs.GetInt("boatbought1"));
		Assert.Equal(30, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal("30", Text("Total Coins"));
		Assert.Null(Find("Lock"));
		Assert.Equal("go", Find("Go").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocker"));
		Assert.NotNull(Find("Achievement"));
	}

	[Fact]
	public void GoStartsTheRace()
	{
		Play();
		Run("tap Go", "tap Boost");
		Assert.Equal(26, Game.speed);
		Assert.Equal(16, Game.boost);
		Assert.Equal(3, Game.health);
		Assert.Null(Find("Boat Select"));
		Assert.True(Game.mainCamera.enabled);
		Assert.False(Game.isdead);
		int weathers = 0;
		// Exactly one weather object is active.
		foreach (string name in new[] { "Sun", "Rain", "Fog" })
			weathers += Find(name) != null ? 1 : 0;
		Assert.Equal(1, weathers);

		Transform boat = GameObject.FindWithTag("Player").transform;
		Assert.Equal("Player Boat 0(Clone)", boat.gameObject.name);
		Assert.InRange(boat.position.z, 10f, 20f);
		// The camera trails the boat by 4, the water edge matches its z, and the texture offset is
		// z × 0.1, e.g. z = 15 gives 1.5; the last argument is decimal places.
		Assert.Equal(boat.position.z - 4, Find("Main Camera").transform.position.z, 3);
		Assert.Equal(boat.position.z, Find("Water Edge").transform.position.z, 3);
		Assert.Equal(boat.position.z * 0.1f, Find("Water").GetComponent<Renderer>().material.mainTextureOffset.y, 3);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("TrackPiece"));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Buoy"));
	}

	[Fact]
	public void AccessoriesAreBoughtThenEquippedIntoTheStatsAndBars()
	{
		Play();
		Game.totalCoins = 80;
		Run("tap Accessories", "tap Armor", "tap Buy");
		// Restarting keeps what PlayerPrefs saved, and afterwards nothing is shown as equipped.
		Program.Start();
		Play();
		Assert.Null(Find("Equipped"));
		// The coins left after the Armor purchase are not enough for Turbo.
		Run("tap Accessories", "tap Turbo", "tap Buy");
		Assert.Equal(0, PlayerPrefs.GetInt("Turbo"));

		// 70 − 50 = 20 shows Turbo's price. The first tap buys and turns Buy into equip; the
		// second equips and removes the Buy button.
		Game.totalCoins = 70;
		Run("tap Buy");
		Assert.Equal(1, PlayerPrefs.GetInt("Turbo"));
		Assert.Equal(20, Game.totalCoins);
		Assert.Equal("equip", Find("Buy").GetComponent<SpriteRenderer>().sprite.name);
		Run("tap Buy");
		Assert.Null(Find("Buy"));
		Assert.Equal(Color.yellow, Colour("Turbo"));
		Assert.Equal(2, Game.speedExtra);
		Assert.Equal(1, Game.boostExtra);
		Assert.Equal("Turbo", Find("Equipped").GetComponent<SpriteRenderer>().sprite.name);
		// With Turbo on, the speed bar lights four pieces, white at index 1 and another colour at
		// index 2.
		List<Color> speed = Bar("Speed Bar");
		Assert.Equal(4, speed.Count);
		Assert.Equal(Color.white, speed[1]);
		Assert.NotEqual(Color.white, speed[2]);

		Game.totalCoins = 200;
		// Equipping Magnet replaces Turbo: the multiplier becomes 2 and Turbo's speed extra drops
		// to 0.
		Run("tap Magnet", "tap Buy", "tap Buy");
		Assert.Equal(2, Game.coinMultiplier);
		Assert.Equal(0, Game.speedExtra);
	}

	[Fact]
	public void TheGameOverScreenCountsScoreAndCoinsAndTheMissionOnlyAbove2000()
	{
		Play();
		Run("tap Go");
		Game.coinMultiplier = 2;
		int missions = GiftizBinding.missionsCompleted;
		// Score 2000.9 shows as 2000 and coins 5 × 2 = 10; it earns no mission.
		Run("crash 2000.9 5");
		Assert.Equal("2000", Text("Dead Score"));
		Assert.Equal("10", Text("Dead Coins"));
		Assert.Equal("10", Text("Dead Total Coins"));
		Assert.NotNull(Find("Submit"));
		Assert.Equal(missions, GiftizBinding.missionsCompleted);
		Assert.InRange(Find("Dead Camera").transform.position.y, -0.5f, 0.5f);

		// A crash while the game-over screen is up changes nothing: total coins stay 10.
		Run("crash 3000 5");
		Assert.Equal(10, Game.totalCoins);

		// After Retry, 1 × 2 = 2 coins make 12, and 2001 earns the mission.
		Run("tap Retry", "crash 2001 1");
		Assert.Equal(12, Game.totalCoins);
		Assert.Equal(missions + 1, GiftizBinding.missionsCompleted);
	}

	[Fact]
	public void RetryPutsTheBoatBackAtTheStartOfAFreshTrack()
	{
		Play();
		Run("tap Go");
		GameObject boat = GameObject.FindWithTag("Player");
		// The boat is moved far down the track before the crash, so the checks after Retry show it
		// and the track reset to the start.
		boat.transform.position = new Vector3(0, 0, 500);
		Run("wait 0", "crash 800 3", "tap Retry");
		Assert.Equal(0, boat.transform.position.z);
		Assert.Equal(0, boat.GetComponent<Rigidbody>().velocity.z);
		Assert.Equal(0, Game.currentScore);
		Assert.Equal(0, Game.currentCoins);
		Assert.Equal(Game.health + Game.healthExtra, Game.currentHP);
		Assert.False(Game.isdead);
		Assert.InRange(Find("Dead Camera").transform.position.y, 19f, 21f);
		// Boat at z 0 less the camera's trailing distance of 4.
		Assert.Equal(-4, Find("Main Camera").transform.position.z, 3);
		Assert.All(GameObject.FindGameObjectsWithTag("Buoy"), buoy => Assert.InRange(buoy.transform.position.z, 1f, 100f));
		// Every track piece lies within the first 100 units and one starts exactly at 0.
		Assert.All(GameObject.FindGameObjectsWithTag("TrackPiece"), piece => Assert.InRange(piece.transform.position.z, 0f, 100f));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Buoy"));
		Assert.Contains(GameObject.FindGameObjectsWithTag("TrackPiece"), piece => piece.transform.position.z == 0);
	}

	[Fact]
	public void SelectGoesBackToTheBoatChoice()
	{
		Play();
		Run("tap Go", "crash 100 1", "tap Select");
		Assert.NotNull(Find("Boat Select"));
		Assert.Null(Find("Level"));
		Assert.Null(GameObject.FindWithTag("Player"));
		// The race camera is off again, and Go then spawns a new boat.
		Assert.False(Game.mainCamera.enabled);
		Run("tap Go");
		Assert.NotNull(GameObject.FindWithTag("Player"));
	}

	[Fact]
	public void HomeLoadsTheTitle()
	{
		Play();
		Run("tap Go", "crash 100 1", "tap Home");
		Assert.NotNull(Find("Start"));
		Assert.Null(Find("GameManager"));
		Assert.False(AdManager.bannerShown);
	}

	[Fact]
	public void SubmitSendsTheNamedScoreOnceAndNothingWhileThePlaceholderShows()
	{
		Play();
		// The first Submit, with the placeholder still in the name field, must not send a score.
		Run("tap Go", "crash 1234.5 0", "tap Submit");
		Assert.DoesNotContain(logs, line => line.StartsWith("dreamlo: add"));
		// The name is typed in lower case and stored in upper case; 1234.5 is sent as 1234, with
		// the space sent as '+', and a second tap sends nothing more.
		Run("tap Name", "type ann lee", "tap Submit", "tap Submit");
		Assert.Single(logs, line => line.StartsWith("dreamlo: add"));
		Assert.Contains("dreamlo: add ANN+LEE 1234", logs);
		Assert.Equal("ANN LEE", PlayerPrefs.GetString("playerName"));
		Assert.Equal(1, PlayerPrefs.GetInt("Leaderboards"));
		Assert.Null(Find("Submit"));
	}

	[Fact]
	public void TheLeaderboardListsTopScoresAndThePlayersOwnEntry()
	{
		// dreamloLeaderBoard keeps its scores in a static dictionary that the constructor does not
		// clear, so rows from other tests may be present; only the top row is checked exactly, and
		// the rest only by order.
		dreamloLeaderBoard.GetSceneDreamloLeaderboard().AddScore("BIG FISH", 99999);
		dreamloLeaderBoard.GetSceneDreamloLeaderboard().AddScore("MINNOW", 1);
		PlayerPrefs.SetString("playerName", "BIG FISH");
		// Restarts so the title reads the saved player name.
		Program.Start();
		Run("tap Leaderboard");
		Assert.Equal("LEADERBOARD", Text("Header"));
		Assert.Equal("BIG FISH", Text("Name 0"));
		Assert.Equal("99999", Text("Score 0"));
		Assert.True(int.Parse(Text("Score 0")) >= int.Parse(Text("Score 1")));
		Assert.Equal("BIG FISH", Text("Player Name"));
		Assert.True(Find("Player Score").GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void TheNameFieldFollowsTheKeyboardUpToEightLetters()
	{
		Play();
		Run("tap Go", "crash 100 1", "tap Name", "type abcdefgh");
		// Typing replaces the whole field and shows it in upper case.
		Assert.Equal("ABCDEFGH", Text("Name"));
		// Nine letters leave the field at the earlier eight.
		Run("type abcdefghi");
		Assert.Equal("ABCDEFGH", Text("Name"));
		Run("type abc");
		Assert.Equal("ABC", Text("Name"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreAddress()
	{
		Run("tap More Games");
		// Works from the title, with no Play; the URL open is checked through its log line.
		Assert.Contains("OpenURL market://search?q=pub:Sample Studio", logs);
	}

	[Fact]
	public void TheLoaderBlocksTouchesForTheTimeItsMemoryRuleGives()
	{
		int memory = SystemInfo.systemMemorySize;
		// 700 selects the Loader's wait; the real value is restored before any assert, so a
		// failure cannot leave the static changed for other tests.
		SystemInfo.systemMemorySize = 700;
		PlayerPrefs.SetString("inputControl", "Touch");
		Run("tap Start", "wait 1");
		SystemInfo.systemMemorySize = memory;
		// After one "wait 1" touches are still blocked, so Go spawns no boat; the next "wait 1"
		// ends the block and removes the Loader.
		Assert.False(Find("Select Camera").GetComponent<TouchController>().canPress);
		Run("tap Go");
		Assert.Null(GameObject.FindWithTag("Player"));
		Run("wait 1");
		Assert.True(Find("Select Camera").GetComponent<TouchController>().canPress);
		Assert.Null(Find("Loader"));
	}

	[Fact]
	public void APanelBlocksTheGuiBelowUntilItCloses()
	{
		Run("tap Leaderboard");
		Assert.InRange(Find("Leaderboard Camera").transform.position.y, -0.5f, 0.5f);
		// While the leaderboard panel is open, Start does not reach the picker's OK.
		Run("tap Start");
		Assert.False(Find("OK").GetComponent<ButtonControlOk>().play);
		Run("tap Back", "tap Start");
		Assert.True(Find("OK").GetComponent<ButtonControlOk>().play);
	}

	[Fact]
	public void TheHudShowsTheFlooredScoreAndTheSpeed()
	{
		Play();
		Run("tap Go");
		// 12.9 shows floored as "12".
		Game.currentScore = 12.9f;
		Game.currentSpeed = 57;
		Run("wait 0");
		Assert.Equal("12", Text("Score"));
		Assert.Equal("57", Text("Speed"));
	}

	[Fact]
	public void TheLogViewerDrawsLoggedLines()
	{
		Debug.Log("ahoy");
		Run("wait 0");
		// After one frame the logged line is drawn as a label prefixed "Log: ".
		Assert.Contains("Log: ahoy", GUI.labels);
	}

	[Fact]
	public void TheCoinIconMovesByTheLengthOfTheCoinText()
	{
		Play();
		Transform icon = Find("Coin Icon").transform;
		Find("Total Coins").GetComponent<TextMesh>().text = "12345";
		Run("wait 0");
		// Five characters give 201.0411 and seven give 200.8145, so two more characters move the
		// icon 0.2266 left.
		Assert.Equal(201.0411f, icon.localPosition.x, 3);
		Find("Total Coins").GetComponent<TextMesh>().text = "1234567";
		Run("wait 0");
		Assert.Equal(200.8145f, icon.localPosition.x, 3);
	}

	[Fact]
	public void TheLeaderboardWaitsWhileLoadingAndHidesTheOwnRowWithoutASavedName()
	{
		dreamloLeaderBoard.GetSceneDreamloLeaderboard().AddScore("SOLE", 5);
		// One 1/60 s frame: the scores arrive only on the following frame, so the header still
		// reads LOADING.
		Engine.Frame(1f / 60);
		Assert.Equal("LOADING", Text("Header"));
		Run("wait 0");
		Assert.Equal("LEADERBOARD", Text("Header"));
		// PlayerPrefs were cleared and no name is saved, so the player's own row stays hidden.
		Assert.False(Find("Player Name").GetComponent<Renderer>().enabled);
	}
}

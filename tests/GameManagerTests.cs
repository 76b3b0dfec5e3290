/*
 * Drives the game manager through a fake host world: each test resets that world, starts the game,
 * then checks saved settings, level order, level records and their persistence, world progress and
 * celebration, secrets and achievements, play counts, leaderboards and the scorecard against the
 * Steam, PlayerPrefs, audio and log fakes. Level data behaves as flags per level, since 1 then 4
 * read back as 5 and 5 shows the first and third checks. Times are hundredths of a second, as 1234
 * shown as 12.34s bears out.
 */
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using Xunit;

public class GameManagerTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so World.Reset runs before each one; the static
	/// GameManagerScript state and the fakes would otherwise carry over from the previous test.
	/// </summary>
	public GameManagerTests()
	{
		World.Reset();
	}
	
	[Fact]
	public void StartReadsTheSavedSettingsAndOnlyTheFirstManagerLives()
	{
		// The settings are written before StartGame so the manager reads them as it starts; sfx 0
		// is expected to mute the shared effects source, and the custom up key to land in
		// InputScript.customKeyUp.
		PlayerPrefs.SetString("currentWorld", "forest");
		PlayerPrefs.SetFloat("sensitivity", 70);
		PlayerPrefs.SetInt("targetframerate", 60);
		PlayerPrefs.SetInt("vsync", 0);
		PlayerPrefs.SetInt("aa", 4);
		PlayerPrefs.SetInt("sfx", 0);
		PlayerPrefs.SetInt("inputconfig", (int) ControlPreset.CUSTOM);
		PlayerPrefs.SetInt("customKeyUp", (int) KeyCode.Keypad8);
		GameObject manager = World.StartGame();
		Assert.Equal("forest", GameManagerScript.currentWorld);
		Assert.Equal(70, GameManagerScript.sensitivity);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.vSyncCount);
		Assert.Equal(4, QualitySettings.antiAliasing);
		Assert.True(GameManagerScript.classAudio.mute);
		Assert.Equal(ControlPreset.CUSTOM, GameManagerScript.currentControlPreset);
		Assert.Equal(KeyCode.Keypad8, InputScript.customKeyUp);
		Assert.Same(manager.GetComponent("SteamManager"), GameManagerScript.steamManager);
		Assert.Same(manager.transform.Find("GameMusic").GetComponent("GameMusicScript"), GameManagerScript.gameMusic);
		Assert.Equal("storeBells", GameManagerScript.storeBellsSound.name);
		// thewaydown sits at index 19 of city's list, the level after which the next test expects
		// the main menu.
		Assert.Equal(19, GameManagerScript.getLevelIndexInWorld("city", "thewaydown"));
		Assert.True(GameManagerScript.gameInitialized);
		Assert.Contains("GameManager Initialized", Debug.logged);
		
		// A second StartGame and a scene load must leave the first manager in place: the Steam
		// manager is unchanged, and the GameManager found after loading is the first object.
		World.StartGame();
		Assert.Same(manager.GetComponent("SteamManager"), GameManagerScript.steamManager);
		Host.LoadScene("jumping");
		Assert.Same(manager, GameObject.Find("GameManager"));
	}
	
	[Fact]
	public void LevelsFollowTheWorldOrderAndTheLastGoesToTheMenuWithTheNextWorld()
	{
		World.StartGame();
		GameManagerScript.currentWorld = "city";
		// loadLevel takes a level name within currentWorld; this load rings the store bells, and
		// the later moves add no further clip.
		GameManagerScript.loadLevel("jumping");
		Assert.Equal("jumping", Application.loadedLevelName);
		Assert.Equal(new[]{"storeBells"}, GameManagerScript.classAudio.played.Select(c => c.name));
		Assert.True(GameManagerScript.gotoNextLevel());
		Assert.Equal("shooting", Application.loadedLevelName);
		Assert.True(GameManagerScript.gotoPrevLevel());
		Assert.Equal("jumping", Application.loadedLevelName);
		// gotoPrevLevel returns false at jumping, so jumping is the first level in city's list.
		Assert.False(GameManagerScript.gotoPrevLevel());
		Assert.Single(GameManagerScript.classAudio.played);
		
		// toWorldMenu is cleared first, so the later assert shows that gotoNextLevel set it.
		GameManagerScript.toWorldMenu = false;
		GameManagerScript.loadLevel("thewaydown");
		// Data 3 carries two flags, which appears as the 2 in ACH_CITY's 2/60 progress.
		GameManagerScript.updateDataForCurrentLevel(3);
		GameManagerScript.checkWorldCompletion();
		// Past city's last level, gotoNextLevel still returns true, but it loads the main menu,
		// moves currentWorld on to village and sets toWorldMenu.
		Assert.True(GameManagerScript.gotoNextLevel());
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.Equal("village", GameManagerScript.currentWorld);
		Assert.True(GameManagerScript.toWorldMenu);
		Assert.Equal("2/60", Steam.progress["ACH_CITY"]);
		
		GameManagerScript.currentWorld = "mountains";
		GameManagerScript.loadLevel("tolovelyplanet");
		Assert.True(GameManagerScript.gotoNextLevel());
		Assert.Equal("mountains", GameManagerScript.currentWorld);
		
		// With currentWorld set to moon, which the progress test reads as empty, both moves return
		// false.
		GameManagerScript.currentWorld = "moon";
		Assert.False(GameManagerScript.gotoNextLevel());
		Assert.False(GameManagerScript.gotoPrevLevel());
	}
	
	[Fact]
	public void SavedRecordsAreReadBackInANewRunWithoutACelebration()
	{
		World.StartGame();
		// worldLevelHashtable maps a world name to its ordered level names; the loop gives data 1
		// to the first 16 forest levels and leaves Host on forest[15] for the updates that follow.
		string[] forest = (string[]) GameManagerScript.worldLevelHashtable["forest"];
		foreach (string level in forest.Take(16))
		{
			Host.LoadScene(level);
			GameManagerScript.updateDataForCurrentLevel(1);
		}
		// Data 4 joins the stored 1 to make 5, and of the two times the lower one, 1234, is kept.
		GameManagerScript.updateDataForCurrentLevel(4);
		GameManagerScript.updateTimeForCurrentLevel(1234);
		GameManagerScript.updateTimeForCurrentLevel(2000);
		Assert.Equal(5, GameManagerScript.getDataForCurrentLevel());
		Assert.Equal(1234, GameManagerScript.getTimeForCurrentLevel());
		GameManagerScript.updateSecretsUnlocked("TICKET");
		// jumping's data 2, set after the secret, is expected to read back as 0 in the new run.
		Host.LoadScene("jumping");
		GameManagerScript.updateDataForCurrentLevel(2);
		
		// The data path is restored after Reset so the second StartGame reads the same records.
		string saved = Application.persistentDataPath;
		World.Reset();
		Application.persistentDataPath = saved;
		World.StartGame();
		Assert.Equal(5, GameManagerScript.getDataForLevel(forest[15]));
		Assert.Equal(1234, GameManagerScript.getTimeForLevel(forest[15]));
		Assert.Equal(1, GameManagerScript.getDataForLevel(forest[0]));
		// forest[0] never got a time, so it reads back as 99999.
		Assert.Equal(99999, GameManagerScript.getTimeForLevel(forest[0]));
		Assert.True(RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("TICKET")));
		Assert.Equal(0, GameManagerScript.getDataForLevel("jumping"));
		Assert.Equal(16, GameManagerScript.getWorldCompletionCount("forest"));
		Assert.Equal(true, GameManagerScript.getWorldProgressed("forest"));
		// Progress that was already saved counts as progressed but sets no celebrateWorld.
		Assert.Equal(string.Empty, GameManagerScript.celebrateWorld);
	}
	
	[Fact]
	public void WorldProgressIsCountedAndEachChangeCelebratedOnce()
	{
		World.StartGame();
		string[] forest = (string[]) GameManagerScript.worldLevelHashtable["forest"];
		// Eleven levels with all three flags (7) make 11 of the 16 levels that unlock the next
		// world, and STARS_FOREST reads 50; it reads 100 once every level holds 7.
		for (int i = 0; i < 11; i++)
		{
			Host.LoadScene(forest[i]);
			GameManagerScript.updateDataForCurrentLevel(7);
		}
		GameManagerScript.checkWorldCompletion();
		Assert.Equal(string.Empty, GameManagerScript.celebrateWorld);
		Assert.Equal("11/16", GameManagerScript.getWorldUnlockString("forest"));
		Assert.Equal(false, GameManagerScript.getWorldProgressed("forest"));
		Assert.Equal(50f, Steam.stats["STARS_FOREST"]);
		
		for (int i = 11; i < 16; i++)
		{
			Host.LoadScene(forest[i]);
			GameManagerScript.updateDataForCurrentLevel(1);
		}
		// The sixteenth level unlocks swamp: checkWorldCompletion names it in celebrateWorld and
		// in the log, and the next call clears celebrateWorld again.
		GameManagerScript.checkWorldCompletion();
		Assert.Equal("swamp", GameManagerScript.celebrateWorld);
		Assert.Contains("World unlocked : swamp", Debug.logged);
		GameManagerScript.checkWorldCompletion();
		Assert.Equal(string.Empty, GameManagerScript.celebrateWorld);
		Assert.Equal(true, GameManagerScript.getWorldProgressed("forest"));
		
		// With every forest level at 7, the celebration is for forest itself: status 7, count 22,
		// and ACH_FOREST at 66/66, three flags for each of 22 levels, which
		// checkAndAwardAchievements then awards.
		foreach (string level in forest)
		{
			Host.LoadScene(level);
			GameManagerScript.updateDataForCurrentLevel(7);
		}
		GameManagerScript.checkWorldCompletion();
		Assert.Equal("forest", GameManagerScript.celebrateWorld);
		Assert.Equal(7, GameManagerScript.getWorldCompletionStatus("forest"));
		Assert.Equal(22, GameManagerScript.getWorldCompletionCount("forest"));
		Assert.Equal(7f, Steam.stats["WORLD_FOREST"]);
		Assert.Equal(100f, Steam.stats["STARS_FOREST"]);
		Assert.Equal("66/66", Steam.progress["ACH_FOREST"]);
		GameManagerScript.checkAndAwardAchievements();
		Assert.Equal(new[]{"ACH_FOREST"}, Steam.achievements);
		
		// moon has no progress: zeros, false, and false in place of an unlock string.
		Assert.Equal(0, GameManagerScript.getWorldCompletionStatus("moon"));
		Assert.Equal(0, GameManagerScript.getWorldCompletionCount("moon"));
		Assert.Equal(false, GameManagerScript.getWorldProgressed("moon"));
		Assert.Equal(false, GameManagerScript.getWorldUnlockString("moon"));
	}
	
	[Fact]
	public void ANewSecretIsSavedReportedAndAwarded()
	{
		World.StartGame();
		// The first GUNPART2 updates both achievement progresses and writes records.txt; the
		// repeat, checked after clearing the progress, reports nothing.
		GameManagerScript.updateSecretsUnlocked("GUNPART2");
		Assert.Equal("1/4", Steam.progress["ACH_GUNPART"]);
		Assert.Equal("1/23", Steam.progress["ACH_SECRETS"]);
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "records.txt")));
		Steam.progress.Clear();
		GameManagerScript.updateSecretsUnlocked("GUNPART2");
		Assert.Empty(Steam.progress);
		
		// Four gun parts fill ACH_GUNPART to 4/4 and award it, and PEARLDAGGER is awarded on its
		// own.
		foreach (string secret in new[]{"GUNPART3", "GUNPART4", "GUNPART5", "PEARLDAGGER"})
		{
			GameManagerScript.updateSecretsUnlocked(secret);
		}
		Assert.Equal("4/4", Steam.progress["ACH_GUNPART"]);
		Assert.Equal("5/23", Steam.progress["ACH_SECRETS"]);
		Assert.Equal(new[]{"ACH_GUNPART", "ACH_PEARLDAGGER"}, Steam.achievements.OrderBy(a => a));
		
		// The remaining 18 secrets bring the total to 23, completing ACH_SECRETS and the SECRETS
		// stat; some of them also award the achievements listed below.
		foreach (string secret in new[]{"GOLDENPURSE", "GOLDPHONE", "PINKCD", "PLANETSHRINE", "COLAGLASS", "HUNGRYSAMURAI", "GRAVES", "GOLDENBOMBER", "HIDDENGUN", "GOLDENKATANA", "FORESTGUY", "DRINK", "SWAMPBUDDY", "HIDEOUT", "BIRDSNEST", "TICKET", "RITUALDETAILS", "RITUAL"})
		{
			GameManagerScript.updateSecretsUnlocked(secret);
		}
		Assert.Equal("23/23", Steam.progress["ACH_SECRETS"]);
		Assert.Equal(23f, Steam.stats["SECRETS"]);
		Assert.Equal(new[]{"ACH_DRINK", "ACH_GRAVES", "ACH_GUNPART", "ACH_HUNGRY", "ACH_PEARLDAGGER", "ACH_SECRETS", "ACH_VISIT"}, Steam.achievements.OrderBy(a => a));
	}
	
	[Fact]
	public void PlayCountsReachSteamWhenStored()
	{
		// The increment calls count locally only; Steam.storedStats is filled by storeStats, where
		// two shots fired give 2.
		World.StartGame();
		GameManagerScript.incrementTotalShotsFired();
		GameManagerScript.incrementTotalShotsFired();
		GameManagerScript.incrementTotalShotsLanded();
		GameManagerScript.incrementTotalAttempts();
		GameManagerScript.incrementTotalWins();
		GameManagerScript.incrementTotalHardParries();
		Assert.False(Steam.storedStats.ContainsKey("TOTAL_SHOTS_FIRED"));
		GameManagerScript.storeStats();
		Assert.Equal(2f, Steam.storedStats["TOTAL_SHOTS_FIRED"]);
		Assert.Equal(1f, Steam.storedStats["TOTAL_SHOTS_LANDED"]);
		Assert.Equal(1f, Steam.storedStats["TOTAL_ATTEMPTS"]);
		Assert.Equal(1f, Steam.storedStats["TOTAL_WINS"]);
		Assert.Equal(1f, Steam.storedStats["TOTAL_HARD_PARRIES"]);
	}
	
	[Fact]
	public void ATimeSentIsDownloadedBackForEachScope()
	{
		World.StartGame();
		Assert.True(GameManagerScript.IsSteamEnabled());
		// The twelve rivals upload i*100, so Rival1 holds 100 (1.00) and Rival12 holds 1200; the
		// player's 1234 is kept over the later 1500 and ranks 13th.
		for (int i = 1; i <= 12; i++)
		{
			Steam.FindOrCreateBoard("klb-jumping").Upload("Rival" + i, i * 100, 0);
		}
		GameManagerScript.loadLevel("jumping");
		GameManagerScript.sendTimeToLB(1234, true);
		GameManagerScript.sendTimeToLB(1500, false);
		GameManagerScript.refreshLeaderboard();
		// Global shows the top of the board with no rank for the player and Rival1's 100 as the
		// world record; nextLB steps from Global to You to Friends and back to Global.
		Assert.Equal("Global", GameManagerScript.getLBName());
		Assert.Equal(-1, GameManagerScript.getLBRank());
		Assert.Equal(100, GameManagerScript.getLBWorldRecord());
		Assert.StartsWith("1. Rival1 1.00\n2. Rival2 2.00\n", GameManagerScript.getLBText());
		
		GameManagerScript.nextLB();
		Assert.Equal("You", GameManagerScript.getLBName());
		// In the You scope the rank is 13, the record reported is Rival9's 900, and the list ends
		// at the player.
		Assert.Equal(13, GameManagerScript.getLBRank());
		Assert.Equal(900, GameManagerScript.getLBWorldRecord());
		Assert.EndsWith("12. Rival12 12.00\n13. Player 12.34\n", GameManagerScript.getLBText());
		
		GameManagerScript.nextLB();
		Assert.Equal("Friends", GameManagerScript.getLBName());
		Assert.Equal("13. Player 12.34\n", GameManagerScript.getLBText());
		// The board keeps the player's best entry with detail 1, taken from the call that passed
		// true.
		Assert.Equal(1, Steam.boards["klb-jumping"].best["Player"].detail);
		GameManagerScript.nextLB();
		Assert.Equal("Global", GameManagerScript.getLBName());
		
		// setMainMenuLB picks the level and, with true, the Friends scope; an empty board gives
		// -1, -1 and no text.
		GameManagerScript.setMainMenuLB("shooting", true);
		Assert.Equal("Friends", GameManagerScript.getLBName());
		GameManagerScript.refreshLeaderboard();
		Assert.Equal(-1, GameManagerScript.getLBRank());
		Assert.Equal(-1, GameManagerScript.getLBWorldRecord());
		Assert.Equal(string.Empty, GameManagerScript.getLBText());
		GameManagerScript.setMainMenuLB("jumping", false);
		Assert.Equal("Global", GameManagerScript.getLBName());
		// setLB selects a scope by index, 1 being You; 5 matches no scope, and the name reads
		// Error.
		GameManagerScript.setLB(1);
		Assert.Equal(13, GameManagerScript.getLBRank());
		GameManagerScript.setLB(5);
		Assert.Equal("Error", GameManagerScript.getLBName());
	}
	
	/// <summary>
	/// Builds a scorecard whose three check children and Timer and WR text meshes all exist before
	/// ScorecardScript is added.
	/// </summary>
	static ScorecardScript MakeScorecard()
	{
		GameObject card = Host.Make("Scorecard", null);
		foreach (string check in new[]{"CheckNormal", "CheckHard", "CheckSpecial"})
		{
			Host.Make(check, card.transform);
		}
		Host.Make("Timer", card.transform, typeof(TextMesh));
		Host.Make("WR", card.transform, typeof(TextMesh));
		return (ScorecardScript) card.AddComponent(typeof(ScorecardScript));
	}
	
	/// <summary>
	/// Renders a card as its three checks (x for active, - for hidden), then the timer text and the
	/// WR text, joined by spaces.
	/// </summary>
	static string Shown(ScorecardScript card)
	{
		string checks = string.Concat(new[]{"CheckNormal", "CheckHard", "CheckSpecial"}.Select(c => card.transform.Find(c).gameObject.activeSelf ? "x" : "-"));
		return checks + " " + ((TextMesh) card.transform.Find("Timer").GetComponent("TextMesh")).text + " " + ((TextMesh) card.transform.Find("WR").GetComponent("TextMesh")).text;
	}
	
	[Fact]
	public void AScorecardShowsALevelsRecordAndKeepsTheWorldRecordOnceLoaded()
	{
		World.StartGame();
		ScorecardScript card = MakeScorecard();
		Application.loadedLevelName = "jumping";
		// Data 5 is flags 1 and 4, shown as x-x, and 1234 shows as 12.34s; a level with no record
		// shows dashes, and the WR line reads - / - until a record is loaded.
		GameManagerScript.updateDataForCurrentLevel(5);
		GameManagerScript.updateTimeForCurrentLevel(1234);
		card.loadForLevel("jumping");
		Assert.Equal("x-x 12.34s WR\n- / -", Shown(card));
		card.loadForLevel("shooting");
		Assert.Equal("--- - / - WR\n- / -", Shown(card));
		
		// loadWorldRecord reads the board fetched by refreshLeaderboard, so it stays blank before
		// a fetch and shows 9.90s after one; once shown, the later 500 does not replace it.
		GameManagerScript.setMainMenuLB("jumping", false);
		card.loadWorldRecord();
		Assert.Equal("--- - / - WR\n- / -", Shown(card));
		GameManagerScript.sendTimeToLB(990, false);
		GameManagerScript.refreshLeaderboard();
		card.loadWorldRecord();
		Assert.Equal("--- - / - WR\n9.90s", Shown(card));
		GameManagerScript.sendTimeToLB(500, false);
		GameManagerScript.refreshLeaderboard();
		card.loadWorldRecord();
		// loadForOpenDataAndTime sets the checks from its three flags and the time from
		// hundredths; loadForText replaces the time with text and clears the checks.
		card.loadForOpenDataAndTime(false, true, false, 250);
		Assert.Equal("-x- 2.50s WR\n9.90s", Shown(card));
		card.loadForText("Secret");
		Assert.Equal("--- Secret WR\n9.90s", Shown(card));
	}
	
	[Fact]
	public void WithoutSteamNothingIsSentAndTheWorldRecordLineIsBlank()
	{
		// Steam is switched off before StartGame: nothing reaches the fake boards, stats or
		// progress, and the WR text stays empty, leaving only Shown's trailing space.
		Steam.available = false;
		World.StartGame();
		Assert.False(GameManagerScript.IsSteamEnabled());
		GameManagerScript.loadLevel("jumping");
		GameManagerScript.sendTimeToLB(990, false);
		GameManagerScript.refreshLeaderboard();
		GameManagerScript.updateSecretsUnlocked("GUNPART2");
		GameManagerScript.incrementTotalWins();
		GameManagerScript.storeStats();
		Assert.Equal(-1, GameManagerScript.getLBWorldRecord());
		Assert.Empty(Steam.boards);
		Assert.Empty(Steam.storedStats);
		Assert.Empty(Steam.progress);
		ScorecardScript card = MakeScorecard();
		card.loadForLevel("jumping");
		Assert.Equal("--- - / - ", Shown(card));
		card.loadWorldRecord();
		Assert.Equal("--- - / - ", Shown(card));
	}
}

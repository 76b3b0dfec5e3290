/*
 * Acts as a scene-surviving game manager that holds the world and level tables, per-world
 * progress, shared sound clips, saved settings, and a bridge to a component reached only by member
 * name. Awake keeps the first instance alive across scene loads and destroys later copies. Start
 * then looks up that component, loads the clips, creates a single AudioSource, reads settings from
 * PlayerPrefs, builds the tables with initialize, and runs checkWorldCompletion once as a silent
 * baseline before setting gameInitialized. Most static methods rely on those statics, so they
 * should only be called after Start has run. Later calls to checkWorldCompletion compare fresh
 * per-level data with the stored per-world values to choose celebrateWorld. gotoNextLevel and
 * gotoPrevLevel walk the current world's ordered level array, and finishing a world's last level
 * moves on to the next world and the main menu.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameManagerScript : MonoBehaviour
{
	[System.NonSerialized]
	public static string currentLevelName;
	
	[System.NonSerialized]
	public static string celebrateWorld;
	
	[System.NonSerialized]
	public static bool gameInitialized;
	
	[System.NonSerialized]
	public static string currentWorld;
	
	[System.NonSerialized]
	public static bool developermode;
	
	[System.NonSerialized]
	public static Hashtable worldLevelHashtable;
	
	[System.NonSerialized]
	public static Hashtable worldProgressCountHashtable;
	
	[System.NonSerialized]
	public static Hashtable worldCompletionHashtable;
	
	[System.NonSerialized]
	public static Hashtable worldCompletionCountHashtable;
	
	[System.NonSerialized]
	public static Hashtable worldStarCountHashtable;
	
	[System.NonSerialized]
	public static AudioClip harpSound;
	
	[System.NonSerialized]
	public static AudioClip unfreezeSound;
	
	[System.NonSerialized]
	public static AudioClip slutchSound;
	
	[System.NonSerialized]
	public static AudioClip sadWhistleSound;
	
	[System.NonSerialized]
	public static AudioClip menuItemSound;
	
	[System.NonSerialized]
	public static AudioClip menuItemBackSound;
	
	[System.NonSerialized]
	public static AudioClip paperSound;
	
	[System.NonSerialized]
	public static AudioClip enterMainMenuSound;
	
	[System.NonSerialized]
	public static AudioClip punchSound;
	
	[System.NonSerialized]
	public static AudioClip yaySound;
	
	[System.NonSerialized]
	public static AudioClip sizzleSound;
	
	[System.NonSerialized]
	public static AudioClip crashSound;
	
	[System.NonSerialized]
	public static AudioClip gongSound;
	
	[System.NonSerialized]
	public static AudioClip endJingle;
	
	[System.NonSerialized]
	public static AudioClip resetByPlayerSound;
	
	[System.NonSerialized]
	public static AudioClip storeBellsSound;
	
	[System.NonSerialized]
	public static AudioClip magicChimeSound;
	
	[System.NonSerialized]
	public static GameMusicScript gameMusic;
	
	[System.NonSerialized]
	public static Component steamManager;
	
	[System.NonSerialized]
	public static AudioSource classAudio;
	
	[System.NonSerialized]
	private static bool created;

    public GameManagerScript()
	{
	}
	
	/// <summary>
	/// Builds fresh tables for the five worlds: completion masks, completed counts and star counts
	/// all start at zero, along with fixed progress thresholds and the ordered level arrays. Each
	/// call replaces every table, so any earlier progress values are lost until
	/// checkWorldCompletion runs again. Start calls this before checkWorldCompletion because that
	/// method enumerates worldLevelHashtable.
	/// </summary>
	public static void initialize()
	{
		worldLevelHashtable = new Hashtable();
		worldCompletionHashtable = new Hashtable();
		worldCompletionHashtable.Add("city", 0);
		worldCompletionHashtable.Add("village", 0);
		worldCompletionHashtable.Add("forest", 0);
		worldCompletionHashtable.Add("swamp", 0);
		worldCompletionHashtable.Add("mountains", 0);
		worldProgressCountHashtable = new Hashtable();
		worldProgressCountHashtable.Add("city", 11);
		worldProgressCountHashtable.Add("village", 11);
		worldProgressCountHashtable.Add("forest", 16);
		worldProgressCountHashtable.Add("swamp", 17);
		worldProgressCountHashtable.Add("mountains", 100);
		worldCompletionCountHashtable = new Hashtable();
		worldCompletionCountHashtable.Add("city", 0);
		worldCompletionCountHashtable.Add("village", 0);
		worldCompletionCountHashtable.Add("forest", 0);
		worldCompletionCountHashtable.Add("swamp", 0);
		worldCompletionCountHashtable.Add("mountains", 0);
		worldStarCountHashtable = new Hashtable();
		worldStarCountHashtable.Add("city", 0);
		worldStarCountHashtable.Add("village", 0);
		worldStarCountHashtable.Add("forest", 0);
		worldStarCountHashtable.Add("swamp", 0);
		worldStarCountHashtable.Add("mountains", 0);
		// city and village hold 20 levels each, forest and swamp 22, and mountains 16. These
		// lengths times 3 are the star maximums used in achievement progress and star percentages.
		string[] cityLevels = new[]{"jumping", "shooting", "straightshooting", "twotier", "corridors", "strafeshooting", "roomclear", "twovertical", "balcony", "newgarden", "tight", "newfishmarket", "restaurant", "crawlyway", "tootight", "citysteps", "newcatwalk", "spiraldrop1", "hotel", "thewaydown"};
		worldLevelHashtable.Add("city", cityLevels);
		string[] villageLevels = new[]{"jumpad", "choice", "elevation", "fork1", "jumptest", "bombsquad", "fork2", "trip1", "eitherside", "platformer1", "vantagepoint", "fork3", "oneeighty", "bounce", "pingpong", "smallgallery", "straighthop", "plato", "reversi1", "verticalchase"};
		worldLevelHashtable.Add("village", villageLevels);
		string[] forestLevels = new[]{"torpedointro", "forestintro", "mountain", "uturn", "deepdrop", "thepass", "passage", "reversi", "gallery2", "dirty", "forestjump", "forestdrop", "bungee", "homingfield", "courtyard", "ninefire", "hominggame", "hominggallery", "mustparryhard", "tightrun", "heliintro", "juggling"};
		worldLevelHashtable.Add("forest", forestLevels);
		string[] swampLevels = new[]{"portals", "stareintro", "sidedrop", "darktight", "spiraldrop2", "catwalk2", "darkbalcony", "darkpassage", "darkhotel", "eighttier", "darkmountain", "dribble", "cliffhanger", "cliffhanger2", "distract", "darkfishmarket", "straightfire", "graph", "bridged2", "bringtherain", "darkreversi", "bridged"};
		worldLevelHashtable.Add("swamp", swampLevels);
		string[] mountainLevels = new[]{"hetro", "hirdles", "nofloortele", "hetro3", "newbcrossfire", "iceman", "platformsjumper2", "hetro4", "jpclimb2", "iciclehop", "darkcqc", "stepping", "tiptoeing", "jpclimb", "platformer", "tolovelyplanet"};
		worldLevelHashtable.Add("mountains", mountainLevels);
	}
	
	/// <summary>
	/// Returns the position of level l in world w by a linear scan, or -1 when the table is null,
	/// the world is unknown, or the level is not in that world. For example, ("city", "shooting")
	/// returns 1.
	/// </summary>
	public static int getLevelIndexInWorld(string w, string l)
	{
		if (!RuntimeServices.EqualityOperator(worldLevelHashtable, null) && worldLevelHashtable.Contains(w))
		{
			// The array length is read through dynamic property access because the hashtable value
			// is typed as object.
			for (int index = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", index, UnityRuntimeServices.GetProperty(worldLevelHashtable[w], "Length"))); index += 1)
			{
				if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(worldLevelHashtable[w], string.Empty, new object[]{index}), l))
				{
					return index;
				}
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Returns the level name at index i in world w. An unknown world, a negative i, or an i at or
	/// past the array length returns an empty string. Unlike getLevelIndexInWorld, this does not
	/// check the table for null, so it needs initialize to have run.
	/// </summary>
	public static object getLevelNameAtIndex(string w, int i)
	{
		if (worldLevelHashtable.Contains(w) && i >= 0 && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, UnityRuntimeServices.GetProperty(worldLevelHashtable[w], "Length"))))
		{
			return RuntimeServices.GetSlice(worldLevelHashtable[w], string.Empty, new object[]{i});
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Returns the stored completion mask for w as a boxed value, or 0 for an unknown world.
	/// Callers compare it with 7 to see whether every level is fully starred.
	/// </summary>
	public static object getWorldCompletionStatus(string w)
	{
		if (!worldCompletionHashtable.Contains(w))
		{
			return 0;
		}
		return worldCompletionHashtable[w];
	}
	
	/// <summary>
	/// Returns how many levels of w have nonzero data, as recorded by the last
	/// checkWorldCompletion, or 0 for an unknown world.
	/// </summary>
	public static int getWorldCompletionCount(string w)
	{
		if (!worldCompletionCountHashtable.Contains(w))
		{
			return 0;
		}
		return RuntimeServices.UnboxInt32(worldCompletionCountHashtable[w]);
	}
	
	/// <summary>
	/// True when the completed count has reached the world's threshold. For example, city with 11
	/// completed levels against its threshold of 11 gives true. An unknown world gives false.
	/// </summary>
	public static object getWorldProgressed(string w)
	{
		if (!worldCompletionCountHashtable.Contains(w))
		{
			return false;
		}
		return RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", worldCompletionCountHashtable[w], worldProgressCountHashtable[w]);
	}
	
	/// <summary>
	/// Builds a "completed/threshold" string, for example "8/11" for city with eight completed
	/// levels. Prepending an empty string forces string concatenation rather than numeric addition.
	/// An unknown world returns the boolean false instead of a string.
	/// </summary>
	public static object getWorldUnlockString(string w)
	{
		if (!worldCompletionCountHashtable.Contains(w))
		{
			return false;
		}
		return RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, worldCompletionCountHashtable[w]), "/"), worldProgressCountHashtable[w]);
	}
	
	/// <summary>
	/// Maps the five world names to 0 through 4 in play order. Any other name, null included, maps
	/// to 0, the same as "city".
	/// </summary>
	public static int getWorldIndexFromWorld(string w)
	{
		int index = 0;
		if (w == "city")
		{
			index = 0;
		}
		else if (w == "village")
		{
			index = 1;
		}
		else if (w == "forest")
		{
			index = 2;
		}
		else if (w == "swamp")
		{
			index = 3;
		}
		else if (w == "mountains")
		{
			index = 4;
		}
		else
		{
			index = 0;
		}
		return index;
	}
	
	/// <summary>
	/// True only for the five world names, compared case-sensitively.
	/// </summary>
	public static bool isValidWorldName(string w)
	{
		bool valid = false;
		if (w == "city" || w == "village" || w == "forest" || w == "swamp" || w == "mountains")
		{
			valid = true;
		}
		return valid;
	}

	/// <summary>
	/// Inverse of getWorldIndexFromWorld. Any index outside 0–4 returns "city".
	/// </summary>
	public static string getWorldFromWorldIndex(int w)
	{
		if (w == 0)
		{
			return "city";
		}
		else if (w == 1)
		{
			return "village";
		}
		else if (w == 2)
		{
			return "forest";
		}
		else if (w == 3)
		{
			return "swamp";
		}
		else if (w == 4)
		{
			return "mountains";
		}
		else
		{
			return "city";
		}
	}
	
	/// <summary>
	/// Each play method fires its clip as a one-shot on the shared classAudio. Overlapping calls
	/// therefore layer rather than cut each other off, and all of them respect the single mute
	/// flag.
	/// </summary>
	public static void playSlutchSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.slutchSound);
	}
	
	public static void playUnfreezeSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.unfreezeSound);
	}
	
	public static void playHarpSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.harpSound);
	}
	
	public static void playSadWhistleSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.sadWhistleSound);
	}
	
	public static void playMenuItemBackSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.menuItemBackSound);
	}
	
	public static void playMenuItemSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.menuItemSound);
	}
	
	public static void playPaperSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.paperSound);
	}
	
	public static void playEnterMainMenuSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.enterMainMenuSound);
	}
	
	public static void playMagicChimeSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.magicChimeSound);
	}
	
	public static void playCrashSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.crashSound);
	}
	
	/// <summary>
	/// Plays the bells at most once per five seconds of game time. lastStartTime starts at -100, so
	/// the first call always plays. Calls within five seconds of the last played bell do nothing
	/// and do not extend the window. loadLevel relies on this, so rapid level loads ring once.
	/// </summary>
	public static void playStoreBellsSound()
	{
		if (Time.time - GameManagerScript.lastStartTime > 5)
		{
			GameManagerScript.lastStartTime = Time.time;
			GameManagerScript.classAudio.PlayOneShot(GameManagerScript.storeBellsSound);
		}
		else
		{
			return;
		}
	}
	
	public static void playEndJingle()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.endJingle);
	}
	
	public static void playGongSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.gongSound);
	}
	
	public static void playSizzleSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.sizzleSound);
	}
	
	public static void playPunchSound()
	{
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.punchSound);
	}
	
	/// <summary>
	/// Within five seconds of the previous recorded fall, this only asks for the rate-limited bells
	/// and does not update lastFallTime. Otherwise it records the fall time, then calls the bells
	/// when Random.value is at or below 0.9 and plays yaySound for the remaining draws.
	/// </summary>
	public static void playKilledByDropSound()
	{
		if (Time.time - GameManagerScript.lastFallTime <= 5)
		{
			GameManagerScript.playStoreBellsSound();
			return;
		}
		GameManagerScript.lastFallTime = Time.time;
		if (UnityEngine.Random.value <= 0.9f)
		{
			GameManagerScript.playStoreBellsSound();
			return;
		}
		GameManagerScript.classAudio.PlayOneShot(GameManagerScript.yaySound);
	}
	
	/// <summary>
	/// Reads the stored value (default 1), negates it and saves it, so repeated calls alternate
	/// between 1 and -1. The static copy is updated as well.
	/// </summary>
	public static void invertMousePotential()
	{
		GameManagerScript.mousePotential = PlayerPrefs.GetInt("mousePotential", 1);
		GameManagerScript.mousePotential *= -1;
		PlayerPrefs.SetInt("mousePotential", GameManagerScript.mousePotential);
	}
	
	/// <summary>
	/// Always re-reads the saved value, so changes made by other code through PlayerPrefs are
	/// picked up, and refreshes the static copy.
	/// </summary>
	public static int getMousePotential()
	{
		GameManagerScript.mousePotential = PlayerPrefs.GetInt("mousePotential", 1);
		return GameManagerScript.mousePotential;
	}

	public static int getGunColor()
	{
		return PlayerPrefs.GetInt("guncolor", 0);
	}
	
	public static void setGunColor(int c)
	{
		PlayerPrefs.SetInt("guncolor", c);
	}
	
	/// <summary>
	/// Re-reads the saved sensitivity on each call, defaulting to 20 to match the field's initial
	/// value, and caches it in the static.
	/// </summary>
	public static float getMouseSensitivity()
	{
		GameManagerScript.sensitivity = PlayerPrefs.GetFloat("sensitivity", 20);
		return GameManagerScript.sensitivity;
	}
	
	public static void setMouseSensitivity(float s)
	{
		GameManagerScript.sensitivity = s;
		// Values below 1 are raised to 1 and values above 500 lowered to 500. NaN fails the first
		// comparison and ends up as 1.
		if (!(GameManagerScript.sensitivity >= 1))
		{
			GameManagerScript.sensitivity = 1;
		}
		if (!(GameManagerScript.sensitivity <= 500))
		{
			GameManagerScript.sensitivity = 500;
		}
		PlayerPrefs.SetFloat("sensitivity", GameManagerScript.sensitivity);
	}
	
	/// <summary>
	/// Converts seconds to whole hundredths, rounding down. For example, 3.257 gives 325.7 and then
	/// 325, while -0.005 gives -0.5 and then -1, because flooring goes toward negative infinity.
	/// </summary>
	public static int convertToNativeTime(float f)
	{
		return Mathf.FloorToInt(f * 100);
	}
	
	/// <summary>
	/// Points the component at the leaderboard named "klb-" plus s. With lb true it selects board 2
	/// directly, which getLBName labels "Friends". Otherwise it calls nextLB, which advances the
	/// board and requests a download.
	/// </summary>
	public static void setMainMenuLB(string s, bool lb)
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetSteamLBWithName", new[]{RuntimeServices.op_Addition("klb-", s)}, typeof(MonoBehaviour));
		if (lb)
		{
			UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetLB", new object[]{2}, typeof(MonoBehaviour));
		}
		else
		{
			GameManagerScript.nextLB();
		}
	}
	
	/// <summary>
	/// Selects board i and immediately asks for its values, so the displayed data follows the
	/// selection.
	/// </summary>
	public static void setLB(int i)
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetLB", new object[]{i}, typeof(MonoBehaviour));
		GameManagerScript.refreshLeaderboard();
	}
	
	/// <summary>
	/// Reads the component's rank and wr properties dynamically. UnboxInt32 needs those values to
	/// be integers.
	/// </summary>
	public static int getLBRank()
	{
		return RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameManagerScript.steamManager, "rank"));
	}
	
	public static int getLBWorldRecord()
	{
		return RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameManagerScript.steamManager, "wr"));
	}
	
	/// <summary>
	/// Coerces the component's text result to string when it is not already one.
	/// </summary>
	public static string getLBText()
	{
		object text = UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "GetLBText", new object[]{}, typeof(MonoBehaviour));
		if (!(text is string))
		{
			text = RuntimeServices.Coerce(text, typeof(string));
		}
		return (string) text;
	}
	
	/// <summary>
	/// Advances the component to its next board and requests a download. It always returns null.
	/// </summary>
	public static string nextLB()
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "NextLB", new object[]{}, typeof(MonoBehaviour));
		GameManagerScript.refreshLeaderboard();
		return null;
	}
	
	/// <summary>
	/// Maps the component's currentLB value to a label: 0 is "Global", 1 is "You", 2 is "Friends",
	/// and anything else stays "Error".
	/// </summary>
	public static string getLBName()
	{
		string name = "Error";
		object currentLB = UnityRuntimeServices.GetProperty(GameManagerScript.steamManager, "currentLB");
		if (RuntimeServices.EqualityOperator(currentLB, 0))
		{
			name = "Global";
		}
		else if (RuntimeServices.EqualityOperator(currentLB, 1))
		{
			name = "You";
		}
		else if (RuntimeServices.EqualityOperator(currentLB, 2))
		{
			name = "Friends";
		}
		return name;
	}
	
	/// <summary>
	/// Asks the component for the stored data of the scene currently loaded. The result is the bit
	/// field that checkWorldCompletion reads: bits 1, 2 and 4 each count as one star, and any
	/// nonzero value counts the level as completed.
	/// </summary>
	public static int getDataForCurrentLevel()
	{
		return RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "GetLevelDataForLevel", new[]{Application.loadedLevelName}, typeof(MonoBehaviour)));
	}
	
	public static int getTimeForCurrentLevel()
	{
		return RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "GetLevelTimeForLevel", new[]{Application.loadedLevelName}, typeof(MonoBehaviour)));
	}
	
	/// <summary>
	/// Flips the mute state and saves 0 when muted and 1 when audible. Start treats any saved value
	/// above 0 as unmuted, so the setting round-trips.
	/// </summary>
	public static void toggleSFX()
	{
		GameManagerScript.classAudio.mute = !GameManagerScript.classAudio.mute;
		int value;
		if (GameManagerScript.classAudio.mute)
		{
			value = 0;
		}
		else
		{
			value = 1;
		}
		PlayerPrefs.SetInt("sfx", value);
	}
	
	/// <summary>
	/// Same as getDataForCurrentLevel but for a named level. checkWorldCompletion calls it once for
	/// every level of every world.
	/// </summary>
	public static int getDataForLevel(string s)
	{
		return RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "GetLevelDataForLevel", new[]{s}, typeof(MonoBehaviour)));
	}
	
	public static int getTimeForLevel(string s)
	{
		return RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "GetLevelTimeForLevel", new[]{s}, typeof(MonoBehaviour)));
	}
	
	/// <summary>
	/// Returns the component's answer as a boxed object. Callers turn it into a bool with
	/// RuntimeServices.ToBool.
	/// </summary>
	public static object getSecretUnlocked(string s)
	{
		return UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "GetSecretUnlocked", new[]{s}, typeof(MonoBehaviour));
	}
	
	/// <summary>
	/// Does everything else only when the component's SetSecretUnlocked call returns a truthy
	/// value. For the four gun parts, it counts how many are unlocked and reports that count out of
	/// 4. It then saves, re-runs the achievement checks, and reports the secrets count out of 23.
	/// </summary>
	public static void updateSecretsUnlocked(string s)
	{
		if (RuntimeServices.ToBool(UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetSecretUnlocked", new[]{s}, typeof(MonoBehaviour))))
		{
			if (s == "GUNPART2" || s == "GUNPART3" || s == "GUNPART4" || s == "GUNPART5")
			{
				int gunPartCount = 0;
				if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART2")))
				{
					gunPartCount += 1;
				}
				if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART3")))
				{
					gunPartCount += 1;
				}
				if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART4")))
				{
					gunPartCount += 1;
				}
				if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART5")))
				{
					gunPartCount += 1;
				}
				UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "IndicateAchievementProgress", new object[]{"ACH_GUNPART", gunPartCount, 4}, typeof(MonoBehaviour));
			}
			// CheckAndSaveUpdates runs first, then checkAndAwardAchievements. That method calls
			// SetSecretsCount, so the GetSecretsCount read on the next line sees the recount.
			GameManagerScript.CheckAndSaveUpdates();
			GameManagerScript.checkAndAwardAchievements();
			UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "IndicateAchievementProgress", new[]{"ACH_SECRETS", UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "GetSecretsCount", new object[]{}, typeof(MonoBehaviour)), 23}, typeof(MonoBehaviour));
		}
	}
	
	/// <summary>
	/// Stores time t for the currently loaded scene. convertToNativeTime gives times in hundredths
	/// of a second.
	/// </summary>
	public static void updateTimeForCurrentLevel(int t)
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetLevelTimeForLevel", new object[]{Application.loadedLevelName, t}, typeof(MonoBehaviour));
	}
	
	public static void updateDataForCurrentLevel(int data)
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetLevelDataForLevel", new object[]{Application.loadedLevelName, data}, typeof(MonoBehaviour));
	}
	
	/// <summary>
	/// The increment methods and storeStats forward directly to the component. Whether increments
	/// persist depends on storeStats, which calls the component's StoreStats.
	/// </summary>
	public static void incrementTotalShotsFired()
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "IncrementTotalShotsFired", new object[]{}, typeof(MonoBehaviour));
	}
	
	public static void incrementTotalShotsLanded()
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "IncrementTotalShotsLanded", new object[]{}, typeof(MonoBehaviour));
	}
	
	public static void incrementTotalAttempts()
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "IncrementTotalAttempts", new object[]{}, typeof(MonoBehaviour));
	}
	
	public static void incrementTotalWins()
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "IncrementTotalWins", new object[]{}, typeof(MonoBehaviour));
	}
	
	public static void incrementTotalHardParries()
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "IncrementTotalHardParries", new object[]{}, typeof(MonoBehaviour));
	}
	
	public static void storeStats()
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "StoreStats", new object[]{}, typeof(MonoBehaviour));
	}
	
	/// <summary>
	/// Reads the component's steaming property. The value must be a boolean for UnboxBoolean to
	/// succeed.
	/// </summary>
	public static bool IsSteamEnabled()
	{
		return RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GameManagerScript.steamManager, "steaming"));
	}
	
	/// <summary>
	/// Asks the component to write its data out. updateSecretsUnlocked calls this before
	/// re-checking achievements.
	/// </summary>
	public static void CheckAndSaveUpdates()
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "CheckAndSaveToFile", new object[]{}, typeof(MonoBehaviour));
	}
	
	/// <summary>
	/// Order matters here. steamManager must be assigned before checkWorldCompletion queries level
	/// data through it, and initialize must build the tables before that check enumerates them.
	/// gameInitialized is set last, so this first check only records a baseline and does not set
	/// celebrateWorld.
	/// </summary>
	public virtual void Start()
	{
		GameManagerScript.steamManager = gameObject.GetComponent("SteamManager");
		InputScript.Initialize();
		GameManagerScript.currentWorld = PlayerPrefs.GetString("currentWorld", "city");
		GameManagerScript.sensitivity = PlayerPrefs.GetFloat("sensitivity", 20);
		GameManagerScript.slutchSound = (AudioClip) Resources.Load("slutch", typeof(AudioClip));
		GameManagerScript.unfreezeSound = (AudioClip) Resources.Load("crackle", typeof(AudioClip));
		GameManagerScript.harpSound = (AudioClip) Resources.Load("harp", typeof(AudioClip));
		GameManagerScript.sadWhistleSound = (AudioClip) Resources.Load("sadWhistle", typeof(AudioClip));
		GameManagerScript.menuItemSound = (AudioClip) Resources.Load("menuButton", typeof(AudioClip));
		// The forward and back menu sounds load the same "menuButton" clip.
		GameManagerScript.menuItemBackSound = (AudioClip) Resources.Load("menuButton", typeof(AudioClip));
		GameManagerScript.paperSound = (AudioClip) Resources.Load("paper", typeof(AudioClip));
		GameManagerScript.punchSound = (AudioClip) Resources.Load("punch", typeof(AudioClip));
		GameManagerScript.sizzleSound = (AudioClip) Resources.Load("sizzle", typeof(AudioClip));
		GameManagerScript.crashSound = (AudioClip) Resources.Load("fruitSplat3", typeof(AudioClip));
		GameManagerScript.endJingle = (AudioClip) Resources.Load("endJingle", typeof(AudioClip));
		GameManagerScript.gongSound = (AudioClip) Resources.Load("gong2", typeof(AudioClip));
		GameManagerScript.storeBellsSound = (AudioClip) Resources.Load("storeBells", typeof(AudioClip));
		GameManagerScript.magicChimeSound = (AudioClip) Resources.Load("magicChime1", typeof(AudioClip));
		GameManagerScript.yaySound = (AudioClip) Resources.Load("yay", typeof(AudioClip));
		GameManagerScript.enterMainMenuSound = (AudioClip) Resources.Load("smallBell", typeof(AudioClip));
		// A pan level of 0 plays the source fully in 2D, so its volume does not depend on where
		// the listener is.
		GameManagerScript.classAudio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		GameManagerScript.classAudio.panLevel = 0;
		// Requires a child named GameMusic carrying GameMusicScript. Without that child, Find
		// returns null and this line throws before the rest of Start runs.
		GameManagerScript.gameMusic = transform.Find("GameMusic").gameObject.GetComponent("GameMusicScript") as GameMusicScript;
		// Saved display settings, with these defaults: a target frame rate of -1 (the platform
		// default), vSync count 1, and 8x anti-aliasing.
		Application.targetFrameRate = PlayerPrefs.GetInt("targetframerate", -1);
		QualitySettings.vSyncCount = PlayerPrefs.GetInt("vsync", 1);
		QualitySettings.antiAliasing = PlayerPrefs.GetInt("aa", 8);
		int muted;
		// A saved "sfx" of 1 or more leaves audio on. With no saved value, the default of 1 also
		// leaves it on.
		if (PlayerPrefs.GetInt("sfx", 1) > 0)
		{
			muted = 0;
		}
		else
		{
			muted = 1;
		}
		GameManagerScript.classAudio.mute = muted != 0;
		// The saved integer is cast straight to ControlPreset, with 0 as the default when nothing
		// is saved.
		GameManagerScript.currentControlPreset = (ControlPreset) PlayerPrefs.GetInt("inputconfig", 0);
		GameManagerScript.initialize();
		if (GameManagerScript.developermode)
		{
			Debug.Log("GameManager Initialized in DEVELOPWERMODE!!!!!!!!!!!!!!");
		}
		else
		{
			Debug.Log("GameManager Initialized");
		}
		GameManagerScript.checkWorldCompletion();
		GameManagerScript.gameInitialized = true;
	}
	
	/// <summary>
	/// Resets the component to board 0 and the leaderboard named "klb-" plus the level, pans the
	/// music, remembers the name, rings the rate-limited bells, and then loads the scene. The scene
	/// load comes last, after the static state is updated.
	/// </summary>
	public static void loadLevel(string levelName)
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetLB", new object[]{0}, typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetSteamLBWithName", new[]{RuntimeServices.op_Addition("klb-", levelName)}, typeof(MonoBehaviour));
		GameManagerScript.gameMusic.panVolume(1, 1);
		Debug.Log(RuntimeServices.op_Addition("Loading Level ", levelName));
		GameManagerScript.currentLevelName = levelName;
		GameManagerScript.playStoreBellsSound();
		Application.LoadLevel(levelName);
	}
	
	/// <summary>
	/// Forwards the time and the aced flag to the component unchanged.
	/// </summary>
	public static void sendTimeToLB(int time, bool aced)
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SendTimeToLB", new object[]{time, aced}, typeof(MonoBehaviour));
	}
	
	public static void refreshLeaderboard()
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "DownloadLBValues", new object[]{}, typeof(MonoBehaviour));
	}
	
	/// <summary>
	/// Looks for the loaded scene at position index-1 and loads the level at position index. For
	/// example, in city with "hotel" (position 18) loaded, it loads "thewaydown". When the current
	/// world is not a key in the table, it returns false and does nothing.
	/// </summary>
	public static bool gotoNextLevel()
	{
		if (GameManagerScript.worldLevelHashtable.Contains(GameManagerScript.currentWorld))
		{
			int index = 1;
			for (; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", index, UnityRuntimeServices.GetProperty(GameManagerScript.worldLevelHashtable[GameManagerScript.currentWorld], "Length"))); index += 1)
			{
				if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(GameManagerScript.worldLevelHashtable[GameManagerScript.currentWorld], string.Empty, new object[]{index - 1}), Application.loadedLevelName))
				{
					object nextLevel = RuntimeServices.GetSlice(GameManagerScript.worldLevelHashtable[GameManagerScript.currentWorld], string.Empty, new object[]{index});
					if (!(nextLevel is string))
					{
						nextLevel = RuntimeServices.Coerce(nextLevel, typeof(string));
					}
					GameManagerScript.loadLevel((string) nextLevel);
					return true;
				}
			}
			// The loop leaves index at the array length whenever no match loaded a level. This
			// branch therefore runs both after a world's last level and when the loaded scene is
			// not in the current world at all.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", index, UnityRuntimeServices.GetProperty(GameManagerScript.worldLevelHashtable[GameManagerScript.currentWorld], "Length"))))
			{
				// Sets the menu flag, reports star progress for the finished world, moves
				// currentWorld to the next world (mountains stays mountains), and loads the main
				// menu.
				GameManagerScript.toWorldMenu = true;
				// Progress is reported in stars out of three per level, for example 45 of 60 for a
				// 20-level world with 45 stars.
				UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "IndicateAchievementProgress", new object[]{RuntimeServices.op_Addition("ACH_", GameManagerScript.currentWorld.ToUpper()), GameManagerScript.worldStarCountHashtable[GameManagerScript.currentWorld], RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(GameManagerScript.worldLevelHashtable[GameManagerScript.currentWorld], "Length"), 3)}, typeof(MonoBehaviour));
				GameManagerScript.currentWorld = GameManagerScript.getNextWorldForWorld(GameManagerScript.currentWorld);
				Application.LoadLevel("mainmenu");
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Scans from the last level down to position 1 and loads the level before the match. The first
	/// level of a world, a scene not in the world, or an unknown world returns false without
	/// loading anything.
	/// </summary>
	public static bool gotoPrevLevel()
	{
		if (GameManagerScript.worldLevelHashtable.Contains(GameManagerScript.currentWorld))
		{
			for (int index = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(GameManagerScript.worldLevelHashtable[GameManagerScript.currentWorld], "Length"), 1)); index > 0; index -= 1)
			{
				if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(GameManagerScript.worldLevelHashtable[GameManagerScript.currentWorld], string.Empty, new object[]{index}), Application.loadedLevelName))
				{
					object previousLevel = RuntimeServices.GetSlice(GameManagerScript.worldLevelHashtable[GameManagerScript.currentWorld], string.Empty, new object[]{index - 1});
					if (!(previousLevel is string))
					{
						previousLevel = RuntimeServices.Coerce(previousLevel, typeof(string));
					}
					GameManagerScript.loadLevel((string) previousLevel);
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns the next world in play order. "mountains" and any unrecognised name return the input
	/// unchanged.
	/// </summary>
	public static string getNextWorldForWorld(string w)
	{
		string nextWorld;
		if (w == "city")
		{
			nextWorld = "village";
		}
		else if (w == "village")
		{
			nextWorld = "forest";
		}
		else if (w == "forest")
		{
			nextWorld = "swamp";
		}
		else if (w == "swamp")
		{
			nextWorld = "mountains";
		}
		else
		{
			nextWorld = w;
		}
		return nextWorld;
	}
	
	/// <summary>
	/// Forwards the achievement id to the component's UnlockAchievement.
	/// </summary>
	public static void awardAchievement(string s)
	{
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "UnlockAchievement", new[]{s}, typeof(MonoBehaviour));
	}
	
	/// <summary>
	/// Re-evaluates all achievements from current state, so it can be called repeatedly. A world
	/// achievement requires a completion mask of exactly 7, meaning every level in that world has
	/// bits 1, 2 and 4 set.
	/// </summary>
	public static void checkAndAwardAchievements()
	{
		if (RuntimeServices.EqualityOperator(GameManagerScript.getWorldCompletionStatus("city"), 7))
		{
			GameManagerScript.awardAchievement("ACH_CITY");
		}
		if (RuntimeServices.EqualityOperator(GameManagerScript.getWorldCompletionStatus("village"), 7))
		{
			GameManagerScript.awardAchievement("ACH_VILLAGE");
		}
		if (RuntimeServices.EqualityOperator(GameManagerScript.getWorldCompletionStatus("forest"), 7))
		{
			GameManagerScript.awardAchievement("ACH_FOREST");
		}
		if (RuntimeServices.EqualityOperator(GameManagerScript.getWorldCompletionStatus("swamp"), 7))
		{
			GameManagerScript.awardAchievement("ACH_SWAMP");
		}
		if (RuntimeServices.EqualityOperator(GameManagerScript.getWorldCompletionStatus("mountains"), 7))
		{
			GameManagerScript.awardAchievement("ACH_MOUNTAINS");
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART2")) && RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART3")) && RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART4")) && RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART5")))
		{
			GameManagerScript.awardAchievement("ACH_GUNPART");
		}
		// Counts the 23 secrets listed below, including the four gun parts. ACH_SECRETS is awarded
		// only when all 23 are unlocked, and the count is pushed to the component either way.
		int secretCount = 0;
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART2")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART3")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART4")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GUNPART5")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GOLDENPURSE")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GOLDPHONE")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("PINKCD")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("PLANETSHRINE")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("COLAGLASS")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("HUNGRYSAMURAI")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GRAVES")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GOLDENBOMBER")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("HIDDENGUN")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GOLDENKATANA")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("PEARLDAGGER")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("FORESTGUY")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("DRINK")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("SWAMPBUDDY")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("HIDEOUT")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("BIRDSNEST")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("TICKET")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("RITUALDETAILS")))
		{
			secretCount += 1;
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("RITUAL")))
		{
			secretCount += 1;
		}
		if (secretCount == 23)
		{
			GameManagerScript.awardAchievement("ACH_SECRETS");
		}
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetSecretsCount", new object[]{secretCount}, typeof(MonoBehaviour));
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("PEARLDAGGER")))
		{
			GameManagerScript.awardAchievement("ACH_PEARLDAGGER");
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("GRAVES")))
		{
			GameManagerScript.awardAchievement("ACH_GRAVES");
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("DRINK")))
		{
			GameManagerScript.awardAchievement("ACH_DRINK");
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("HUNGRYSAMURAI")))
		{
			GameManagerScript.awardAchievement("ACH_HUNGRY");
		}
		if (RuntimeServices.ToBool(GameManagerScript.getSecretUnlocked("PLANETSHRINE")))
		{
			GameManagerScript.awardAchievement("ACH_VISIT");
		}
	}
	
	/// <summary>
	/// Recomputes, for every world, the AND mask, star count and completed-level count from
	/// per-level data. Before storing them, and only once gameInitialized is true, it compares them
	/// with the previous values to pick celebrateWorld. It then pushes the five masks and five star
	/// percentages to the component.
	/// </summary>
	public static void checkWorldCompletion()
	{
		string levelName;
		int levelData;
		int completionMask;
		int completedLevels;
		int starCount;
		IEnumerator levelEnumerator;
		IEnumerator worldEnumerator;
		string world;
		GameManagerScript.celebrateWorld = string.Empty;
		// The enumeration covers the worlds present in worldLevelHashtable in hashtable order.
		// Only the other tables are written inside the loop, never the enumerated one.
		worldEnumerator = UnityRuntimeServices.GetEnumerator(GameManagerScript.worldLevelHashtable.Keys);
		while (worldEnumerator.MoveNext())
		{
			object worldKey = worldEnumerator.Current;
			if (!(worldKey is string))
			{
				worldKey = RuntimeServices.Coerce(worldKey, typeof(string));
			}
			world = (string) worldKey;
			levelData = 0;
			// The mask starts at 7 and is ANDed with each level's data. For example, levels with
			// data 7, 3 and 5 give 7, then 3, then 1. Any level with data 0 drops the world's mask
			// to 0.
			completionMask = 7;
			completedLevels = 0;
			starCount = 0;
			levelEnumerator = UnityRuntimeServices.GetEnumerator(GameManagerScript.worldLevelHashtable[world]);
			UnityRuntimeServices.Update(worldEnumerator, world);
			while (levelEnumerator.MoveNext())
			{
				object levelEntry = levelEnumerator.Current;
				if (!(levelEntry is string))
				{
					levelEntry = RuntimeServices.Coerce(levelEntry, typeof(string));
				}
				levelName = (string) levelEntry;
				levelData = GameManagerScript.getDataForLevel(levelName);
				UnityRuntimeServices.Update(levelEnumerator, levelName);
				completionMask &= levelData;
				// Each of bits 1, 2 and 4 adds one star, so a level with data 7 adds three and a
				// level with data 5 adds two.
				if ((levelData & 1) == 1)
				{
					starCount += 1;
				}
				if ((levelData & 2) == 2)
				{
					starCount += 1;
				}
				if ((levelData & 4) == 4)
				{
					starCount += 1;
				}
				if (levelData > 0)
				{
					completedLevels += 1;
				}
			}
			GameManagerScript.worldStarCountHashtable[world] = starCount;
			UnityRuntimeServices.Update(worldEnumerator, world);
			// Both checks read the stored mask and completed count from the previous run, so they
			// must stay ahead of the writes that follow.
			if (GameManagerScript.gameInitialized)
			{
				// Any change in the mask, up or down, marks this world for celebration and reports
				// its star progress out of three times its level count.
				if (!RuntimeServices.EqualityOperator(GameManagerScript.worldCompletionHashtable[world], completionMask))
				{
					GameManagerScript.celebrateWorld = world;
					UnityRuntimeServices.Update(worldEnumerator, world);
					Debug.Log(RuntimeServices.op_Addition("Star Earned : ", GameManagerScript.celebrateWorld));
					UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "IndicateAchievementProgress", new object[]{RuntimeServices.op_Addition("ACH_", GameManagerScript.celebrateWorld.ToUpper()), GameManagerScript.worldStarCountHashtable[GameManagerScript.celebrateWorld], RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(GameManagerScript.worldLevelHashtable[GameManagerScript.celebrateWorld], "Length"), 3)}, typeof(MonoBehaviour));
				}
				// Fires only on crossing the threshold: the previous count was below it and the
				// new count reaches it. For example, city going from 10 to 11 completed levels
				// sets celebrateWorld to "village". This runs after the mask check, so it replaces
				// that world when both apply in the same pass.
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", GameManagerScript.worldCompletionCountHashtable[world], GameManagerScript.worldProgressCountHashtable[world])) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManagerScript.worldProgressCountHashtable[world], completedLevels)))
				{
					GameManagerScript.celebrateWorld = GameManagerScript.getNextWorldForWorld(world);
					UnityRuntimeServices.Update(worldEnumerator, world);
					Debug.Log(RuntimeServices.op_Addition("World unlocked : ", GameManagerScript.celebrateWorld));
				}
			}
			// The new values are stored only after the comparisons, so the next call compares
			// against this run's results.
			GameManagerScript.worldCompletionCountHashtable[world] = completedLevels;
			UnityRuntimeServices.Update(worldEnumerator, world);
			GameManagerScript.worldCompletionHashtable[world] = completionMask;
			UnityRuntimeServices.Update(worldEnumerator, world);
		}
		// Indexes the mask table directly for all five worlds, so initialize must have added every
		// one of them.
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetWorldStats", new object[]{GameManagerScript.worldCompletionHashtable["city"], GameManagerScript.worldCompletionHashtable["village"], GameManagerScript.worldCompletionHashtable["forest"], GameManagerScript.worldCompletionHashtable["swamp"], GameManagerScript.worldCompletionHashtable["mountains"]}, typeof(MonoBehaviour));
		string[] statWorlds = new[]{"city", "village", "forest", "swamp", "mountains"};
		object[] starPercentages = new object[statWorlds.Length];
		for (int index = 0; index < statWorlds.Length; index += 1)
		{
			// Computes each world's star percentage as 100 times stars divided by three times the
			// level count. The float factor keeps this from becoming integer division. For
			// example, 45 stars in a 20-level world gives 4500 / 60 = 75.
			object stars = RuntimeServices.InvokeBinaryOperator("op_Multiply", 100f, GameManagerScript.worldStarCountHashtable[statWorlds[index]]);
			object maxStars = RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(GameManagerScript.worldLevelHashtable[statWorlds[index]], "Length"), 3);
			starPercentages[index] = RuntimeServices.InvokeBinaryOperator("op_Division", stars, maxStars);
		}
		UnityRuntimeServices.Invoke(GameManagerScript.steamManager, "SetWorldStars", starPercentages, typeof(MonoBehaviour));
	}
	
	/// <summary>
	/// Keeps exactly one manager. The first instance marks itself persistent across scene loads and
	/// sets created, and any instance awakened after that destroys its own game object.
	/// </summary>
	public virtual void Awake()
	{
		if (!(GameManagerScript.created))
		{
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			GameManagerScript.created = true;
			return;
		}
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual void Main()
	{}
	
	[System.NonSerialized]
	public static ControlPreset currentControlPreset = ControlPreset.WASD;
	
	/// <summary>
	/// Set true by gotoNextLevel just before it loads the main menu after a world's last level.
	/// </summary>
	[System.NonSerialized]
	public static bool toWorldMenu = true;
	
	/// <summary>
	/// Both timestamps start at -100, so the first five-second check against Time.time always
	/// passes.
	/// </summary>
	[System.NonSerialized]
	public static float lastFallTime = -100;
	
	[System.NonSerialized]
	public static float lastStartTime = -100;
	
	[System.NonSerialized]
	public static int cityUnlocksAt = 7;
	
	[System.NonSerialized]
	public static string secretKey = "YOUR_SECRET_KEY";
	
	[System.NonSerialized]
	public static string addScoreUrl = "http://www.scoreboard.example/addscore.php?";
	
	/// <summary>
	/// Starts at 20, the same default that Start and getMouseSensitivity use. setMouseSensitivity
	/// keeps it within 1–500.
	/// </summary>
	[System.NonSerialized]
	public static float sensitivity = 20;
	
	/// <summary>
	/// Holds 1 or -1 as toggled by invertMousePotential, and is reloaded from PlayerPrefs by
	/// getMousePotential.
	/// </summary>
	[System.NonSerialized]
	public static int mousePotential = 1;
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the player's level records and secrets between runs, in a plain-text file under
/// Application.persistentDataPath, and passes statistics, achievements and leaderboard times on
/// to Steam. GameManagerScript finds it on its own object and calls it by name.
/// </summary>
public class SteamManager : MonoBehaviour
{
	public bool steaming;
	/// <summary>The board scope: 0 Global, 1 You, 2 Friends.</summary>
	public int currentLB;
	public int rank = -1;
	public int wr = -1;
	
	private Dictionary<string, int> levelData = new Dictionary<string, int>();
	private Dictionary<string, int> levelTime = new Dictionary<string, int>();
	private HashSet<string> secrets = new HashSet<string>();
	private int secretsCount;
	private bool unsaved;
	private string lbName = string.Empty;
	private string lbText = string.Empty;
	private int totalShotsFired;
	private int totalShotsLanded;
	private int totalAttempts;
	private int totalWins;
	private int totalHardParries;
	
	void Awake ()
	{
		steaming = Steam.Start();
		if (!File.Exists(SavePath()))
		{
			return;
		}
		foreach (string line in File.ReadAllLines(SavePath()))
		{
			string[] parts = line.Split('\t');
			if (parts[0] == "level")
			{
				levelData[parts[1]] = int.Parse(parts[2]);
				levelTime[parts[1]] = int.Parse(parts[3]);
			}
			else if (parts[0] == "secret")
			{
				secrets.Add(parts[1]);
			}
		}
	}
	
	static string SavePath ()
	{
		return Path.Combine(Application.persistentDataPath, "records.txt");
	}
	
	//=======================================================
	/// <summary>
	/// The stars earned on a level as bits (1 normal, 2 hard, 4 special); 0 when none.
	/// </summary>
	public int GetLevelDataForLevel (string level)
	{
		int data;
		return levelData.TryGetValue(level, out data) ? data : 0;
	}
	
	/// <summary>
	/// The best time on a level in hundredths of a second; 99999 when none.
	/// </summary>
	public int GetLevelTimeForLevel (string level)
	{
		int time;
		return levelTime.TryGetValue(level, out time) ? time : 99999;
	}
	
	/// <summary>
	/// Stars once earned stay earned.
	/// </summary>
	public void SetLevelDataForLevel (string level, int data)
	{
		int old = GetLevelDataForLevel(level);
		if ((old | data) != old)
		{
			levelData[level] = old | data;
			unsaved = true;
		}
	}
	
	/// <summary>
	/// Only a better, that is lower, time is kept.
	/// </summary>
	public void SetLevelTimeForLevel (string level, int time)
	{
		if (time < GetLevelTimeForLevel(level))
		{
			levelTime[level] = time;
			unsaved = true;
		}
	}
	
	public bool GetSecretUnlocked (string secret)
	{
		return secrets.Contains(secret);
	}
	
	/// <summary>
	/// True only when the secret was not set before.
	/// </summary>
	public bool SetSecretUnlocked (string secret)
	{
		if (!secrets.Add(secret))
		{
			return false;
		}
		unsaved = true;
		return true;
	}
	
	public int GetSecretsCount ()
	{
		return secretsCount;
	}
	
	public void SetSecretsCount (int count)
	{
		secretsCount = count;
		SetStat("SECRETS", count);
	}
	
	/// <summary>
	/// Writes the records and secrets to the save file when any changed since the last save.
	/// </summary>
	public void CheckAndSaveToFile ()
	{
		if (!unsaved)
		{
			return;
		}
		List<string> lines = new List<string>();
		foreach (string level in levelData.Keys.Union(levelTime.Keys))
		{
			lines.Add("level\t" + level + "\t" + GetLevelDataForLevel(level) + "\t" + GetLevelTimeForLevel(level));
		}
		foreach (string secret in secrets)
		{
			lines.Add("secret\t" + secret);
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(SavePath(), lines);
		unsaved = false;
	}
	
	//=======================================================
	public void IncrementTotalShotsFired ()
	{
		totalShotsFired++;
	}
	
	public void IncrementTotalShotsLanded ()
	{
		totalShotsLanded++;
	}
	
	public void IncrementTotalAttempts ()
	{
		totalAttempts++;
	}
	
	public void IncrementTotalWins ()
	{
		totalWins++;
	}
	
	public void IncrementTotalHardParries ()
	{
		totalHardParries++;
	}
	
	/// <summary>
	/// Sends the counts and every stat set since to Steam.
	/// </summary>
	public void StoreStats ()
	{
		SetStat("TOTAL_SHOTS_FIRED", totalShotsFired);
		SetStat("TOTAL_SHOTS_LANDED", totalShotsLanded);
		SetStat("TOTAL_ATTEMPTS", totalAttempts);
		SetStat("TOTAL_WINS", totalWins);
		SetStat("TOTAL_HARD_PARRIES", totalHardParries);
		if (steaming)
		{
			Steam.StoreStats();
		}
	}
	
	/// <summary>
	/// Each world's completion mask, 7 when every level holds all three stars.
	/// </summary>
	public void SetWorldStats (int city, int village, int forest, int swamp, int mountains)
	{
		SetStat("WORLD_CITY", city);
		SetStat("WORLD_VILLAGE", village);
		SetStat("WORLD_FOREST", forest);
		SetStat("WORLD_SWAMP", swamp);
		SetStat("WORLD_MOUNTAINS", mountains);
	}
	
	/// <summary>
	/// Each world's share of its stars earned, in percent.
	/// </summary>
	public void SetWorldStars (float city, float village, float forest, float swamp, float mountains)
	{
		SetStat("STARS_CITY", city);
		SetStat("STARS_VILLAGE", village);
		SetStat("STARS_FOREST", forest);
		SetStat("STARS_SWAMP", swamp);
		SetStat("STARS_MOUNTAINS", mountains);
	}
	
	void SetStat (string stat, float value)
	{
		if (steaming)
		{
			Steam.SetStat(stat, value);
		}
	}
	
	public void UnlockAchievement (string achievement)
	{
		if (steaming)
		{
			Steam.UnlockAchievement(achievement);
		}
	}
	
	public void IndicateAchievementProgress (string achievement, int current, int max)
	{
		if (steaming)
		{
			Steam.IndicateProgress(achievement, current, max);
		}
	}
	
	//=======================================================
	public void SetSteamLBWithName (string board)
	{
		lbName = board;
	}
	
	public void SetLB (int scope)
	{
		currentLB = scope;
	}
	
	/// <summary>
	/// Global, You, Friends, then Global again.
	/// </summary>
	public void NextLB ()
	{
		currentLB = (currentLB + 1) % 3;
	}
	
	/// <summary>
	/// The board keeps the player's best time, with 1 as its detail when the level was aced.
	/// </summary>
	public void SendTimeToLB (int time, bool aced)
	{
		if (steaming)
		{
			Steam.FindOrCreateBoard(lbName).Upload(Steam.playerName, time, aced ? 1 : 0);
		}
	}
	
	/// <summary>
	/// Reads the current board for the chosen scope: the player's rank and the best time among
	/// the entries (-1 when there is none), and a line per entry.
	/// </summary>
	public void DownloadLBValues ()
	{
		rank = -1;
		wr = -1;
		lbText = string.Empty;
		if (!steaming)
		{
			return;
		}
		foreach (BoardEntry entry in Steam.FindOrCreateBoard(lbName).Download((BoardScope) currentLB))
		{
			if (wr < 0)
			{
				wr = entry.score;
			}
			if (entry.player == Steam.playerName)
			{
				rank = entry.rank;
			}
			lbText += entry.rank + ". " + entry.player + " " + (entry.score / 100f).ToString("0.00") + "\n";
		}
	}
	
	public string GetLBText ()
	{
		return lbText;
	}
}

// Stand-in for the Steam client that SteamManager talks to, which can't be had here. It is not
// the platform: an in-memory client for one player that keeps stats, achievements and
// leaderboards for the run. Its names are this project's own.
using System.Collections.Generic;
using System.Linq;

public enum BoardScope
{
	Top,
	AroundPlayer,
	Friends
}

public class BoardEntry
{
	public int rank;
	public string player;
	public int score;
	public int detail;
}

/// <summary>
/// A leaderboard where lower scores (times) rank higher; each player keeps only their best.
/// </summary>
public class Board
{
	public string name;
	public Dictionary<string, BoardEntry> best = new Dictionary<string, BoardEntry>();
	
	public void Upload(string player, int score, int detail)
	{
		BoardEntry entry;
		if (!best.TryGetValue(player, out entry) || score < entry.score)
		{
			best[player] = new BoardEntry{player = player, score = score, detail = detail};
		}
	}
	
	/// <summary>
	/// Ranked entries: the top ten, the four above and below the player, or the player's friends,
	/// who here are the player alone.
	/// </summary>
	public List<BoardEntry> Download(BoardScope scope)
	{
		List<BoardEntry> ranked = best.Values.OrderBy(e => e.score).ToList();
		for (int i = 0; i < ranked.Count; i++)
		{
			ranked[i].rank = i + 1;
		}
		int at = ranked.FindIndex(e => e.player == Steam.playerName);
		if (scope == BoardScope.Top)
		{
			return ranked.Take(10).ToList();
		}
		if (at < 0)
		{
			return new List<BoardEntry>();
		}
		if (scope == BoardScope.AroundPlayer)
		{
			return ranked.Skip(System.Math.Max(0, at - 4)).Take(9).ToList();
		}
		return new List<BoardEntry>{ranked[at]};
	}
}

public static class Steam
{
	/// <summary>Whether the client is there to start; the host may take it away.</summary>
	public static bool available = true;
	public static string playerName = "Player";
	public static Dictionary<string, float> stats = new Dictionary<string, float>();
	public static Dictionary<string, float> storedStats = new Dictionary<string, float>();
	public static HashSet<string> achievements = new HashSet<string>();
	public static Dictionary<string, string> progress = new Dictionary<string, string>();
	public static Dictionary<string, Board> boards = new Dictionary<string, Board>();
	
	public static bool Start()
	{
		return available;
	}
	
	public static void SetStat(string name, float value)
	{
		stats[name] = value;
	}
	
	/// <summary>Sends the stats set so far; only stored stats count.</summary>
	public static void StoreStats()
	{
		foreach (KeyValuePair<string, float> stat in stats)
		{
			storedStats[stat.Key] = stat.Value;
		}
	}
	
	public static void UnlockAchievement(string name)
	{
		achievements.Add(name);
	}
	
	public static void IndicateProgress(string name, int current, int max)
	{
		progress[name] = current + "/" + max;
	}
	
	public static Board FindOrCreateBoard(string name)
	{
		Board board;
		if (!boards.TryGetValue(name, out board))
		{
			board = new Board{name = name};
			boards[name] = board;
		}
		return board;
	}
	
	public static void Reset()
	{
		available = true;
		stats.Clear();
		storedStats.Clear();
		achievements.Clear();
		progress.Clear();
		boards.Clear();
	}
}

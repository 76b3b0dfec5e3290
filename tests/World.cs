using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a known state: an empty scene and settings, a new save folder, the Steam
/// stand-in cleared and the game's shared state as a fresh run has it.
/// </summary>
public static class World
{
	public static void Reset()
	{
		Host.Reset();
		Steam.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid());
		typeof(GameManagerScript).GetField("created", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		GameManagerScript.worldLevelHashtable = null;
		GameManagerScript.gameInitialized = false;
		GameManagerScript.currentControlPreset = ControlPreset.WASD;
		GameManagerScript.lastFallTime = -100;
		GameManagerScript.lastStartTime = -100;
		LevelManagerScript.gameState = GameState.gsPlaying;
		InputScript.Initialize();
	}
	
	/// <summary>
	/// Makes the GameManager as the game does and runs its first frame.
	/// </summary>
	public static GameObject StartGame()
	{
		GameObject manager = Program.MakeGameManager();
		Host.Step(0.1f);
		return manager;
	}
	
	/// <summary>
	/// A key or button held for one frame and let go in the next.
	/// </summary>
	public static void Press(object key)
	{
		Host.Step(0.1f, key);
		Host.Step(0.1f);
	}
}

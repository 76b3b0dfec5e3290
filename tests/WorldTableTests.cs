/*
 * Checks the world and level lookups: level lookups need the table that initialize() builds, while
 * world names map to fixed indexes 0 to 4.
 */
using UnityEngine;
using Xunit;

public class WorldTableTests
{
	public WorldTableTests()
	{
		World.Reset();
	}
	
	[Fact]
	public void LevelsAreFoundByWorldAndIndex()
	{
		// World.Reset clears the level table, so before initialize() even a known level is not
		// found and the lookup returns -1.
		Assert.Equal(-1, GameManagerScript.getLevelIndexInWorld("city", "jumping"));
		GameManagerScript.initialize();
		Assert.Equal(0, GameManagerScript.getLevelIndexInWorld("city", "jumping"));
		Assert.Equal(15, GameManagerScript.getLevelIndexInWorld("mountains", "tolovelyplanet"));
		Assert.Equal(-1, GameManagerScript.getLevelIndexInWorld("city", "portals"));
		Assert.Equal(-1, GameManagerScript.getLevelIndexInWorld("moon", "jumping"));
		// City's last valid index is 19. Index 20, a negative index or an unknown world all give
		// an empty string.
		Assert.Equal("thewaydown", GameManagerScript.getLevelNameAtIndex("city", 19));
		Assert.Equal("portals", GameManagerScript.getLevelNameAtIndex("swamp", 0));
		Assert.Equal(string.Empty, GameManagerScript.getLevelNameAtIndex("city", 20));
		Assert.Equal(string.Empty, GameManagerScript.getLevelNameAtIndex("city", -1));
		Assert.Equal(string.Empty, GameManagerScript.getLevelNameAtIndex("moon", 0));
	}
	
	[Fact]
	public void WorldsMapToIndexesAndOnToTheNext()
	{
		string[] worlds = {"city", "village", "forest", "swamp", "mountains"};
		for (int i = 0; i < worlds.Length; i++)
		{
			Assert.Equal(i, GameManagerScript.getWorldIndexFromWorld(worlds[i]));
			Assert.Equal(worlds[i], GameManagerScript.getWorldFromWorldIndex(i));
			Assert.True(GameManagerScript.isValidWorldName(worlds[i]));
			// Each world's next world is the following one, except the last, mountains, whose next
			// world is itself.
			Assert.Equal(worlds[i == 4 ? 4 : i + 1], GameManagerScript.getNextWorldForWorld(worlds[i]));
		}
		// An unknown name falls back to index 0, and the name check is case-sensitive.
		Assert.Equal(0, GameManagerScript.getWorldIndexFromWorld("moon"));
		Assert.False(GameManagerScript.isValidWorldName("moon"));
		Assert.False(GameManagerScript.isValidWorldName("City"));
		// Indexes outside 0 to 4 fall back to "city".
		Assert.Equal("city", GameManagerScript.getWorldFromWorldIndex(5));
		Assert.Equal("city", GameManagerScript.getWorldFromWorldIndex(-1));
		// An unknown world is returned unchanged as its own next world.
		Assert.Equal("moon", GameManagerScript.getNextWorldForWorld("moon"));
	}
}

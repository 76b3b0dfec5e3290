/*
 * Checks that the game manager's static settings accessors save to PlayerPrefs, keep their bounds
 * and convert times. Each test starts from the settings left by the constructor reset.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
	public SettingsTests()
	{
		World.Reset();
	}
	
	[Fact]
	public void SensitivityIsSavedWithinItsBounds()
	{
		// With nothing saved, sensitivity defaults to 20.
		Assert.Equal(20, GameManagerScript.getMouseSensitivity());
		GameManagerScript.setMouseSensitivity(55.5f);
		Assert.Equal(55.5f, PlayerPrefs.GetFloat("sensitivity", 0));
		Assert.Equal(55.5f, GameManagerScript.getMouseSensitivity());
		// 0.5 is raised to the lower bound of 1. 500 is kept, and setting 812 afterwards leaves
		// the value at 500.
		GameManagerScript.setMouseSensitivity(0.5f);
		Assert.Equal(1, GameManagerScript.getMouseSensitivity());
		GameManagerScript.setMouseSensitivity(500);
		Assert.Equal(500, GameManagerScript.getMouseSensitivity());
		GameManagerScript.setMouseSensitivity(812);
		Assert.Equal(500, GameManagerScript.getMouseSensitivity());
	}
	
	[Fact]
	public void LookInvertsAndGunColourAndTimesAreKept()
	{
		// Look direction is stored as a sign. It defaults to 1, each invert flips it and saves it.
		Assert.Equal(1, GameManagerScript.getMousePotential());
		GameManagerScript.invertMousePotential();
		Assert.Equal(-1, PlayerPrefs.GetInt("mousePotential", 0));
		Assert.Equal(-1, GameManagerScript.getMousePotential());
		GameManagerScript.invertMousePotential();
		Assert.Equal(1, GameManagerScript.getMousePotential());
		Assert.Equal(0, GameManagerScript.getGunColor());
		GameManagerScript.setGunColor(3);
		Assert.Equal(3, PlayerPrefs.GetInt("guncolor", 0));
		Assert.Equal(3, GameManagerScript.getGunColor());
		// Seconds become hundredths and are truncated, not rounded: 0.999 × 100 = 99.9 gives 99.
		Assert.Equal(1234, GameManagerScript.convertToNativeTime(12.345f));
		Assert.Equal(99, GameManagerScript.convertToNativeTime(0.999f));
	}
}

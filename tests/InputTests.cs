/*
 * Checks InputScript's mapping for each control preset, using Host.Step to hold keys or named
 * buttons for one frame, so that the next empty step releases them and fires the key-up queries. A
 * rebind pass and its Escape cancel are also run, and their results are read from PlayerPrefs and
 * GameManagerScript.currentControlPreset.
 */
using UnityEngine;
using Xunit;

public class InputTests
{
	/// <summary>
	/// Reset gives each test the default preset and the default custom keys.
	/// </summary>
	public InputTests()
	{
		World.Reset();
	}
	
	[Fact]
	public void EachPresetMovesWithItsKeysAndTheArrows()
	{
		// CONTROLLER and CUSTOM move with W, S, A and D here; for CUSTOM that is because its keys
		// are still the defaults after Reset.
		var presets = new[]
		{
			(ControlPreset.WASD, new[]{KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D}),
			(ControlPreset.CONTROLLER, new[]{KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D}),
			(ControlPreset.AZERTY, new[]{KeyCode.Z, KeyCode.S, KeyCode.Q, KeyCode.D}),
			(ControlPreset.LEFTY, new[]{KeyCode.Keypad8, KeyCode.Keypad5, KeyCode.Keypad4, KeyCode.Keypad6}),
			(ControlPreset.CUSTOM, new[]{KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D}),
		};
		KeyCode[] arrows = {KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow};
		foreach (var (preset, keys) in presets)
		{
			GameManagerScript.currentControlPreset = preset;
			foreach (KeyCode[] set in new[]{keys, arrows})
			{
				for (int k = 0; k < 4; k++)
				{
					// Holding one key must set only its own direction, and the following empty
					// step must report a key-up for that direction alone; the arrows work under
					// every preset.
					Host.Step(0.1f, set[k]);
					bool[] held = {InputScript.GetUpKey(), InputScript.GetDownKey(), InputScript.GetLeftKey(), InputScript.GetRightKey()};
					Host.Step(0.1f);
					bool[] released = {InputScript.GetUpKeyUp(), InputScript.GetDownKeyUp(), InputScript.GetLeftKeyUp(), InputScript.GetRightKeyUp()};
					for (int d = 0; d < 4; d++)
					{
						Assert.True(held[d] == (d == k), preset + " " + set[k] + " held, direction " + d);
						Assert.True(released[d] == (d == k), preset + " " + set[k] + " released, direction " + d);
					}
				}
			}
		}
	}
	
	[Fact]
	public void ActionsFollowThePreset()
	{
		// Under the preset left by Reset, Mouse1 jumps, Mouse0 triggers and the Back button goes
		// back; trigger-down fires only on the frame of the press.
		Host.Step(0.1f, KeyCode.Mouse1, KeyCode.Mouse0, "Back");
		Assert.True(InputScript.GetJumpKey());
		Assert.True(InputScript.GetTriggerKeyDown());
		Assert.True(InputScript.GetBackKeyDown());
		Host.Step(0.1f, KeyCode.Mouse1, KeyCode.Mouse0);
		Assert.False(InputScript.GetTriggerKeyDown());
		Assert.True(InputScript.GetBackKeyUp());
		
		GameManagerScript.currentControlPreset = ControlPreset.CUSTOM;
		// Under CUSTOM, Mouse1 and the Jump button do not jump but Space does, and Q, R and F act
		// as back, restart and look, read as released on the next step.
		Host.Step(0.1f, KeyCode.Mouse1, "Jump", KeyCode.Q, KeyCode.R, KeyCode.F, KeyCode.Return);
		Assert.False(InputScript.GetJumpKey());
		Host.Step(0.1f, KeyCode.Space, KeyCode.Mouse0);
		Assert.True(InputScript.GetJumpKey());
		Assert.True(InputScript.GetTriggerKeyDown());
		Assert.True(InputScript.GetBackKeyUp());
		Assert.True(InputScript.GetRestartKeyUp());
		Assert.True(InputScript.GetLookKeyUp());
		Assert.True(InputScript.GetReturnKey());
		
		GameManagerScript.currentControlPreset = ControlPreset.AZERTY;
		Host.Step(0.1f, KeyCode.Escape, "Restart");
		Host.Step(0.1f);
		Assert.True(InputScript.GetBackKeyUp());
		Assert.True(InputScript.GetRestartKeyUp());
		
		GameManagerScript.currentControlPreset = ControlPreset.LEFTY;
		// LEFTY jumps with Keypad9, and restart reads as released on the step after.
		Host.Step(0.1f, KeyCode.Keypad9, KeyCode.RightShift, "Restart");
		Assert.True(InputScript.GetJumpKey());
		Host.Step(0.1f);
		Assert.True(InputScript.GetRestartKeyUp());
		
		// For preset 5, the Restart button reports key-up only once a step without it follows.
		GameManagerScript.currentControlPreset = (ControlPreset) 5;
		Host.Step(0.1f, "Back");
		Host.Step(0.1f, "Restart");
		Assert.False(InputScript.GetRestartKeyUp());
		Host.Step(0.1f);
		Assert.True(InputScript.GetRestartKeyUp());
	}
	
	[Fact]
	public void ARebindPassRefusesReservedAndRepeatedKeysAndSavesOnlyAtTheEnd()
	{
		// While rebinding, movement keys read as not held, and each accepted key moves the prompt
		// in nextRebindMessage on to the next action.
		InputScript.StartRebind();
		Host.Step(0.1f, KeyCode.W);
		Assert.False(InputScript.GetUpKey());
		Assert.Equal("Up?", InputScript.nextRebindMessage);
		// Return is refused as reserved, None is refused without changing the message, and a key
		// already bound in this pass is refused as a mismatch.
		Assert.False(InputScript.Rebind(KeyCode.Return));
		Assert.Equal("Return Reserved", InputScript.lastRebindMessage);
		Assert.False(InputScript.Rebind(KeyCode.None));
		Assert.Equal("Return Reserved", InputScript.lastRebindMessage);
		Assert.True(InputScript.Rebind(KeyCode.Keypad8));
		Assert.Equal("Up->Keypad8", InputScript.lastRebindMessage);
		Assert.Equal("Down?", InputScript.nextRebindMessage);
		Assert.False(InputScript.Rebind(KeyCode.Keypad8));
		Assert.Equal("Keypad8 Mismatch", InputScript.lastRebindMessage);
		foreach (KeyCode key in new[]{KeyCode.Keypad5, KeyCode.Keypad6, KeyCode.Keypad4, KeyCode.Space, KeyCode.Mouse0, KeyCode.R, KeyCode.Q})
		{
			Assert.True(InputScript.Rebind(key));
		}
		Assert.Equal("Look?", InputScript.nextRebindMessage);
		// Nothing is saved until the last action, Look, takes its key; that call returns false and
		// ends the pass, and only then is every key in PlayerPrefs.
		Assert.Equal(-1, PlayerPrefs.GetInt("customKeyUp", -1));
		Assert.False(InputScript.Rebind(KeyCode.Keypad0));
		Assert.False(InputScript.IsRebinding());
		Assert.Equal((int) KeyCode.Keypad8, PlayerPrefs.GetInt("customKeyUp", -1));
		Assert.Equal((int) KeyCode.Keypad0, PlayerPrefs.GetInt("customKeyLook", -1));
		
		// Initialize reads the saved keys back, so Keypad8 moves up under CUSTOM.
		InputScript.Initialize();
		GameManagerScript.currentControlPreset = ControlPreset.CUSTOM;
		Host.Step(0.1f, KeyCode.Keypad8);
		Assert.True(InputScript.GetUpKey());
	}
	
	[Fact]
	public void EscapeCancelsARebindToWasdWithTheDefaultKeys()
	{
		GameManagerScript.currentControlPreset = ControlPreset.CUSTOM;
		InputScript.StartRebind();
		Assert.True(InputScript.Rebind(KeyCode.Keypad8));
		// Escape returns false and ends the pass; it switches the preset to WASD, saves it, and
		// resets the custom keys to their defaults, dropping the Keypad8 just bound.
		Assert.False(InputScript.Rebind(KeyCode.Escape));
		Assert.False(InputScript.IsRebinding());
		Assert.Equal(ControlPreset.WASD, GameManagerScript.currentControlPreset);
		Assert.Equal((int) ControlPreset.WASD, PlayerPrefs.GetInt("inputconfig", -1));
		Assert.Equal(KeyCode.W, InputScript.customKeyUp);
		Assert.Equal((int) KeyCode.W, PlayerPrefs.GetInt("customKeyUp", -1));
	}
}

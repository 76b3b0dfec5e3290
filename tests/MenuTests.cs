/*
 * Tests for the intro sequence, the options menu and custom key rebinding, run through a stepped
 * frame loop. Each test begins from the state World.Reset builds and usually starts the game
 * manager. Time then advances in 0.1-second frames through Host.Step. The tests check scene
 * objects, saved preferences and the hint-strip text. MakeOptionsMenu wires an options menu by
 * hand, and Hold and World.Press simulate a held or tapped key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// xUnit creates a new instance for every test, so this reset runs before each one and no test
	/// sees another's static game state.
	/// </summary>
	public MenuTests()
	{
		World.Reset();
	}
	
	[Fact]
	public void TheIntroFadesThroughItsThreePartsToTheMainMenu()
	{
		World.StartGame();
		Program.MakeIntro();
		GameObject loading = GameObject.Find("Loading");
		Material blackness = GameObject.Find("blackness").transform.renderer.material;
		GUITexture company = GameObject.Find("CompanyNameImage").transform.guiTexture;
		GUITexture publisher = GameObject.Find("PublisherNameImage").transform.guiTexture;
		GUIText title = GameObject.Find("BigText").transform.guiText;
		// After one frame the black cover is still opaque and the company logo is still invisible.
		Host.Step(0.1f);
		Assert.Equal("menu", GameManagerScript.gameMusic.audio.clip.name);
		Assert.False(loading.activeSelf);
		// The third argument makes xUnit compare to one decimal place, so a value between roughly
		// 0.95 and 1.05 passes.
		Assert.Equal(1, blackness.color.a, 1);
		Assert.Equal(0, company.color.a);
		Assert.Equal(512, company.pixelInset.height);
		Assert.Equal(1440, publisher.pixelInset.width);
		// Each loop steps until Time.time reaches a checkpoint, overshooting by at most one
		// 0.1-second frame. By 3 s the cover has faded out and the company logo is shown, by 11.5
		// s the publisher logo has replaced it, and by 20 s the title text is fully shown.
		while (Time.time < 3)
		{
			Host.Step(0.1f);
		}
		Assert.Equal(0, blackness.color.a);
		Assert.Equal(1, company.color.a);
		while (Time.time < 11.5f)
		{
			Host.Step(0.1f);
		}
		Assert.Equal(0, company.color.a);
		Assert.Equal(1, publisher.color.a);
		while (Time.time < 20)
		{
			Host.Step(0.1f);
		}
		Assert.Equal(1, title.color.a);
		// The main menu is not loaded yet at 20 s, so the closing transition still takes several
		// seconds.
		Assert.NotEqual("mainmenu", Application.loadedLevelName);
		while (Application.loadedLevelName != "mainmenu")
		{
			Host.Step(0.1f);
		}
		// The half-second window covers the frame granularity of the level load that follows the
		// title.
		Assert.InRange(Time.time, 26, 26.5f);
		Assert.True(loading.activeSelf);
		Assert.Equal(1, blackness.color.a);
		Assert.True(GameManagerScript.toWorldMenu);
	}
	
	[Fact]
	public void AnyOfTheSixButtonsSkipsTheIntro()
	{
		// The world is reset on every pass because the constructor reset only covers the first
		// button.
		foreach (string button in new[]{"Back", "Trigger", "Restart", "Jump", "Backward", "Forward"})
		{
			World.Reset();
			World.StartGame();
			Program.MakeIntro();
			// The button is held for one frame, and the level change shows only on the next frame.
			Host.Step(0.1f, button);
			Assert.NotEqual("mainmenu", Application.loadedLevelName);
			Host.Step(0.1f);
			Assert.Equal("mainmenu", Application.loadedLevelName);
		}
	}
	
	/// <summary>
	/// Builds fourteen named text meshes under one menu object. The first twelve become the
	/// selectable items, placed one unit apart downward so that an item's index matches the menu's
	/// offset. The last two carry the rebinding prompts.
	/// </summary>
	static OptionsMenuScript MakeOptionsMenu()
	{
		GameObject menu = Host.Make("Options", null);
		OptionsMenuScript options = (OptionsMenuScript) menu.AddComponent(typeof(OptionsMenuScript));
		options.mainMenuScript = (MainMenuScript) Host.Make("MainMenu", null, typeof(MainMenuScript)).GetComponent("MainMenuScript");
		options.mainMenuScript.ScreenUI = (ScreenUIScript) Host.Make("ScreenUI", null, typeof(ScreenUIScript)).GetComponent("ScreenUIScript");
		string[] names = {"resolution", "windowed", "vsync", "aa", "framelimit", "cuntconfig", "sensei", "invert", "music", "sound", "credits", "exit", "down", "up"};
		TextMesh[] texts = names.Select(n => (TextMesh) Host.Make(n, menu.transform, typeof(TextMesh)).GetComponent("TextMesh")).ToArray();
		// Take(12) leaves the two prompt texts out of the item list.
		options.items = texts.Take(12).Select((t, i) => t.transform).ToArray();
		for (int i = 0; i < 12; i++)
		{
			options.items[i].localPosition = new Vector3(0, -i, 0);
		}
		options.resolutionText = texts[0];
		options.windowedText = texts[1];
		options.vsyncText = texts[2];
		options.aaText = texts[3];
		options.framelimitText = texts[4];
		options.cuntconfigText = texts[5];
		options.senseiText = texts[6];
		options.invertText = texts[7];
		options.musicText = texts[8];
		options.sfxText = texts[9];
		// Index 10 ("credits") is an item in the list, but it has no text field of its own.
		options.exitText = texts[11];
		options.controlSetTextDown = texts[12];
		options.controlSetTextUp = texts[13];
		options.CreditsChip = Host.Make("CreditsChip", menu.transform).transform;
		options.CreditsChip.gameObject.SetActive(false);
		options.setKeysObject = Host.Make("SetKeys", menu.transform);
		options.activate(false);
		return options;
	}
	
	/// <summary>
	/// Keeps the key down for the given number of frames and then releases it for one frame.
	/// Repeated Press calls would instead release the key between presses.
	/// </summary>
	static void Hold(object key, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Host.Step(0.1f, key);
		}
		Host.Step(0.1f);
	}
	
	[Fact]
	public void TheOptionsMenuChangesSavesAndLabelsEachItem()
	{
		World.StartGame();
		OptionsMenuScript options = MakeOptionsMenu();
		ScreenUIScript hints = options.mainMenuScript.ScreenUI;
		// An item's label holds its name and its value, separated by a newline.
		string Label(int item)
		{
			return ((TextMesh) options.items[item].GetComponent("TextMesh")).text;
		}
		Assert.Equal("[Bck] Back   [Mov] Choose   [Sel] Set", hints.strip);
		Assert.Equal("resolution\n1920x1080", Label(0));
		World.Press(KeyCode.LeftArrow);
		// The newly chosen resolution carries a trailing * until Return applies it. After Return,
		// Screen.width changes and the * goes away.
		Assert.Equal("resolution\n1600x900*", Label(0));
		World.Press(KeyCode.Return);
		Assert.Equal(1600, Screen.width);
		Assert.Equal("resolution\n1600x900", Label(0));
		// Two Right presses return to 1920x1080 as a pending choice again, without applying it.
		World.Press(KeyCode.RightArrow);
		World.Press(KeyCode.RightArrow);
		Assert.Equal("resolution\n1920x1080*", Label(0));
		// Up on the first item leaves the offset at 0 rather than wrapping around.
		World.Press(KeyCode.UpArrow);
		Assert.Equal(0, options.offsetTarget.y);
		
		World.Press(KeyCode.DownArrow);
		// On this item the hint strip drops its [Sel] part.
		Assert.Equal("[Bck] Back   [Mov] Choose", hints.strip);
		Assert.Equal(1, options.offsetTarget.y);
		World.Press(KeyCode.RightArrow);
		Assert.False(Screen.fullScreen);
		Assert.Equal("fullscreen", Label(1));
		World.Press(KeyCode.DownArrow);
		World.Press(KeyCode.LeftArrow);
		Assert.Equal(0, PlayerPrefs.GetInt("vsync", -1));
		Assert.Equal("vsync off", Label(2));
		World.Press(KeyCode.DownArrow);
		World.Press(KeyCode.RightArrow);
		Assert.Equal(2, PlayerPrefs.GetInt("aa", -1));
		Assert.Equal("2x AA", Label(3));
		World.Press(KeyCode.DownArrow);
		World.Press(KeyCode.RightArrow);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal("frame limit\n30", Label(4));
		// Two Left presses from 30 end at 120, and that value is also saved under
		// "targetframerate".
		World.Press(KeyCode.LeftArrow);
		World.Press(KeyCode.LeftArrow);
		Assert.Equal(120, PlayerPrefs.GetInt("targetframerate", 0));
		Assert.Equal("frame limit\n120", Label(4));
		World.Press(KeyCode.DownArrow);
		Assert.Equal("[Bck] Back   [Mov] Choose   [Sel] Change", hints.strip);
		// Return moves the preset on from WASD, which the reset set, to AZERTY and saves it as an
		// int.
		World.Press(KeyCode.Return);
		Assert.Equal(ControlPreset.AZERTY, GameManagerScript.currentControlPreset);
		Assert.Equal((int) ControlPreset.AZERTY, PlayerPrefs.GetInt("inputconfig", -1));
		Assert.Equal("input config\nAZERTY", Label(5));
		World.Press(KeyCode.DownArrow);
		// Holding Right for five frames raises sensitivity from its default of 20 to 22.
		Hold(KeyCode.RightArrow, 5);
		Assert.Equal(22, GameManagerScript.getMouseSensitivity(), 3);
		Assert.Equal("sensitivity\n22", Label(6));
		World.Press(KeyCode.DownArrow);
		World.Press(KeyCode.RightArrow);
		Assert.Equal(-1, PlayerPrefs.GetInt("mousePotential", 0));
		Assert.Equal("look\ninverted", Label(7));
		World.Press(KeyCode.DownArrow);
		// Holding Left for five frames leaves the music at 0.5, which the label shows as 50.
		Hold(KeyCode.LeftArrow, 5);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicvolume", 0), 3);
		Assert.Equal("music 50", Label(8));
		World.Press(KeyCode.DownArrow);
		World.Press(KeyCode.LeftArrow);
		Assert.Equal(0, PlayerPrefs.GetInt("sfx", -1));
		Assert.Equal("sfx off", Label(9));
		
		World.Press(KeyCode.DownArrow);
		// Return on the credits item shows the credits and switches the hint to scrolling.
		World.Press(KeyCode.Return);
		Assert.True(options.CreditsChip.gameObject.activeSelf);
		Assert.Equal("[Bck] Back   [Mov] Scroll", hints.strip);
		World.Press(KeyCode.DownArrow);
		// While the credits are open, Down still leaves the offset at 10, the credits item.
		Assert.Equal(10, options.offsetTarget.y);
		// The first back call closes the credits and returns false. With the credits closed, the
		// next call returns true.
		Assert.False(options.backPressed());
		Assert.False(options.CreditsChip.gameObject.activeSelf);
		Assert.Equal("[Bck] Back   [Mov] Choose   [Sel] View", hints.strip);
		Assert.True(options.backPressed());
		
		World.Press(KeyCode.DownArrow);
		World.Press(KeyCode.DownArrow);
		World.Press(KeyCode.Return);
		// The first Return on the exit item only asks for confirmation.
		Assert.Equal("really exit?", Label(11));
		Assert.Equal("[Bck] Back   [Mov] Choose   [Sel] Confirm", hints.strip);
		Assert.False(Application.quit);
		// Moving away and back resets the exit label. That is why it then takes two Returns to
		// quit.
		World.Press(KeyCode.UpArrow);
		World.Press(KeyCode.DownArrow);
		Assert.Equal("exit game", Label(11));
		World.Press(KeyCode.Return);
		World.Press(KeyCode.Return);
		Assert.True(Application.quit);
	}
	
	[Fact]
	public void F1RebindsTheCustomKeysFromTheMenu()
	{
		// The preference is set before StartGame so that the game manager starts with the custom
		// preset and the set-keys hint is shown.
		PlayerPrefs.SetInt("inputconfig", (int) ControlPreset.CUSTOM);
		World.StartGame();
		OptionsMenuScript options = MakeOptionsMenu();
		Assert.True(options.setKeysObject.activeSelf);
		Assert.Equal("input config\ncustom", options.cuntconfigText.text);
		World.Press(KeyCode.F1);
		Assert.True(InputScript.IsRebinding());
		Assert.False(options.setKeysObject.activeSelf);
		// One more frame is needed before the first prompt appears.
		Host.Step(0.1f);
		Assert.Equal("Up?", options.controlSetTextDown.text);
		World.Press(KeyCode.Keypad8);
		// The upper text shows the binding just made, and the lower text asks for the next action.
		Assert.Equal("Up->Keypad8", options.controlSetTextUp.text);
		Assert.Equal("Down?", options.controlSetTextDown.text);
		// Eight more keys complete the sequence, nine bindings in all, after which rebinding ends
		// and the hint returns.
		foreach (KeyCode key in new[]{KeyCode.Keypad5, KeyCode.Keypad6, KeyCode.Keypad4, KeyCode.Space, KeyCode.Mouse0, KeyCode.R, KeyCode.Q, KeyCode.F})
		{
			World.Press(key);
		}
		Assert.False(InputScript.IsRebinding());
		Assert.True(options.setKeysObject.activeSelf);
		// Keypad4 was the fourth key pressed and is saved as the Left binding.
		Assert.Equal((int) KeyCode.Keypad4, PlayerPrefs.GetInt("customKeyLeft", -1));
		// The new Down binding, Keypad5, now moves the options menu down to offset 1.
		World.Press(KeyCode.Keypad5);
		Assert.Equal(1, options.offsetTarget.y);
	}
}

// The start: this program does the engine's part for the game's first scene. It makes the
// GameManager and the intro's objects (the logos are blank placeholders), then steps frames at
// 60 a second until the intro loads "mainmenu", printing what the game logs.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		MakeGameManager();
		MakeIntro();
		Application.loadedLevelName = "intro";
		int frames = 0;
		while (Application.loadedLevelName != "mainmenu")
		{
			Host.Step(1 / 60f);
			frames++;
		}
		Console.WriteLine("Scene \"" + Application.loadedLevelName + "\" loaded after " + frames + " frames (" + Time.time.ToString("0.00") + "s); music track \"" + GameManagerScript.gameMusic.audio.clip.name + "\".");
	}
	
	public static GameObject MakeGameManager()
	{
		GameObject manager = Host.Make("GameManager", null, typeof(GameManagerScript), typeof(SteamManager));
		Host.Make("GameMusic", manager.transform, typeof(AudioSource), typeof(GameMusicScript));
		return manager;
	}
	
	public static GameObject MakeIntro()
	{
		GameObject intro = Host.Make("Intro", null, typeof(IntroTitleScript));
		GameObject bigText = Host.Make("BigText", intro.transform, typeof(GUIText));
		Host.Make("SmallText", bigText.transform, typeof(GUIText));
		foreach (string logo in new[]{"CompanyNameImage", "PublisherNameImage"})
		{
			GameObject image = Host.Make(logo, null, typeof(GUITexture));
			image.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 512, 256);
		}
		Host.Make("Loading", null);
		Host.Make("blackness", null, typeof(Renderer));
		Host.Make("purpleness", null, typeof(Renderer));
		return intro;
	}
}

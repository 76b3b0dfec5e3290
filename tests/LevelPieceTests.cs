/*
 * Tests level pieces against the fake host: the music track, the volume slider and fades, the
 * shared effects source and its mute, jump pads, linked portals and red acid. Each test starts
 * from a reset world with the game already started, so GameManagerScript's music and effects
 * sources exist. Triggers and collisions are delivered with SendMessage, and Host.Step advances
 * time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPieceTests
{
	public LevelPieceTests()
	{
		World.Reset();
		World.StartGame();
	}
	
	static string[] Played(Component c)
	{
		// Names of the clips a component's audio source has played, in order.
		return c.audio.played.Select(clip => clip.name).ToArray();
	}
	
	[Fact]
	public void TheMusicSlidesFadesAndChangesTrack()
	{
		GameMusicScript music = GameManagerScript.gameMusic;
		// Asking for the current track again plays nothing.
		music.attemptChangeTrack("menu");
		music.attemptChangeTrack("menu");
		music.attemptChangeTrack("city");
		Assert.Equal(new[]{"menu", "city"}, Played(music));
		
		// slide moves the slider by its argument times the frame time: three steps of 0.1 at -1
		// take it from 1 to 0.7, which is saved as musicvolume and applied to the volume.
		for (int i = 0; i < 3; i++)
		{
			Host.Step(0.1f);
			music.slide(-1);
		}
		Assert.Equal(0.7f, music.getSlider(), 3);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("musicvolume", 0), 3);
		Assert.Equal(0.7f, music.audio.volume, 3);
		// The slider stays between 0 and 1.
		for (int i = 0; i < 20; i++)
		{
			music.slide(1);
		}
		Assert.Equal(1, music.getSlider());
		for (int i = 0; i < 20; i++)
		{
			music.slide(-1);
		}
		Assert.Equal(0, music.getSlider());
		// 5 times 0.1 raises it from 0 to 0.5, and a new music object reads that 0.5 back from
		// PlayerPrefs.
		music.slide(0.5f / 0.1f);
		Assert.Equal(0.5f, ((GameMusicScript) Host.Make("Music", null, typeof(AudioSource), typeof(GameMusicScript)).GetComponent("GameMusicScript")).getSlider());
		
		// panVolume(0, 1) fades from 0.5 to 0 over one second, reaching 0.25 at the halfway step;
		// loading a level brings the volume back to 0.5.
		music.panVolume(0, 1);
		Host.Step(0.5f);
		Assert.Equal(0.25f, music.audio.volume, 3);
		Host.Step(0.5f);
		Assert.Equal(0, music.audio.volume);
		GameManagerScript.loadLevel("jumping");
		Host.Step(1);
		Assert.Equal(0.5f, music.audio.volume, 3);
	}
	
	[Fact]
	public void EffectsShareOneSourceTheBellsWaitAndSfxToggles()
	{
		// Every effect plays through GameManagerScript.classAudio, and the menu item and menu back
		// sounds share one clip.
		GameManagerScript.playSlutchSound();
		GameManagerScript.playUnfreezeSound();
		GameManagerScript.playHarpSound();
		GameManagerScript.playSadWhistleSound();
		GameManagerScript.playMenuItemSound();
		GameManagerScript.playMenuItemBackSound();
		GameManagerScript.playPaperSound();
		GameManagerScript.playEnterMainMenuSound();
		GameManagerScript.playMagicChimeSound();
		GameManagerScript.playCrashSound();
		GameManagerScript.playEndJingle();
		GameManagerScript.playGongSound();
		GameManagerScript.playSizzleSound();
		GameManagerScript.playPunchSound();
		Assert.Equal(new[]{"slutch", "crackle", "harp", "sadWhistle", "menuButton", "menuButton", "paper", "smallBell", "magicChime1", "fruitSplat3", "endJingle", "gong2", "sizzle", "punch"}, Played(GameManagerScript.classAudio));
		
		GameManagerScript.classAudio.played.Clear();
		// The seeds fix each drop sound's random pick, so the four clips heard from these five
		// calls, with the bells' wait in between, come out in a set order.
		GameManagerScript.playStoreBellsSound();
		Host.Step(4.9f);
		GameManagerScript.playStoreBellsSound();
		Host.Step(0.2f);
		UnityEngine.Random.seed = 10;
		GameManagerScript.playKilledByDropSound();
		UnityEngine.Random.seed = 10;
		GameManagerScript.playKilledByDropSound();
		Host.Step(5.1f);
		UnityEngine.Random.seed = 1;
		GameManagerScript.playKilledByDropSound();
		Assert.Equal(new[]{"storeBells", "yay", "storeBells", "storeBells"}, Played(GameManagerScript.classAudio));
		
		// toggleSFX flips the mute and saves it as sfx 0 or 1.
		GameManagerScript.toggleSFX();
		Assert.True(GameManagerScript.classAudio.mute);
		Assert.Equal(0, PlayerPrefs.GetInt("sfx", -1));
		GameManagerScript.toggleSFX();
		Assert.False(GameManagerScript.classAudio.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("sfx", -1));
	}
	
	static Collider MakeBody(string name, string tag, Vector3 position)
	{
		// Builds a tagged body at a position, with a collider and a CharacterMotor.
		GameObject body = Host.Make(name, null, typeof(Collider), typeof(CharacterMotor));
		body.tag = tag;
		body.transform.position = position;
		return body.GetComponent<Collider>();
	}
	
	[Fact]
	public void AJumpPadLaunchesThePlayerUpAndIsSilentWhenMuted()
	{
		JumpPadScript pad = (JumpPadScript) Host.Make("JumpPad", null, typeof(AudioSource), typeof(JumpPadScript)).GetComponent("JumpPadScript");
		// Only the Player tag is launched, its upward velocity set to strength; the pad's sound is
		// skipped when effects are muted.
		pad.strength = 30;
		Collider player = MakeBody("Player", "Player", Vector3.zero);
		Collider bullet = MakeBody("Bullet", "bullet", Vector3.zero);
		pad.gameObject.SendMessage("OnTriggerEnter", bullet);
		Assert.Equal(0, ((CharacterMotor) bullet.GetComponent("CharacterMotor")).velocity.y);
		pad.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.Equal(30, ((CharacterMotor) player.GetComponent("CharacterMotor")).velocity.y);
		Assert.Single(pad.audio.played);
		GameManagerScript.toggleSFX();
		pad.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.Single(pad.audio.played);
	}
	
	static PortalScript MakePortal(string name, Vector3 position)
	{
		GameObject portal = Host.Make(name, null, typeof(AudioSource), typeof(ParticleEmitter), typeof(PortalScript));
		portal.transform.position = position;
		PortalScript script = (PortalScript) portal.GetComponent("PortalScript");
		// The clips are named so the tests can tell which one played.
		script.chewSounds = new[]{new AudioClip{name = "chew"}};
		script.playerTPSound = new AudioClip{name = "teleport"};
		return script;
	}
	
	[Fact]
	public void PortalsSendABulletOrThePlayerToTheLinkedEndButNotStraightBack()
	{
		// A MainCamera-tagged camera is made before the portals, and one step runs before the
		// first entry.
		Host.Make("Camera", null, typeof(Camera)).tag = "MainCamera";
		PortalScript a = MakePortal("A", Vector3.zero);
		PortalScript b = MakePortal("B", new Vector3(10, 0, 0));
		a.linkPortal = b;
		b.linkPortal = a;
		Host.Step(0.1f);
		Collider bullet = MakeBody("Bullet", "bullet", Vector3.zero);
		// A bullet entering A lands at B's x of 10 with a chew and one emitted particle; entering
		// B straight away does not send it back, but after an OnTriggerStay at B the next entry
		// does.
		a.gameObject.SendMessage("OnTriggerEnter", bullet);
		Assert.Equal(10, bullet.transform.position.x);
		Assert.Equal(new[]{"chew"}, Played(a));
		Assert.Equal(1, a.particleEmitter.emitted);
		b.gameObject.SendMessage("OnTriggerEnter", bullet);
		Assert.Equal(10, bullet.transform.position.x);
		b.gameObject.SendMessage("OnTriggerStay", bullet);
		b.gameObject.SendMessage("OnTriggerEnter", bullet);
		Assert.Equal(0, bullet.transform.position.x);
		// An untagged body plays no sound.
		a.gameObject.SendMessage("OnTriggerEnter", MakeBody("Crate", "Untagged", Vector3.zero));
		Assert.Single(a.audio.played);
		
		Collider player = MakeBody("Player", "Player", Vector3.zero);
		// The player's trip adds the teleport clip, then both portals shrink: b is at 0.58 after
		// 0.2 s and a is at zero by 0.7 s, after which a bullet is no longer moved.
		a.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.Equal(10, player.transform.position.x);
		Assert.Equal(new[]{"chew", "teleport"}, Played(a));
		Host.Step(0.2f);
		Assert.Equal(0.58f, b.transform.localScale.x, 3);
		Host.Step(0.5f);
		Assert.Equal(Vector3.zero, a.transform.localScale);
		a.gameObject.SendMessage("OnTriggerStay", bullet);
		a.gameObject.SendMessage("OnTriggerEnter", bullet);
		Assert.Equal(0, bullet.transform.position.x);
		
		// reset restores full scale, and a muted portal still moves the bullet without playing a
		// sound.
		a.reset();
		b.reset();
		Assert.Equal(Vector3.one, b.transform.localScale);
		GameManagerScript.toggleSFX();
		a.gameObject.SendMessage("OnTriggerEnter", bullet);
		Assert.Equal(10, bullet.transform.position.x);
		Assert.Equal(2, a.audio.played.Count);
	}
	
	[Fact]
	public void AcidSwallowsABulletForARefundAndThePlayerForARestart()
	{
		// The acid scene holds a level manager and the acid under a pool at y 1, scaled to 1.5.
		Host.scenes["acid"] = () =>
		{
			Host.Make("LevelManager", null, typeof(LevelManagerScript));
			GameObject pool = Host.Make("Pool", null);
			pool.transform.position = new Vector3(0, 1, 0);
			GameObject acid = Host.Make("Acid", pool.transform, typeof(Collider), typeof(AudioSource), typeof(RedAcidScript));
			acid.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		};
		Host.LoadScene("acid");
		Host.Step(0.1f);
		RedAcidScript acid = (RedAcidScript) GameObject.Find("Acid").GetComponent("RedAcidScript");
		Collider bullet = MakeBody("Bullet", "bullet", new Vector3(4, 1, 0));
		// A bullet hitting the acid is destroyed, LevelManagerScript.shots becomes 1, the collider
		// turns off and the pitch goes to 1.5.
		acid.gameObject.SendMessage("OnCollisionEnter", new Collision{collider = bullet});
		Assert.Null(GameObject.Find("Bullet"));
		Assert.Equal(1, LevelManagerScript.shots);
		Assert.False(acid.collider.enabled);
		Assert.Equal(1.5f, acid.audio.pitch);
		Host.Step(0.1f);
		// In 0.1 s the scale falls from 1.5 to 0.9 and the local x moves from 0 to 1.6, both 40
		// percent of the way to zero scale and the hit point's x of 4; the failed state freezes
		// this, and 0.2 s more of play completes it.
		Assert.Equal(0.9f, acid.transform.localScale.x, 3);
		Assert.Equal(1.6f, acid.transform.localPosition.x, 3);
		LevelManagerScript.gameState = GameState.gsFailed;
		Host.Step(0.1f);
		Assert.Equal(0.9f, acid.transform.localScale.x, 3);
		LevelManagerScript.gameState = GameState.gsPlaying;
		Host.Step(0.2f);
		Assert.Equal(Vector3.zero, acid.transform.localScale);
		Assert.Equal(4, acid.transform.position.x, 3);
		
		acid.reset();
		// In the failed state a bullet is left alone, and shots stays at 1.
		LevelManagerScript.gameState = GameState.gsFailed;
		acid.gameObject.SendMessage("OnCollisionEnter", new Collision{collider = MakeBody("Bullet", "bullet", Vector3.zero)});
		Assert.NotNull(GameObject.Find("Bullet"));
		Assert.Equal(1, LevelManagerScript.shots);
		
		acid.reset();
		LevelManagerScript.gameState = GameState.gsPlaying;
		GameManagerScript.toggleSFX();
		// The player's hit fails the level with codAcid and reloads the scene, so a new Acid is
		// found and play resumes on the next step.
		acid.gameObject.SendMessage("OnCollisionEnter", new Collision{collider = MakeBody("Player", "Player", Vector3.zero)});
		Assert.Equal(2, acid.audio.played.Count);
		Assert.Equal(GameState.gsFailed, LevelManagerScript.gameState);
		Assert.Contains("Failed : codAcid", Debug.logged);
		Assert.NotSame(acid.gameObject, GameObject.Find("Acid"));
		Host.Step(0.1f);
		Assert.Equal(GameState.gsPlaying, LevelManagerScript.gameState);
	}
}

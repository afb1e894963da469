extern alias part002;
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The world map, the in-level HUD, the pause menu and the level end (J4, J6, J7, J8).
public class LevelTests
{
	static bool Shown(string text) { return Host.ScreenText().Contains(text); }

	static bool Active(string name) { return GameObject.Find(name) != null; }

	// Runs frames until the condition holds, at most the seconds given.
	static void RunUntil(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds / Host.frameTime && !done(); i++) Host.Frames(1);
		Assert.True(done());
	}

	// A key or button pressed for one frame, then the menu's input delay left to run out.
	static void Tap(string name, int after = 15)
	{
		Host.Press(name);
		Host.Frames(after);
	}

	static float BarWidth()
	{
		string bar = Host.GuiCalls.Single(c => c.StartsWith("DrawTexture") && c.EndsWith("Health Bar"));
		return float.Parse(bar.Split('(', ')')[1].Split(',')[2]);
	}

	static void LevelScene(float endX)
	{
		Scenes.Box("Floor", 10, -1, 60, 2);
		Scenes.Level(0, 1, endX);
	}

	// The world map with the story node on the left and the signpost on the right of the level marker.
	static void MapScene()
	{
		Scenes.WorldMap("The Lonely Journey");
		GameObject story = Scenes.Box("Story Node", -8, 0, 2, 3, true);
		Scenes.Sound(story, "Story Node");
		GameObject ui = Scenes.Obj("UI", 0, 0, story);
		ui.AddComponent<Animation>()["Temple Button Popup Animation"].length = 0.5f;
		Scenes.Obj("Level Title", 0, 2, ui).AddComponent<TextMesh>();
		Scenes.Obj("Button", 0, 1, ui).AddComponent<MeshRenderer>();
		Scenes.Obj("Background", 0, 0, ui);
		WorldMapIntroStory node = story.AddComponent<WorldMapIntroStory>();
		node.level = "Candlelight Intro Story";
		node.PCButton = Scenes.Art("PC Button");

		GameObject sign = Scenes.Box("Greenlight Sign", 6, 0, 2, 3, true);
		Scenes.Obj("Level Title", 0, 2, sign).AddComponent<TextMesh>().text = "Vote for us";
		Scenes.Obj("Button", 0, 1, sign).AddComponent<MeshRenderer>();
		sign.AddComponent<SteamGreenlightTrigger>().keyboardTexture = Scenes.Art("Keyboard");
	}

	static void Walk(string direction, float seconds)
	{
		Host.Press(direction, -1);
		Host.Run(seconds);
		Host.Release(direction);
		Host.Frames(1);
	}

	[Fact]
	public void J4_WorldMap()
	{
		string prefs = System.IO.Path.GetTempFileName();
		Host.Reset(prefs);
		PlayerPrefs.SetInt("The Lonely Journey - Score = ", 31000);
		PlayerPrefs.SetInt("The Lonely Journey - Idols = ", 7);
		PlayerPrefs.SetInt("The Lonely Journey - Wax = ", 20);
		PlayerPrefs.SetInt("The Lonely Journey - Deaths = ", 2);
		PlayerPrefs.SetString("The Lonely Journey - Finshed = ", "True");
		Host.AddLevel("MainMenu", Scenes.MainMenu);
		Host.AddLevel("World Map", MapScene);
		Host.AddLevel("The Lonely Journey", () =>
		{
			LevelScene(40);
			GameObject exit = Scenes.Box("Map Exit", 4, 1, 1, 3, true);
			Scenes.Sound(exit, "Exit");
			exit.AddComponent<WorldMapTransition>();
		});
		Host.LoadLevel("World Map");
		Transform candle = GameObject.FindWithTag("Player").transform;
		Host.Run(1.1f);
		Assert.True(Active("light"));
		Assert.True(Active("Bridge"));
		Assert.False(Active("Barrier"));
		Assert.False(Shown("The Lonely Journey"));

		// The story node pops its panel up with its level's name.
		Walk("Move Left", 1);
		Assert.InRange(candle.position.x, -8.5f, -7.5f);
		Assert.True(candle.animation.IsPlaying("Candle Idle R"));
		AnimationState popup = GameObject.Find("UI").animation["Temple Button Popup Animation"];
		Assert.Equal(1f, popup.speed);
		Assert.Equal("Candlelight Intro Story", GameObject.Find("Story Node/UI/Level Title").GetComponent<TextMesh>().text);
		Assert.Contains("Story Node", Host.Sounds);

		// The level marker shows the saved results and three stars.
		Host.Press("Move Right", -1);
		Host.Frames(1);
		Assert.True(candle.animation.IsPlaying("Candle Walk R1"));
		Host.Run(1.8f);
		Host.Release("Move Right");
		Host.Frames(1);
		Assert.Equal(-1f, popup.speed);
		foreach (string text in new[] { "The Lonely Journey", "31000", "7/10", "20/25", "2" })
			Assert.True(Shown(text), text);
		Assert.True(Active("Star 3"));

		// Jump, held a moment, enters the level once after two seconds; its exit brings the candle back to the marker.
		float x = candle.position.x;
		Host.Press("Jump", 10);
		Host.Frames(1);
		Host.Run(1.9f);
		Assert.Equal("World Map", Application.loadedLevelName);
		Assert.Single(Host.Sounds, s => s == "Enter Level");
		Host.Run(0.2f);
		Assert.Equal("The Lonely Journey", Application.loadedLevelName);
		Transform hero = GameObject.Find("Player").transform;
		Host.Press("Move Right", -1);
		RunUntil(() => hero.position.x > 3.6f, 2);
		Host.Release("Move Right");
		Host.Run(1.2f);
		Assert.Equal("World Map", Application.loadedLevelName);
		candle = GameObject.FindWithTag("Player").transform;
		Host.Frames(2);
		Assert.Equal(x, candle.position.x, 3);
		Assert.True(Shown("7/10"));

		// Push clears the saved results, not the finished flag.
		Host.Run(1.1f);
		Tap("Push", 30);
		Assert.Equal(0, PlayerPrefs.GetInt("The Lonely Journey - Score = "));
		Assert.True(Shown("0/10"));
		Assert.False(Active("Star 1"));
		Assert.Contains("Reset", Host.Sounds);

		// The signpost opens the vote page; Escape returns to the main menu.
		Walk("Move Right", 1.5f);
		Assert.True(Shown("Vote for us"));
		Tap("Jump", 1);
		Assert.Contains(Host.Log, l => l.StartsWith("OpenURL http://steamcommunity.com/"));
		Tap("Escape", 1);
		Host.Run(2);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// Quitting from the menu writes the prefs: the cleared score is kept.
		Host.Run(0.5f);
		Tap("UpArrow", 30);
		Tap("Jump", 1);
		Assert.True(Host.QuitRequested);
		Assert.Contains("The Lonely Journey - Score = \t0", System.IO.File.ReadAllText(prefs));
		System.IO.File.Delete(prefs);
	}

	[Fact]
	public void J6_InLevelHUD()
	{
		Host.Reset();
		LevelScene(40);
		Player p = GameObject.Find("Player").GetComponent<Player>();
		p.flameParticleSystem.emissionRate = 30;
		Host.Run(1);
		Assert.True(Shown("25"));
		Assert.Contains("DrawTexture (206, 26, 212, 30) Health Frame", Host.GuiCalls);
		Assert.InRange(BarWidth(), 97, 99);

		Host.Press("Shoot");
		Host.Frames(1);
		Assert.Equal(24, p.shootFuel);
		Assert.True(Shown("24"));
		Assert.InRange(BarWidth(), 94, 96);
		Assert.True(Active("Fireball Xbox Button(Clone)"));
		Tap("Move Right", 1);
		Assert.True(Active("Fireball PC Button(Clone)"));
		Assert.False(Active("Map PC Button(Clone)"));
		p.GetComponent<playerHUD>().mapIngameFound = true;
		Host.Frames(1);
		Assert.True(Active("Map PC Button(Clone)"));

		// At 15 wax and below the warning sounds and the flame dims to a third.
		RunUntil(() => p.healthCur <= 15, 16);
		Host.Frames(1);
		Assert.InRange(BarWidth(), 48, 50);
		Assert.True(p.GetComponent<playerHUD>().lowHealthAudio.isPlaying);
		Assert.Equal(10, p.flameParticleSystem.emissionRate);

		// The pause menu sets the player's GameOver: the HUD hides.
		Tap("Escape", 1);
		Assert.False(Shown("24"));
		Assert.DoesNotContain(Host.GuiCalls, c => c.Contains("Health"));
		Assert.False(Active("Map HUD"));

		GameObject culled = Scenes.Obj("Culled");
		culled.AddComponent<MeshRenderer>();
		OnScreenUpdate onScreen = culled.AddComponent<OnScreenUpdate>();
		culled.SendMessage("OnBecameInvisible");
		Assert.False(onScreen.enabled);
		culled.SendMessage("OnBecameVisible");
		Assert.True(onScreen.enabled);
	}

	[Fact]
	public void J7_PauseMenu()
	{
		Host.Reset();
		Scenes.Register();
		Host.LoadLevel("The Lonely Journey");
		Host.Run(5.5f);
		RunUntil(() => Active("Fireball(Clone)"), 4);
		Host.Frames(3);
		Transform fireball = GameObject.Find("Fireball(Clone)").transform;
		Player p = GameObject.Find("Player").GetComponent<Player>();

		Tap("Escape", 1);
		Assert.Equal(0f, Time.timeScale);
		foreach (string text in new[] { "Candle Resting", "Continue", "Restart", "Brightness", "Quit", "Deaths", "1" })
			Assert.True(Shown(text), text);
		Assert.True(p.CandleHit.mute);
		float x = fireball.position.x;
		Host.Run(1);
		Assert.Equal(x, fireball.position.x);

		// Up wraps to Quit, Down comes back to Continue; Jump confirms it.
		Tap("UpArrow");
		Tap("DownArrow");
		Assert.Equal(Color.yellow, GameObject.Find("GUITextObject(Clone): Continue").guiText.color);
		Assert.Contains("Menu Change", Host.Sounds);
		Tap("Jump", 1);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("Candle Resting"));
		Assert.False(p.CandleHit.mute);
		Host.Frames(2);
		Assert.True(fireball.position.x < x);

		// Brightness: the slider shows, Move Right raises it and it is kept.
		Tap("Escape");
		Tap("DownArrow");
		Tap("DownArrow");
		Assert.Contains("HorizontalSlider (270, 220, 100, 25) 50", Host.GuiCalls);
		Host.Press("Move Right", 30);
		Host.Frames(30);
		float brightness = PlayerPrefs.GetFloat("brightness", 0);
		Assert.InRange(brightness, 55, 65);
		Assert.True(Shown(brightness.ToString()));
		Host.Frames(4);
		Assert.Equal(brightness / 255, RenderSettings.ambientLight.r, 3);

		// Quit loads build index 2, the world map, a second after the fade.
		Tap("DownArrow");
		Tap("Jump", 1);
		Assert.Equal(1f, Time.timeScale);
		Host.Run(0.9f);
		Assert.Equal("The Lonely Journey", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("World Map", Application.loadedLevelName);
	}

	// Walks the hero into the end candle and runs the end sequence until Enter is taken.
	static GameOver FinishLevel()
	{
		GameOver end = GameObject.Find("Candle End Game").GetComponent<GameOver>();
		Player p = GameObject.Find("Player").GetComponent<Player>();
		Host.Run(0.5f);
		Host.Press("Move Right", -1);
		RunUntil(() => p.GameOver, 2);
		Host.Release("Move Right");
		script_pauseMenu pause = GameObject.Find("Game Manager").GetComponent<script_pauseMenu>();
		Assert.True(pause.levelComplete);
		Tap("Escape", 1);
		Assert.False(pause.paused);
		RunUntil(() => end.displayDone, 12);
		return end;
	}

	[Fact]
	public void J8_LevelEndAndScore()
	{
		Host.Reset();
		BabyCandleLight.babyCandlesLit = 3;
		StainedGlassCollect.glassCollected = 5;
		ChestOpenClose.MapFound = false;
		Host.AddLevel("The Lonely Journey", () => LevelScene(4));
		Host.AddLevel("World Map", () => Scenes.WorldMap("The Lonely Journey"));
		Host.LoadLevel("The Lonely Journey");
		GameOver end = FinishLevel();
		Assert.InRange(end.GameScore, 20000, 29999);
		Assert.True(Shown(end.GameScore.ToString()));
		Assert.True(Shown("3 / 10"));
		Assert.Contains("Level Complete", Host.Sounds);
		Assert.Contains("Highscore", Host.Sounds);
		Assert.Equal(end.GameScore, PlayerPrefs.GetInt("The Lonely Journey - Score = "));
		Assert.Equal(3, PlayerPrefs.GetInt("The Lonely Journey - Idols = "));
		Assert.Equal(5, PlayerPrefs.GetInt("The Lonely Journey - Wax = "));
		Assert.Equal(end.LivesDisplay.text, PlayerPrefs.GetInt("The Lonely Journey - Deaths = ").ToString());
		Assert.Equal("True", PlayerPrefs.GetString("The Lonely Journey - Finshed = "));

		Tap("Enter", 1);
		Assert.Equal("World Map", Application.loadedLevelName);
		Assert.Equal(0, StainedGlassCollect.glassCollected);
		Host.Press("Move Right", -1);
		RunUntil(() => Shown("3/10"), 2);
		Assert.True(Shown(end.GameScore.ToString()));
		Assert.True(Shown("5/25"));
		Assert.True(Active("Star 2"));
		Assert.False(Active("Star 3"));
	}

	// The last level in the build order goes back to the first, as the example's first level is last.
	[Fact]
	public void J8_LastLevelReturnsToFirst()
	{
		Host.Reset();
		Host.AddLevel("Unity Logo", () => { });
		Host.AddLevel("The Lonely Journey", () => LevelScene(4));
		Host.LoadLevel("The Lonely Journey");
		FinishLevel();
		Tap("Enter", 1);
		Assert.Equal("Unity Logo", Application.loadedLevelName);
	}

	[Fact]
	public void J8_PreGameOverShrine()
	{
		Host.Reset();
		LevelScene(40);
		GameObject shrine = Scenes.Box("Shrine", 4, 1, 2, 3, true);
		shrine.AddComponent<Animation>();
		PreGameOver pre = shrine.AddComponent<PreGameOver>();
		pre.MarkerParticle = Scenes.Particles("Shrine Marker", shrine);
		pre.CandleParticle = Scenes.Particles("Shrine Candle", shrine);
		pre.LevelCompleteAudio = Scenes.Clip("Shrine Jingle");
		pre.PressKeyToEnd1 = Scenes.Text("Press To End", "Burn to finish", true);
		pre.EndGame = Scenes.Text("End Screen", "The End").gameObject;
		pre.EndGame.SetActive(false);
		Host.Run(0.5f);
		Host.Press("Move Right", 20);
		Host.Run(0.6f);
		Assert.True(Shown("Burn to finish"));

		Tap("Burn", 2);
		Assert.False(Shown("Burn to finish"));
		Assert.Contains("Shrine Jingle", Host.Sounds);
		Assert.True(shrine.animation.IsPlaying("Idle"));
		Host.Run(3.2f);
		Assert.False(Shown("The End"));
		Host.Run(0.4f);
		Assert.True(Shown("The End"));
	}
}

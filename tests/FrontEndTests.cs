using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FrontEndTests
{
	// An inspector value set by name, for the numbered fields (flame1..flame10, Flame1..Flame16).
	static void Set(object script, string field, object value) { script.GetType().GetField(field).SetValue(script, value); }

	static void Tap(string button, float wait = 0.5f)
	{
		Host.Press(button);
		Host.Run(wait);
	}

	static void WalkTo(Transform walker, float x)
	{
		for (int i = 0; i < 500 && walker.position.x < x; i++) Host.Frame();
	}

	// Runs until the time given or a level load, noting each new text on the screen.
	static List<string> Watch(List<string> seen, float until)
	{
		while (Application.loadedLevelName == "" && Time.time < until)
		{
			Host.Frame();
			if (Application.loadedLevelName == "")
				foreach (string text in Host.ScreenText())
					if (!seen.Contains(text)) seen.Add(text);
		}
		return seen;
	}

	[Fact]
	public void J1_OpeningScreens()
	{
		Host.Reset();
		Scenes.Register();
		Host.LoadLevel("Unity Logo");
		Host.Run(4.9f);
		Assert.Equal("Unity Logo", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Company", Application.loadedLevelName);

		Host.LoadLevel("Company");
		Host.Run(9.9f);
		FadeInOut fade = GameObject.FindWithTag("MainCamera").GetComponent<FadeInOut>();
		Assert.Equal(0f, fade.alpha);
		Assert.Equal("Company", Application.loadedLevelName);
		Host.Run(0.6f);
		Assert.True(fade.alpha > 0.3f);
		Host.Run(0.6f);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Host.LoadLevel("Company");
		Host.Run(1f);
		Host.Press("Jump");
		Host.Run(0.9f);
		Assert.Equal("Company", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// The story card goes on to the next level in build order, or to the menu on Jump.
		Host.LoadLevel("Candlelight Intro Story");
		Host.Run(9.9f);
		Assert.Equal("Candlelight Intro Story", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("The Lonely Journey", Application.loadedLevelName);
		Host.LoadLevel("Candlelight Intro Story");
		Tap("Jump", 1.9f);
		Assert.Equal("Candlelight Intro Story", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void J2_MainMenu()
	{
		Host.Reset();
		Scenes.Register();
		Host.LoadLevel("MainMenu");
		Host.Run(0.5f);
		List<string> screen = Host.ScreenText();
		foreach (string option in new[] { "Adventure", "Brightness", "Music Volume", "Credits", "Quit", "copyright 2016" })
			Assert.Contains(option, screen);
		Assert.Equal(Color.yellow, GameObject.Find("GUITextObject(Clone): Adventure").guiText.color);
		Assert.True(GameObject.Find("Main Menu").audio.isPlaying);

		// Brightness: one step right of the middle (40 of 80) shows 51 % and lights the scene.
		Tap("DownArrow");
		Assert.Equal(Color.yellow, GameObject.Find("GUITextObject(Clone): Brightness").guiText.color);
		Assert.Equal(new Color(1, 1, 1, 1), GameObject.Find("GUITextObject(Clone): Adventure").guiText.color);
		Tap("Move Right");
		Assert.Equal(41f, PlayerPrefs.GetFloat("brightness", 0));
		Assert.Equal(41f / 255, RenderSettings.ambientLight.r, 4);
		Assert.Contains("51", Host.ScreenText());

		// Music volume: one step down from 0.4; the menu music follows the saved value.
		Tap("DownArrow");
		Tap("Move Left");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("musicVol", 0), 4);
		Assert.Equal(0.3f, GameObject.Find("Main Menu").audio.volume, 4);
		Assert.Contains("3", Host.ScreenText());
		Assert.Contains("Menu Change", Host.Sounds);

		// Credits: they run until the last credit reaches the end, then the menu comes back.
		Tap("DownArrow");
		Tap("Jump", 1.1f);
		Assert.Equal("Credits", Application.loadedLevelName);
		Assert.Contains("Menu Confirm", Host.Sounds);
		Host.Run(3.5f);
		Assert.Equal("Credits", Application.loadedLevelName);
		Host.Run(0.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.LoadLevel("Credits");
		Host.Press("Back", -1);
		Host.Run(2.1f);
		Host.Release("Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// Adventure before the first level is finished: the intro story, with the loading text
		// until a level with the player is up.
		Scenes.Text("Loading", "Loading...").gameObject.AddComponent<LoadingScreen>();
		Host.Run(0.5f);
		Tap("Jump", 1.1f);
		Assert.Equal("Candlelight Intro Story", Application.loadedLevelName);
		Assert.Contains("Loading...", Host.ScreenText());
		Host.Run(10.2f);
		Assert.Equal("The Lonely Journey", Application.loadedLevelName);
		Assert.DoesNotContain("Loading...", Host.ScreenText());

		// Once it is finished, Adventure goes to the world map (build index 2).
		PlayerPrefs.SetString("The Lonely Journey - Finshed = ", "True");
		Host.LoadLevel("MainMenu");
		Host.Run(0.5f);
		Tap("Jump", 1.1f);
		Assert.Equal(2, Application.loadedLevel);

		// Up from the first option wraps to Quit.
		Host.LoadLevel("MainMenu");
		Host.Run(0.5f);
		Tap("UpArrow");
		Assert.False(Host.QuitRequested);
		Tap("Jump", 0.1f);
		Assert.True(Host.QuitRequested);
	}

	// The intro cutscene (IntroStory): the camera tours three candles, smoke spirits snuff them and
	// ten flames, the last candle relights and the captions play.
	static IntroStory IntroScene()
	{
		GameObject cam = Scenes.Camera();
		cam.AddComponent<CameraAttributes>();
		cam.AddComponent<Animation>()["Camera Shake"].length = 0.3f;
		Scenes.Obj("Beginning Point", -30, 0);
		Scenes.Obj("Mid Point", 10, 0);
		Scenes.Obj("End Point", 40, 0);
		GameObject story = Scenes.Obj("Story Text", 0, 5);
		story.AddComponent<TextMesh>();
		story.AddComponent<MeshRenderer>();
		Scenes.Sound(story, "Intro Theme", 120);
		IntroStory s = story.AddComponent<IntroStory>();
		s.Speed = 10;
		s.scaredFaceTexture = Scenes.Art("Scared Face");
		foreach (string clip in new[] { "smokeAppear", "smokeAttack", "smokeMove", "birds", "candleIgnite" })
			Set(s, clip, Scenes.Clip(clip));
		for (int i = 1; i <= 3; i++)
		{
			GameObject candle = Scenes.Obj("Candle " + i, i * 20 - 40, 0);
			Scenes.Obj("Candle Character", 0, 0, candle).AddComponent<Animation>();
			GameObject face = Scenes.Obj("Candle Face", 0, 0, candle);
			face.AddComponent<MeshRenderer>();
			GameObject monster = Scenes.Obj("Smoke Monster " + i, i * 20 - 35, 3);
			monster.AddComponent<ParticleSystem>();
			monster.AddComponent<Light>();
			monster.AddComponent<Animation>();
			Set(s, "candle" + i, candle.transform);
			Set(s, "candleFace" + i, face);
			Set(s, "smokeMonster" + i, monster.transform);
			Set(s, "chargeSpot" + i, Scenes.Obj("Charge Spot", -5, -3, monster).transform);
		}
		s.candle3.gameObject.tag = "Player";
		GameObject flame = Scenes.Obj("Flame", 0, 1, s.candle3.gameObject);
		flame.AddComponent<ParticleSystem>();
		flame.AddComponent<Light>();
		s.chargeSpot4 = Scenes.Obj("Charge Spot 4", 0, 0, s.smokeMonster3.gameObject).transform;
		for (int i = 1; i <= 4; i++) Scenes.Obj("Body " + i, 0, i * 0.5f, s.smokeMonster1.gameObject).AddComponent<LineRenderer>();
		foreach (string hand in new[] { "rightHand1", "leftHand1" })
		{
			GameObject h = Scenes.Obj(hand, 0, 1, s.smokeMonster1.gameObject);
			h.AddComponent<LineRenderer>();
			h.AddComponent<Lightning>();
			Set(s, hand, h.transform);
		}
		for (int i = 1; i <= 10; i++)
		{
			GameObject f = Scenes.Obj("Flame " + i, i * 2, 0);
			f.AddComponent<ParticleSystem>().emissionRate = 50;
			f.AddComponent<Light>();
			Set(s, "flame" + i, f.transform);
		}
		for (int i = 1; i <= 7; i++) Set(s, "birds" + i, Scenes.Particles("Birds " + i).transform);
		return s;
	}

	[Fact]
	public void J3_IntroStory()
	{
		Host.Reset();
		Host.AddLevel("The Lonely Journey", () => { });
		Host.AddLevel("World Map", () => { });
		IntroStory s = IntroScene();
		TextMesh caption = s.GetComponent<TextMesh>();
		ParticleSystem lastFlame = s.candle3.GetComponentInChildren<ParticleSystem>();
		// The intro music starts on an animation event.
		GameObject music = Scenes.Obj("Intro Music");
		Scenes.Sound(music, "Intro Level Music", 120);
		music.AddComponent<IntroLevelMusic>();
		// ScrollingText lights its candle after 2 s.
		GameObject scroll = Scenes.Obj("Scrolling Text");
		scroll.AddComponent<GUIText>();
		ScrollingText st = scroll.AddComponent<ScrollingText>();
		st.candleLight = Scenes.Obj("Scroll Candle Light").AddComponent<Light>();
		st.candleFlame = Scenes.Particles("Scroll Candle Flame");
		Host.Run(1f);
		music.SendMessage("playAudio");
		Assert.True(music.audio.isPlaying);
		Assert.Equal(0f, st.candleLight.range);
		Assert.False(st.candleFlame.enableEmission);
		Host.Run(1.1f);
		Assert.Equal(16f, st.candleLight.range);
		Assert.True(st.candleFlame.enableEmission);

		Host.Run(12f);
		// The first spirit charges onto its candle before it goes out.
		Assert.Equal(s.chargeSpot1.position, s.smokeMonster1.position);
		Assert.False(s.candle1.gameObject.active);
		Assert.Equal("Scared Face", s.candleFace1.renderer.material.mainTexture.name);
		List<string> captions = Watch(new List<string>(), 85);
		// The candles and the flames are out, the spirits gone, and the last candle burns again.
		Assert.False(s.candle2.gameObject.active);
		Assert.False(s.smokeMonster3.gameObject.active);
		Assert.False(s.flame10.gameObject.active);
		Assert.Equal(150f, lastFlame.emissionRate);
		Assert.True(lastFlame.light.enabled);
		Assert.Equal("Now our adventure begins", caption.text);
		Watch(captions, 120);
		Assert.Equal(new[] { "A lone candle still burns", "Now our adventure begins", "Find the lost candles", "Bring light back to the land" }, captions);
		Assert.Equal("The Lonely Journey", Application.loadedLevelName);
		Assert.InRange(Time.time, 98f, 101f);
	}

	// The older story text: timed GUIText captions, candles and flames, then the world map (index 2).
	static StoryText StoryTextScene()
	{
		Scenes.Camera();
		GameObject go = Scenes.Obj("Story");
		Scenes.Sound(go, "Story Music", 100);
		StoryText st = go.AddComponent<StoryText>();
		st.candleLight = Scenes.Obj("Candle Light");
		st.candleLight.AddComponent<Light>();
		st.candleLight2 = Scenes.Obj("Candle Light 2");
		st.candleFlame = Scenes.Particles("Candle Flame");
		st.mysterySmoke = Scenes.Particles("Mystery Smoke");
		for (int i = 1; i <= 16; i++) Set(st, "Flame" + i, Scenes.Particles("Flame " + i));
		st.rain = Scenes.Obj("Rain");
		st.rain.SetActive(false);
		st.fog = Scenes.Obj("Fog");
		st.fog.AddComponent<ParticleEmitter>();
		st.fog.SetActive(false);
		st.rainSound = Scenes.Sound(Scenes.Obj("Rain Sound"), "Rain", 30);
		st.windSound = Scenes.Sound(Scenes.Obj("Wind Sound"), "Wind", 30);
		st.smokeSound = Scenes.Clip("Smoke");
		st.flameOnSound = Scenes.Clip("Flame On");
		st.flameOffSound = Scenes.Clip("Flame Off");
		st.message1 = Scenes.Text("Message 1", "", true);
		st.message2 = Scenes.Text("Message 2", "", true);
		return st;
	}

	[Fact]
	public void J3_StoryText()
	{
		Host.Reset();
		Scenes.Register();
		StoryText st = StoryTextScene();
		List<string> shown = Watch(new List<string>(), 52);
		// Darkness: the candle and every flame are out, the rain falls.
		Assert.False(st.candleLight.active);
		Assert.False(st.Flame16.isPlaying);
		Assert.True(st.rain.active);
		Assert.True(st.rainSound.isPlaying);
		Watch(shown, 100);
		Assert.Equal(new[] { "Lantern Owl Studio", "Presents", "Candlelight", "Remember...  Light is life" }, shown.GetRange(0, 4));
		Assert.Equal("give light back to the land", shown[shown.Count - 1]);
		Assert.Contains("Or some unknown force", shown);
		Assert.InRange(Time.time, 85f, 87f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("Flame On", Host.Sounds);
		Assert.Contains("Flame Off", Host.Sounds);
	}

	[Fact]
	public void J3_CutsceneSkips()
	{
		// Jump skips the intro: 5 s of fade, then the world map once the first level is finished.
		Host.Reset();
		Host.AddLevel("The Lonely Journey", () => { });
		Host.AddLevel("World Map", () => { });
		PlayerPrefs.SetString("The Lonely Journey - Finshed = ", "True");
		IntroScene();
		Host.Run(3f);
		Tap("Jump", 4.9f);
		Assert.Equal("", Application.loadedLevelName);
		Assert.Equal(1f, GameObject.Find("Main Camera").GetComponent<FadeInOut>().alpha);
		Host.Run(0.2f);
		Assert.Equal("World Map", Application.loadedLevelName);

		// Enter skips the story text: the music steps down and level 2 loads 2 s later.
		Host.Reset();
		Scenes.Register();
		StoryText st = StoryTextScene();
		Host.Run(6f);
		Tap("Enter", 1.1f);
		Assert.Equal(0.1f, st.audio.volume, 4);
		Host.Run(0.8f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void J5_LevelStartBanner()
	{
		Host.Reset();
		Scenes.Register();
		Host.LoadLevel("The Lonely Journey");
		Host.Press("Move Right", -1);
		Host.Run(0.1f);
		Player player = GameObject.Find("Player").GetComponent<Player>();
		Camera cam = GameObject.FindWithTag("MainCamera").camera;
		Assert.Contains("The Lonely Journey", Host.ScreenText());
		Assert.Contains("Find the lost candles", Host.ScreenText());
		Assert.False(cam.enabled);
		Assert.False(player.CanDamage);

		// The title fades through Fade.use.Alpha while the candle cannot move.
		Host.Run(2.4f);
		Assert.Equal(0.5f, GameObject.Find("Title(Clone)").guiText.material.color.a, 1);
		Assert.Equal(0f, player.transform.position.x, 2);

		Host.Run(2.6f);
		Assert.DoesNotContain("The Lonely Journey", Host.ScreenText());
		Assert.True(cam.enabled);
		Assert.True(player.CanDamage);
		Host.Run(1f);
		Host.Release("Move Right");
		Assert.True(player.transform.position.x > 1);
	}

	[Fact]
	public void J9_MusicAndSound()
	{
		Host.Reset();
		PlayerPrefs.SetFloat("musicVol", 0.5f);
		Host.AddLevel("Music Level", () =>
		{
			Scenes.Box("Floor", 20, -1, 60, 2);
			Scenes.Level(0, 1, 24);
			GameObject system = Scenes.Obj("Music System");
			system.AddComponent<AudioSource>();
			system.AddComponent<MusicSystem>().SoundTracks = new[] { Scenes.Clip("Cave Theme", 60), Scenes.Clip("Forest Theme", 60) };
			Scenes.Box("Forest Zone", 5, 1, 4, 4, true).AddComponent<MusicTrigger>().songNumber = 1;
			Scenes.Box("Cave Zone", 22, 1, 8, 4, true).AddComponent<MusicTrigger>();
			GameObject birds = Scenes.Box("Birds", 10, 1, 1, 4, true);
			Scenes.Sound(birds, "Birds");
			birds.AddComponent<PlayAudio>();
			foreach (string bell in new[] { "Bell 1", "Bell 2" })
				Scenes.Sound(Scenes.Obj(bell, 30, 0), "Bell").gameObject.AddComponent<RandomAudioPitch>();
			GameObject crate = Scenes.Box("Crate", 34, 3, 1, 1);
			crate.AddComponent<Rigidbody>();
			Scenes.Sound(crate, "Crate Hit");
			crate.AddComponent<CollisionSound>();
			GameObject barrel = Scenes.Box("Barrel", 36, 3, 1, 1);
			barrel.AddComponent<Rigidbody>();
			Scenes.Sound(barrel, "Barrel Hit");
			barrel.AddComponent<CollisionSoundPlayer>();
		});
		Host.LoadLevel("Music Level");
		AudioSource music = GameObject.Find("Music System").audio;
		Player player = GameObject.Find("Player").GetComponent<Player>();
		Host.Run(1.5f);

		// Props: each bell its own pitch, impact sounds on landing.
		float pitch1 = GameObject.Find("Bell 1").audio.pitch, pitch2 = GameObject.Find("Bell 2").audio.pitch;
		Assert.InRange(pitch1, 0.9f, 1.1f);
		Assert.NotEqual(pitch1, pitch2);
		Assert.Contains("Crate Hit", Host.Sounds);
		Assert.InRange(GameObject.Find("Crate").audio.pitch, 0.9f, 1.1f);
		Assert.Contains("Barrel Hit", Host.Sounds);
		Assert.Contains("hit!", Host.Log);

		// Walking into the forest zone starts its song at the saved volume; walking out fades it.
		Host.Press("Move Right", -1);
		WalkTo(player.transform, 5);
		Assert.True(music.isPlaying);
		Assert.Equal("Forest Theme", music.clip.name);
		Assert.Equal(0.5f, music.volume);
		WalkTo(player.transform, 10);
		Host.Run(0.2f);
		Assert.Contains("Birds", Host.Sounds);
		Host.Run(0.5f);
		Assert.False(music.isPlaying);

		// The cave zone plays until the end candle is lit, then the music fades out.
		WalkTo(player.transform, 20);
		Assert.True(music.isPlaying);
		Assert.Equal("Cave Theme", music.clip.name);
		Host.Run(3f);
		Assert.True(music.isPlaying);
		Host.Run(2f);
		Assert.True(GameObject.Find("Candle End Game").GetComponent<GameOver>().gameOver);
		Assert.False(music.isPlaying);
		Host.Release("Move Right");
	}
}

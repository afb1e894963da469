/*
 * Builds every scene of the example in code and registers them with Host in build order. Small
 * helpers make named objects, boxes, placeholder clips and textures, sounds and GUI pieces, and
 * the larger builders stack them into the player, the frame every level shares, the end candle,
 * the menus and the world map. Register gives each builder to Host.AddLevel, and Host calls it
 * after clearing the old scene whenever that level loads. Objects passed through Host.Prefab leave
 * the scene and serve as assets for Instantiate. The part002 alias picks the world map type from
 * the 002 part, because the 001 part declares one with the same name.
 */
extern alias part002;
using UnityEngine;

// The scenes of the example, built in code as the editor's scene files would hold them: objects, names,
// tags, children and inspector values, with blank placeholder art and clips. The tests build their own
// scenes from the same pieces.
public static class Scenes
{
	/// <summary>
	/// The parent is set before the position, and Transform.position is a world position, so x and
	/// y are world coordinates, not offsets from the parent; z is always 0.
	/// </summary>
	public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// The collider is w by h and 2 deep on z. With trigger set it reports overlaps instead of
	/// blocking.
	/// </summary>
	public static GameObject Box(string name, float x, float y, float w, float h, bool trigger = false)
	{
		GameObject go = Obj(name, x, y);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(w, h, 2);
		box.isTrigger = trigger;
		return go;
	}

	public static AudioClip Clip(string name, float length = 1f) { return new AudioClip(name, length); }

	/// <summary>
	/// A blank 64 by 64 texture; only its name tells it apart from the others.
	/// </summary>
	public static Texture2D Art(string name) { return new Texture2D(64, 64) { name = name }; }

	public static AudioSource Sound(GameObject go, string clip, float length = 1f)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Clip(clip, length);
		return source;
	}

	public static AudioSource SoundChild(GameObject parent, string name)
	{
		return Sound(Obj(name, 0, 0, parent), name);
	}

	public static ParticleSystem Particles(string name, GameObject parent = null)
	{
		return Obj(name, 0, 0, parent).AddComponent<ParticleSystem>();
	}

	/// <summary>
	/// With prefab set, the object becomes an asset that scripts copy and is taken out of the
	/// scene, so Host.ScreenText does not list it. Otherwise the text shows as soon as it is not
	/// empty.
	/// </summary>
	public static GUIText Text(string name, string text = "", bool prefab = false)
	{
		GameObject go = Obj(name);
		GUIText t = go.AddComponent<GUIText>();
		t.text = text;
		if (prefab) Host.Prefab(go);
		return t;
	}

	public static GUITexture Picture(string name, bool prefab = false)
	{
		GameObject go = Obj(name);
		GUITexture t = go.AddComponent<GUITexture>();
		t.texture = Art(name);
		if (prefab) Host.Prefab(go);
		return t;
	}

	/// <summary>
	/// A renderer-carrying asset. Callers add colliders, bodies and scripts to it afterwards, and
	/// every copy then starts with them.
	/// </summary>
	public static GameObject Prefab(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<MeshRenderer>();
		return Host.Prefab(go);
	}

	/// <summary>
	/// FadeInOut starts at alpha 1 with its fade set to fade in at fadeSpeed 1. Every scene here
	/// calls this, so each opens black and is clear after 1 / (1 × 0.02) = 50 frames of Host's
	/// 0.02-second step.
	/// </summary>
	public static GameObject Camera()
	{
		GameObject cam = Obj("Main Camera", 0, 2);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		cam.AddComponent<FadeInOut>().fadeTexture = Art("Black");
		return cam;
	}

	// The candle hero, with its spawn point and the HUD icon it looks for.
	public static Player Player(float x, float y)
	{
		// The spawn point is a top-level object at the player's start position, not a child, so it
		// stays put when the player moves.
		Obj("Player Spawn", x, y);
		Picture("Fireball Icon");
		GameObject go = Obj("Player", x, y);
		go.tag = "Player";
		go.AddComponent<CharacterController>();
		go.AddComponent<LineRenderer>();
		Player p = go.AddComponent<Player>();
		Obj("Candle Character", 0, 0, go).AddComponent<Animation>();
		Obj("Light Effects", 0, 0, go).AddComponent<LightEffects>();
		p.candleFace = Obj("Candle Face", 0, 0, go);
		p.candleFace.AddComponent<MeshRenderer>();
		p.innerMesh = Obj("Inner Mesh", 0, 0, go);
		p.flameParticleSystem = Particles("Flame", go);
		p.DamageParticleSystem = Particles("Damage Particles", go);
		p.MeltParticleSystem = Particles("Melt Particles", go);
		p.nearDeathFlame = Particles("Near Death Flame", go);
		p.BurnParticleSystem = Particles("Burn Particles", go);
		p.CandleHit = SoundChild(go, "Candle Hit");
		p.CandleHappy = SoundChild(go, "Candle Happy");
		p.CandleBurn = SoundChild(go, "Candle Burn");
		p.CandleJump = SoundChild(go, "Candle Jump");
		p.CandleDead = SoundChild(go, "Candle Dead");
		p.CandleShoot = SoundChild(go, "Candle Shoot");
		p.spawnSound = SoundChild(go, "Spawn Sound");
		p.healthSound = SoundChild(go, "Health Sound");
		p.poisonedSmoke = Obj("Poisoned Smoke", 0, 0, go).transform;
		p.halo = Obj("Halo", 0, 0, go).transform;
		p.halo.gameObject.AddComponent<Animation>();
		p.fireball = Particles("Fireball", go).transform;
		p.scaredFaceTexture = Art("Scared Face");
		p.madFaceTexture = Art("Mad Face");
		p.hurtFaceTexture = Art("Hurt Face");
		// The bullet asset has gravity off and a DestroyTimer, and every fired copy inherits both.
		p.bullet = Prefab("Bullet");
		p.bullet.AddComponent<BoxCollider>();
		p.bullet.AddComponent<Rigidbody>().useGravity = false;
		p.bullet.AddComponent<ParticleSystem>();
		p.bullet.AddComponent<Light>();
		p.bullet.AddComponent<DestroyTimer>();
		p.graveStone = Prefab("Grave Stone");
		p.spawnParticle = Prefab("Spawn Particle");
		p.deathParticle = Prefab("Death Particle");
		p.maxSpeed = 10;
		p.burnModifier = 3;
		p.burnHealthLose = 2;
		p.shotHealthLose = 1;
		p.burnTime = 1;
		p.speedBoast = 5;
		p.bulletSpeed = 1000;
		p.candleFire = true;
		return p;
	}

	// What a level holds around the player: the following camera, the HUD, the pause menu and the end candle.
	public static Player Level(float x, float y, float endX)
	{
		// Only level cameras get CameraAttributes. The card, menu, map and credits cameras come
		// straight from Camera.
		Camera().AddComponent<CameraAttributes>();
		Player p = Player(x, y);
		p.gameObject.AddComponent<playerHealthBar>().healthBar = Art("Health Bar");
		playerHUD hud = p.gameObject.AddComponent<playerHUD>();
		hud.healthFrame = Art("Health Frame");
		hud.lowHealthAudio = SoundChild(p.gameObject, "Low Health");
		hud.fireballPCButton = Picture("Fireball PC Button", true).gameObject;
		hud.fireballXboxButton = Picture("Fireball Xbox Button", true).gameObject;
		hud.mapPCButton = Picture("Map PC Button", true).gameObject;
		hud.mapXboxButton = Picture("Map Xbox Button", true).gameObject;
		Text("GUI Text - Fireball Counter");
		Text("GUI Text - Glass Collected", "0");
		Text("GUI Text - Glass (/25)", "/25");
		Picture("Glass Collected").gameObject.AddComponent<Animation>();
		Picture("Health Frame Background");
		Picture("Map HUD").gameObject.AddComponent<Animation>();
		Obj("Map in-Game");

		// The pause menu sits on the object tagged GameManager, beside the looping 120-second
		// level music.
		GameObject manager = Obj("Game Manager");
		manager.tag = "GameManager";
		Sound(manager, "Level Music", 120).loop = true;
		script_pauseMenu pause = manager.AddComponent<script_pauseMenu>();
		// script_pauseMenu.HandleInput compares the selected entry with the string "Brightness".
		// This entry must match it exactly, or left and right no longer change and save the
		// brightness.
		pause.menuDescriptions = new[] { "Continue", "Restart", "Brightness", "Quit" };
		pause.guiTextObject = Text("GUI Text Object", "", true).gameObject;
		pause.backgroundTextureObject = Picture("Menu Background", true);
		// HandleInput paints the selected option in Yellowcolor and turns the one it leaves back
		// to Graycolor.
		pause.Yellowcolor = Color.yellow;
		pause.Whitecolor = new Color(1, 1, 1, 1);
		pause.Graycolor = Color.gray;
		pause.Redcolor = Color.red;
		pause.changeSelectionSFX = Clip("Menu Change");
		pause.confirmSelectionSFX = Clip("Menu Confirm");
		// The end candle stands at the player's start height y.
		EndCandle(endX, y);
		return p;
	}

	// "Candle End Game": the end candle that scores the run.
	public static GameOver EndCandle(float x, float y)
	{
		// A 1 by 3 trigger tagged EndGame, so the player walks into it instead of stopping against
		// it.
		GameObject go = Box("Candle End Game", x, y, 1, 3, true);
		go.tag = "EndGame";
		go.AddComponent<Animation>();
		GameOver end = go.AddComponent<GameOver>();
		end.MarkerParticle = Particles("Marker Particle", go);
		end.CandleParticle = Particles("Candle Particle", go);
		end.startParticle = Particles("Start Particle", go);
		end.HighScoreLabel = Text("High Score Label", "Best", true);
		end.HighScoreDisplay = Text("High Score Display", "", true);
		end.ScoreLabel = Text("Score Label", "Score", true);
		end.ScoreDisplay = Text("Score Display", "", true);
		// The score display carries a Counter with its own points clip.
		end.ScoreDisplay.gameObject.AddComponent<Counter>().points = Clip("Points");
		end.LivesLabel = Text("Lives Label", "Deaths", true);
		end.LivesDisplay = Text("Lives Display", "", true);
		end.TorchLabel = Text("Torch Label", "Idols", true);
		end.TorchDisplay = Text("Torch Display", "", true);
		end.MapLabel = Text("Map Label", "Map", true);
		end.MapDisplay = Text("Map Display", "", true);
		end.message1 = Text("End Message 1", "Level Complete", true);
		end.message2 = Text("End Message 2", "Press Enter to continue", true);
		end.Controls1 = Picture("End Controls 1", true);
		end.Controls2 = Picture("End Controls 2", true);
		end.star = Picture("Star", true);
		end.starUnchecked = Picture("Star Unchecked", true);
		end.newHighscore = Picture("New Highscore", true);
		end.uiBackground = Picture("UI Background", true);
		end.hintBackground = Picture("Hint Background", true);
		end.LevelCompleteAudio = Clip("Level Complete", 3);
		end.StarAudio = Clip("Star");
		end.highscoreAudio = Clip("Highscore");
		// The world map node below gets the same three thresholds: 10000, 20000 and 30000.
		end.oneStarScore = 10000;
		end.twoStarScore = 20000;
		end.threeStarScore = 30000;
		return end;
	}

	/// <summary>
	/// A title card: a camera, plus an object named Card that holds an 8-second clip and the screen
	/// script T.
	/// </summary>
	static void Card<T>(string clip) where T : MonoBehaviour, new()
	{
		Camera();
		GameObject card = Obj("Card");
		Sound(card, clip, 8);
		card.AddComponent<T>();
	}

	public static void MainMenu()
	{
		Camera();
		GameObject menu = Obj("Main Menu");
		Sound(menu, "Menu Music", 60).loop = true;
		// MusicFrontEnd sits on the same object as the looping 60-second menu music.
		menu.AddComponent<MusicFrontEnd>().musicVol = 0.4f;
		MainMenuNew m = menu.AddComponent<MainMenuNew>();
		m.menuDescriptions = new[] { "Adventure", "Brightness", "Music Volume", "Credits", "Quit" };
		m.guiTextObject = Text("GUI Text Object", "", true).gameObject;
		m.Yellowcolor = Color.yellow;
		m.Whitecolor = new Color(1, 1, 1, 1);
		m.Redcolor = Color.red;
		m.changeSelectionSFX = Clip("Menu Change");
		m.confirmSelectionSFX = Clip("Menu Confirm");
		m.inputTimer = 1;
	}

	// The world map: a walking candle and the node of the first level.
	public static part002::WorldMap WorldMap(string level)
	{
		Camera();
		// The walking candle is tagged Player and has gravity off. Its 1-wide box spans x -4.5 to
		// -3.5, outside the node's 2-wide trigger at x -1 to 1, so it starts off the level node.
		GameObject candle = Box("Map Candle", -4, 0, 1, 2);
		candle.tag = "Player";
		candle.AddComponent<Rigidbody>().useGravity = false;
		candle.AddComponent<Animation>();
		candle.AddComponent<WorldMapController>().speed = 4;
		// The node is named after the level it opens and carries the trigger and the entry sound.
		GameObject node = Box(level, 0, 0, 2, 3, true);
		Sound(node, "Enter Level");
		// Labels get their own name without " Label", so "Idols Label" reads "Idols". The other
		// texts start empty, and Host.ScreenText skips empty text, so only the four labels show
		// until the displays are filled.
		foreach (string child in new[] { "Background", "Level Title", "Score Display", "Idols Display", "Wax Display",
			"Deaths Display", "Score Label", "Idols Label", "Wax Label", "Deaths Label" })
			Obj(child, 0, 2, node).AddComponent<TextMesh>().text = child.EndsWith("Label") ? child.Replace(" Label", "") : "";
		// Plain named children with no components.
		foreach (string child in new[] { "Barrier", "Bridge", "Star 1", "Star 2", "Star 3", "Star Dark 1", "Star Dark 2", "Star Dark 3", "light" })
			Obj(child, 0, 0, node);
		GameObject reset = Obj("Reset Effect", 0, 0, node);
		reset.AddComponent<ParticleSystem>();
		Sound(reset, "Reset");
		Obj("Button", 0, 1, node).AddComponent<MeshRenderer>();
		part002::WorldMap map = node.AddComponent<part002::WorldMap>();
		// Register passes "The Lonely Journey", the same name it gives the first level in
		// Host.AddLevel.
		map.level = level;
		map.PCButton = Art("PC Button");
		map.XboxButton = Art("Xbox Button");
		map.oneStarScore = 10000;
		map.twoStarScore = 20000;
		map.threeStarScore = 30000;
		return map;
	}

	// The first level: a floor with a checkpoint, a wax orb, a fireball launcher and the end candle.
	public static void FirstLevel()
	{
		// An 80-wide floor centred at x 30 spans x -10 to 70. At height 2 and y -1, its top is at
		// y 0, under both the player at x 0 and the end candle at x 40.
		Box("Floor", 30, -1, 80, 2);
		Level(0, 1, 40);
		GameObject banner = Obj("Start Level");
		StartLevel start = banner.AddComponent<StartLevel>();
		start.messageText1 = "The Lonely Journey";
		start.messageText2 = "Find the lost candles";
		start.message1 = Text("Title", "", true);
		start.message2 = Text("Subtitle", "", true);
		start.Yellowcolor = Color.yellow;

		// The campfire checkpoint is a trigger at x 12. Its halo child starts inactive, and its
		// spawn point is a separate top-level object at the same spot.
		GameObject camp = Box("Campfire", 12, 1, 2, 3, true);
		Sound(camp, "Camp Fire");
		Obj("Halo", 0, 0, camp).SetActive(false);
		SpawnPointJS spawn = camp.AddComponent<SpawnPointJS>();
		spawn.spawnPoint = Obj("Campfire Spawn", 12, 1);
		spawn.fire = Particles("Camp Flame", camp);
		spawn.smoke = Particles("Camp Smoke", camp);
		spawn.lightOn = Obj("Camp Light", 0, 0, camp).AddComponent<Light>();
		spawn.spawnMessage1 = Text("Spawn Message", "", true);

		GameObject orb = Box("Wax Orb", 20, 1, 1, 1);
		orb.AddComponent<ParticleSystem>().Play();
		// The trigger is made at the orb's position, then parented, then found again by its name
		// on the next line, so both strings must stay the same.
		Box("Orb Trigger", 20, 1, 1, 1, true).transform.parent = orb.transform;
		orb.transform.FindChild("Orb Trigger").gameObject.AddComponent<GiveHealthOrb>().infiniteLife = true;

		// The launcher is its own spawn point at x 30, between the checkpoint and the end candle.
		GameObject launcher = Obj("Fireball Launcher", 30, 1);
		Particles("Spawn Point", launcher);
		FireballNew fire = launcher.AddComponent<FireballNew>();
		fire.spawnPoint = launcher.transform;
		fire.Speed = -6;
		fire.spawnTimer = 3;
		// The fireball asset is a gravity-free trigger. It deals 5 through FireballDamageJS and
		// carries a DestroyTimer.
		fire.fireball = Prefab("Fireball");
		fire.fireball.AddComponent<BoxCollider>().isTrigger = true;
		fire.fireball.AddComponent<Rigidbody>().useGravity = false;
		fire.fireball.AddComponent<ParticleSystem>();
		fire.fireball.AddComponent<FireballDamageJS>().damageAmount = 5;
		fire.fireball.AddComponent<DestroyTimer>();
	}

	// The credits roll up until the last credit reaches the end of the scroll.
	public static void Credits()
	{
		Camera();
		// The end trigger spans y 9.5 to 10.5. The 1-high last credit tops out at y 0.5 and rises
		// at 5 units a second, so their edges meet after (9.5 − 0.5) / 5 = 1.8 seconds.
		GameObject end = Box("Credits End", 0, 10, 4, 1, true);
		Sound(end, "Credits Music", 60);
		GameObject roll = Box("Last Credit", 0, 0, 1, 1);
		roll.AddComponent<Rigidbody>().useGravity = false;
		roll.rigidbody.velocity = new Vector3(0, 5, 0);
		end.AddComponent<Credits>().stopCredits = roll;
	}

	// The build order: index 2 is the world map, which the menu, the story and the pause menu load by number.
	public static void Register()
	{
		Host.AddLevel("Unity Logo", () => Card<UnityLogoScreen>("Logo"));
		Host.AddLevel("Company", () => Card<CompanyScreen>("Company Jingle"));
		Host.AddLevel("World Map", () => WorldMap("The Lonely Journey"));
		Host.AddLevel("MainMenu", MainMenu);
		Host.AddLevel("Candlelight Intro Story", () => Card<StoryScreen>("Story Music"));
		Host.AddLevel("The Lonely Journey", FirstLevel);
		Host.AddLevel("Credits", Credits);
	}
}

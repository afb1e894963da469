using System;
using UnityEngine;
using Xunit;

public class HeroTests
{
	// A level with a floor from x -10 to 70, the candle at x 0 and whatever the test adds.
	static Player Level(Action build = null, float endX = 68)
	{
		Host.Reset();
		Host.AddLevel("Test", () =>
		{
			Scenes.Box("Floor", 30, -1, 80, 2);
			Scenes.Level(0, 1, endX);
			if (build != null) build();
		});
		Host.LoadLevel("Test");
		return GameObject.Find("Player").GetComponent<Player>();
	}

	// Walks with "Move Right" or "Move Left" held until the candle reaches x, then lets it come to rest.
	static void WalkTo(Player p, float x)
	{
		string key = x > p.transform.position.x ? "Move Right" : "Move Left";
		Host.Press(key, -1);
		for (int i = 0; i < 500 && (key == "Move Right" ? p.transform.position.x < x : p.transform.position.x > x); i++) Host.Frames(1);
		Host.Release(key);
		Host.Run(0.3f);
	}

	static GameObject Zone(string name, float x, float w = 2, float h = 4) { return Scenes.Box(name, x, 1, w, h, true); }

	// How far apart two directions are (0 when the same).
	static float Off(Vector3 a, Vector3 b) { return Vector3.Distance(a.normalized, b.normalized); }

	static GUIText Message(string name) { return Scenes.Text(name, "", true); }

	// A child with a renderer, as the 3D button hints are.
	static Renderer Hint(GameObject parent, bool popup = false)
	{
		GameObject hint = Scenes.Obj("Hint 3D", 0, 3, parent);
		if (popup) hint.AddComponent<Animation>()["Button Popup Animation"].length = 0.5f;
		return hint.AddComponent<MeshRenderer>();
	}

	// A campfire checkpoint as FirstLevel builds it.
	static SpawnPointJS Campfire(float x)
	{
		GameObject camp = Scenes.Box("Campfire", x, 1, 2, 3, true);
		Scenes.Sound(camp, "Camp Fire");
		Scenes.Obj("Halo", 0, 0, camp).SetActive(false);
		SpawnPointJS spawn = camp.AddComponent<SpawnPointJS>();
		spawn.spawnPoint = Scenes.Obj("Campfire Spawn", x, 1);
		spawn.fire = Scenes.Particles("Camp Flame", camp);
		spawn.smoke = Scenes.Particles("Camp Smoke", camp);
		spawn.lightOn = Scenes.Obj("Camp Light", 0, 0, camp).AddComponent<Light>();
		spawn.spawnMessage1 = Scenes.Text("Spawn Message", "", true);
		return spawn;
	}

	static GameObject Crate(float x)
	{
		GameObject crate = Scenes.Box("Crate", x, 1, 1, 2);
		crate.tag = "Pushable";
		crate.AddComponent<Rigidbody>();
		return crate;
	}

	[Fact]
	public void J10_CandleHero()
	{
		SpawnPointJS camp = null;
		GameObject crate = null;
		Player p = Level(() =>
		{
			camp = Campfire(6);
			GameObject push = Scenes.Obj("Push", 0, 0, GameObject.Find("Player"));
			Scenes.Sound(push, "Candle Push");
			push.AddComponent<CandlePushObjects>().pushForce = 100;
			crate = Crate(-1.3f);
			GameObject.Find("Player/Flame").AddComponent<FlameParticleEffects>();
		});
		Animation anim = p.transform.FindChild("Candle Character").animation;
		Host.Run(0.6f);

		// "Push" shoves the crate the candle faces (left at the start).
		Host.Press("Push");
		Host.Frames(1);
		Assert.True(anim.IsPlaying("Candle Push L"));
		Assert.Contains("Candle Push", Host.Sounds);
		Host.Run(0.5f);
		Assert.True(crate.transform.position.x < -2f);

		// Walking right with "Move Right" held: about maxSpeed (10) units a second, through the campfire.
		Host.Press("Move Right", 50);
		Host.Run(1f);
		Assert.InRange(p.transform.position.x, 9f, 11f);
		Assert.Equal(1f, p.transform.position.y, 2);
		Assert.True(anim.IsPlaying("Candle Walk R2"));
		Assert.Same(camp.spawnPoint, p.spawn);
		// The flame's particles are drawn after the candle.
		ParticleSystem.Particle[] flame = new ParticleSystem.Particle[p.flameParticleSystem.particleCount];
		p.flameParticleSystem.GetParticles(flame);
		Assert.All(flame, f => Assert.InRange(f.position.x, p.transform.position.x - 3, p.transform.position.x));

		// Jump, then a second jump in the air goes higher; both land back on the floor.
		Host.Press("Jump");
		Host.Run(0.3f);
		float first = p.transform.position.y;
		Assert.True(first > 4f);
		Assert.True(p.CandleJump.isPlaying);
		Host.Press("Jump");
		Host.Run(0.3f);
		Assert.True(p.transform.position.y > first + 3f);
		Host.Run(2f);
		Assert.Equal(1f, p.transform.position.y, 2);

		// Burn: costs 2 wax at once and runs at 15 (maxSpeed + speedBoast) for burnTime.
		float wax = p.healthCur;
		Host.Press("Burn");
		Host.Frames(1);
		Assert.True(p.bIsBurning);
		Assert.True(p.CandleBurn.isPlaying);
		Assert.Equal(wax - 2.02f, p.healthCur, 3);
		float x = p.transform.position.x;
		Host.Press("Move Right", 25);
		Host.Run(0.5f);
		Assert.InRange(p.transform.position.x - x, 6.5f, 7.5f);
		Host.Run(1f);
		Assert.False(p.bIsBurning);

		// A fireball: one fuel and one wax; the bullet flies right from the candle.
		wax = p.healthCur;
		Host.Press("Shoot");
		Host.Frames(1);
		Assert.Equal(24, p.shootFuel);
		Assert.Equal(wax - 1f - 0.02f, p.healthCur, 3);
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		Assert.NotNull(bullet);
		Host.Run(0.2f);
		Assert.True(bullet.transform.position.x > p.transform.position.x + 3f);
		Assert.Contains("Candle Shoot", Host.Sounds);

		// Damage takes wax; at none left the candle dies, leaves a grave and respawns at the campfire with full wax.
		wax = p.healthCur;
		p.DamageAmount(10, false);
		Assert.Equal(wax - 10f, p.healthCur, 3);
		Assert.True(p.CandleHit.isPlaying);
		p.DamageAmount(30, false);
		Host.Frames(2);
		Assert.True(p.bIsDead);
		Assert.NotNull(GameObject.Find("Grave Stone(Clone)"));
		Assert.True(anim.IsPlaying("Candle Death L"));
		Host.Run(1.5f);
		Assert.False(p.bIsDead);
		Assert.Equal(6f, p.transform.position.x, 2);
		Assert.Equal(30f, p.healthCur, 0);
		Assert.Equal(2, p.PlayerLives);

		// RestrictMovementArea keeps a crate within 1 (moveX, moveY) of where it started: pushed, it stops 1 to the
		// right; one put in the air still falls to the floor.
		GameObject held = Crate(7.3f), dropped = Crate(3);
		held.AddComponent<RestrictMovementArea>();
		dropped.AddComponent<RestrictMovementArea>().transform.position = new Vector3(3, 1.5f, 0);
		Host.Press("Push");
		Host.Run(1.5f);
		Assert.Equal(8.3f, held.transform.position.x, 2);
		Assert.Equal(1f, dropped.transform.position.y, 2);

		// A poison vent under the candle: the poison wears off after 3 s; walking out and back in poisons it again.
		Zone("Poison Vent", 6).AddComponent<TossPlayer>();
		Host.Run(1f);
		Assert.True(p.poisoned);
		Host.Run(2.2f);
		Assert.False(p.poisoned);
		Host.Press("Move Left", 15);
		Host.Run(0.5f);
		Host.Press("Move Right", 15);
		Host.Run(0.5f);
		Assert.True(p.poisoned);

		// The older candle controller (PlayerScript): Burn pressed standing still leaves its idle playing,
		// and walking with "Move Left" held shows the walk.
		GameObject old = Scenes.Box("Old Candle", 40, 1, 1, 2);
		old.AddComponent<Rigidbody>();
		Animation oldAnim = old.AddComponent<Animation>();
		Scenes.Box("Ground Collision", 40, 0, 0.8f, 0.2f, true).AddComponent<PlayerGroundCollisionCheck>().transform.parent = old.transform;
		Scenes.Box("Sides Collision L", 39.4f, 1.2f, 0.2f, 1, true).AddComponent<PlayerSidesCollisionCheck>().transform.parent = old.transform;
		Scenes.Box("Sides Collision R", 40.6f, 1.2f, 0.2f, 1, true).AddComponent<PlayerSidesCollisionCheck>().transform.parent = old.transform;
		old.AddComponent<PlayerScript>();
		Host.Run(0.1f);
		Host.Press("Burn");
		Host.Run(1.5f);
		Assert.True(oldAnim.IsPlaying("Candle Idle R"));
		Host.Press("Move Left", 10);
		Host.Frames(10);
		Assert.True(oldAnim.IsPlaying("Candle Walk L2"));
	}

	[Fact]
	public void J11_Camera()
	{
		GameObject cam = null, sign = null, sprite = null;
		Player p = Level(() =>
		{
			cam = GameObject.FindWithTag("MainCamera");
			cam.AddComponent<CameraShake>();
			cam.AddComponent<Animation>()["Camera Shake Animation"].length = 0.5f;
			Zone("Quake Zone", 10, 4).AddComponent<ShackCamera>();
			sign = Scenes.Obj("Sign", 3, 4);
			sign.AddComponent<LookatCamera>();
			sprite = Scenes.Obj("Sprite", 5, 4);
			sprite.AddComponent<faceCamera>();
		});
		Host.Run(1f);

		// The camera sits 2 above and 51 in front of the candle, pitched 10 degrees down.
		Assert.True(Vector3.Distance(cam.transform.position, new Vector3(0, 3, -51)) < 0.1f);
		Assert.True(Off(cam.transform.forward, Quaternion.Euler(10, 0, 0) * Vector3.forward) < 0.001f);
		// Billboards: one faces the camera's position, the other takes the camera's facing at start.
		Assert.True(Off(sign.transform.forward, cam.transform.position - sign.transform.position) < 0.01f);
		Assert.True(Off(sprite.transform.forward, cam.transform.forward) < 0.01f);

		// The quake zone shakes the camera while the candle is in it, and the camera follows the candle.
		WalkTo(p, 10);
		Animation shake = cam.animation;
		Assert.True(shake.IsPlaying("Camera Shake Animation"));
		Host.Run(1f);
		Assert.True(shake.IsPlaying("Camera Shake Animation"));
		Assert.Equal(p.transform.position.x, cam.transform.position.x, 1);
		WalkTo(p, 16);
		Assert.False(shake.isPlaying);

		// Shake() (sent by the fake candle and the boss) jitters the view for about a second.
		cam.SendMessage("Shake");
		Host.Frames(1);
		Assert.True(Off(cam.transform.forward, Quaternion.Euler(10, 0, 0) * Vector3.forward) > 0.001f);
		Host.Run(1.1f);
		Assert.True(Off(cam.transform.forward, Quaternion.Euler(10, 0, 0) * Vector3.forward) < 0.001f);
	}

	[Fact]
	public void J12_CampfireCheckpoints()
	{
		SpawnPointJS camp = null;
		SpawnPoint old = null;
		Player p = Level(() =>
		{
			camp = Campfire(6);
			GameObject go = Zone("Old Campfire", 14, 2, 3);
			Scenes.Sound(go, "Old Camp");
			Scenes.Obj("Halo", 0, 0, go).SetActive(false);
			old = go.AddComponent<SpawnPoint>();
			old.spawn = Scenes.Clip("Camp Lit");
			old.spawnPoint = Scenes.Obj("Old Campfire Spawn", 14, 1);
			old.fire = Scenes.Particles("Old Flame", go);
			old.smoke = Scenes.Particles("Old Smoke", go);
			old.lightOn = Scenes.Obj("Old Light", 0, 0, go).AddComponent<Light>();
			old.spawnMessage1 = Message("Old Spawn Message");
		});
		Host.Run(0.6f);

		// Walking into the campfire lights it and makes it the respawn point.
		WalkTo(p, 6);
		Assert.Same(camp.spawnPoint, p.spawn);
		Assert.True(camp.fire.isPlaying && camp.smoke.isPlaying);
		Assert.Equal(3f, camp.lightOn.range);
		Assert.True(camp.transform.FindChild("Halo").gameObject.active);
		Assert.Contains("Camp Fire", Host.Sounds);
		Assert.Equal(new[] { "Camp Activated" }, Host.ScreenText().FindAll(t => t == "Camp Activated"));

		// The next one (the 001 script) takes over; the first one's notice went when the candle left it.
		WalkTo(p, 14);
		Assert.Same(old.spawnPoint, p.spawn);
		Assert.Equal(4f, old.lightOn.range);
		Assert.Contains("Camp Lit", Host.Sounds);
		Assert.Equal(new[] { "Camp Activated" }, Host.ScreenText().FindAll(t => t == "Camp Activated"));

		// Dying brings the candle back at the last campfire.
		p.DamageAmount(100, false);
		Host.Run(1.6f);
		Assert.Equal(14f, p.transform.position.x, 2);

		// Walking back into the first campfire makes it the respawn point again, without a second notice.
		WalkTo(p, 6);
		Assert.Same(camp.spawnPoint, p.spawn);
		Assert.DoesNotContain("Camp Activated", Host.ScreenText());
	}

	// A pop-up sign: a child "Sign" with the popup animation and the pictures under it.
	static GameObject Sign(string name, float x, params string[] pictures)
	{
		GameObject go = Zone(name, x, 4);
		Scenes.Sound(go, name + " Pop");
		GameObject sign = Scenes.Obj("Sign", 0, 2, go);
		sign.AddComponent<Animation>()["Sign Popup Animation"].length = 0.5f;
		foreach (string picture in pictures) Scenes.Obj(picture, 0, 0, sign).AddComponent<MeshRenderer>();
		return go;
	}

	static AnimationState Popup(GameObject sign) { return sign.transform.FindChild("Sign").animation["Sign Popup Animation"]; }

	[Fact]
	public void J13_HintsAndSigns()
	{
		HintTextDisplayC text = null;
		HintSystem3d button = null;
		GameObject sign = null, simple = null;
		HintTextDisplayCNew shown = null;
		Player p = Level(() =>
		{
			GameObject go = Zone("Jump Tip", 4, 3);
			Scenes.Sound(go, "Hint Chime");
			text = go.AddComponent<HintTextDisplayC>();
			text.PS = Scenes.Particles("Tip Sparkle", go);
			text.PS.Play();
			text.messageText1 = "Jump";
			text.messageText2 = "Press Jump to leap";
			text.messageText3 = "Press it again in the air";
			text.message1 = Message("Line 1");
			text.message1_1 = Message("Line 1 Shadow");
			text.message2 = Message("Line 2");
			text.message3 = Message("Line 3");
			text.keyboard = Scenes.Picture("Keyboard Picture", true).gameObject;
			text.xboxButton = Scenes.Picture("Pad Picture", true).gameObject;

			go = Zone("Button Tip", 10, 3, 20);
			go.AddComponent<MeshRenderer>();
			Scenes.Particles("Hint Particle", go);
			button = go.AddComponent<HintSystem3d>();
			button.AButton = true;
			button.keyboardButton = Scenes.Art("Space Key");
			button.xboxButton = Scenes.Art("A Button");

			sign = Sign("Burn Sign", 16, "Button", "Button1", "Button2", "Plus", "Background");
			SignSystem s = sign.AddComponent<SignSystem>();
			s.displayButton = s.displaySign = true;
			s.keyboardButton = Scenes.Art("Burn Key");
			s.xboxButton = Scenes.Art("X Button");

			simple = Sign("Controls Sign", 22, "Background");
			SignSystemSimple c = simple.AddComponent<SignSystemSimple>();
			c.PCControls = Scenes.Art("PC Controls");
			c.XboxControls = Scenes.Art("Pad Controls");

			HintTextDisplay old = Zone("Shoot Tip", 28, 3).AddComponent<HintTextDisplay>();
			old.message1 = Scenes.Text("Shoot Line", "Press Shoot to throw a fireball", true);
			old.Controls1 = Scenes.Picture("Shoot Picture", true);
			old.HintSound = Scenes.Clip("Hint Sound");

			shown = Zone("Burn Tip", 34, 3).AddComponent<HintTextDisplayCNew>();
			shown.message1 = Scenes.Text("Burn Line 1", "Burn");
			(shown.message2 = Scenes.Text("Burn Line 2", "Press Burn to run faster")).enabled = false;
			(shown.message3 = Scenes.Text("Burn Line 3", "It costs wax")).enabled = false;
			foreach (string n in new[] { "Burn Picture 1", "Burn Picture 2", "Burn Picture 3", "Burn Background" })
				Scenes.Picture(n).enabled = false;
			shown.Controls1 = GameObject.Find("Burn Picture 1").guiTexture;
			shown.Controls2 = GameObject.Find("Burn Picture 2").guiTexture;
			shown.Controls3 = GameObject.Find("Burn Picture 3").guiTexture;
			shown.hintBackground = GameObject.Find("Burn Background").guiTexture;
		});
		Host.Run(0.6f);
		Assert.DoesNotContain("Burn", Host.ScreenText());

		// A text hint: three lines (the first with its shadow) and the keyboard picture, since the candle walked with keys.
		WalkTo(p, 4);
		Assert.Equal(2, Host.ScreenText().FindAll(t => t == "Jump").Count);
		Assert.Contains("Press Jump to leap", Host.ScreenText());
		Assert.Contains("Press it again in the air", Host.ScreenText());
		Assert.NotNull(GameObject.Find("Keyboard Picture(Clone)"));
		Assert.Null(GameObject.Find("Pad Picture(Clone)"));
		Assert.False(text.PS.isPlaying);
		Assert.Contains("Hint Chime", Host.Sounds);

		// The 3D button hint shows the key, and pressing it (Jump) dismisses it.
		WalkTo(p, 10);
		Assert.DoesNotContain("Jump", Host.ScreenText());
		Assert.True(button.renderer.enabled);
		Assert.Equal("Space Key", button.renderer.material.mainTexture.name);
		Host.Press("Jump");
		Host.Frames(1);
		Assert.False(button.renderer.enabled);
		Assert.False(button.transform.FindChild("Hint Particle").particleSystem.loop);
		Host.Run(1.5f);

		// The sign pops up with the keyboard pictures; the slots without one stay hidden; it folds away on leaving.
		WalkTo(p, 16);
		Assert.Equal(1f, Popup(sign).speed);
		Assert.Contains("Burn Sign Pop", Host.Sounds);
		Transform board = sign.transform.FindChild("Sign");
		Assert.Equal("Burn Key", board.FindChild("Button").renderer.material.mainTexture.name);
		Assert.False(board.FindChild("Button1").gameObject.active);

		// The simple sign shows the PC controls after a key press and the pad controls after stick input.
		WalkTo(p, 22);
		Assert.Equal(-1f, Popup(sign).speed);
		Assert.Equal(1f, Popup(simple).speed);
		Renderer controls = simple.transform.FindChild("Sign/Background").renderer;
		Assert.Equal("PC Controls", controls.material.mainTexture.name);
		Host.Press("Horizontal");
		Host.Frames(1);
		Assert.Equal("Pad Controls", controls.material.mainTexture.name);

		// The older text hint shows its prefab lines while the candle stands in it, with the sound once.
		WalkTo(p, 28);
		Assert.Contains("Press Shoot to throw a fireball", Host.ScreenText());
		Assert.NotNull(GameObject.Find("Shoot Picture(Clone)"));
		Assert.Contains("Hint Sound", Host.Sounds);

		// The toggling hint turns on the texts placed in the scene, and off again on leaving.
		WalkTo(p, 34);
		Assert.DoesNotContain("Press Shoot to throw a fireball", Host.ScreenText());
		Assert.Contains("Burn", Host.ScreenText());
		Assert.Contains("Press Burn to run faster", Host.ScreenText());
		Assert.True(shown.Controls3.enabled);
		WalkTo(p, 40);
		Assert.DoesNotContain("Burn", Host.ScreenText());

		// An older text hint without a first line shows its second line once while the candle stays, none after.
		Zone("Fire Tip", 46, 3).AddComponent<HintTextDisplay>().message2 = Scenes.Text("Fire Line", "Fireballs light torches", true);
		WalkTo(p, 46);
		Assert.Single(Host.ScreenText().FindAll(t => t == "Fireballs light torches"));
		WalkTo(p, 52);
		Assert.DoesNotContain("Fireballs light torches", Host.ScreenText());
	}

	// An orb: a particle parent with a trigger, and the pickup on a trigger child.
	static T Orb<T>(string name, float x) where T : Component, new()
	{
		GameObject orb = Zone(name, x, 1, 2);
		orb.AddComponent<ParticleSystem>().Play();
		GameObject trigger = Zone(name + " Trigger", x, 1, 2);
		trigger.transform.parent = orb.transform;
		return trigger.AddComponent<T>();
	}

	static GivePlayerHP Wax(string name, float x)
	{
		GivePlayerHP wax = Zone(name, x, 1, 2).AddComponent<GivePlayerHP>();
		wax.collectAudio = Scenes.Clip("Wax Collect");
		wax.destroyPart = Scenes.Prefab("Wax Sparkle");
		return wax;
	}

	[Fact]
	public void J14_WaxAndFireballPickups()
	{
		TakeHealthOrb take = null;
		GiveHealthOrb give = null;
		GiveHealth torch = null;
		GameObject hive = null;
		Player p = Level(() =>
		{
			take = Orb<TakeHealthOrb>("Dark Orb", 3);
			Wax("Bees Wax", 6);
			Wax("Lost Wax", 60).destroyTimer = 2;
			give = Orb<GiveHealthOrb>("Wax Orb", 9);
			GiveFireballOrb fire = Orb<GiveFireballOrb>("Fireball Orb", 12);
			fire.destroyParticle = Scenes.Prefab("Fireball Sparkle");
			Scenes.Obj("Text Display Amount", 12, 2.5f, fire.transform.parent.gameObject).AddComponent<TextMesh>();
			GameObject.Find("Fireball Icon").AddComponent<Animation>();

			GameObject go = Zone("Health Torch", 15, 3);
			Scenes.Sound(go, "Torch Whoosh");
			Hint(go);
			foreach (string n in new[] { "Flame Particle System", "Burst Particle System", "Smoke Particle System" }) Scenes.Particles(n, go);
			Scenes.Obj("torchLight", 0, 2, go).AddComponent<Light>();
			torch = go.AddComponent<GiveHealth>();
			torch.messageText1 = "Wax restored";
			torch.message1 = Message("Torch Line 1");
			torch.message2 = Message("Torch Line 2");
			torch.keyboardButton = Scenes.Art("Burn Key");
			torch.TorchBurn = Scenes.SoundChild(go, "Torch Burn");
			torch.TorchStart = Scenes.Clip("Torch Start");

			hive = Scenes.Box("Bees Hive", 20, 2.5f, 1, 1);
			hive.AddComponent<Animation>()["Hive Shake"].length = 1;
			GameObject drop = Scenes.Box("Bees Drop", 0, 0, 0.5f, 0.5f);
			drop.AddComponent<Rigidbody>();
			hive.AddComponent<BeesHive>().beesWax = Host.Prefab(drop);
		});
		Host.Run(0.6f);

		// The dark orb takes 25 wax (Player.DamageAmount) and goes.
		float wax = p.healthCur, t = Time.time;
		WalkTo(p, 3);
		Assert.Equal(wax - (Time.time - t) - 25, p.healthCur, 2);
		Assert.Contains("Candle Hit", Host.Sounds);
		Assert.False(take.transform.parent.gameObject.active);

		// Beeswax gives 10 and is used up.
		wax = p.healthCur;
		t = Time.time;
		WalkTo(p, 6);
		Assert.Equal(wax - (Time.time - t) + 10, p.healthCur, 2);
		Assert.Contains("Wax Collect", Host.Sounds);
		Assert.Contains("Candle Happy", Host.Sounds);
		Assert.Null(GameObject.Find("Bees Wax"));
		Assert.NotNull(GameObject.Find("Wax Sparkle(Clone)"));

		// The wax orb gives 25, up to the candle's full 30.
		WalkTo(p, 9);
		Assert.InRange(p.healthCur, 29.5f, 30f);
		Assert.False(give.transform.parent.gameObject.active);
		// Beeswax left lying melts away after its timer.
		Assert.Null(GameObject.Find("Lost Wax"));

		// The fireball orb shows its amount, and gives that much fuel and the power to shoot.
		p.shootFuel = 5;
		p.candleFire = false;
		Assert.Contains("25", Host.ScreenText());
		WalkTo(p, 12);
		Assert.Equal(30, p.shootFuel);
		Assert.True(p.candleFire);
		Assert.True(GameObject.Find("Fireball Icon").animation.IsPlaying("UI Fireball Animation"));
		Assert.True(p.transform.FindChild("Candle Character").animation.IsPlaying("Candle Celebration L"));
		Assert.Null(GameObject.Find("Fireball Orb"));

		// The health torch: its hint shows the Burn key; burning at it refills the wax and shows its banner.
		p.DamageAmount(15, false);
		WalkTo(p, 15);
		Renderer hint = torch.transform.FindChild("Hint 3D").renderer;
		Assert.True(hint.enabled);
		Assert.Equal("Burn Key", hint.material.mainTexture.name);
		Host.Press("Burn");
		Host.Frames(2);
		Assert.InRange(p.healthCur, 29.5f, 30f);
		Assert.False(hint.enabled);
		Assert.True(torch.transform.FindChild("Flame Particle System").particleSystem.isPlaying);
		Assert.Equal(12f, torch.transform.FindChild("torchLight").light.range);
		Assert.Contains("Wax restored", Host.ScreenText());

		// A fireball into the beehive shakes it and drops a piece of wax below it.
		Host.Press("Shoot");
		Host.Run(0.5f);
		Assert.True(hive.animation.IsPlaying("Hive Shake"));
		GameObject piece = GameObject.Find("Bees Drop(Clone)");
		Assert.NotNull(piece);
		Assert.True(piece.transform.position.y < 2f);

		// A wax orb left lying shrinks by 0.001 a second once its lifetime is over.
		GiveHealthOrb late = Orb<GiveHealthOrb>("Late Orb", 40);
		late.orbLifeTime = 0.5f;
		Host.Run(1.5f);
		Assert.InRange(late.transform.parent.particleSystem.startSize, 0.998f, 0.9995f);
	}

	[Fact]
	public void J15_TorchesIdolsChestsAndMap()
	{
		GameObject brazier = null, baby = null, chest = null, glass = null, torch1 = null, lantern1 = null, fake = null, brick = null, content = null;
		TorchMagicLight magic = null;
		GameObject[] doors = null;
		Player p = Level(() =>
		{
			GameObject.Find("Player").GetComponent<Player>().healthMax = 100;
			GameObject.FindWithTag("MainCamera").AddComponent<CameraShake>();

			brazier = Zone("Brazier", 3, 2);
			Scenes.Sound(brazier, "Brazier Lit");
			Scenes.Particles("Flame", brazier).gameObject.AddComponent<Light>().enabled = false;
			brazier.AddComponent<LightFlame>();

			Scenes.Text("GUI Text - Baby Candles", "0");
			Scenes.Picture("Baby Candle Icon").gameObject.AddComponent<Animation>()["Icon Pulse"].length = 1;
			// The level's 10 idols: one alone, nine together before the chest.
			for (int i = 0; i < 10; i++)
			{
				GameObject b = i == 0 ? baby = Zone("Baby Candle", 7, 3) : Zone("Baby Candle", 9, 1);
				Hint(b, true);
				Scenes.Obj("Map Icon", 0, 0, b).AddComponent<NJGMapItem>();
				BabyCandleLight idol = b.AddComponent<BabyCandleLight>();
				idol.TorchParticle = Scenes.Particles("Idol Flame", b);
				idol.TorchStartPS = Scenes.Particles("Idol Sparks", b);
				idol.TorchShiny = Scenes.Particles("Idol Shine", b);
				idol.TorchStart = Scenes.Clip("Idol Lit");
				idol.checkMarkSound = Scenes.Clip("Idols Checked");
			}

			chest = Zone("Chest", 11, 3);
			chest.AddComponent<Animation>()["open"].length = 1;
			glass = Scenes.Obj("Chest Glass", 11, 3);
			glass.SetActive(false);
			Scenes.Picture("Checkmark Idols").enabled = false;
			ChestOpenClose box = chest.AddComponent<ChestOpenClose>();
			box.stainedGlass = glass;
			box.OpenParticle = Scenes.Particles("Chest Sparks", chest);
			box.ChestOpen = Scenes.Clip("Chest Open");
			box.message1 = Message("Chest Line 1");
			box.message2 = Message("Chest Line 2");
			box.messageText1 = "A locked chest";
			box.messageText2 = "Light every idol to open it";

			torch1 = Zone("torch1", 15, 3);
			torch1.AddComponent<Animation>();
			Hint(torch1);
			TorchLight t = torch1.AddComponent<TorchLight>();
			t.TorchParticleInside = Scenes.Particles("Inside Flame", torch1);
			t.TorchParticleOutside = Scenes.Particles("Outside Flame", torch1).gameObject;
			t.TorchParticleOutside.AddComponent<Light>().enabled = false;
			t.TorchStartPS = Scenes.Particles("Torch Sparks", torch1);
			Scenes.Sound(t.TorchStartPS.gameObject, "Torch Sparks");
			t.TorchBurn = Scenes.SoundChild(torch1, "Torch Burn");
			t.lightOn = Scenes.Obj("Torch Light", 0, 2, torch1).AddComponent<Light>();
			t.TorchStart = Scenes.Clip("Torch Start");
			t.torchUiTextureOn = Scenes.Art("Torch On");
			t.lanternLitTexture = Scenes.Art("Lantern Lit");
			Scenes.Obj("Camera Light", 0, 0, Scenes.Obj("lantern2", 30, 12)).AddComponent<Light>().enabled = false;
			lantern1 = Scenes.Obj("lantern1", 5, 12);
			lantern1.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material(), new Material(), new Material() };
			Scenes.Particles("Particle", lantern1);
			Scenes.Obj("Lantern Light 1", 5, 12).AddComponent<Light>().enabled = false;
			Scenes.Picture("TorchOn1").gameObject.AddComponent<Animation>();

			GameObject go = Zone("Magic Torch", 19, 3);
			Hint(go);
			magic = go.AddComponent<TorchMagicLight>();
			magic.TorchParticle = Scenes.Particles("Magic Flame", go);
			magic.BurstParticle = Scenes.Particles("Magic Burst", go);
			magic.SmokeParticle = Scenes.Particles("Magic Smoke", go);
			magic.TorchBurn = Scenes.SoundChild(go, "Magic Burn");
			magic.lightOn = Scenes.Obj("Magic Light", 0, 2, go).AddComponent<Light>();
			magic.message1 = Message("Magic Line 1");
			magic.message2 = Message("Magic Line 2");
			magic.messageText3 = "The doors have shut";
			magic.messageText4 = "Shoot to open them";
			doors = new[] { Scenes.Obj("Temple Door L", 17, 1), Scenes.Obj("Temple Door R", 21, 1) };
			foreach (GameObject door in doors) door.AddComponent<Animation>();
			magic.templeDoorLeft = doors[0];
			magic.templeDoorRight = doors[1];

			GameObject.Find("Map HUD").animation["Map Flash"].length = 1;
			GameObject map = GameObject.Find("Map in-Game");
			map.transform.position = new Vector3(23, 1, 0);
			map.AddComponent<BoxCollider>().isTrigger = true;
			map.AddComponent<MeshRenderer>();
			MapCollect collect = map.AddComponent<MapCollect>();
			collect.collectAudio = Scenes.Clip("Map Collect");
			collect.destroyParticle = Scenes.Prefab("Map Sparkle");
			collect.hintParticle = Scenes.Obj("Map Hint", 23, 2);
			GameObject minimap = Scenes.Obj("Minimap");
			content = minimap;
			foreach (string n in new[] { "UI Root", "Camera", "Anchor", "WorldMap", "Content" }) content = Scenes.Obj(n, 0, 0, content);
			minimap.AddComponent<Minimapactivate>();

			fake = Zone("Fake Candle", 27, 2);
			fake.AddComponent<Rigidbody>().isKinematic = true;
			Scenes.Sound(fake, "Candle Crash");
			Hint(fake, true);
			Scenes.Obj("Map Icon", 0, 0, fake).AddComponent<NJGMapItem>();
			fake.AddComponent<LightFakeCandle>();
			foreach (float x in new[] { 29f, 60f })
			{
				brick = Scenes.Box("Loose Brick", x, 8, 1, 1);
				brick.tag = "ObjectPhysics";
				brick.AddComponent<Rigidbody>().isKinematic = true;
			}
		});
		Host.Run(0.6f);

		// A brazier lights when the candle touches it.
		WalkTo(p, 3);
		Assert.True(brazier.transform.FindChild("Flame").light.enabled);
		Assert.True(brazier.transform.FindChild("Flame").particleSystem.isPlaying);
		Assert.Contains("Brazier Lit", Host.Sounds);

		// A baby candle (idol): its hint pops up; Burn lights it, counts it and takes its minimap icon off.
		WalkTo(p, 7);
		Assert.Equal(1f, baby.transform.FindChild("Hint 3D").animation["Button Popup Animation"].speed);
		Host.Press("Burn");
		Host.Frames(1);
		Assert.Equal(1, BabyCandleLight.babyCandlesLit);
		Assert.False(baby.transform.FindChild("Map Icon").gameObject.active);
		Assert.True(GameObject.Find("Baby Candle Icon").animation.isPlaying);
		Assert.Contains("Idol Lit", Host.Sounds);
		Host.Run(1.1f);
		Assert.Contains("1", Host.ScreenText());

		// The chest stays shut while the idols' checkmark is off, and says why.
		WalkTo(p, 11);
		Assert.Contains("Light every idol to open it", Host.ScreenText());
		Assert.False(chest.animation.isPlaying);
		Assert.False(ChestOpenClose.MapFound);

		// Burning at a main torch lights it, lights its HUD icon and counts it; a cutscene shows the lantern lit.
		WalkTo(p, 15);
		Assert.DoesNotContain("Light every idol to open it", Host.ScreenText());
		Assert.True(torch1.transform.FindChild("Hint 3D").renderer.enabled);
		Host.Press("Burn");
		Host.Frames(1);
		Assert.Equal(1, TorchLight.TorchesLit);
		Assert.Equal(4f, torch1.transform.FindChild("Torch Light").light.range);
		Assert.Equal("Torch On", GameObject.Find("TorchOn1").guiTexture.texture.name);
		Assert.True(p.GameOver);
		CameraAttributes cam = GameObject.FindWithTag("MainCamera").GetComponent<CameraAttributes>();
		Host.Run(4f);
		Assert.Equal("lantern2", cam.target.name);
		Host.Run(1.5f);
		Assert.True(GameObject.Find("Lantern Light 1").light.enabled);
		Assert.Equal("Lantern Lit", lantern1.renderer.materials[3].mainTexture.name);
		Host.Run(5f);
		Assert.Same(p.transform, cam.target);
		Assert.False(p.GameOver);

		// Burn at the other nine: the tenth idol lit turns the checkmark on; the chest then opens and gives its stained glass.
		WalkTo(p, 9);
		Host.Press("Burn");
		Host.Frames(1);
		Assert.Equal(10, BabyCandleLight.babyCandlesLit);
		Assert.True(GameObject.Find("Checkmark Idols").guiTexture.enabled);
		Assert.Single(Host.Sounds, "Idols Checked");
		WalkTo(p, 11);
		Assert.True(chest.animation.IsPlaying("open"));
		Assert.True(ChestOpenClose.MapFound);
		Assert.Contains("Chest Open", Host.Sounds);
		Host.Run(1f);
		Assert.True(glass.active);

		// The magic torch: Burn lights it, gives the fireball and slams the doors; shooting opens them.
		p.candleFire = false;
		WalkTo(p, 19);
		Assert.True(magic.transform.FindChild("Hint 3D").renderer.enabled);
		Host.Press("Burn");
		Host.Frames(2);
		Assert.True(p.candleFire);
		Assert.True(doors[0].animation.IsPlaying("in-slam-shut") && doors[1].animation.IsPlaying("out-slam-shut"));
		Assert.Equal(12f, magic.lightOn.range);
		Assert.Contains("Shoot to open them", Host.ScreenText());
		Host.Press("Shoot");
		Host.Frames(1);
		Assert.True(doors[0].animation.IsPlaying("in-open-slowly") && doors[1].animation.IsPlaying("out-open-slowly"));

		// The level map: picked up once, saved for the level; Map then shows it, except while the game is over.
		Host.Press("Map");
		Host.Frames(1);
		Assert.False(content.active);
		WalkTo(p, 23);
		Assert.Equal(1, PlayerPrefs.GetInt("Test - Map = "));
		Assert.True(p.GetComponent<playerHUD>().mapIngameFound);
		Assert.True(GameObject.Find("Map HUD").animation.isPlaying);
		Assert.Null(GameObject.Find("Map in-Game"));
		Assert.True(content.active);
		p.GameOver = true;
		Host.Frames(1);
		Assert.False(content.active);
		p.GameOver = false;

		// The fake candle: Burn shakes the camera and drops it and the loose bricks near it; the far one stays.
		WalkTo(p, 27);
		Host.Press("Burn");
		Host.Run(0.5f);
		Assert.True(GameObject.FindWithTag("MainCamera").GetComponent<CameraShake>().shake_intensity > 0);
		Assert.True(fake.transform.position.y < 0f);
		Assert.Contains("Candle Crash", Host.Sounds);
		Assert.False(fake.transform.FindChild("Map Icon").gameObject.active);
		GameObject[] bricks = GameObject.FindGameObjectsWithTag("ObjectPhysics");
		Assert.False(bricks[0].rigidbody.isKinematic);
		Assert.True(bricks[1].rigidbody.isKinematic);

		// The C# chest: the candle lights its three torches in play, and then it opens.
		p = Level(() =>
		{
			for (int i = 1; i <= 3; i++)
			{
				GameObject torch = Zone("torch" + i, 2 * i + 1);
				Scenes.Sound(torch, "Torch " + i);
				TorchLightC c = torch.AddComponent<TorchLightC>();
				c.TorchParticle = Scenes.Particles("Torch Flame", torch);
				c.UIParticle = Scenes.Particles("Torch Sparks", torch);
				c.lightOn = Scenes.Obj("Torch Light", 0, 2, torch).AddComponent<Light>();
				c.tex = Scenes.Picture("Torch Icon " + i);
			}
			chest = Zone("Chest C", 10, 3);
			chest.AddComponent<Animation>()["open"].length = 1;
			Scenes.Sound(chest, "Chest C");
			ChestOpenCloseC old = chest.AddComponent<ChestOpenCloseC>();
			old.ChestOpen = Scenes.Clip("Chest C Open");
			old.MapTexture = Scenes.Picture("Map Icon C");
			old.MapMessage1 = Message("Chest C Line 1");
			old.MapMessage2 = Message("Chest C Line 2");
		});
		Host.Run(0.6f);
		WalkTo(p, 10);
		Assert.True(chest.animation.IsPlaying("open"));
		Assert.Contains("Chest C Open", Host.Sounds);
	}

	[Fact]
	public void J16_StainedGlass()
	{
		StainedGlassCollect shard = null;
		StainGlassStartSpin portal = null;
		LineRenderer[] balls = new LineRenderer[4];
		Action build = () =>
		{
			GameObject.FindWithTag("MainCamera").AddComponent<TwirlEffect>().enabled = false;
			Scenes.Picture("Checkmark Glass");
			GameObject.Find("Glass Collected").animation["Glass Flash"].length = 1;
			GameObject go = Zone("Stained Glass", 6, 2);
			Scenes.Obj("Map Icon", 0, 0, go).AddComponent<NJGMapItem>();
			shard = go.AddComponent<StainedGlassCollect>();
			shard.glassObject = Scenes.Obj("Glass", 0, 0, go);
			shard.glassObject.AddComponent<ParticleSystem>();
			shard.glassObject.AddComponent<MeshRenderer>();
			shard.glassCollectedTexture = Scenes.Art("Glass Collected Before");
			shard.collectAudio = Scenes.Clip("Glass Collect");
			shard.destroyPartical = Scenes.Particles("Glass Burst", go);

			go = Zone("Portal", 12, 2);
			go.AddComponent<activateObject>();
			go.AddComponent<Animation>()["Portal Spin"].length = 1;
			go.AddComponent<ParticleSystem>();
			portal = go.AddComponent<StainGlassStartSpin>();
			portal.PortalSound = Scenes.Sound(go, "Portal Hum", 3);
			portal.lightningSound = Scenes.SoundChild(go, "Lightning");
			portal.warpSound = Scenes.SoundChild(go, "Warp");
			portal.spawnPoint = Scenes.Obj("Portal Exit", 17, 1);
			for (int i = 0; i < 4; i++)
			{
				balls[i] = Scenes.Obj("Lightning Ball " + (i + 1), i, 3, go).AddComponent<LineRenderer>();
				balls[i].enabled = false;
			}
		};
		StainedGlassCollect.glassCollected = 0;
		Player p = Level(build, 20);
		Host.Run(0.6f);

		// The shard heals 25, hides, and counts on the HUD a second later.
		p.DamageAmount(25, false);
		float wax = p.healthCur, t = Time.time;
		WalkTo(p, 6);
		Assert.Equal(wax - (Time.time - t) + 25, p.healthCur, 2);
		Assert.False(shard.glassObject.active);
		Assert.Contains("Glass Collect", Host.Sounds);
		Host.Run(1.1f);
		Assert.Equal("1", GameObject.Find("GUI Text - Glass Collected").guiText.text);

		// The portal is dead until a switch sends activateYes: then the four lightning balls light 0.25 s apart,
		// and it spins and hums.
		Assert.False(portal.animation.isPlaying);
		portal.gameObject.SendMessage("activateYes", true);
		Assert.True(balls[0].enabled && !balls[1].enabled);
		Host.Run(0.8f);
		Assert.True(Array.TrueForAll(balls, b => b.enabled));
		Assert.True(portal.animation.IsPlaying("Portal Spin"));
		Assert.Single(Host.Sounds.FindAll(n => n == "Portal Hum"));

		// Walking in warps the candle to the portal's exit behind a fade and a twirl; it is held for 2 s.
		WalkTo(p, 12);
		FadeInOut fade = GameObject.FindWithTag("MainCamera").GetComponent<FadeInOut>();
		Assert.True(p.GameOver);
		Assert.True(GameObject.FindWithTag("MainCamera").GetComponent<TwirlEffect>().enabled);
		Host.Run(0.5f);
		Assert.Equal(17f, p.transform.position.x, 2);
		Assert.True(fade.alpha > 0.5f);
		Host.Run(1.5f);
		Assert.False(p.GameOver);

		// Finishing the level keeps the shard: loaded again, it shows as collected before.
		WalkTo(p, 20);
		Host.Run(5f);
		Assert.Equal(1, PlayerPrefs.GetInt("Test - Wax =  ID = " + shard.glassID));
		Host.LoadLevel("Test");
		Host.Frames(1);
		Assert.Equal("Glass Collected Before", shard.glassObject.renderer.material.mainTexture.name);
	}
}

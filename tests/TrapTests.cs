using System;
using UnityEngine;
using Xunit;

// Traps and hazards (J24-J29): each test builds the trap as a scene would hold it, walks the candle into
// it with real input and checks what the player sees: position, wax, the flags that lock the candle.
public class TrapTests
{
	static GameObject Under(GameObject go, GameObject parent)
	{
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Trigger(string name, float x, float y, float w, float h, GameObject parent = null)
	{
		GameObject go = Scenes.Box(name, x, y, w, h, true);
		return parent == null ? go : Under(go, parent);
	}

	static bool RunUntil(Func<bool> done, int frames = 300)
	{
		for (int i = 0; i < frames && !done(); i++) Host.Frames(1);
		return done();
	}

	static int Count(string name)
	{
		int n = 0;
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			if (t.name == name) n++;
		return n;
	}

	// Wax: full at 0.5 s (the respawn guard refills it), then one a second less, and the damage taken.
	static void AssertWax(Player p, float time, float damage)
	{
		Assert.InRange(p.healthCur, 30 - (time - 0.5f) - damage - 0.1f, 30 - (time - 0.5f) - damage + 0.1f);
	}

	static void Walk(Func<bool> until)
	{
		Host.Press("Move Right", -1);
		Assert.True(RunUntil(until));
		Host.Release("Move Right");
	}

	static void Escape(int presses = 3)
	{
		for (int i = 0; i < presses; i++)
		{
			Host.Press("Jump");
			Host.Frames(3);
		}
	}

	[Fact]
	public void J24_WindVentsAndGusts()
	{
		Player p = TestStage.Candle(0);
		GameObject gust = Trigger("Wind Gust", 0, 0, 2, 2);
		gust.AddComponent<Rigidbody>().useGravity = false;
		ParticleSystem puff = gust.AddComponent<ParticleSystem>();
		puff.duration = 1;
		puff.startLifetime = 1;
		puff.Play(); // plays on awake
		Scenes.Sound(gust, "Whoosh");
		gust.AddComponent<WindDestroy>();
		gust.AddComponent<WindPush>();
		Host.Prefab(gust);
		GameObject vent = Scenes.Obj("Wind Vent", -3, 1);
		Wind wind = vent.AddComponent<Wind>();
		wind.wind = gust;
		wind.spawnPoint = Scenes.Particles("Spawn Point", vent).transform;
		wind.spawnPoint.position = new Vector3(-3, 1, 0);
		wind.spawnTimer = 10;
		wind.spawnRange = 20;
		Trigger("Wind Horizontal", 12, 1, 1, 4);
		GameObject updraft = Scenes.Box("Updraft", 0, 0, 2, 2, true);
		updraft.AddComponent<Rigidbody>().useGravity = false;
		updraft.AddComponent<ParticleSystem>();
		Host.Prefab(updraft);
		GameObject up = Scenes.Obj("Wind Vent Up", 30, 0);
		WindVertical vertical = up.AddComponent<WindVertical>();
		vertical.wind = updraft;
		vertical.spawnPoint = Scenes.Particles("Spawn Point", up).transform;
		vertical.spawnPoint.position = new Vector3(30, 0, 0);
		vertical.Speed = 3;

		// A second after the swirl the gust leaves the vent, reaches the candle and carries it along.
		Host.Run(0.9f);
		Assert.Null(GameObject.Find("Wind Gust(Clone)"));
		Assert.True(wind.spawnPoint.particleSystem.isPlaying);
		Host.Run(1.6f);
		GameObject clone = GameObject.Find("Wind Gust(Clone)");
		Assert.Equal(clone.transform, p.transform.parent);
		Assert.True(p.transform.position.x > 3);
		Assert.InRange(clone.audio.volume, 0.25f, 0.3f);
		// Walking out of the gust lets go of the candle; the gust dies out at the catcher.
		Host.Press("Move Left", 25);
		Host.Run(0.6f);
		Assert.Null(p.transform.parent);
		Assert.Contains("Player detached!", Host.Log);
		Host.Run(1f);
		Assert.NotNull(GameObject.Find("Wind Gust(Clone)"));
		Host.Run(1f);
		Assert.Null(GameObject.Find("Wind Gust(Clone)"));
		Assert.True(p);
		Assert.True(p.transform.position.x < 4);
		// The updraft vent sends one gust a second, rising at its speed, half a unit in front.
		Assert.InRange(Count("Updraft(Clone)"), 4, 5);
		Transform first = GameObject.Find("Updraft(Clone)").transform;
		Assert.True(first.position.y > 10);
		Assert.Equal(-0.5f, first.position.z);
		// Standing still, the candle rides the next gust to the catcher, which lets go of it before the gust dies.
		Assert.True(RunUntil(() => p.transform.parent != null, 800));
		Assert.True(RunUntil(() => !GameObject.Find("Wind Gust(Clone)")));
		Assert.True(p);
		Assert.Null(p.transform.parent);
		Assert.True(p.transform.position.x > 9);

		// A damaging wind: wax every 0.75 s inside it, and it snuffs the candle's fireballs.
		p = TestStage.Candle(0);
		Trigger("Wind Damage", 0, 1, 6, 4).AddComponent<WindDamageJS>().damageAmount = 5;
		Host.Run(0.44f);
		Host.Press("Shoot");
		Host.Frames(2);
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		Assert.False(bullet.light.enabled);
		Assert.False(bullet.collider.enabled);
		Host.Run(1.54f);
		AssertWax(p, 2.02f, 10);

		// A wind current blows the balloon sideways, and its sound swells.
		TestStage.Candle(-20);
		GameObject balloon = Scenes.Box("Balloon", 0, 1, 2, 2);
		balloon.tag = "Balloon";
		balloon.AddComponent<Rigidbody>().useGravity = false;
		balloon.AddComponent<BalloonMove>().spawnPoint = Scenes.Obj("Balloon Spawn").transform;
		GameObject current = Trigger("Wind Current", 5, 1, 1, 4);
		current.transform.localScale = new Vector3(20, 1, 1);
		current.AddComponent<MeshRenderer>();
		current.AddComponent<ParticleSystem>();
		Scenes.Sound(current, "Wind Howl").volume = 0;
		current.AddComponent<WindVelocityZone>().windSpeed = 3;
		Host.Run(2);
		Assert.True(balloon.transform.position.x > 4);
		Assert.False(current.renderer.enabled);
		Assert.Equal(15, current.particleSystem.maxParticles);
		Assert.Equal(0.4f, current.audio.volume, 1);
	}

	[Fact]
	public void J25_TNTBarrelsAndExplosions()
	{
		Player p = TestStage.Candle(10);
		GameObject cam = GameObject.FindWithTag("MainCamera");
		cam.AddComponent<Animation>()["Camera Shake"].length = 0.5f;
		GameObject area = Trigger("TNT Damage Area Large", 0, 0, 6, 6);
		area.AddComponent<Rigidbody>().isKinematic = true;
		area.AddComponent<TNTDamageJS>().damageAmount = 5;
		Host.Prefab(area);
		GameObject push = Trigger("TNT Blast Push", 0, 0, 3, 3);
		push.AddComponent<Rigidbody>().isKinematic = true;
		push.AddComponent<TNTPush>();
		Host.Prefab(push);
		GameObject explosion = Scenes.Obj("TNT Explosion");
		TNTBlast blast = explosion.AddComponent<TNTBlast>();
		blast.BlastOrigin = Scenes.Obj("Blast Origin", 0, 0, explosion).transform;
		blast.BlastDestinationL = Scenes.Obj("Blast Destination L", -2, 0, explosion).transform;
		blast.BlastDestinationR = Scenes.Obj("Blast Destination R", 2, 0, explosion).transform;
		blast.BlastLeft = Scenes.Obj("Blast Left", 0, 0, explosion).transform;
		blast.BlastRight = Scenes.Obj("Blast Right", 0, 0, explosion).transform;
		Scenes.Obj("Smoke", 0, 0, blast.BlastLeft.gameObject);
		blast.Speed = 10;
		Host.Prefab(explosion);
		GameObject debris = Scenes.Prefab("TNT Debris");
		Func<GameObject, float, float, float, TNTDestroy> tnt = (parent, x, y, fuse) =>
		{
			GameObject barrel = Trigger("TNT", x, y, 1, 1, parent);
			barrel.tag = "TNTDestroy";
			Scenes.Sound(barrel, "TNT Fuse");
			TNTDestroy d = barrel.AddComponent<TNTDestroy>();
			d.TNTParticle = Scenes.Particles("TNT Particle", barrel);
			d.time = fuse;
			d.explosion = explosion;
			d.DamageArea = area;
			d.BlastPush = push;
			d.Debris = debris;
			return d;
		};
		// A barrel stack beside the candle, and a TNT balloon bobbing within reach of its blast.
		GameObject stack = Scenes.Obj("TNTLarge", 11, 1);
		stack.AddComponent<Animation>()["TNT Scale"].length = 1;
		tnt(stack, 11, 1, 1);
		Under(Scenes.Box("BrickDestroy", 11, 2, 1, 1), stack).tag = "TNTDestroy";
		GameObject balloon = Scenes.Obj("Balloon TNT", 14, 2);
		balloon.AddComponent<Rigidbody>().useGravity = false;
		balloon.AddComponent<Animation>()["TNT Balloon Animation"].wrapMode = WrapMode.Loop;
		TNTBalloonAnimate bob = balloon.AddComponent<TNTBalloonAnimate>();
		bob.Speed = 1;
		bob.travelDistance = 1;
		tnt(balloon, 14, 2, 0.5f);

		// Touching the barrel lights the fuse: it swells and hisses, then blows.
		float top = 0;
		for (int i = 0; i < 49; i++)
		{
			Host.Frames(1);
			top = Math.Max(top, balloon.transform.position.y);
		}
		Assert.True(stack.animation.IsPlaying("TNT Scale"));
		Assert.Contains("TNT Fuse", Host.Sounds);
		Assert.True(balloon.animation.IsPlaying("TNT Balloon Animation"));
		Assert.InRange(balloon.animation["TNT Balloon Animation"].speed, 0.25f, 0.5f);
		Assert.InRange(top, 2.9f, 3.1f);
		float wax = p.healthCur;
		Host.Frames(4);
		// The blast costs the candle wax, throws it back a moment and shakes the camera; the barrel
		// and the bricks around it are gone, debris left.
		Assert.InRange(p.healthCur, wax - 5.1f, wax - 5.06f);
		Assert.Equal("TNT Blast Push(Clone)", p.transform.parent.name);
		Assert.True(cam.animation.isPlaying);
		Assert.Null(GameObject.Find("TNTLarge/TNT"));
		Assert.Null(GameObject.Find("BrickDestroy"));
		Assert.NotNull(GameObject.Find("TNT Debris(Clone)"));
		Host.Run(0.3f);
		Assert.Null(p.transform.parent);
		Assert.True(p);
		// The blast waves fly apart to their marks, shed their smoke and start again from the middle;
		// the blast set off the balloon, which blows in turn and takes its balloon with it.
		Host.Run(0.5f);
		TNTBlast wave = GameObject.Find("TNT Explosion(Clone)").GetComponent<TNTBlast>();
		Assert.True(RunUntil(() => Vector3.Distance(wave.BlastOrigin.position, wave.BlastRight.position) > 1.85f, 30));
		Assert.True(RunUntil(() => wave.BlastLeft.position == wave.BlastOrigin.position && wave.BlastRight.position == wave.BlastOrigin.position, 5));
		Assert.Null(wave.BlastLeft.FindChild("Smoke"));
		Assert.Null(GameObject.Find("Balloon TNT"));
		Assert.Equal(2, Count("TNT Explosion(Clone)"));
		Host.Run(3);
		Assert.Equal(0, Count("TNT Explosion(Clone)"));
	}

	// A sinking pit: the moving body (solid) carries a trigger; "Destination" and "Origin" sit under the root.
	static GameObject Pit(string name, float x, float w)
	{
		GameObject root = Scenes.Obj(name, x, -1);
		Scenes.Obj("Origin", x, -1, root);
		Scenes.Obj("Destination", x, -4, root);
		GameObject body = Under(Scenes.Box(name + " Body", x, -1, w, 2), root);
		Scenes.Sound(body, name + " Struggle");
		GameObject trigger = Trigger(name + " Trigger", x, 0.25f, w / 2, 0.5f, body);
		trigger.AddComponent<ParticleSystem>();
		return trigger;
	}

	[Fact]
	public void J26_StatusTraps()
	{
		// Grabbing hands, quicksand and a dirt pit in a row, on floors that leave gaps for the pits.
		Player p = TestStage.Candle(0, 1, false);
		Scenes.Box("Floor", -4, -1, 12, 2);
		Scenes.Box("Floor Middle", 11, -1, 6, 2);
		Scenes.Box("Floor Right", 25, -1, 10, 2);
		Trigger("Grabbing Hands", 1.5f, 1, 1, 2).AddComponent<GrabHoldCandle>();
		GameObject sand = Pit("Quick Sand", 5, 6);
		Scenes.Sound(sand, "Sand Sink");
		sand.AddComponent<QuickSand>().sinkSpeed = 1;
		GameObject dirt = Pit("Dirt", 17, 6);
		Scenes.Obj("Sink", 17, -4, dirt);
		dirt.AddComponent<DirtEnemySink>().sinkSpeed = 2;
		Transform sandBody = sand.transform.parent, dirtBody = dirt.transform.parent;

		// The hands hold the candle until Jump is pressed three times.
		Host.Run(0.6f);
		Walk(() => p.CantMove);
		Host.Press("Move Right", 10);
		Host.Run(0.3f);
		Assert.InRange(p.transform.position.x, 0.5f, 2);
		Assert.False(p.CanJump);
		Escape(2);
		Assert.True(p.CantMove);
		Escape(1);
		Assert.False(p.CantMove);
		Assert.True(p.CanJump);
		Assert.False(p.candleScared);
		// Quicksand: it sinks under the candle, three jumps free it, and it rises when the candle is off.
		Walk(() => p.CantMove);
		Assert.Contains("Candle Hit", Host.Sounds);
		Assert.True(sand.particleSystem.isPlaying);
		Host.Run(0.5f);
		Assert.True(sandBody.position.y < -1.4f);
		Assert.True(p.transform.position.y < 0.6f);
		Escape();
		Assert.Equal(3, Host.Sounds.FindAll(s => s == "Quick Sand Struggle").Count);
		Assert.False(p.CantMove);
		Host.Press("Move Right", 40);
		Host.Press("Jump");
		Host.Run(1);
		// On past the quicksand the candle is caught by the dirt pit, sinks to its bottom and dies.
		Walk(() => p.CantMove);
		Assert.False(sand.particleSystem.isPlaying);
		Assert.True(p.transform.position.x > 14);
		Host.Run(1.6f);
		Assert.Equal(-4, dirtBody.position.y, 2);
		Assert.True(p.bIsDead);
		Host.Run(1.6f);
		Assert.Equal(2, p.PlayerLives);
		Assert.Equal(0, p.transform.position.x, 1);
		Assert.Equal(-1, sandBody.position.y, 2);

		// A poison cloud swaps left and right: walking right into it sends the candle back left, into a
		// curse and a poison trap, each costing wax; the smoke and the swap wear off later.
		p = TestStage.Candle(0);
		Trigger("Poison Cloud", 3, 1, 2, 3).AddComponent<PoisonPlayer>();
		ReverseControls curse = Trigger("Curse", -3, 1, 2, 3).AddComponent<ReverseControls>();
		curse.damageAmount = 3;
		curse.hitEffect = Scenes.Prefab("Curse Effect");
		Trigger("Poison Trap", -8, 1, 2, 3).AddComponent<TossPlayer>().damageAmount = 2;
		Host.Run(0.6f);
		Host.Press("Move Right", -1);
		Host.Run(1.4f);
		Assert.True(p.poisoned);
		Assert.True(p.poisonedSmoke.gameObject.active);
		Assert.True(p.transform.position.x < -7.5f);
		Assert.Equal(p.transform, GameObject.Find("Curse Effect(Clone)").transform.parent);
		AssertWax(p, 2, 15);
		Host.Release("Move Right");
		Host.Run(3);
		Assert.False(p.poisoned);
		Assert.False(p.poisonedSmoke.gameObject.active);

		// A spider web: a fireball burns it away and it grows back; walking into it sticks a web on the
		// candle that slows it for two seconds.
		p = TestStage.Candle(0);
		GameObject web = Trigger("Spider Web", 4, 1.5f, 1, 3);
		web.AddComponent<MeshRenderer>();
		web.AddComponent<Animation>()["Web Grow"].length = 0.5f;
		SpiderWeb spider = web.AddComponent<SpiderWeb>();
		spider.fire = Scenes.Prefab("Web Fire");
		spider.image1 = Scenes.Art("Web 1");
		spider.image2 = Scenes.Art("Web 2");
		spider.respawnTime = 0.5f;
		spider.webOnCandle = Scenes.Prefab("Web On Candle");
		spider.webOnCandle.AddComponent<SpiderWebSlow>();
		Host.Run(0.44f);
		Assert.Contains(web.renderer.material.mainTexture.name, new[] { "Web 1", "Web 2" });
		Host.Press("Move Right");
		Host.Frames(1);
		Host.Press("Shoot");
		Assert.True(RunUntil(() => GameObject.Find("Web Fire(Clone)") != null, 20));
		Host.Run(1.1f);
		Assert.False(web.renderer.enabled);
		Assert.False(web.collider.enabled);
		Host.Run(1.5f);
		Assert.True(web.renderer.enabled);
		Assert.True(web.animation.isPlaying);
		Walk(() => GameObject.Find("Web On Candle(Clone)") != null);
		Assert.Equal(p.transform, GameObject.Find("Web On Candle(Clone)").transform.parent);
		Host.Press("Move Right", 20);
		Host.Run(0.4f);
		Assert.True(p.playerOnIce);
		Assert.InRange(p.velocity.x, 2, 3);
		Host.Run(1.8f);
		Assert.False(p.playerOnIce);
		Assert.Null(GameObject.Find("Web On Candle(Clone)"));
	}

	[Fact]
	public void J27_DamageAndTossTraps()
	{
		// Spikes, a Tesla coil whose sparks switch on and off, and a thorn wall that hurts on contact.
		Player p = TestStage.Candle(0);
		Trigger("Spikes", 3, 0.5f, 1, 1).AddComponent<damagePlayer>().damage = 4;
		Scenes.Box("Thorn Wall", 7.5f, 2, 1, 4).AddComponent<damagePlayerCollision>().damage = 5;
		GameObject coil = Scenes.Obj("Tesla Coil", 6, 4);
		coil.AddComponent<ParticleSystem>();
		Scenes.Sound(coil, "Crackle", 5);
		coil.AddComponent<TeslaCoil>();
		GameObject sparks = Trigger("Coils", 6, 1, 2, 2, coil);
		sparks.AddComponent<damagePlayer>().damage = 3;
		sparks.SetActive(false);
		Host.Run(0.6f);
		Walk(() => p.transform.position.x > 6.4f);
		Host.Run(0.4f);
		Assert.True(sparks.activeInHierarchy);
		Assert.True(coil.audio.isPlaying);
		Assert.Equal(6.5f, p.transform.position.x, 2);
		AssertWax(p, Time.time, 12);
		Host.Run(1.5f);
		Assert.False(sparks.activeInHierarchy);
		Assert.False(coil.audio.isPlaying);
		AssertWax(p, Time.time, 12);
		Host.Run(1.2f);
		Assert.True(sparks.activeInHierarchy);
		AssertWax(p, Time.time, 15);

		// A candle bomb breaks on the ground: smoke, a fire that burns for 7 s, and a blast that tosses
		// the candle up and away.
		p = TestStage.Candle(0);
		GameObject toss = Trigger("Toss Candle", 0, 0, 3, 3);
		toss.AddComponent<TossCandle>();
		GameObject fire = Trigger("Ground Fire", 0, 0, 1, 1);
		fire.AddComponent<FireDamage>();
		GameObject bomb = Scenes.Box("Candle Bomb", 1.2f, 6, 0.5f, 0.5f);
		bomb.AddComponent<Rigidbody>();
		bomb.AddComponent<MeshRenderer>();
		bomb.AddComponent<ParticleSystem>().Play();
		bomb.particleSystem.duration = 1;
		Scenes.Sound(bomb, "Bomb Break");
		CollisionDestroyTossCandle breaks = bomb.AddComponent<CollisionDestroyTossCandle>();
		breaks.time = 10;
		breaks.destroyParticle = Scenes.Prefab("Bomb Smoke");
		breaks.tossCandle = Host.Prefab(toss);
		breaks.groundFire = Host.Prefab(fire);
		breaks.groundFirePlace = true;
		Assert.True(RunUntil(() => Host.Sounds.Contains("Bomb Break"), 100));
		Assert.False(bomb.renderer.enabled);
		Assert.NotNull(GameObject.Find("Bomb Smoke(Clone)"));
		float y = p.transform.position.y;
		Host.Frames(2);
		Assert.True(p.trapVelocity.y > 10);
		Assert.True(Math.Abs(p.trapVelocity.x) > 10);
		Host.Run(0.3f);
		Assert.Null(GameObject.Find("Toss Candle(Clone)"));
		Assert.True(p.transform.position.y > y + 1);
		Assert.True(Math.Abs(p.transform.position.x) > 1.5f);
		Host.Run(5);
		Assert.True(GameObject.Find("Ground Fire(Clone)").collider.enabled);
		// The broken bomb goes once its smoke has lived out.
		Assert.False(bomb);

		// A rolling log tosses the candle the way it rolls, with a celebration flip.
		p = TestStage.Candle(0);
		GameObject log = Trigger("Rolling Log", -3, 1, 1, 1);
		log.AddComponent<Rigidbody>().useGravity = false;
		log.rigidbody.velocity = new Vector3(5, 0, 0);
		log.AddComponent<TossCandleRandom>();
		Animation flip = p.transform.FindChild("Candle Character").animation;
		Host.Run(0.5f);
		Assert.True(flip.IsPlaying("Candle Celebration L"));
		Assert.Equal(1.5f, flip["Candle Celebration L"].speed);
		Assert.True(p.transform.position.y > 1.5f);
		Host.Run(0.5f);
		Assert.True(p.transform.position.x > 2);
	}

	[Fact]
	public void J28_BouncePads()
	{
		// A spring box, a mushroom and a spinning platform on the candle's way.
		Player p = TestStage.Candle(0);
		GameObject spring = Scenes.Obj("Spring Box", 3, 0);
		spring.AddComponent<Animation>()["Spring Box Animation"].length = 1;
		Scenes.Particles("Spring_Box", spring);
		Scenes.Sound(Trigger("Spring Trigger", 3, 0.5f, 1, 1, spring), "Spring").gameObject.AddComponent<SpringBox>();
		GameObject mushroom = Scenes.Obj("Mushroom", 8, 0);
		Scenes.Obj("Model", 8, 0, mushroom).AddComponent<Animation>()["Squash"].length = 1;
		Scenes.Sound(Trigger("Mushroom Trigger", 8, 0.5f, 1, 1, mushroom), "Boing").gameObject.AddComponent<MushroomJump>();
		GameObject platform = Scenes.Obj("Spin Platform", 14, 0);
		Scenes.Sound(platform, "Whirr");
		platform.AddComponent<Animation>()["Spin"].length = 1;
		SpinPlatform spin = Trigger("Spin Trigger", 14, 0.5f, 3, 1, platform).AddComponent<SpinPlatform>();
		spin.eyeL = Scenes.Particles("Eye L", platform).transform;
		spin.eyeR = Scenes.Particles("Eye R", platform).transform;
		spin.eyeL.particleSystem.enableEmission = spin.eyeR.particleSystem.enableEmission = false;
		Func<float> top = () =>
		{
			float y = 0;
			for (int i = 0; i < 30; i++)
			{
				Host.Frames(1);
				y = Math.Max(y, p.transform.position.y);
			}
			return y;
		};

		Host.Run(0.6f);
		Host.Press("Move Right", -1);
		Assert.True(RunUntil(() => Host.Sounds.Contains("Spring")));
		Assert.True(spring.animation.IsPlaying("Spring Box Animation"));
		Assert.Equal(5, spring.animation["Spring Box Animation"].speed);
		Assert.True(spring.transform.FindChild("Spring_Box").particleSystem.isPlaying);
		Assert.True(top() > 1.4f);
		Assert.True(RunUntil(() => Host.Sounds.Contains("Boing")));
		Assert.True(mushroom.transform.FindChild("Model").animation.IsPlaying("Squash"));
		Assert.True(top() > 1.4f);
		// The platform's eyes glow, it spins and flings the candle still standing on it.
		Walk(() => spin.eyeL.particleSystem.enableEmission);
		Assert.True(spin.eyeR.particleSystem.enableEmission);
		Assert.False(platform.animation.isPlaying);
		Host.Run(0.52f);
		Assert.True(platform.animation.IsPlaying("Spin"));
		Assert.Contains("Whirr", Host.Sounds);
		float x = p.transform.position.x;
		Assert.True(top() > 2);
		Assert.True(Math.Abs(p.transform.position.x - x) > 1.5f);
		Assert.False(spin.eyeL.particleSystem.enableEmission);
	}

	[Fact]
	public void J29_CrushersAndFallingPlatforms()
	{
		// The candle stands on a crumbling ledge; along the floor hangs a rock; a crusher and a statue slam.
		Player p = TestStage.Candle(0, 4.5f);
		GameObject ledge = Scenes.Box("Crumbling Ledge", 0, 3, 3, 1);
		ledge.AddComponent<MeshRenderer>();
		ledge.AddComponent<Animation>()["Shake"].length = 0.5f;
		GameObject crumble = Trigger("Crumble Trigger", 0, 3.75f, 2, 0.5f, ledge);
		Scenes.Sound(crumble, "Crumble");
		CrumblingPlat plat = crumble.AddComponent<CrumblingPlat>();
		plat.debris = Scenes.Prefab("Rock Debris");
		plat.destroyTime = 0.5f;
		plat.reappearTime = 2;
		GameObject rock = Scenes.Box("Hanging Rock", 10, 3.5f, 3, 1);
		Rigidbody body = rock.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		rock.AddComponent<Animation>()["Wobble"].length = 0.5f;
		Scenes.Sound(Trigger("Rock Touch", 10, 2, 1, 2, rock), "Creak").gameObject.AddComponent<PhysicsObjectTurnOnOff>();
		GameObject crusher = Scenes.Box("Crusher", 20, 6, 2, 2);
		CrushPlat crush = crusher.AddComponent<CrushPlat>();
		crush.OriginSpot = Scenes.Obj("Crusher Top", 20, 6, crusher).transform;
		crush.DestinationSpot = Scenes.Obj("Crusher Bottom", 20, 1, crusher).transform;
		crush.Speed = 12.5f;
		GameObject statue = Scenes.Box("Statue", 30, 6, 2, 2);
		Scenes.Sound(statue, "Slam");
		CrushingStatue slam = statue.AddComponent<CrushingStatue>();
		slam.speed = slam.waitTop = slam.waitBottom = 0.5f;
		Scenes.Obj("Destination", 30, 2, statue);
		Scenes.Particles("Crumble Particle", statue);
		Scenes.Particles("Eye L", statue).Play();
		Scenes.Particles("Eye R", statue).Play();
		Light glow = Scenes.Obj("Light", 30, 6, statue).AddComponent<Light>();

		// The ledge shakes, breaks after half a second and drops the candle; the crusher and the statue
		// are down, the statue's eyes and light dark, and they rise again.
		Host.Run(0.2f);
		Assert.True(ledge.animation.IsPlaying("Shake"));
		Assert.Contains("Crumble", Host.Sounds);
		Host.Run(0.6f);
		Assert.False(ledge.collider.enabled);
		Assert.False(ledge.renderer.enabled);
		Assert.NotNull(GameObject.Find("Rock Debris(Clone)"));
		Assert.Equal(1, crusher.transform.position.y, 3);
		Assert.Equal(2, statue.transform.position.y, 3);
		Assert.False(glow.enabled);
		Assert.False(statue.transform.FindChild("Eye L").particleSystem.isPlaying);
		Assert.True(statue.transform.FindChild("Crumble Particle").particleSystem.isPlaying);
		Assert.Contains("Slam", Host.Sounds);
		Host.Run(0.8f);
		Assert.Equal(1, p.transform.position.y, 2);
		Assert.Equal(6, crusher.transform.position.y, 3);
		Assert.Equal(6, statue.transform.position.y, 3);
		Host.Run(0.6f);
		Assert.True(glow.enabled);
		Assert.True(statue.transform.FindChild("Eye R").particleSystem.isPlaying);
		// A jump back through the broken ledge's trigger does not break it again once it is back.
		Host.Press("Jump");
		Host.Press("Move Left", 20);
		Host.Run(1);
		Assert.True(ledge.collider.enabled && ledge.renderer.enabled);
		// Walking under the hanging rock sets it wobbling, and it drops a moment later.
		Walk(() => Host.Sounds.Contains("Creak"));
		Assert.True(rock.animation.IsPlaying("Wobble"));
		Assert.True(body.isKinematic);
		Host.Press("Move Right", 25);
		Host.Run(1.5f);
		Assert.True(body.useGravity);
		Assert.Equal(0.5f, rock.transform.position.y, 2);
		// The ledge is back.
		Assert.True(ledge.collider.enabled);
		Assert.True(ledge.renderer.enabled);
	}
}

using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	// A long floor, the following camera (with the shake animation the bosses play) and the candle at x, standing on the floor.
	static Player Arena(float x = 0)
	{
		Player p = TestStage.Candle(x);
		GameObject.FindWithTag("MainCamera").AddComponent<Animation>();
		return p;
	}

	// A floating body: a box with a rigidbody that gravity leaves alone.
	static GameObject Body(string name, float x, float y, float size = 1.5f, bool trigger = true)
	{
		GameObject go = Scenes.Box(name, x, y, size, size, trigger);
		go.AddComponent<Rigidbody>().useGravity = false;
		return go;
	}

	// A projectile asset: a small trigger body.
	static GameObject Shot(string name) { return Host.Prefab(Body(name, 0, 0, 0.5f)); }

	static int Count(string name) { return Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }

	static GameObject Find(string name) { return GameObject.Find(name); }

	[Fact]
	public void J30_PatrollingAndShootingEnemies()
	{
		// The fire bat patrols, turns at travelDistance, then stops and lobs fire at the candle ahead of it.
		Player p = Arena();
		GameObject bat = Body("Fire Bat", 6, 1.5f, 1, false);
		Scenes.Obj("Face", 0, 0, Scenes.Obj("Head", 6, 1.5f, bat));
		Scenes.Sound(bat, "Bat Shot");
		AI_Fire_Enemy fire = bat.AddComponent<AI_Fire_Enemy>();
		fire.bullet = Shot("Fire Shot");
		fire.destroyParticle = Scenes.Prefab("Bat Death");
		// The card guard walks to its Destination in `speed` seconds, waits, turns round and walks back.
		GameObject card = Scenes.Obj("Card Guard", 100, 1);
		Scenes.Obj("Destination", 104, 1, card);
		AI_CardEnemy guard = card.AddComponent<AI_CardEnemy>();
		guard.speed = 1;
		guard.waitTop = guard.waitBottom = 0.5f;
		// A spinning turret fires along its -x every fireRate, the bomb boss once after a second.
		SpinningEnemySpawn spinner = Scenes.Obj("Spinner", 120, 5).AddComponent<SpinningEnemySpawn>();
		spinner.@object = Shot("Spike Ball");
		spinner.fireRate = 0.5f;
		spinner.bulletSpeed = 100;
		AI_BombBoss bomber = Scenes.Obj("Bomb Boss", 140, 1).AddComponent<AI_BombBoss>();
		bomber.bullet = Shot("Bomb");
		bomber.bulletSpeed = 100;
		GameObject skeleton = Scenes.Obj("Skeleton", 160, 1);
		skeleton.AddComponent<Animation>().wrapMode = WrapMode.Loop;
		skeleton.AddComponent<AI_Skeleton>();
		// A skeleton whose animation sits on its model idles as well.
		GameObject bones = Scenes.Obj("Skeleton Model", 170, 1, Scenes.Obj("Skeleton 2", 170, 1));
		bones.AddComponent<Animation>().wrapMode = WrapMode.Loop;
		bones.transform.parent.gameObject.AddComponent<AI_Skeleton>();
		Host.Run(1.1f);
		Assert.Equal(104, card.transform.position.x, 1);
		Assert.Equal(3, Count("Spike Ball(Clone)"));
		Assert.True(Find("Spike Ball(Clone)").rigidbody.velocity.x < 0);
		Assert.True(Find("Bomb(Clone)").rigidbody.velocity.x < 0);
		Assert.True(skeleton.animation.IsPlaying("idle"));
		Assert.True(bones.animation.IsPlaying("idle"));
		Assert.DoesNotContain("Bat Shot", Host.Sounds);
		Host.Run(1.8f);
		Assert.Equal(0, Count("Bomb(Clone)"));
		Assert.Equal(180, card.transform.eulerAngles.y, 0);
		Assert.Contains("Bat Shot", Host.Sounds);
		Assert.InRange(bat.transform.position.x, 5.3f, 5.6f);
		Assert.True(Find("Fire Shot(Clone)").rigidbody.velocity.x < 0);
		Assert.False(bat.collider.enabled);
		Host.Run(1f);
		Assert.Equal(100, card.transform.position.x, 1);

		// The plant turret fires while the candle stays in its reach; the smoke monster flees when touched;
		// the sword wall strikes, then resets.
		p = Arena();
		GameObject plant = Scenes.Box("Plant", 3, 1, 8, 2, true);
		Scenes.Particles("Shoot Position", plant).transform.position = new Vector3(2.5f, 1.5f, 0);
		Scenes.Sound(plant, "Spit");
		AI_Shoot turret = plant.AddComponent<AI_Shoot>();
		turret.projectile = Shot("Seed");
		turret.projSpeed = 6;
		GameObject smoke = Scenes.Box("Smoke", -5, 1, 1, 1, true);
		AI_SmokeMonster monster = smoke.AddComponent<AI_SmokeMonster>();
		monster.DestinationSpot = Scenes.Obj("Smoke Destination", 0, 1).transform;
		monster.OriginSpot = Scenes.Obj("Smoke Origin", -5, 1).transform;
		monster.scram = Scenes.Obj("Smoke Scram", -5, 20).transform;
		monster.Speed = 5;
		monster.monsterSound = Scenes.Clip("Monster Sound");
		GameObject wall = Scenes.Obj("Sword Wall", 0, 1);
		wall.AddComponent<Animation>();
		GameObject sword = Scenes.Obj("Sword", 0, 1, wall);
		sword.AddComponent<ParticleSystem>();
		sword.AddComponent<Light>().enabled = false;
		GameObject strike = Scenes.Box("Strike Zone", 0, 2.2f, 1, 1, true);
		strike.transform.parent = wall.transform;
		Scenes.Sound(strike, "Swords");
		strike.AddComponent<AI_Sword_Wall_Enemy>();
		Host.Run(0.5f);
		Assert.True(wall.animation.IsPlaying("Sword Wall Attack Animation"));
		Assert.True(sword.light.enabled);
		Host.Run(1.7f);
		Assert.Equal(3, Count("Seed(Clone)"));
		Assert.Equal(-6, Find("Seed(Clone)").rigidbody.velocity.x);
		Assert.Contains("Monster Sound", Host.Sounds);
		Assert.True(smoke.transform.position.y > 3);
		Assert.False(sword.light.enabled);

		// The ice monster freezes the candle it touches in a block of ice; three fireballs shrink and kill it,
		// and it leaves beeswax.
		p = Arena();
		GameObject ice = Body("Ice Monster", 3, 1.25f);
		Scenes.Obj("Face", 3, 1, ice);
		Scenes.Obj("Model", 3, 1, ice).AddComponent<Animation>();
		Scenes.Sound(ice, "Ice Hit");
		AI_Ice_Enemy icy = ice.AddComponent<AI_Ice_Enemy>();
		icy.fireRange = 0;
		icy.iceBlock = Scenes.Prefab("Ice Block");
		icy.beesWax = Scenes.Prefab("Bees Wax");
		icy.destroyParticle = Scenes.Prefab("Ice Burst");
		icy.hitParticle = Scenes.Particles("Ice Hit Particles", ice);
		Host.Run(3.2f);
		Assert.True(p.CantMove);
		Assert.Equal(p.transform, Find("Ice Block(Clone)").transform.parent);
		Host.Press("Move Right");
		Host.Press("Shoot", 45);
		Host.Run(0.6f);
		Assert.Equal(0.9f, ice.transform.localScale.x, 2);
		Assert.True(ice.transform.FindChild("Model").animation.IsPlaying("Ice Monster Hit Animation"));
		Host.Run(0.6f);
		Assert.Null(Find("Ice Monster"));
		Assert.NotNull(Find("Bees Wax(Clone)"));

		// The water blob stops, shows its tell and fires a level shot at the candle ahead; five fireballs kill it.
		p = Arena();
		GameObject blob = Body("Water Blob", -4, 1.25f);
		blob.AddComponent<ParticleSystem>();
		Scenes.Obj("Face", -4, 1, blob);
		Scenes.Sound(blob, "Water Shot");
		AI_Water_Enemy water = blob.AddComponent<AI_Water_Enemy>();
		water.travelDistance = 4;
		water.fireTell = Scenes.Particles("Water Tell", blob).gameObject;
		water.bullet = Shot("Water Ball");
		water.collisionParticle = Scenes.Prefab("Splash");
		water.waterDebris = Scenes.Prefab("Water Debris");
		water.beesWax = Scenes.Prefab("Bees Wax");
		water.waterEnemyHit = Scenes.Clip("Water Enemy Hit");
		Host.Press("Shoot", 250);
		Host.Run(1.1f);
		Assert.True(water.fireTell.particleSystem.isPlaying);
		Assert.Equal(-4, blob.transform.position.x, 1);
		Assert.InRange(Find("Water Ball(Clone)").rigidbody.velocity.y, -0.05f, 0.05f);
		Assert.True(Find("Water Ball(Clone)").rigidbody.velocity.x > 7);
		Host.Run(4f);
		Assert.Null(Find("Water Blob"));
		Assert.Equal(5, Host.Sounds.Count(s => s == "Water Enemy Hit"));
		Assert.NotNull(Find("Bees Wax(Clone)"));

		// The skull charges, glowing, at the candle it sees ahead and costs it 25 wax; the sword enemy charges
		// when a fireball hits it.
		p = Arena();
		GameObject skull = Body("Skull", -6, 1.25f);
		skull.AddComponent<ParticleSystem>();
		skull.AddComponent<Light>().enabled = false;
		Scenes.Sound(skull, "Shriek");
		Scenes.Obj("Model", -6, 1, skull);
		SkeletonHeadEnemy head = skull.AddComponent<SkeletonHeadEnemy>();
		head.travelDistance = 10;
		head.attackRange = 6;
		GameObject swordsman = Body("Sword Enemy", 5, 1.25f);
		GameObject model = Scenes.Obj("Model", 5, 1, swordsman);
		model.AddComponent<Animation>();
		model.AddComponent<ParticleSystem>();
		Scenes.Sound(swordsman, "Sword Swing");
		swordsman.AddComponent<AI_MoveEnemy>().travelDistance = 10;
		Host.Press("Move Right");
		Host.Press("Shoot", 22);
		Host.Run(0.9f);
		Assert.True(skull.light.enabled);
		Assert.True(model.animation.IsPlaying("Sword Enemy Attack Animation"));
		Assert.Equal(4, swordsman.rigidbody.velocity.x);
		Assert.True(p.healthCur > 27);
		Host.Run(0.7f);
		Assert.InRange(p.healthCur, 1, 4);

		// The green meanie's orbs latch on to a candle that stays near for poisonTimer: poison reverses the controls.
		p = Arena();
		GameObject meanie = Body("Green Meanie", 1.5f, 3, 1);
		Scenes.Sound(meanie, "Zap");
		GameObject orbs = Scenes.Obj("Orbs", 1.5f, 3, meanie);
		foreach (string marker in new[] { "Marker", "Marker2" })
		{
			GameObject m = Scenes.Obj(marker, 1.5f, 3, orbs);
			m.AddComponent<LineRenderer>();
			m.AddComponent<Lightning>().targetObject = Scenes.Obj(marker + " Target", 1.5f, 3);
		}
		Green_Meanie_Enemy green = meanie.AddComponent<Green_Meanie_Enemy>();
		green.Speed = 1;
		green.travelDistance = 0.5f;
		Host.Run(1.9f);
		Assert.False(p.poisoned);
		Assert.Equal(0.1f, Find("Marker Target").transform.position.x, 1);
		Host.Run(0.2f);
		Assert.True(p.poisoned);
		Host.Press("Move Right", 10);
		Host.Run(0.3f);
		Assert.True(p.transform.position.x < -1);

		// The dust devil flings the candle it touches and costs it 25 wax.
		p = Arena();
		GameObject devil = Body("Dust Devil", -3, 1.25f);
		DustDevil dust = devil.AddComponent<DustDevil>();
		dust.travelDistance = 4;
		dust.throwY = 5;
		Host.Run(1.3f);
		Assert.True(p.healthCur < 5);
		Assert.True(System.Math.Abs(p.transform.position.x) > 1);

		// A bat that sees the candle as it crosses its travel limit fires, then goes on patrolling.
		p = Arena(7.4f);
		bat = Body("Fire Bat", 0, 1.5f, 1, false);
		Scenes.Obj("Face", 0, 0, Scenes.Obj("Head", 0, 1.5f, bat));
		Scenes.Sound(bat, "Bat Shot");
		fire = bat.AddComponent<AI_Fire_Enemy>();
		fire.bullet = Shot("Fire Shot");
		Host.Run(6f);
		Assert.True(Host.Sounds.Count(s => s == "Bat Shot") >= 3);
		Host.Press("Move Right", 50);
		Host.Run(3f);
		Assert.True(bat.transform.position.x < 1);
	}

	[Fact]
	public void J31_WalkingDynamite()
	{
		// The old dynamite paces to its left wall, doubling its speed while the candle is within visionRange,
		// idles there for waitTime, then walks back with its move animation sped up.
		Player p = Arena();
		GameObject old = Body("Dynamite", 5, 1, 1);
		old.AddComponent<Animation>();
		Scenes.Obj("left wall", 3, 1, old);
		Scenes.Obj("right wall", 8, 1, old);
		AI_Dynamite pacer = old.AddComponent<AI_Dynamite>();
		pacer.Speed = 1;
		pacer.waitTime = 0.5f;
		pacer.visionRange = 4.5f;
		Host.Run(1.5f);
		Assert.Equal(3, old.transform.position.x, 3);
		Assert.True(old.animation.IsPlaying("Dyna Idle"));
		Host.Run(0.7f);
		Assert.True(old.transform.position.x > 3.2f);
		Assert.True(old.animation.IsPlaying("Dyna Move"));
		Assert.Equal(2 / 1.5f, old.animation["Dyna Move"].speed, 3);

		// The new dynamite stops when it sees the candle ahead; touched, it gives an alert, burns its fuse, then blows.
		p = Arena();
		GameObject walker = Scenes.Obj("Dynamite Walker", -4, 1);
		walker.AddComponent<Animation>();
		GameObject dyna = Body("Dyna", -4, 1, 1);
		dyna.transform.parent = walker.transform;
		Scenes.Sound(dyna, "Dyna Alert");
		GameObject stick = Scenes.Box("Stick", -4, 1, 0.5f, 1, true);
		stick.transform.parent = dyna.transform;
		stick.AddComponent<SkinnedMeshRenderer>();
		AI_DynamiteNew fuse = dyna.AddComponent<AI_DynamiteNew>();
		fuse.travelDistance = 6;
		fuse.time = 1;
		fuse.stick = stick;
		fuse.ignite = Scenes.Particles("Spark", dyna);
		fuse.ignite.transform.position = new Vector3(-4, 1.5f, 0);
		fuse.explosion = Scenes.Prefab("Explosion").transform;
		fuse.BlastPush = Scenes.Prefab("Blast Push");
		fuse.DamageArea = Host.Prefab(Scenes.Box("Dynamite Damage Area", 0, 0, 8, 8, true));
		fuse.DamageArea.AddComponent<damagePlayer>().damage = 10;
		Host.Run(1f);
		Assert.Equal(-4, dyna.transform.position.x, 1);
		Host.Press("Move Left", 16);
		Host.Run(0.6f);
		Assert.Contains("Dyna Alert", Host.Sounds);
		Assert.True(walker.animation.IsPlaying("Dyna Alert"));
		Assert.True(fuse.ignite.isPlaying);
		Host.Run(0.5f);
		Assert.Equal(1.2f, stick.transform.localScale.x, 3);
		Assert.Equal(1.4f, fuse.ignite.transform.position.y, 3);
		Assert.True(p.healthCur > 25);
		Host.Run(1.4f);
		Assert.Null(Find("Stick"));
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Equal(0, Count("Dynamite Damage Area(Clone)"));
		Assert.InRange(p.healthCur, 15, 18);
	}

	// The water boss asleep in its pool, its weak heart (shown while it rests) to the right of the candle
	// and a colour target to the left; its water bombs cost `bombDamage` wax.
	static AI_Water_Boss1 WaterBoss(out Player p, int bombDamage)
	{
		p = Arena();
		GameObject go = Scenes.Box("Water Boss", 6, 2, 14, 8, true);
		go.AddComponent<Animation>();
		Scenes.Particles("Water Splash", go);
		AI_Water_Boss1 boss = go.AddComponent<AI_Water_Boss1>();
		boss.bossHealth = 2;
		boss.stageTime = 1;
		boss.bulletSpeed = 0.5f;
		boss.amplitude = 0;
		boss.bullet = Shot("Water Bomb");
		boss.bullet.rigidbody.useGravity = true;
		boss.bullet.AddComponent<FireballDamageJS>().damageAmount = bombDamage;
		boss.face = Scenes.Obj("Boss Face", 6, 3, go);
		boss.face.AddComponent<MeshRenderer>().material.mainTexture = Scenes.Art("Asleep Face");
		boss.awakeFaceTexture = Scenes.Art("Awake Face");
		boss.head = Scenes.Particles("Boss Head", go).gameObject;
		boss.neck = Scenes.Particles("Boss Neck", go).gameObject;
		boss.splash = Scenes.Particles("Boss Ripple", go).gameObject;
		boss.heart = Scenes.Particles("Boss Heart", go).gameObject;
		boss.bossDeathExplosion = Scenes.Prefab("Boss Explosion");
		boss.bossShoot = Scenes.SoundChild(go, "Boss Shoot");
		boss.roarSound = Scenes.SoundChild(go, "Roar");
		boss.fightMusic = Scenes.SoundChild(go, "Boss Music");
		boss.guitext = Scenes.Text("Boss Title", "", true).gameObject;
		boss.bossHealthFrame = Scenes.Picture("Boss Health Frame", true).gameObject;
		Body("Bridge", 8, 0.5f).tag = "ObjectPhysics";
		GameObject.Find("Bridge").rigidbody.isKinematic = true;
		GameObject heart = Scenes.Box("Heart Target", 3, 2, 1, 1);
		heart.AddComponent<MeshRenderer>();
		Scenes.Sound(heart, "Heart");
		heart.AddComponent<WaterBossDamage1>().hitSound = Scenes.Clip("Heart Hit");
		GameObject colour = Scenes.Box("Colour Target", -3, 2, 1, 1);
		colour.AddComponent<MeshRenderer>();
		colour.AddComponent<ParticleSystem>();
		Scenes.Sound(colour, "Colour Hit");
		colour.AddComponent<WaterBossDamage>();
		return boss;
	}

	[Fact]
	public void J32_WaterBossFight()
	{
		// The boss wakes when the candle comes: a slowed roar, the bridge thrown up; then it shoots, rests, and
		// its bombs beat the candle: the fight resets to full health.
		Player p;
		AI_Water_Boss1 boss = WaterBoss(out p, 50);
		Host.Run(0.5f);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(p.GameOver);
		Assert.True(GameObject.Find("Bridge").transform.position.y > 1);
		// Awake, the colour target holds its colour too.
		Color colour = Find("Colour Target").renderer.material.color;
		for (int frame = 0; frame < 10; frame++)
		{
			Host.Frame();
			Assert.Equal(colour, Find("Colour Target").renderer.material.color);
		}
		Host.Run(3.5f);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Water Monster", Host.ScreenText());
		Assert.Contains(Host.GuiCalls, c => c.StartsWith("HorizontalScrollbar"));
		Assert.Equal(2, Count("Water Bomb(Clone)"));
		Assert.True(boss.bossResting);
		Assert.True(Find("Heart Target").renderer.enabled);
		// While it rests the colour target keeps its colour: red hurts the boss, blue heals it.
		bool red = Find("Colour Target").renderer.material.color == Color.red;
		Host.Press("Shoot");
		Host.Run(0.3f);
		Assert.Equal(red ? 1 : 3, boss.bossHealth);
		Host.Run(1.5f);
		Assert.True(p.bIsDead);
		Host.Run(1.6f);
		Assert.Equal(2, boss.bossHealth);
		Assert.False(boss.fightMusic.isPlaying);
		Assert.DoesNotContain("Water Monster", Host.ScreenText());

		// Fireballs on the heart count only while the boss rests; two of them beat it.
		boss = WaterBoss(out p, 0);
		GameObject arm = Scenes.Obj("Boss Arm", 20, 1);
		arm.AddComponent<Animation>();
		arm.AddComponent<WaterBossAnimate>();
		Host.Run(3.1f);
		Host.Press("Move Right");
		Host.Press("Shoot");
		Host.Run(0.8f);
		Assert.False(boss.bossResting);
		Assert.Equal(2, boss.bossHealth);
		Assert.True(arm.animation.IsPlaying("Water Boss Attack Left"));
		Assert.Equal(0.5f, arm.animation["Water Boss Attack Left"].speed);
		Host.Run(0.3f);
		for (int shot = 0; shot < 2; shot++)
		{
			Host.Press("Shoot");
			Host.Run(0.6f);
		}
		Assert.Equal(0, boss.bossHealth);
		Assert.Contains("Heart Hit", Host.Sounds);
		Assert.False(boss.heart.active);
		Host.Run(1.5f);
		Assert.Null(Find("Water Boss"));
		Assert.False(boss.fightMusic.isPlaying);
	}

	[Fact]
	public void J33_IceBossFight()
	{
		Player p = Arena();
		GameObject go = Scenes.Box("Ice Boss", 6, 3, 4, 4, true);
		go.GetComponent<BoxCollider>().center = new Vector3(-6, -2, 0);
		go.AddComponent<Animation>();
		Scenes.Sound(go, "Boss Roar");
		Scenes.Obj("Ice Boss Model", 6, 3, go).AddComponent<MeshRenderer>();
		Scenes.Obj("Shard Rain", 10, 8, go);
		GameObject spot = Scenes.Obj("zapSpot", 9, 1, go);
		spot.AddComponent<ParticleSystem>();
		Scenes.Sound(spot, "Zap");
		IceBoss boss = go.AddComponent<IceBoss>();
		boss.stageTime = 1;
		boss.stageSleepTime = 4;
		boss.iceBossAnims = Scenes.Box("Ice Boss Body", 0, 5, 2, 2);
		boss.iceBossAnims.AddComponent<Animation>();
		Scenes.Sound(boss.iceBossAnims, "Boss Call");
		boss.iceBossAnims.AddComponent<IceBossHit>().iceBossAnims = boss.iceBossAnims;
		// The boss's life is the ice block round its zapper: each fireball takes a third of it.
		boss.zapper = Scenes.Box("Zapper", 4, 2, 1, 1);
		boss.zapper.AddComponent<LineRenderer>();
		boss.zapper.AddComponent<Lightning>();
		boss.zapper.AddComponent<ParticleSystem>();
		Scenes.Sound(boss.zapper, "Ice Crack");
		boss.zapper.AddComponent<IceBlockDestroy>().destroyParticle = Scenes.Prefab("Ice Shatter");
		boss.snow1 = Scenes.Particles("Snow 1").gameObject;
		boss.snow2 = boss.snow3 = boss.snow4 = boss.snow5 = boss.snow6 = Scenes.Particles("Snow 2").gameObject;
		boss.shoutEffect = Scenes.Particles("Shout").gameObject;
		Scenes.Sound(boss.shoutEffect, "Shout");
		boss.killZone1 = Scenes.Box("Kill Zone", -3, 1, 2, 2, true);
		Scenes.Sound(boss.killZone1, "Ground Zap");
		boss.killZone1.AddComponent<damagePlayer>().damage = 100;
		boss.killZone1.SetActive(false);
		boss.killZone2 = Scenes.Obj("Kill Zone 2", 30, 1);
		Scenes.Sound(boss.killZone2, "Ground Zap");
		boss.sleepSound = Scenes.SoundChild(Scenes.Obj("Sleep"), "Snore").gameObject;
		GameObject chest = Scenes.Box("Chest", 6, 9, 2, 2);
		chest.collider.enabled = false;
		boss.chestParticle = Scenes.Particles("Chest Glow", chest).gameObject;
		boss.iceDrop = Shot("Ice Drop");
		boss.iceDrop.rigidbody.useGravity = true;
		boss.iceBlock = Scenes.Prefab("Frozen Spot");
		boss.deathEffect = Scenes.Prefab("Ice Boss Burst");
		boss.fightMusic = Scenes.SoundChild(go, "Boss Music");
		boss.guitext = Scenes.Text("Boss Title", "", true).gameObject;
		boss.bossHealthFrame = Scenes.Picture("Boss Health Frame", true).gameObject;
		CameraAttributes cam = Find("Main Camera").GetComponent<CameraAttributes>();

		// The candle walks in: the boss rises while the candle can't act, then rains shards, zaps the ground
		// into ice, and sleeps with its chest open.
		Host.Run(0.5f);
		Find("Player Spawn").transform.position = new Vector3(-8, 1, 0);
		Assert.True(p.GameOver);
		Assert.True(Find("Ice Boss Model").renderer.enabled);
		Assert.Equal(go.transform, cam.target);
		Host.Run(6.6f);
		Assert.False(p.GameOver);
		Assert.Equal(p.transform, cam.target);
		Assert.Contains("Ice Monster", Host.ScreenText());
		Assert.NotNull(Find("Ice Drop(Clone)"));
		Assert.True(boss.killZone1.active);
		Host.Press("Move Right");
		Host.Press("Shoot");
		Host.Run(0.5f);
		Assert.Equal(2, boss.bossHealth);
		Host.Run(4.5f);
		Assert.NotNull(Find("Frozen Spot(Clone)"));
		// Resting after its zaps, a fireball on its body makes it flinch.
		Host.Run(1.5f);
		Host.Press("Move Up");
		Host.Press("Shoot");
		Host.Run(0.4f);
		Assert.True(boss.iceBossAnims.animation.IsPlaying("Ice Boss Hit"));
		Host.Run(1.3f);
		Assert.True(chest.collider.enabled);

		// The candle dies on the zapped ground while it sleeps: the fight resets, boss hidden, chest shut
		// and at full health.
		Host.Press("Move Left", 20);
		Host.Run(1f);
		Assert.True(p.bIsDead);
		Host.Run(2.9f);
		Assert.False(chest.collider.enabled);
		Assert.False(boss.chestParticle.particleSystem.enableEmission);
		Assert.False(Find("Ice Boss Model").renderer.enabled);
		Assert.False(boss.fightMusic.isPlaying);
		Assert.DoesNotContain("Ice Monster", Host.ScreenText());
		Assert.Equal(-8, p.transform.position.x, 1);

		// Back in, the intro plays again and the boss starts whole; three fireballs break the zapper and beat it.
		Host.Press("Move Right", 35);
		Host.Run(7.5f);
		Assert.False(p.GameOver);
		Assert.Equal(3, boss.bossHealth);
		for (int shot = 0; shot < 3; shot++)
		{
			Host.Press("Shoot");
			Host.Run(0.6f);
		}
		Assert.Null(Find("Zapper"));
		Assert.True(boss.iceBossAnims.animation.IsPlaying("Ice Boss Death"));
		Host.Run(4f);
		Assert.Null(Find("Ice Boss"));
		Assert.NotNull(Find("Ice Boss Burst(Clone)"));
	}

	[Fact]
	public void J34_SmokeMonsterFight()
	{
		// The candle mans a ground cannon within reach of the smoke monster, below its storm cloud.
		Player p = Arena();
		GameObject station = Scenes.Box("Ground Cannon", -1.5f, 1, 6, 3, true);
		Scenes.Sound(station, "Cannon Blast");
		foreach (string part in new[] { "Hint 3D", "Smoke", "Fire", "Light", "Cannon Angle R" })
			Scenes.Particles(part, station).gameObject.AddComponent<MeshRenderer>();
		Scenes.Box("Cannon", 0.5f, 1.5f, 0.5f, 0.5f, true).transform.parent = station.transform;
		CannonFireGround cannon = station.AddComponent<CannonFireGround>();
		cannon.bulletSpeedR = new Vector2(20, 0);
		cannon.bullet = Host.Prefab(Body("Cannon Ball", 0, 0, 0.5f, false));
		cannon.bullet.AddComponent<DestroyTimer>().time = 1;
		GameObject monster = Scenes.Obj("Smoke Monster", 8, 2);
		monster.AddComponent<Animation>();
		GameObject body = Scenes.Obj("Smoke Body", 8, 2, monster);
		body.AddComponent<Animation>();
		Scenes.Sound(body, "Smoke Roar");
		GameObject heart = Scenes.Box("Smoke Heart", 8, 2, 1.5f, 1.5f);
		heart.transform.parent = body.transform;
		heart.AddComponent<LineRenderer>();
		heart.AddComponent<Lightning>();
		heart.AddComponent<ParticleSystem>();
		Scenes.Sound(heart, "Bridge Rumble");
		SmokeMonsterDamage boss = heart.AddComponent<SmokeMonsterDamage>();
		boss.HP = 4;
		boss.fightStartDist = 10;
		boss.afterDeathTime = 1;
		boss.deathEffect = Scenes.Prefab("Smoke Burst");
		boss.teleport = Scenes.Obj("Teleport Spot", -1, 1);
		Scenes.Sound(boss.teleport, "Teleport");
		boss.teleportEffect = Scenes.Prefab("Teleport Flash");
		boss.teslaExplosion = Scenes.Prefab("Tesla Explosion");
		GameObject[] bridges = Enumerable.Range(1, 7).Select(i => Scenes.Obj("Bridge " + i, 10 + i, 0)).ToArray();
		foreach (GameObject b in bridges) b.AddComponent<Animation>()["Bridge Rise"].length = 2;
		boss.bridge1 = bridges[0]; boss.bridge2 = bridges[1]; boss.bridge3 = bridges[2]; boss.bridge4 = bridges[3];
		boss.bridge5 = bridges[4]; boss.bridge6 = bridges[5]; boss.bridge7 = bridges[6];
		boss.bossBody = Scenes.Obj("Smoke Body Mesh", 8, 2, body);
		GameObject[] teslas = Enumerable.Range(1, 5).Select(i => Scenes.Particles("Tesla " + i).gameObject).ToArray();
		foreach (GameObject t in teslas)
		{
			Scenes.Sound(t, "Tesla Hum");
			Scenes.Obj("Coils", 0, 0, t).SetActive(false);
		}
		boss.Tesla1 = teslas[0]; boss.Tesla2 = teslas[1]; boss.Tesla3 = teslas[2]; boss.Tesla4 = teslas[3]; boss.Tesla5 = teslas[4];
		GameObject arc = Scenes.Obj("Tesla Arc", 8, 6);
		arc.AddComponent<LineRenderer>();
		arc.AddComponent<SmokeMonsterLightningTarget>().targetObjects = teslas;
		// The storm cloud drops an electric ball every spawnTimer seconds; every hit on the boss shortens it.
		boss.electricCloud = Scenes.Obj("Storm Cloud", 4, 8);
		ElectricBallSpanwer cloud = boss.electricCloud.AddComponent<ElectricBallSpanwer>();
		cloud.electricBall = Scenes.Prefab("Electric Ball");
		boss.electricCloud3 = Scenes.Obj("Storm Cloud 3", 12, 8);
		boss.electricCloud3.SetActive(false);
		boss.castlePhysicsObjects = Scenes.Obj("Castle", 14, 4);
		Scenes.Sound(boss.castlePhysicsObjects, "Castle Crumble");
		Body("Castle Stone", 14, 4).transform.parent = boss.castlePhysicsObjects.transform;
		Rigidbody stone = GameObject.Find("Castle Stone").rigidbody;
		stone.isKinematic = true;
		boss.fightMusic = Scenes.Obj("Smoke Music");
		Scenes.Sound(boss.fightMusic, "Smoke Music").loop = true;
		boss.guitext = Scenes.Text("Boss Title", "", true).gameObject;
		boss.bossHealthFrame = Scenes.Picture("Boss Health Frame", true).gameObject;
		CameraAttributes cam = Find("Main Camera").GetComponent<CameraAttributes>();

		// In reach, the intro plays with the candle held, then the health bar and title show.
		Host.Run(1f);
		Assert.True(p.GameOver);
		Assert.Equal(heart.transform, cam.target);
		Assert.True(boss.fightMusic.audio.isPlaying);
		Assert.Equal(1, teslas.Count(t => t.transform.FindChild("Coils").gameObject.active));
		Host.Run(1.9f);
		Assert.Equal(0, Count("Electric Ball(Clone)"));
		Host.Run(3.2f);
		Assert.Equal(2, Count("Electric Ball(Clone)"));
		Assert.Contains("Smoke Monster", Host.ScreenText());
		Assert.Contains(Host.GuiCalls, c => c.StartsWith("HorizontalScrollbar"));
		Assert.Equal(p.transform, cam.target);
		Host.Run(2.1f);
		Assert.False(p.GameOver);

		// A cannon ball hurts it and its lightning teleports the candle away; the cloud spawns faster.
		Host.Press("Shoot");
		Host.Run(3.5f);
		Assert.Equal(-1, p.transform.position.x, 1);
		Assert.Equal(3, boss.HP);
		Assert.Equal(3 / 1.1f, cloud.spawnTimer, 4);
		Assert.False(boss.electricCloud3.active);
		Host.Press("Shoot");
		Host.Run(3.5f);
		Assert.Equal(5, Count("Electric Ball(Clone)"));
		Assert.True(boss.electricCloud3.active);

		// The last hit beats it: the Tesla coils blow, the castle falls, the bridges rise, and it is gone.
		Host.Press("Shoot");
		Host.Run(4.5f);
		Assert.False(teslas[4].active);
		Assert.False(boss.electricCloud.active);
		Assert.False(stone.isKinematic);
		Assert.False(boss.fightMusic.audio.isPlaying);
		Assert.DoesNotContain("Smoke Monster", Host.ScreenText());
		Host.Run(2f);
		Assert.True(bridges[6].animation.IsPlaying("Bridge Rise"));
		Assert.Equal(bridges[0].transform, cam.target);
		Assert.True(p.GameOver);
		Host.Run(6f);
		Assert.Null(Find("Smoke Monster"));
		Assert.False(p.GameOver);
		Assert.True(stone.isKinematic);

		// The intro: the monster's body draws itself in, knocks the candle back, throws the bricks near it,
		// then turns and drifts off while the candle gets control back.
		p = Arena();
		cam = Find("Main Camera").GetComponent<CameraAttributes>();
		GameObject intro = Scenes.Box("Smoke Intro", 5, 3, 12, 6, true);
		Scenes.Sound(intro, "Smoke Appear");
		body = Scenes.Obj("Body", 5, 3, intro);
		body.AddComponent<Animation>();
		Scenes.Sound(body, "Smoke Hum");
		LineRenderer[] lines = Enumerable.Range(1, 2).Select(i => Scenes.Obj("Smoke Line " + i, 5, 3, body).AddComponent<LineRenderer>()).ToArray();
		foreach (LineRenderer line in lines) line.enabled = false;
		Scenes.Obj("Destination", 20, 8, intro);
		foreach (string spot in new[] { "Spot 1", "Spot 2" })
			Scenes.Particles(spot, intro).gameObject.AddComponent<Light>();
		SmokeMonsterIntro scene = intro.AddComponent<SmokeMonsterIntro>();
		scene.Speed = 5;
		scene.rightHand = Scenes.Obj("Right Hand", 4, 3, intro).transform;
		scene.leftHand = Scenes.Obj("Left Hand", 6, 3, intro).transform;
		foreach (Transform hand in new[] { scene.rightHand, scene.leftHand })
		{
			hand.gameObject.AddComponent<LineRenderer>();
			hand.gameObject.AddComponent<Lightning>();
		}
		scene.monsterSound = Scenes.SoundChild(intro, "Smoke Roar");
		scene.runawaySound = Scenes.SoundChild(intro, "Smoke Flee");
		scene.debrisSound = Scenes.SoundChild(intro, "Debris");
		scene.smokeAppear = Scenes.Clip("Smoke Appear");
		GameObject brick = Body("Brick", 3, 3, 0.5f);
		brick.tag = "ObjectPhysics";
		brick.rigidbody.isKinematic = true;
		Host.Run(1.5f);
		Assert.True(p.GameOver);
		Assert.True(lines.All(l => l.enabled));
		Assert.Equal("Spot 2", cam.target.name);
		Host.Run(3.3f);
		Assert.True(p.transform.position.x < -1);
		Assert.False(brick.rigidbody.isKinematic);
		Assert.False(scene.rightHand.gameObject.active);
		Host.Run(3.7f);
		Assert.False(p.GameOver);
		Assert.Equal(p.transform, cam.target);
		Assert.InRange(intro.transform.eulerAngles.y, 220, 235);
		Assert.True(intro.transform.position.x > 6);

		// The older encounter: it glows in, roars, shouts a blast, charges, then flees.
		p = Arena();
		Find("Main Camera").AddComponent<CameraShake>();
		GameObject early = Scenes.Box("Smoke Fight", 5, 3, 12, 6, true);
		early.AddComponent<ParticleSystem>();
		early.AddComponent<Light>().range = 0;
		Scenes.Sound(early, "Smoke Appear");
		Scenes.Obj("Destination", 20, 8, early);
		Scenes.Obj("Charge Spot", 1, 3, early);
		SmokeMonsterFight1 fight = early.AddComponent<SmokeMonsterFight1>();
		fight.Speed = 2;
		fight.shout = Shot("Shout");
		fight.shoutSpeed = -8;
		fight.monsterSound = Scenes.SoundChild(early, "Smoke Roar");
		fight.runawaySound = Scenes.SoundChild(early, "Smoke Flee");
		fight.debrisSound = Scenes.SoundChild(early, "Debris");
		fight.timeUpSound = Scenes.SoundChild(early, "Time Up");
		Host.Run(1.5f);
		Assert.True(p.GameOver);
		Assert.Equal(5, early.light.range);
		Assert.Equal(25, early.particleSystem.emissionRate);
		Host.Run(2.5f);
		Assert.True(Find("Main Camera").GetComponent<CameraShake>().shake_intensity > 0);
		Host.Run(1f);
		Assert.Equal(-8, Find("Shout(Clone)").rigidbody.velocity.x);
		Host.Run(3.5f);
		Assert.False(p.GameOver);
		Assert.Contains("Time Up", Host.Sounds);
	}

	// The fighting tree round the candle, and presents: a pickup trigger on a child of each.
	static XmasTreeFight Tree(params float[] presents)
	{
		XmasTreeFight tree = Scenes.Box("Tree - Fighting Xmas", 0, 1, 3, 3, true).AddComponent<XmasTreeFight>();
		tree.presentsNeeded = 2;
		tree.guitext = Scenes.Text("Tree Title", "", true).gameObject;
		foreach (float x in presents)
		{
			GameObject present = Scenes.Box("Present " + x, x, 0.5f, 0.5f, 0.5f, true);
			GameObject pickup = Scenes.Box("Pickup " + x, x, 0.5f, 1, 1, true);
			pickup.transform.parent = present.transform;
			pickup.AddComponent<XmasPresent>().collectSound = Scenes.Clip("Present Get");
		}
		return tree;
	}

	[Fact]
	public void J35_ChristmasPresentChallenge()
	{
		// Entering the tree starts the count; two presents picked up win it. An untouched present goes after 5 s.
		Player p = Arena();
		Tree(2, 3.5f, -10);
		Host.Run(0.5f);
		Assert.Contains("Presents Collected", Host.ScreenText());
		Assert.Contains(Host.GuiCalls, c => c.StartsWith("HorizontalScrollbar"));
		Host.Press("Move Right", 18);
		Host.Run(1f);
		Assert.Equal(2, Host.Sounds.Count(s => s == "Present Get"));
		Assert.Null(Find("Present 2"));
		Assert.DoesNotContain("Presents Collected", Host.ScreenText());
		Assert.DoesNotContain(Host.GuiCalls, c => c.StartsWith("HorizontalScrollbar"));
		Assert.NotNull(Find("Present -10"));
		Host.Run(3.6f);
		Assert.Null(Find("Present -10"));

		// Dying before the count is reached resets it and clears the presents left.
		p = Arena();
		Tree(2, -10);
		Scenes.Box("Spikes", 5, 1, 1, 2, true).AddComponent<damagePlayer>().damage = 100;
		Host.Run(0.5f);
		Host.Press("Move Right", 25);
		Host.Run(0.2f);
		Assert.Equal(1, XmasTreeFight.presentsCollected);
		Host.Run(0.5f);
		Assert.True(p.bIsDead);
		Assert.Equal(0, XmasTreeFight.presentsCollected);
		Assert.DoesNotContain("Presents Collected", Host.ScreenText());
		Assert.Null(Find("Present -10"));

		// The last two presents picked up in the same step still win it.
		p = Arena();
		Tree(2, 3.5f, 3.5f);
		Host.Run(0.5f);
		Host.Press("Move Right", 18);
		Host.Run(1f);
		Assert.Equal(3, Host.Sounds.Count(s => s == "Present Get"));
		Assert.DoesNotContain("Presents Collected", Host.ScreenText());
	}

	[Fact]
	public void J36_LighthouseStealth()
	{
		// A bush half under the sweeping beam; the beam's alarm opens a gate.
		Player p = Arena();
		Scenes.Box("Bush", 3.5f, 1, 3, 3, true).AddComponent<HideArea>();
		GameObject beam = Scenes.Box("Lighthouse Beam", 5, 1, 4, 3, true);
		beam.AddComponent<Animation>();
		Texture sweep = beam.AddComponent<MeshRenderer>().material.mainTexture = Scenes.Art("Beam");
		Scenes.Sound(beam, "Alarm");
		LighthouseSpotlight light = beam.AddComponent<LighthouseSpotlight>();
		light.spottedTexture = Scenes.Art("Spotted");
		light.foundTexture = Scenes.Art("Found");
		light.object1 = Scenes.Obj("Gate", 10, 1);
		light.object1.AddComponent<activateObject>();
		light.object1.AddComponent<MoveObject>().Speed = 4;
		Scenes.Obj("Destination", 10, 4, light.object1);
		AnimationState sweeping = beam.animation["Lighthouse Light Animation"];

		// Hidden in the bush, the candle walks under the beam unseen.
		Host.Press("Move Right", 18);
		Host.Run(1.5f);
		Assert.InRange(p.transform.position.x, 3, 5);
		Assert.True(p.Hidden);
		Assert.Equal(1, sweeping.speed);
		Assert.Equal(sweep, beam.renderer.material.mainTexture);
		Host.Press("Move Right", 20);
		Host.Run(1.5f);
		Assert.False(p.Hidden);

		// Out in the open it is caught: the beam stops and a second later the alarm sounds and the gate opens.
		Host.Press("Move Left", 10);
		Host.Run(0.5f);
		Assert.Equal(0, sweeping.speed);
		Assert.Equal(light.spottedTexture, beam.renderer.material.mainTexture);
		Host.Run(1.5f);
		Assert.Contains("Alarm", Host.Sounds);
		Assert.Equal(light.foundTexture, beam.renderer.material.mainTexture);
		Assert.True(light.object1.transform.position.y > 2);

		// Stepping out and back in within the second keeps it caught.
		Host.Press("Move Right", 10);
		Host.Run(0.2f);
		Assert.True(p.transform.position.x > 7.9f);
		Host.Press("Move Left", 10);
		Host.Run(1.5f);
		Assert.Equal(0, sweeping.speed);
		Assert.Equal(light.foundTexture, beam.renderer.material.mainTexture);
		Assert.True(light.object1.transform.position.y > 2);

		// A second after the candle leaves, the beam sweeps on and the gate closes.
		Host.Press("Move Right", 10);
		Host.Run(3f);
		Assert.Equal(1, sweeping.speed);
		Assert.Equal(sweep, beam.renderer.material.mainTexture);
		Assert.Equal(1, light.object1.transform.position.y, 2);
	}
}

/*
 * Each test builds a small scene around a candle from TestStage.Candle, drives it with simulated
 * time (Host.Run) and input (Host.Press), then checks wax lost, object counts, positions, flags
 * and sounds played. Three helpers carry the shared measuring: Shot builds a hazard template, Lost
 * measures wax lost to hazards alone, and Count counts live objects by exact name. Scenes are set
 * up before any time runs, and most tests run 0.6 s before their first measurement. Host is global
 * state, and the assembly-wide CollectionBehavior attribute in the front-end tests makes xUnit run
 * these tests one at a time.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// J17-J23: the level hazards (fireballs, fire, burnables, lava, ice, water, rain), each around the candle.
public class HazardTests
{
	// A prefab with a box collider, a rigidbody and particles: a projectile, a drop or a fire.
	static GameObject Shot(string name, float size, bool trigger, bool gravity)
	{
		// The tests later count copies under this name with "(Clone)" appended, so the name given
		// here is the one they search for.
		GameObject go = Scenes.Prefab(name);
		BoxCollider box = go.AddComponent<BoxCollider>();
		// A cube of the given side: 1 for fireballs and fires, 0.5 for rain drops, 0.3 for
		// icicles.
		box.size = new Vector3(size, size, size);
		// Fireballs, lava balls, fires and rain drops pass true, so they overlap the candle
		// instead of blocking it; the icicle passes false and lands as a solid body.
		box.isTrigger = trigger;
		// Only the icicle passes true and falls on its own; the others keep whatever path their
		// spawner gives them.
		go.AddComponent<Rigidbody>().useGravity = gravity;
		go.AddComponent<ParticleSystem>();
		return go;
	}

	// Wax lost over the seconds run, less the candle's own melting (1 a second).
	static float Lost(Player p, float seconds)
	{
		// Sampled before the run so that any loss during it counts, including loss from a hazard
		// already touching the candle.
		float before = p.healthCur;
		Host.Run(seconds);
		// Example: 50 before, 39 after a 1 s run gives 50 - 39 - 1 = 10 lost to hazards. A result
		// near 0 means only the candle's own melting.
		return before - p.healthCur - seconds;
	}

	// How many active objects bear the name.
	static int Count(string name)
	{
		int n = 0;
		// Every GameObject has exactly one Transform, so counting Transforms counts objects. The
		// match is exact, so "Fireball" and "Fireball(Clone)" are counted apart.
		foreach (Transform t in (Transform[])Object.FindObjectsOfType(typeof(Transform)))
			if (t.name == name) n++;
		// Zero when nothing bears the name, which the tests use to check that every copy has been
		// destroyed.
		return n;
	}

	[Fact]
	public void J17_FireballHazards()
	{
		// Two launchers face each other across the candle; each one's fireballs die out at the other.
		Player p = TestStage.Candle();
		// One template serves both launchers, so both launchers' copies share the name
		// "Fireball(Clone)" and the counts below add them together.
		GameObject ball = Shot("Fireball", 1, true, false);
		// The short particle timing is set on the template, and copies made from it carry the same
		// values.
		ball.particleSystem.duration = 0.2f;
		ball.particleSystem.startLifetime = 0.2f;
		Scenes.Sound(ball, "Fireball Hiss");
		// With damage 5, the 10 expected from Lost over one second equals two fireball hits.
		ball.AddComponent<FireballDamageJS>().damageAmount = 5;
		ball.AddComponent<FireballDestroy>();
		GameObject right = Scenes.Box("Fireball Horizontal", 8, 1, 1, 2, true);
		FireballNew timed = right.AddComponent<FireballNew>();
		timed.spawnPoint = Scenes.Obj("Spawn Point", 6.8f, 1, right).transform;
		timed.spawnPoint.gameObject.AddComponent<ParticleSystem>();
		timed.fireball = ball;
		timed.Speed = -6;
		// The test runs 0.6 + 1 + 1.2 = 2.8 s before asserting that no copies are left, just under
		// this 3 s timer, so no second volley appears before that check.
		timed.spawnTimer = 3;
		GameObject left = Scenes.Box("Fireball Horizontal", -8, 1, 1, 2, true);
		Scenes.Obj("Spawn Point", -6.8f, 1, left).AddComponent<ParticleSystem>();
		// This launcher's spawnPoint field is never set; only a child named "Spawn Point" is
		// created for it.
		FireballHorizontalNew near = left.AddComponent<FireballHorizontalNew>();
		near.fireball = ball;
		near.Speed = 6;
		near.spawnTimer = 3;
		// Lava spurts that rise only while the candle is within 10; a fire bar turning about its pivot.
		GameObject spurt = Scenes.Obj("Lava Spurt", 12, -1);
		FireballVerticalNew up = spurt.AddComponent<FireballVerticalNew>();
		up.spawnPoint = Scenes.Obj("Spawn Point", 12, -1, spurt).transform;
		up.spawnPoint.gameObject.AddComponent<ParticleSystem>();
		up.fireball = Shot("Lava Ball", 1, true, false);
		up.Speed = 5;
		// The spurt sits at x 12, 12 from the candle at x 0, so no lava ball appears until the
		// candle walks right.
		up.spawnRange = 10;
		GameObject bar = Scenes.Obj("Fire Bar", 20, 5);
		Scenes.Obj("Pivot Point", 18, 5, bar);
		// The bar starts 2 to the right of its pivot (18, 5); after 0.6 s the test expects it a
		// quarter turn round, at (18, 7).
		bar.AddComponent<Fireball_Rotating>().Speed = 1.5f;

		Host.Run(0.6f);
		Assert.True(Vector3.Distance(new Vector3(18, 7, 0), bar.transform.position) < 0.01f);
		// One copy from each launcher.
		Assert.Equal(2, Count("Fireball(Clone)"));
		GameObject flying = GameObject.Find("Fireball(Clone)");
		Assert.InRange(System.Math.Abs(flying.transform.position.x), 4.5f, 6.5f);
		Assert.Equal(0.5f, flying.audio.volume, 2);
		Assert.InRange(Lost(p, 1), 9.9f, 10.1f);
		// Unity's bool conversion on an Object is true until it is destroyed, which is how this
		// and the next checks test whether the fireball still exists.
		Assert.True(flying);
		Host.Run(1.2f);
		Assert.False(flying);
		Assert.Equal(0, Count("Fireball(Clone)") + Count("Lava Ball(Clone)"));

		Host.Press("Move Right", 20);
		Host.Run(0.7f);
		// By now 0.6 + 1 + 1.2 + 0.7 = 3.5 s have run, past the 3 s spawn timer, and exactly one
		// new fireball is expected.
		Assert.Equal(1, Count("Fireball(Clone)"));
		flying = GameObject.Find("Lava Ball(Clone)");
		// The lava ball rises from the spurt's x of 12 at the spurt's Speed of 5.
		Assert.Equal(12, flying.transform.position.x, 2);
		Assert.True(flying.transform.position.y > -1);
		Assert.Equal(5, flying.rigidbody.velocity.y);
	}

	[Fact]
	public void J18_FireTrapsAndHeatZones()
	{
		Player p = TestStage.Candle();
		p.healthMax = 60;
		GameObject trap = Scenes.Box("Flame Trap", 0, 1, 2, 3, true);
		trap.AddComponent<ParticleSystem>().emissionRate = 50;
		Scenes.Sound(trap, "Flames");
		trap.AddComponent<activateObject>();
		ParticleSystem smoke = Scenes.Particles("Flame Start Particle", trap);
		Light glow = Scenes.Obj("Light", 0, 0, trap).AddComponent<Light>();
		trap.AddComponent<FlameTrap>().damage = 5;

		Host.Run(0.6f);
		// Before activation the trap costs nothing beyond the 1 s of melting.
		Assert.InRange(Lost(p, 1), -0.05f, 0.05f);
		float wax = p.healthCur;
		// SendMessage calls activateYes on every component of the trap object that has a method of
		// that name.
		trap.SendMessage("activateYes");
		Host.Run(0.3f);
		// Warning phase: the start particles run at 8 and the trap light stays off for at least
		// the first 0.3 s.
		Assert.Equal(8, smoke.emissionRate);
		Assert.False(glow.enabled);
		Host.Run(0.5f);
		// 0.8 s after activation the flame is live: light on, collider on, full emission of 50.
		Assert.True(glow.enabled && trap.collider.enabled);
		Assert.Equal(50, trap.particleSystem.emissionRate);
		Host.Run(0.7f);
		// The wax was taken before activation, so 0.3 + 0.5 + 0.7 = 1.5 s of melting is
		// subtracted, leaving 10 lost to the trap.
		Assert.InRange(wax - p.healthCur - 1.5f, 9.9f, 10.1f);
		// Switching off takes effect within the same call: the next second costs only melting, and
		// light and collider are off.
		trap.SendMessage("activateNo");
		Assert.InRange(Lost(p, 1), -0.05f, 0.05f);
		Assert.False(glow.enabled || trap.collider.enabled);

		// A fire patch, as the burning scenery leaves it: it burns for burnTime, then dies out.
		GameObject fire = Scenes.Box("Fire Damage", 0, 1, 1, 1, true);
		fire.AddComponent<ParticleSystem>();
		fire.AddComponent<Light>();
		Scenes.Sound(fire, "Fire");
		// With burnTime 1, 10 is lost within 1.2 s, and then the collider and light are expected
		// off.
		fire.AddComponent<FireDamage>().burnTime = 1;
		Assert.InRange(Lost(p, 1.2f), 9.9f, 10.1f);
		Assert.False(fire.collider.enabled || fire.light.enabled);
		Host.Run(2);
		// Two seconds later the patch itself has been destroyed.
		Assert.False(fire);

		// A heat zone by the lava: the candle walks in; wax drains on entry and every 3 s until it leaves.
		GameObject heat = Scenes.Box("Heat Zone", 6, 1, 4, 3, true);
		heat.AddComponent<MeshRenderer>();
		Scenes.Sound(heat, "Sizzle");
		// Entry costs 3 within the first 0.8 s, and the following 2.9 s window holds exactly one 3
		// s repeat, so each Lost call expects 3.
		heat.AddComponent<HeatDamageJS>().damage = 3;
		Host.Press("Move Right", 20);
		Assert.InRange(Lost(p, 0.8f), 2.9f, 3.1f);
		Assert.True(p.MeltParticleSystem.isPlaying && heat.audio.isPlaying);
		Assert.InRange(Lost(p, 2.9f), 2.9f, 3.1f);
		// Walking left out of the zone stops both the drain and the candle's melt particles.
		Host.Press("Move Left", 30);
		Assert.InRange(Lost(p, 3), -0.05f, 0.05f);
		Assert.False(p.MeltParticleSystem.isPlaying);
	}

	[Fact]
	public void J19_BurnableScenery()
	{
		Player p = TestStage.Candle();
		GameObject fire = Shot("Fire Damage", 1, true, false);
		// Kinematic, so physics forces and collisions do not move the fire once it is placed.
		fire.rigidbody.isKinematic = true;
		fire.AddComponent<Light>();
		Scenes.Sound(fire, "Fire");
		fire.AddComponent<FireDamage>();
		// One ash template serves crate and hay, so two "Burn Out(Clone)" copies are expected once
		// both have burned.
		GameObject ash = Scenes.Prefab("Burn Out");

		// A crate in the line of fire, and a hay bale beside it that the crate's fire reaches.
		GameObject crate = Scenes.Box("Crate", -3, 1.5f, 2, 2);
		crate.AddComponent<MeshRenderer>();
		GameObject crateTrigger = Scenes.Box("Crate Trigger", -3, 1.5f, 2, 2, true);
		// Parented to the crate so the trigger is removed when the crate is destroyed; the crate's
		// fire copy is then looked up under this trigger.
		crateTrigger.transform.parent = crate.transform;
		Scenes.Sound(crateTrigger, "Crate Burn");
		FireDestroy burn = crateTrigger.AddComponent<FireDestroy>();
		burn.fire = fire;
		burn.destroyParticle = ash;
		burn.burnedTexture = Scenes.Art("Burned Crate");
		burn.BurnTime = 1;
		GameObject hay = Scenes.Obj("Hay Bale", -4, 0.5f);
		hay.AddComponent<Animation>();
		GameObject hayTrigger = Scenes.Box("Hay Trigger", -4, 0.5f, 1, 1, true);
		hayTrigger.transform.parent = hay.transform;
		Scenes.Sound(hayTrigger, "Hay Burn");
		HayBurn hayBurn = hayTrigger.AddComponent<HayBurn>();
		hayBurn.fire = fire;
		hayBurn.burnTime = 1;
		hayBurn.destroyParticle = ash;
		GameObject grass = Scenes.Box("Dry Grass", 3, 0.5f, 1, 1, true);
		grass.AddComponent<GrassBurn>().fire = fire;
		GameObject secret = Scenes.Obj("Secret Platform", 0, 4);
		// Alpha 0 keeps the platform hidden until Burn reveals it: above 0.9 after 0.5 s, below
		// 0.1 again 1.5 s later.
		secret.AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0);
		secret.AddComponent<ParticleSystem>();
		secret.AddComponent<BurnToRevealObject>();
		GameObject ledge = Scenes.Box("Secret Ledge", 0, 1, 2, 2, true);
		ledge.AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0);
		// Unlike the secret platform, the ledge has no particle system, so only its colour is
		// checked.
		ledge.AddComponent<BurnToRevealObject>();

		Host.Run(0.6f);
		Host.Press("Burn");
		Host.Run(0.5f);
		Assert.True(secret.renderer.material.color.a > 0.9f && ledge.renderer.material.color.a > 0.9f);
		Assert.True(secret.particleSystem.isPlaying && secret.particleSystem.enableEmission);
		Host.Run(1.5f);
		Assert.True(secret.renderer.material.color.a < 0.1f);
		Assert.False(secret.particleSystem.enableEmission);

		// The shot reaches the crate at x -3, which takes the burned texture and gets a fire copy
		// under its trigger.
		Host.Press("Shoot");
		Host.Run(0.7f);
		Assert.True(crateTrigger.transform.FindChild("Fire Damage(Clone)"));
		Assert.Equal("Burned Crate", crate.renderer.material.mainTexture.name);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(FireDamage)).Length);
		Host.Run(1.8f);
		// 0.7 + 1.8 = 2.5 s after the shot, both crate and hay bale are gone, so the fire has
		// spread from crate to hay.
		Assert.False(crate || hay);
		Assert.Equal(2, Count("Burn Out(Clone)"));

		Host.Press("Move Right", 12);
		Host.Run(1.2f);
		// At x 3 the grass still stands 1.2 s after the walk starts and is gone by 1.6 s.
		Assert.True(grass);
		Host.Run(0.4f);
		Assert.False(grass);
		Assert.Single(Object.FindObjectsOfType(typeof(FireDamage)));
	}

	[Fact]
	public void J20_Lava()
	{
		TestStage.Candle();
		// The flood: the candle steps into the lava's trigger; the lavafall pours, the door slams, the lava rises.
		GameObject lava = Scenes.Obj("Lava", 0, -6);
		Scenes.Obj("Destination", 0, -2, lava);
		GameObject trigger = Scenes.Box("Lava Trigger", 0, 1, 2, 2, true);
		trigger.transform.parent = lava.transform;
		// Set directly so the flood does not wait for an activateYes message.
		trigger.AddComponent<activateObject>().activate = true;
		GameObject fall = Scenes.Obj("Lava Fall", 3, 5);
		// The y scale serves as the pour gauge: it starts at 0.1, falls while the fall pours, and
		// is at 0 or below, with its sound stopped, once the lava has gone back.
		fall.transform.localScale = new Vector3(1, 0.1f, 1);
		Scenes.Sound(fall, "Lava Pour");
		GameObject door = Scenes.Obj("Door", 6, 1);
		Scenes.Sound(door, "Door Slam");
		ParticleSystem shut = Scenes.Particles("Door Shut", null);
		shut.transform.position = new Vector3(6, -1, 0);
		LavaMove flood = trigger.AddComponent<LavaMove>();
		flood.Speed = 2;
		flood.door = door;
		// The door is expected to end at this marker's position, (6, -1, 0).
		flood.doorDestination = shut.transform;
		flood.lavaFall1 = fall;
		// A flood with no lavafall flows at once.
		GameObject dry = Scenes.Obj("Dry Lava", 0, -10);
		Scenes.Obj("Destination", 0, -9, dry);
		GameObject dryTrigger = Scenes.Box("Dry Lava Trigger", 0, 1, 2, 2, true);
		dryTrigger.transform.parent = dry.transform;
		dryTrigger.AddComponent<activateObject>().activate = true;
		// No door and no lavafall, so this flood moves at once: from -10 to its destination at -9
		// is 1 unit at Speed 2, which takes 0.5 s, so it is there by 0.6 s.
		LavaMove bare = dryTrigger.AddComponent<LavaMove>();
		bare.Speed = 2;
		bare.doorDestination = Scenes.Obj("Dry Door Shut").transform;
		// A pool that swells and sinks, its melt trigger riding on top; a rise played by an animation.
		GameObject pool = Scenes.Obj("Lava Pool", 30, -3);
		pool.transform.localScale = new Vector3(4, 2, 1);
		GameObject melt = Scenes.Obj("Melt Trigger", 30, 0, pool);
		LavaRaise swell = pool.AddComponent<LavaRaise>();
		// After 0.6 s the phase is π/1.2 × 0.6 = π/2, the peak, so the full height of 2 applies:
		// the y scale goes 2 → 4, the centre -3 → -2, and the melt trigger 0 → 1.
		swell.rate = (float)System.Math.PI / 1.2f;
		swell.height = 2;
		Animation rise = Scenes.Obj("Rising Lava", 50, -5).AddComponent<Animation>();
		rise["Lava Rise"].length = 20;
		// After about 0.58 s of play at speed 0.5 on a 20 s clip, the normalized time is 0.58 ×
		// 0.5 / 20 = 0.0145.
		rise.gameObject.AddComponent<LavaRise>().Speed = 0.5f;

		// The lavafall pours at 0.1 a second; the lava waits for it.
		Host.Run(0.6f);
		Assert.InRange(fall.transform.localScale.y, 0.05f, 0.07f);
		Assert.True(fall.audio.isPlaying);
		Assert.Equal(new Vector3(6, -1, 0), door.transform.position);
		Assert.Contains("Door Slam", Host.Sounds);
		Assert.True(shut.isPlaying);
		Assert.Equal(-6, lava.transform.position.y);
		Assert.Equal(-9, dry.transform.position.y, 2);
		Assert.Equal(4, pool.transform.localScale.y, 2);
		Assert.Equal(-2, pool.transform.position.y, 2);
		Assert.Equal(1, melt.transform.position.y, 2);
		Assert.True(rise.IsPlaying("Lava Rise"));
		Assert.Equal(0.5f, rise["Lava Rise"].speed);
		Assert.Equal(0.58f * 0.5f / 20, rise["Lava Rise"].normalizedTime, 3);

		// The lava rises once the fall has poured, and goes back a second after at half speed.
		Host.Press("Move Right", 15);
		// The rise from -6 to the destination at -2 is 4 units at Speed 2, which takes 2 s, plus
		// the wait for the pour, all within 2.6 s.
		Host.Run(2.6f);
		Assert.Equal(new Vector3(0, -2, 0), lava.transform.position);
		Host.Run(2.8f);
		// On the way back, at half speed, the lava is expected near -4 after 2.8 s.
		Assert.InRange(lava.transform.position.y, -4.2f, -3.8f);
		Host.Run(2.2f);
		Assert.Equal(new Vector3(0, -6, 0), lava.transform.position);
		Assert.Equal(new Vector3(6, 1, 0), door.transform.position);
		Assert.True(fall.transform.localScale.y <= 0 && !fall.audio.isPlaying);
	}

	[Fact]
	public void J21_IceHazards()
	{
		Player p = TestStage.Candle();
		// Icicles drop from above when the candle passes under; a freezing shard flies in from the side.
		GameObject icicle = Shot("Icicle", 0.3f, false, true);
		icicle.AddComponent<IceDamageJS>().damageAmount = 4;
		GameObject drop = Scenes.Box("Icicle Trigger", 0, 8, 2, 14, true);
		Scenes.Sound(drop, "Ice Crack");
		IceDrop dropper = drop.AddComponent<IceDrop>();
		dropper.iceDrop = icicle;
		// With random falling off, the drop timing is fixed: two icicles land, 4 each, for the 8
		// expected.
		dropper.randomFall = false;
		GameObject block = Scenes.Prefab("Ice Block");
		block.AddComponent<IceFreezeBreak>().destroyParticle = Scenes.Prefab("Ice Burst");
		Host.Run(0.6f);
		Assert.InRange(Lost(p, 1.4f), 7.9f, 8.1f);
		Assert.Equal(2, Count("Icicle(Clone)"));

		GameObject shard = Scenes.Box("Freeze Shard", 4, 1, 0.3f, 0.3f);
		shard.AddComponent<Rigidbody>().useGravity = false;
		// From x 4 at -8 units a second, the shard reaches the candle at x 0 in about 0.5 s.
		shard.rigidbody.velocity = new Vector3(-8, 0, 0);
		shard.AddComponent<IceFreezeCandle>().iceBlock = block;
		Host.Run(0.6f);
		Assert.True(p.CantMove && !p.CanJump);
		Transform frozen = p.transform.FindChild("Ice Block(Clone)");
		// The frozen block is expected as a child of the candle with a y scale of 0.05 at this
		// point.
		Assert.Equal(0.05f, frozen.localScale.y, 3);
		Host.Press("Move Left", 10);
		Host.Run(0.3f);
		// Pressing left while frozen leaves the candle at x 0.
		Assert.Equal(0, p.transform.position.x, 2);
		// Burn breaks the block: it is destroyed, movement and jumping return, the push animation
		// plays, and one burst copy appears.
		Host.Press("Burn");
		Host.Run(0.1f);
		Assert.False(frozen);
		Assert.True(!p.CantMove && p.CanJump);
		Assert.True(p.transform.FindChild("Candle Character").animation.IsPlaying("Candle Push R"));
		Assert.Equal(1, Count("Ice Burst(Clone)"));
		Host.Press("Move Left", 10);
		Host.Run(0.3f);
		Assert.True(p.transform.position.x < -1);

		// An ice platform melts under the candle, drops it, and grows back once it has left.
		p = TestStage.Candle(0, 3);
		GameObject platform = Scenes.Box("Ice Platform", 0, 1.75f, 4, 0.5f);
		Animation shrink = Scenes.Obj("Platform", 0, 1.75f, platform).AddComponent<Animation>();
		shrink.gameObject.AddComponent<MeshRenderer>();
		GameObject top = Scenes.Box("Ice Trigger", 0, 2.75f, 4, 0.5f, true);
		top.transform.parent = platform.transform;
		Scenes.Sound(top, "Ice Melt");
		top.AddComponent<IcePlatform>();
		GameObject melted = Scenes.Box("Melted Ice", 10, 1, 2, 0.5f);
		melted.AddComponent<MeshRenderer>();
		melted.AddComponent<Animation>();
		// Hidden by scaleUp, this platform returns after its 1 s timer, within the 0.6 + 0.5 s
		// run, with its shrink animation at speed -3.
		melted.AddComponent<IcePlatformCollision>().timer = 1;
		Host.Run(0.8f);
		Assert.Equal(3, p.transform.position.y, 2);
		Assert.True(top.audio.isPlaying);
		melted.SendMessage("scaleUp");
		Assert.False(melted.renderer.enabled || melted.collider.enabled);
		Host.Run(0.6f);
		Assert.Equal(1, p.transform.position.y, 2);
		Assert.True(platform.collider.enabled);
		Assert.False(top.audio.isPlaying);
		Host.Run(0.5f);
		Assert.True(melted.renderer.enabled && melted.collider.enabled);
		Assert.Equal(-3, melted.animation["Ice Platform Shrink Animation"].speed);

		// A block of ice breaks under three shots, shrinking with each.
		p = TestStage.Candle();
		GameObject ice = Scenes.Box("Ice Block", -3, 2, 1.5f, 1.5f);
		Scenes.Sound(ice, "Ice Hit");
		ice.AddComponent<ParticleSystem>();
		ice.AddComponent<IceBlockDestroy>().destroyParticle = Scenes.Prefab("Ice Shatter");
		Host.Run(0.6f);
		Host.Press("Shoot");
		Host.Run(0.3f);
		// The first hit takes the block's x scale from 1.5 to 0.9, and the bullet does not survive
		// the hit.
		Assert.Equal(0.9f, ice.transform.localScale.x, 3);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Host.Press("Shoot", 45);
		Host.Run(1);
		// Further shots finish the block, leaving one shatter copy.
		Assert.False(ice);
		Assert.Equal(1, Count("Ice Shatter(Clone)"));
	}

	[Fact]
	public void J22_WaterHazards()
	{
		Player p = TestStage.Candle();
		// A geyser rises through the candle, hurts it while it stands in the column, and falls back.
		GameObject spout = Scenes.Box("Water Spout", 0, -4, 1.5f, 4, true);
		Scenes.Obj("Destination", 0, 0, spout);
		Scenes.Sound(spout, "Geyser");
		WaterSpout geyser = spout.AddComponent<WaterSpout>();
		// At speed 0.5 the geyser reaches its destination (0, 0) by 0.6 s, stays 1 s, and is back
		// at -4 two seconds later, costing 10 wax meanwhile.
		geyser.speed = 0.5f;
		geyser.waitTop = 1;
		geyser.waitBottom = 1;
		spout.AddComponent<WaterSpoutDamage>();
		GameObject river = Scenes.Obj("River", 50, 0);
		river.AddComponent<MeshRenderer>();
		river.AddComponent<WaterScrollDamage>();
		Host.Run(0.6f);
		Assert.Equal(new Vector3(0, 0, 0), spout.transform.position);
		Assert.InRange(Lost(p, 2), 9.9f, 10.1f);
		Assert.Equal(new Vector3(0, -4, 0), spout.transform.position);
		Assert.Equal(1.3f, river.renderer.material.mainTextureOffset.y, 3);

		GameObject shot = Scenes.Box("Water Shot", 5, 1, 0.4f, 0.4f);
		shot.AddComponent<Rigidbody>().useGravity = false;
		shot.rigidbody.velocity = new Vector3(-8, 0, 0);
		shot.AddComponent<WaterBulletDamageJS>().damageAmount = 4;
		// From x 5 at -8 units a second the shot reaches the candle within the 0.6 s run and costs
		// its 4.
		Assert.InRange(Lost(p, 0.6f), 3.9f, 4.1f);

		// A timed water jet: 1.5 s of warning spray, then TimeOn s of jet that hurts.
		p = TestStage.Candle();
		GameObject jet = Scenes.Box("Water Jet", 0, 1, 1.5f, 3, true);
		// Off at first; the jet phase turns it on.
		jet.collider.enabled = false;
		jet.AddComponent<ParticleSystem>().emissionRate = 30;
		Scenes.Sound(jet, "Water Jet");
		ParticleSystem spray = Scenes.Particles("Water Start Particle", jet);
		jet.AddComponent<WaterSpoutTrap>().damage = 5;
		// A puddle past it: stepping in puts the candle out.
		GameObject puddle = Scenes.Box("Puddle", 5, 0.25f, 2, 0.5f, true);
		puddle.AddComponent<WaterPuddleDamage>().SplashParticleSystem = Scenes.Prefab("Splash").transform;
		Host.Run(0.6f);
		// Warning phase: the spray runs at 8 and no wax is lost over the 0.6 + 0.9 = 1.5 s before
		// the jet.
		Assert.Equal(8, spray.emissionRate);
		Assert.InRange(Lost(p, 0.9f), -0.05f, 0.05f);
		// In the jet's first second 10 is lost, the collider is on and emission is back to 30.
		Assert.InRange(Lost(p, 1), 9.9f, 10.1f);
		Assert.True(jet.collider.enabled);
		Assert.Equal(30, jet.particleSystem.emissionRate);
		Host.Press("Move Right", 25);
		Host.Run(0.6f);
		// The puddle kills the candle outright and makes one splash copy.
		Assert.True(p.bIsDead);
		Assert.Equal(1, Count("Splash(Clone)"));
		Host.Run(1.5f);
		// After 1.5 s the candle respawns at (0, 1, 0) with PlayerLives at 2.
		Assert.Equal(2, p.PlayerLives);
		Assert.Equal(new Vector3(0, 1, 0), p.transform.position);
	}

	[Fact]
	public void J23_RainCloudsAndStorms()
	{
		// Storm clouds drop rain on the candle and on its shelter; a downpour sweeps the whole area.
		Player p = TestStage.Candle(-4);
		GameObject drop = Shot("Rain Collision", 0.5f, true, false);
		drop.AddComponent<RainDamageJS>().damageAmount = 3;
		// One cloud hangs over the candle at x -4 and one over the shelter at x 0.
		Cloud(-4, drop);
		Cloud(0, drop);
		GameObject shelter = Scenes.Box("Shelter", 0, 1.5f, 3, 3, true);
		shelter.AddComponent<MeshRenderer>();
		shelter.AddComponent<RainSafeZone>();
		GameObject storm = Scenes.Box("Storm", 0, 5, 40, 20, true);
		storm.AddComponent<ParticleSystem>().emissionRate = 1000;
		GameObject flash = Scenes.Obj("Lightning", 0, 9, storm);
		flash.AddComponent<Light>();
		RainZone zone = storm.AddComponent<RainZone>();
		zone.rain = Scenes.SoundChild(storm, "Rain");
		zone.rain.loop = true;
		zone.thunder = Scenes.SoundChild(storm, "Thunder");
		zone.rainOnTime = 2;
		// Far off: the old rain cloud whose one drop falls, waits, rumbles and re-forms under it; a cloud
		// gliding between markers; a swaying rain curtain; a lightning bolt between two points.
		GameObject root = Scenes.Obj("Rain Cloud", 60, 6);
		Scenes.Sound(root, "Rumble");
		Rain rain = root.AddComponent<Rain>();
		rain.Cloud = Scenes.Obj("Cloud", 60, 6, root).transform;
		rain.Cloud.gameObject.AddComponent<MeshRenderer>();
		rain.bgo = Scenes.Box("Raindrop", 60, 6.5f, 0.3f, 0.3f, true).transform;
		rain.bgo.parent = root.transform;
		rain.bgo.localPosition = new Vector3(0, 0.5f, 0.25f);
		rain.raindrops = Scenes.Particles("Raindrops", root);
		rain.cloudOrigin = Scenes.Obj("Cloud Origin", 60, 6, root).transform;
		rain.cloudDestination = Scenes.Obj("Cloud Destination", 61, 6, root).transform;
		rain.rainDestination = new Vector3(0, -5, 0.25f);
		rain.rainSpeed = 10;
		rain.pause = 0.5f;
		rain.cloudSpeed = 1;
		GameObject mover = Scenes.Obj("Cloud Mover", 80, 6);
		MoveRainCloud glide = mover.AddComponent<MoveRainCloud>();
		glide.Cloud = Scenes.Obj("Storm Cloud", 80, 6, mover).transform;
		glide.CloudOrigin = Scenes.Obj("Origin", 80, 6, mover).transform;
		glide.CloudDestination = Scenes.Obj("Destination", 82, 6, mover).transform;
		glide.Speed = 5;
		GameObject curtain = Scenes.Obj("Rain Curtain", 100, 6);
		curtain.AddComponent<Rigidbody>().useGravity = false;
		RainMove sway = curtain.AddComponent<RainMove>();
		sway.Speed = 2;
		sway.travelDistance = 3;
		LineRenderer line = Scenes.Obj("Spirit Hand", 40, 0).AddComponent<LineRenderer>();
		line.gameObject.AddComponent<Lightning>().targetObject = Scenes.Obj("Orb", 48, 0);

		Host.Run(0.6f);
		// Two drops from the cloud overhead at 3 each give the 6 expected.
		Assert.InRange(Lost(p, 1.4f), 5.9f, 6.1f);
		Assert.Contains("Thunder Clap", Host.Sounds);
		// The old rain cloud's rumble sounds exactly once in these 2 s.
		Assert.Single(Host.Sounds.FindAll(s => s == "Rumble"));
		Assert.True(rain.bgo.collider.enabled && rain.raindrops.enableEmission);
		Assert.True(rain.bgo.localPosition.y < 0);
		// The cloud root is expected at its destination marker's x of 61.
		Assert.Equal(61, root.transform.position.x, 3);
		// The gliding cloud is expected halfway between its markers at x 80 and 82.
		Assert.Equal(81, glide.Cloud.position.x, 2);
		Assert.True(curtain.rigidbody.velocity.x < 0 && curtain.transform.position.x > 101.5f);
		// The line's points are read by reflection from a non-public dictionary keyed by point
		// index: 0 and 4 are the ends at the hand and the orb, and 2 lies near their midpoint x of
		// 44, within 0.4 of the line.
		Dictionary<int, Vector3> points = (Dictionary<int, Vector3>)typeof(LineRenderer)
			.GetField("positions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(line);
		Assert.Equal(new Vector3(40, 0, 0), points[0]);
		Assert.Equal(new Vector3(48, 0, 0), points[4]);
		Assert.InRange(points[2].x, 43.6f, 44.4f);
		Assert.InRange(points[2].y, -0.4f, 0.4f);

		Host.Press("Move Right", 18);
		// Inside the shelter nothing is lost, even while the storm plays at full emission.
		Assert.InRange(Lost(p, 2), -0.05f, 0.05f);
		Assert.True(zone.rain.isPlaying && storm.particleSystem.emissionRate == 1000);
		Assert.Contains("Thunder", Host.Sounds);
		Assert.False(flash.activeInHierarchy);
		int stopped = 0;
		// Every drop copy right of x -1 and below height 3 lies on the shelter and must have
		// stopped its particles; at least one such copy must exist.
		foreach (RainDamageJS d in (RainDamageJS[])Object.FindObjectsOfType(typeof(RainDamageJS)))
			if (d.transform.position.x > -1 && d.transform.position.y < 3)
			{
				Assert.False(d.particleSystem.isPlaying);
				stopped++;
			}
		Assert.True(stopped > 0);
		Host.Press("Move Right", 18);
		Host.Run(1);
		// Out in the storm the candle dies within a second, then respawns with 2 lives and more
		// than 25 wax.
		Assert.True(p.bIsDead);
		Host.Run(1.6f);
		Assert.Equal(2, p.PlayerLives);
		Assert.True(p.healthCur > 25);
	}

	/// <summary>
	/// Builds a storm cloud at height 7 with a thunder clap sound and a light child, dropping
	/// copies of the given rain template at rainSpeed 6.
	/// </summary>
	static void Cloud(float x, GameObject drop)
	{
		GameObject cloud = Scenes.Obj("Storm Cloud", x, 7);
		cloud.AddComponent<MeshRenderer>();
		Scenes.Sound(cloud, "Thunder Clap");
		Scenes.Obj("Light", x, 7, cloud).AddComponent<Light>();
		RainNew rain = cloud.AddComponent<RainNew>();
		rain.Rain = drop;
		rain.destroyTime = 2;
		rain.rainSpeed = 6;
	}
}

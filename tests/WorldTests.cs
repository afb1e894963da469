/*
 * Each test builds a small scene for a world ride or prop from the Scenes helpers. It attaches the
 * game component under test, steps frames and input through Host, and asserts on positions,
 * velocities, sounds, screen text and component flags. Each test begins with Host.Reset, and J43
 * and J46 call it again before each further scene, so the scenes within one test are checked
 * apart. The static helpers supply the shared pieces: a candle with its camera, a floating box
 * body that can become a prefab, a trigger parented under another object, and a lookup of every
 * object that has a given name. The extern alias selects the WorldMap type from the assembly
 * referenced as part001.
 */
extern alias part001;
using System.Linq;
using UnityEngine;
using Xunit;

// The world's rides and props: boats, river barrels, the haunted library, dispensers, object lifetime,
// scenery effects and the touch-tilt walker.
public class WorldTests
{
	// The candle and the following camera its Reset needs.
	static Player Candle(float x, float y)
	{
		// The camera is made before the player, so it already exists when Scenes.Player creates
		// the candle.
		Scenes.Camera().AddComponent<CameraAttributes>();
		return Scenes.Player(x, y);
	}

	static GameObject Body(string name, float x, float y, float w, float h, bool prefab = false)
	{
		// Unlike Child, this box is built solid rather than as a trigger.
		GameObject go = Scenes.Box(name, x, y, w, h);
		// Gravity is off, so the body stays where it is placed unless a velocity or a component
		// moves it.
		go.AddComponent<Rigidbody>().useGravity = false;
		// When prefab is set, the caller gets the object Host.Prefab returns, and spawned copies
		// of it are then looked up as "Name(Clone)".
		return prefab ? Host.Prefab(go) : go;
	}

	static GameObject Child(string name, GameObject parent, float x, float y, float w, float h)
	{
		// The box is built as a trigger at world coordinates.
		GameObject go = Scenes.Box(name, x, y, w, h, true);
		// Assigning transform.parent keeps the world position, so x and y given to Child are world
		// values, not offsets from the parent.
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject[] Named(string name)
	{
		// Every Transform is scanned because GameObject.Find returns only one match, and the tests
		// need to count clones that share a name. FindObjectsOfType skips inactive objects, and no
		// match gives an empty array.
		return Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject).Where(g => g.name == name).ToArray();
	}

	[Fact]
	public void J43_BoatRides()
	{
		// The pirate ship: aboard, Burn and a direction sail it until its bumper meets the sand.
		Host.Reset();
		Player p = Candle(0, 1);
		Scenes.Box("Dock", 0, -1, 60, 2);
		GameObject ship = Scenes.Box("Pirate Ship 1", 0, 1, 10, 3, true);
		ship.AddComponent<Rigidbody>().isKinematic = true;
		Scenes.Sound(ship, "Ship Engine");
		Scenes.Obj("Platform Collision", 0, 0, ship);
		Scenes.Obj("Light", 0, 2, ship);
		Scenes.Obj("Right Bounds", 10, 1, ship).AddComponent<MeshRenderer>();
		Scenes.Obj("Left Bounds", -10, 1, ship).AddComponent<MeshRenderer>();
		foreach (string n in new[] { "Smoke", "Fire", "splashL", "splashR" }) Scenes.Particles(n, ship);
		GameObject hint = Scenes.Obj("Hint 3D", 0, 4, ship);
		hint.AddComponent<MeshRenderer>();
		Animation sails = Scenes.Obj("Model", 0, 0, ship).AddComponent<Animation>();
		BoatController boat = ship.AddComponent<BoatController>();
		boat.Speed = 4;
		boat.hintDisplay = 1;
		boat.keyboardButton = Scenes.Art("Burn Key");
		boat.xboxButton = Scenes.Art("Burn Pad");
		Child("Boat Stop R", ship, 2, 1, 0.5f, 0.5f).AddComponent<BoatStop>();
		Scenes.Box("Sand - Boat Stopper", 7, 1, 2, 4);

		// Two frames are enough for the ship to take the candle: movement locks and the hint
		// shows. With hintDisplay set to 1, the test expects the pad art, not the key art.
		Host.Frames(2);
		Assert.True(p.CantMove);
		Assert.True(hint.activeInHierarchy);
		Assert.Equal("Burn Pad", hint.renderer.material.mainTexture.name);
		Host.Press("Burn", -1);
		Host.Press("Move Right", -1);
		// At Speed 4, half a second of Burn plus Move Right covers about 2 units. The 1.8 to 2.1
		// window allows for the first frames.
		Host.Run(0.5f);
		Assert.InRange(ship.transform.position.x, 1.8f, 2.1f);
		Assert.True(sails.IsPlaying("Sail Full R"));
		Assert.True(ship.transform.FindChild("Smoke").particleSystem.isPlaying);
		// Unchecked, the ship would run on to about 12. If boxes are centred on their x, the
		// stop's right edge (ship x + 2.25) meets the sand's left edge (7 - 1 = 6) near ship x
		// 3.75. That sets stopBoatR inside the 3.5 to 4 window.
		Host.Run(2.5f);
		Assert.False(hint.activeInHierarchy);
		Assert.True(boat.stopBoatR);
		Assert.InRange(ship.transform.position.x, 3.5f, 4f);
		Assert.True(sails.IsPlaying("Sail Idle R"));
		// Pressing left clears stopBoatR, so the stop blocks only the way it faces. One second at
		// speed 4 takes the ship from about 3.75 to about -0.25.
		Host.Release("Move Right");
		Host.Press("Move Left", -1);
		Host.Run(1f);
		Assert.False(boat.stopBoatR);
		Assert.InRange(ship.transform.position.x, -0.5f, 0f);
		Assert.True(sails.IsPlaying("Sail Full L"));
		// With Burn and the direction both released, 2.5 s is enough for the engine sound to fade
		// to 0.011 or less.
		Host.Release("Burn");
		Host.Release("Move Left");
		Host.Run(2.5f);
		Assert.True(ship.audio.volume <= 0.011f);

		// The raft: its tiller takes the candle aboard; Burn paddles it on, the current takes it back.
		Host.Reset();
		p = Candle(20, 1);
		Scenes.Box("Shore", 0, -1, 80, 2);
		GameObject raft = Scenes.Obj("Raft", 20, 0.5f);
		raft.AddComponent<Rigidbody>().useGravity = false;
		raft.AddComponent<BoatMove>().amplitude = 0.1f;
		raft.AddComponent<Animation>()["Paddle"].length = 0.5f;
		GameObject tiller = Child("Tiller", raft, 20, 1.5f, 2, 3);
		AudioSource paddle = Scenes.Sound(tiller, "Paddle");
		BoatStick stick = tiller.AddComponent<BoatStick>();
		stick.smoke = Scenes.Particles("Raft Smoke", tiller).gameObject;
		stick.fire = Scenes.Particles("Raft Fire", tiller).gameObject;
		Host.Frames(2);
		// The tiller takes the candle within two frames: it parents the candle, locks its movement
		// and sets FOV_Max.
		Assert.Equal(tiller.transform, p.transform.parent);
		Assert.True(p.CantMove && p.FOV_Max);
		Host.Press("Burn", 50);
		Host.Run(1f);
		Assert.True(raft.transform.position.x > 22.5f);
		// The candle and the tiller both start at x 20, and the candle rides as a child of the
		// tiller, so its x offset from the raft stays within 0.01.
		Assert.InRange(p.transform.position.x - raft.transform.position.x, -0.01f, 0.01f);
		Assert.True(paddle.isPlaying && paddle.loop);
		Host.Run(3f);
		// Three seconds later the paddling has stopped: the smoke emits nothing and the current
		// pushes the raft toward -x.
		Assert.Equal(0f, stick.smoke.particleSystem.emissionRate);
		Assert.True(raft.rigidbody.velocity.x < 0);
		// Jump undoes all three things boarding did: the lock, the parent and FOV_Max.
		Host.Press("Jump");
		Host.Run(1f);
		Assert.False(p.CantMove);
		Assert.Null(p.transform.parent);
		Assert.False(p.FOV_Max);

		// The last ride: the boat carries the candle away and the closing story is told.
		Host.Reset();
		p = Candle(-4, 1);
		Scenes.Box("Shore", 0, -1, 80, 2);
		GameObject end = Scenes.Box("Boat Ride End", 6, 1, 2, 3, true);
		AudioSource rowing = Scenes.Sound(Scenes.Obj("Boat", 6, 0, end), "Rowing");
		Scenes.Obj("Destination", 26, 0, end);
		BoatRideEnd ride = end.AddComponent<BoatRideEnd>();
		ride.Speed = 4;
		ride.splash = Scenes.Particles("Splash").transform;
		GameObject caption = Scenes.Obj("Caption", 6, 4);
		caption.AddComponent<TextMesh>();
		caption.AddComponent<MeshRenderer>();
		ride.text = caption.transform;
		Host.Press("Move Right", -1);
		// Frames are stepped one at a time until the ride sets GameOver, with the wait bounded at
		// 200 frames.
		for (int i = 0; i < 200 && !p.GameOver; i++) Host.Frame();
		Host.Release("Move Right");
		// The wax is sampled at boarding. It must not drop over the next three seconds while
		// CanDamage is off.
		float wax = p.healthCur;
		Assert.True(rowing.isPlaying && ride.splash.particleSystem.isPlaying);
		Assert.False(p.CanJump || p.CanDamage);
		Host.Run(3f);
		Assert.Equal(wax, p.healthCur);
		Host.Run(2.5f);
		// At Speed 4 the boat covers the 20 units from x 6 to the Destination at x 26 in 5 s.
		// After 3 + 2.5 = 5.5 s it must sit exactly there.
		Assert.Equal(new Vector3(26, 0, 0), end.transform.FindChild("Boat").position);
		// Arriving gives back jumping and damage, leaves GameOver clear and stops the splash.
		Assert.True(p.CanJump && p.CanDamage && !p.GameOver);
		Assert.False(ride.splash.particleSystem.isPlaying);
		// The closing lines are read 3, 9 and 49 s after the arrival check. By the first read the
		// caption is fully opaque.
		Host.Run(3f);
		Assert.Contains("The lone candle has shone brightest", Host.ScreenText());
		Assert.Equal(1f, caption.renderer.material.color.a, 3);
		Host.Run(6f);
		Assert.Contains("but its time has come to pass", Host.ScreenText());
		Host.Run(40f);
		Assert.Contains("a new adventure calls", Host.ScreenText());
	}

	[Fact]
	public void J44_RiverBarrels()
	{
		Host.Reset();
		// The candle starts just above the barrel's ride trigger at x 10.
		Player p = Candle(10, 1.6f);
		GameObject river = Scenes.Box("River", 0, 0, 100, 2, true);
		// A depth of 10 covers both the candle's lane at z 0 and the spawned barrels at z 3.
		river.GetComponent<BoxCollider>().size = new Vector3(100, 2, 10);
		// The negative speed makes the current flow toward -x.
		river.AddComponent<RiverVelocity>().riverSpeed = -3;
		// Upstream the spawner throws barrels in; downstream its trigger takes them out.
		GameObject spawnerBox = Scenes.Box("Barrel Spawner", -25, 0, 2, 4, true);
		// The spawner and its spawn point sit at z 3, behind the candle's lane.
		spawnerBox.transform.position = new Vector3(-25, 0, 3);
		Spawner spawner = spawnerBox.AddComponent<Spawner>();
		spawner.object1 = Body("Barrel River", 0, 0, 1, 1, true);
		spawner.object2 = Body("Barrel River Explode", 0, 0, 1, 1, true);
		spawner.spawnPoint = Scenes.Obj("Spawn Point", -15, 0).transform;
		spawner.spawnPoint.position = new Vector3(-15, 0, 3);
		// The candle rides a barrel down the river.
		GameObject barrel = Body("Barrel River", 10, 0, 2, 1);
		Child("Ride Trigger", barrel, 10, 1, 2, 1).AddComponent<RiverBarrelVelocity>();
		// Two seconds at -3 take the barrel from x 10 to about 4, so the window is 3.8 to 4.2. The
		// candle riding it stays within 0.6 of its x and above y 0.4.
		Host.Run(2f);
		Assert.InRange(barrel.transform.position.x, 3.8f, 4.2f);
		Assert.InRange(p.transform.position.x - barrel.transform.position.x, -0.6f, 0.6f);
		Assert.True(p.transform.position.y > 0.4f);
		// Six seconds later two to four barrels of either kind are afloat. Each moves at exactly
		// the river speed, and none is further than just past the spawner box at x -25.
		Host.Run(6f);
		GameObject[] floating = Named("Barrel River(Clone)").Concat(Named("Barrel River Explode(Clone)")).ToArray();
		Assert.InRange(floating.Length, 2, 4);
		Assert.All(floating, b => Assert.Equal(-3f, b.rigidbody.velocity.x));
		Assert.All(floating, b => Assert.True(b.transform.position.x > -26));

		// A newer spawner works only while the candle is in range.
		Scenes.Box("Far Bank", 110, -21, 60, 2);
		GameObject near = Scenes.Obj("Spawner Near", 70, 0);
		SpawnerNew gated = near.AddComponent<SpawnerNew>();
		gated.object1 = Body("Barrel River SLOW", 0, 0, 1, 1, true);
		gated.spawnPoint = near.transform;
		// The candle is still far from x 70, beyond the 15 unit spawnRange, so one second spawns
		// nothing.
		gated.spawnRange = 15;
		Host.Run(1f);
		Assert.Empty(Named("Barrel River SLOW(Clone)"));

		// A floating barrel dips under the candle and floats back up when it leaves.
		GameObject bob = Body("Floating Barrel", 70, 10, 2, 1);
		Child("Float Trigger", bob, 70, 11, 2, 1).AddComponent<BarrelFloating>();
		// Putting the candle on the float trigger at x 70 brings it into the gated spawner's range
		// as well. The barrel dips below 9.8 at the same time.
		p.transform.position = new Vector3(70, 11.6f, 0);
		Host.Run(0.5f);
		Assert.NotEmpty(Named("Barrel River SLOW(Clone)"));
		Assert.True(bob.transform.position.y < 9.8f);
		// With the candle parked on the far bank, six seconds let the barrel float back to within
		// 0.2 of its starting height of 10.
		p.transform.position = new Vector3(90, -19, 0);
		Host.Run(6f);
		Assert.InRange(bob.transform.position.y, 9.8f, 10.2f);

		// A sinking barrel goes down to its destination under the candle and back up to its origin.
		GameObject set = Scenes.Obj("Sinking Barrel", 120, 0);
		Scenes.Obj("Destination", 120, -3, set);
		Scenes.Obj("Origin", 120, 0, set);
		GameObject sinker = Scenes.Box("Barrel", 120, 0, 2, 1);
		sinker.transform.parent = set.transform;
		BarrelSink sink = Child("Sink Trigger", sinker, 120, 1, 2, 1).AddComponent<BarrelSink>();
		sink.sinkSpeed = 2;
		// The splash template is made a prefab, so its copies are found as "Splash(Clone)".
		sink.SplashParticleSystem = Host.Prefab(Scenes.Particles("Splash").gameObject).transform;
		// At sinkSpeed 2, one second would move the barrel 2 units from 0 toward the Destination
		// at -3. The -2.1 to -1.3 window allows for the time the candle takes to land.
		p.transform.position = new Vector3(120, 1.6f, 0);
		Host.Run(1f);
		Assert.NotEmpty(Named("Splash(Clone)"));
		Assert.InRange(sinker.transform.position.y, -2.1f, -1.3f);
		// With the candle gone, the test expects exactly 0 after two seconds. The barrel must
		// settle on the Origin's height rather than pass it.
		p.transform.position = new Vector3(135, -19, 0);
		Host.Run(2f);
		Assert.Equal(0f, sinker.transform.position.y);
	}

	[Fact]
	public void J45_HauntedLibrary()
	{
		Host.Reset();
		Player p = Candle(0, 1);
		Scenes.Box("Floor", 0, -1, 40, 2);
		GameObject shelf = Scenes.Box("Book Spawner", 6, 2, 14, 4, true);
		shelf.AddComponent<ParticleSystem>();
		Scenes.Sound(shelf, "Book Whoosh");
		BookSpawner spawner = shelf.AddComponent<BookSpawner>();
		spawner.spawnTimer = 3;
		spawner.book = Body("Flying Book", 0, 0, 0.5f, 0.5f, true);
		BookDestroy book = spawner.book.AddComponent<BookDestroy>();
		book.fire = Scenes.Prefab("Book Fire");
		book.beesWax = Scenes.Prefab("Bees Wax");
		GameObject body = Scenes.Box("Book", 6, 2, 1, 2);
		body.transform.parent = shelf.transform;
		body.AddComponent<Animation>()["Shudder"].length = 0.3f;
		BookSpawnerDestroy breakable = body.AddComponent<BookSpawnerDestroy>();
		breakable.Health = 2;
		breakable.fire = book.fire;
		breakable.debris = Scenes.Prefab("Shelf Debris");

		// Within half a second the shelf has whooshed and launched exactly one book, which Single
		// enforces, moving left at 4.
		Host.Run(0.5f);
		Assert.Contains("Book Whoosh", Host.Sounds);
		GameObject flying = Named("Flying Book(Clone)").Single();
		Assert.Equal(-4f, flying.rigidbody.velocity.x);
		// A fireball sets the book alight and it drops wax; two from the other side break the shelf.
		Host.Press("Move Right");
		Host.Press("Shoot");
		Host.Run(0.5f);
		Assert.NotEmpty(Named("Book Fire(Clone)"));
		Assert.NotEmpty(Named("Bees Wax(Clone)"));
		// From x 9 facing left, one fireball hits the shelf's book body and takes Health from 2 to
		// 1.
		p.transform.position = new Vector3(9, 1, 0);
		Host.Press("Move Left");
		Host.Press("Shoot");
		Host.Run(0.5f);
		Assert.Equal(1, breakable.Health);
		// The 0.2 s pause lets the next Shoot press count. The second hit takes Health to 0, and
		// the whole Book Spawner goes, not only its body, leaving shelf debris.
		Host.Run(0.2f);
		Host.Press("Shoot");
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("Book Spawner"));
		Assert.NotEmpty(Named("Shelf Debris(Clone)"));
	}

	[Fact]
	public void J46_DispensersAndCratePuzzles()
	{
		Host.Reset();
		Player p = Candle(-4, 1);
		// The floor is 8 deep so it also holds the crate and the marker at z -2.
		Scenes.Box("Floor", 0, -1, 60, 2).GetComponent<BoxCollider>().size = new Vector3(60, 2, 8);
		GameObject dispenser = Scenes.Box("Crate Dispenser", 0, 1, 2, 3, true);
		Scenes.Sound(dispenser, "Dispense");
		dispenser.AddComponent<ParticleSystem>();
		Renderer hint = Scenes.Obj("Hint 3D", 0, 3, dispenser).AddComponent<MeshRenderer>();
		Animation chute = Scenes.Obj("Dispenser", 0, 2, dispenser).AddComponent<Animation>();
		chute["Dispense"].length = 0.5f;
		Scenes.Obj("Max Number", 0, 2, dispenser).AddComponent<TextMesh>();
		CreateObject create = dispenser.AddComponent<CreateObject>();
		create.@object = Body("Crate", 0, 0, 1, 1, true);
		create.@object.tag = "Pushable";
		create.@object.rigidbody.useGravity = true;
		create.delayTime = 0.5f;
		create.keyboardButton = Scenes.Art("Burn Key");
		create.xboxButton = Scenes.Art("Burn Pad");
		// The marker on the floor where the crate belongs.
		GameObject marker = Scenes.Box("Crate Marker", 0, 0.05f, 1, 0.2f, true);
		marker.transform.position = new Vector3(0, 0.05f, -2);
		marker.AddComponent<MeshRenderer>();
		marker.AddComponent<CratePlacementCubeTurnOff>();

		// Walking into the dispenser shows the count "1" on screen and the hint with the key art.
		Host.Press("Move Right", 20);
		Host.Run(0.6f);
		Assert.Contains("1", Host.ScreenText());
		Assert.True(hint.enabled);
		Assert.Equal("Burn Key", hint.material.mainTexture.name);
		// Burn starts the chute animation at once and hides the hint.
		Host.Press("Burn", 5);
		Host.Frames(2);
		Assert.True(chute.isPlaying);
		Assert.False(hint.enabled);
		Host.Run(0.6f);
		GameObject crate = Named("Crate(Clone)").Single();
		// The crate appears exactly at (0, 0.5, -2), on the marker's line at z -2.
		Assert.Equal(new Vector3(0, 0.5f, -2), crate.transform.position);
		// Once the crate has settled on it, the marker hides and keeps its unit scale.
		Host.Run(1f);
		Assert.False(marker.renderer.enabled);
		Assert.Equal(new Vector3(1, 1, 1), marker.transform.localScale);
		// One crate at a time: a second visit gives nothing until the crate is gone.
		Host.Press("Move Left", 30);
		Host.Run(1f);
		Host.Press("Move Right", 30);
		Host.Run(1f);
		Assert.False(hint.enabled);
		Host.Press("Burn", 5);
		Host.Run(1f);
		Assert.Single(Named("Crate(Clone)"));
		// Destroying the crate frees the dispenser. On the next visit the hint returns and Burn
		// makes exactly one new crate.
		Object.Destroy(crate);
		Host.Press("Move Left", 30);
		Host.Run(1f);
		Host.Press("Move Right", 30);
		Host.Run(1f);
		Assert.True(hint.enabled);
		Host.Press("Burn", 5);
		Host.Run(1f);
		Assert.Single(Named("Crate(Clone)"));

		// The lost computer gives two machines, one a press, and its clock counts them down.
		Host.Reset();
		p = Candle(0, 1);
		Scenes.Box("Floor", 0, -1, 60, 2);
		GameObject.FindWithTag("MainCamera").AddComponent<Animation>()["Shake"].length = 0.5f;
		GameObject clock = Scenes.Obj("Lost Clock", 0, 5);
		clock.AddComponent<MeshRenderer>();
		GameObject computer = Scenes.Box("Lost Computer", 0, 1, 2, 3, true);
		Scenes.Sound(computer, "Computer Beep");
		Renderer help = Scenes.Obj("Hint 3D", 0, 3, computer).AddComponent<MeshRenderer>();
		LostComputer lost = computer.AddComponent<LostComputer>();
		lost.@object = Scenes.Prefab("Lost Machine");
		lost.clock1Texture = Scenes.Art("Clock 1");
		lost.clock0Texture = Scenes.Art("Clock 0");
		lost.xboxButton = Scenes.Art("Burn Pad");
		// Each visit presses Burn, steps 10 units away and comes back. The hint shows on the first
		// two visits only, and the third Burn adds nothing.
		for (int visit = 0; visit < 3; visit++)
		{
			Host.Frames(2);
			Assert.Equal(visit < 2, help.enabled);
			Host.Press("Burn", 5);
			Host.Frames(5);
			p.transform.position = new Vector3(10, 1, 0);
			Host.Frames(2);
			p.transform.position = new Vector3(0, 1, 0);
		}
		GameObject[] machines = Named("Lost Machine(Clone)");
		// The two machines land 1.5 either side of the computer at x 0. Sorting the x values makes
		// the check independent of spawn order.
		Assert.Equal(new[] { -1.5f, 1.5f }, machines.Select(m => m.transform.position.x).OrderBy(x => x));
		// After both machines have been given, the clock shows the zero texture.
		Assert.Equal("Clock 0", clock.renderer.material.mainTexture.name);
		Assert.Contains("Computer Beep", Host.Sounds);
	}

	[Fact]
	public void J47_ObjectLifetime()
	{
		Host.Reset();
		Scenes.Box("Wall", 10, 0, 1, 10);
		// A projectile that bursts on the wall, and one that runs out of time in the air.
		CollisionDestroy[] shots = new CollisionDestroy[2];
		// Shot 0 starts at x 7 moving right at 10 and reaches the wall at x 10 in about 0.3 s.
		// Shot 1 flies left into open space, so only its time of 1 s ends it.
		for (int i = 0; i < 2; i++)
		{
			GameObject shot = Body("Shot " + i, 7, 3 * i, 0.5f, 0.5f);
			shot.rigidbody.velocity = new Vector3(i == 0 ? 10 : -10, 0, 0);
			ParticleSystem trail = shot.AddComponent<ParticleSystem>();
			trail.duration = 0.2f;
			trail.startLifetime = 0.3f;
			trail.Play();
			shot.AddComponent<Light>();
			Scenes.Sound(shot, "Impact");
			shots[i] = shot.AddComponent<CollisionDestroy>();
			shots[i].time = 1;
			shots[i].destroyParticle = Scenes.Prefab("Smoke Puff " + i);
			shots[i].explodeParticle = Scenes.Prefab("Explosion");
		}
		// The rock has the same start and speed as shot 0, one row lower, so it hits the wall at
		// about the same moment.
		GameObject rock = Body("Rock", 7, -3, 0.5f, 0.5f);
		rock.rigidbody.velocity = new Vector3(10, 0, 0);
		Scenes.Sound(rock, "Crack");
		CollisionDestroyNew rockLife = rock.AddComponent<CollisionDestroyNew>();
		rockLife.time = 5;
		rockLife.destroyParticle = Scenes.Prefab("Rubble");
		ParticleSystem sparks = Scenes.Particles("Sparks");
		// A non-looping burst of 0.2 s whose particles live 0.3 s is done by about 0.5 s.
		sparks.loop = false;
		sparks.duration = 0.2f;
		sparks.startLifetime = 0.3f;
		sparks.Play();
		sparks.gameObject.AddComponent<DestroyParticle>();
		Scenes.Obj("Ember").AddComponent<DestroyTimer>();
		// A barrel rolling left is held to its top speed, and a debug trigger names what passes.
		GameObject barrel = Body("Rolling Barrel", 0, -6, 1, 1);
		barrel.rigidbody.velocity = new Vector3(-10, 0, 0);
		// A velocity of -10 capped at 4 is expected to become exactly (-4, 0, 0), so the cap keeps
		// the direction and clamps only the magnitude.
		barrel.AddComponent<LimitObjectVelocity>().maxVeclocity = 4;
		Scenes.Box("Debug Zone", -2, -6, 1, 1, true).AddComponent<DEBUG_ColliderName>();

		// At 0.4 s shot 0 and the rock have hit the wall. The sound list holds exactly their two
		// sounds, so shot 1 has made none yet. Shot 0 is switched off but still present, while the
		// rock is already gone.
		Host.Run(0.4f);
		Assert.Equal(new Vector3(-4, 0, 0), barrel.rigidbody.velocity);
		Assert.Contains("Rolling Barrel", Host.Log);
		Assert.NotNull(GameObject.Find("Sparks"));
		Assert.False(shots[0].collider.enabled);
		Assert.False(shots[0].light.enabled);
		Assert.Equal(new[] { "Impact", "Crack" }, Host.Sounds);
		Assert.NotEmpty(Named("Explosion(Clone)"));
		Assert.NotEmpty(Named("Smoke Puff 0(Clone)"));
		Assert.NotEmpty(Named("Rubble(Clone)"));
		Assert.Null(GameObject.Find("Rock"));
		Assert.NotNull(GameObject.Find("Shot 0"));
		// By 0.7 s the ember's timer and the sparks have run out, and shot 0 is gone as well. Shot
		// 1 still flies.
		Host.Run(0.3f);
		Assert.Null(GameObject.Find("Ember"));
		Assert.Null(GameObject.Find("Sparks"));
		Assert.Null(GameObject.Find("Shot 0"));
		Assert.NotNull(GameObject.Find("Shot 1"));
		// At 1.1 s, past its time of 1, shot 1 is gone and has left its smoke puff.
		Host.Run(0.4f);
		Assert.NotEmpty(Named("Smoke Puff 1(Clone)"));
		Assert.Null(GameObject.Find("Shot 1"));
	}

	[Fact]
	public void J48_SceneryEffects()
	{
		Host.Reset();
		Host.QualityLevel = 0;
		Player p = Candle(0, 1);
		Scenes.Box("Floor", 0, -1, 60, 2);
		GameObject glow = Scenes.Obj("Candle Glow", 0, 1, p.gameObject);
		glow.tag = "Candle Light";
		glow.AddComponent<Light>();
		// Start-time set dressing.
		GameObject sky = Scenes.Obj("Sky");
		sky.AddComponent<GUITexture>().texture = new Texture2D(1024, 512);
		sky.AddComponent<BackgroundSkybox>();
		Material[] mats = Enumerable.Range(0, 5).Select(i => new Material()).ToArray();
		RenderQueue queue = Scenes.Obj("Render Order").AddComponent<RenderQueue>();
		queue.backgroudMaterials = new[] { mats[0], mats[1] };
		queue.opaqueMaterials = new[] { mats[2] };
		queue.transparentMaterials = new[] { mats[3], mats[4] };
		Animation torch = Scenes.Obj("Torch").AddComponent<Animation>();
		torch["Flicker"].wrapMode = WrapMode.Loop;
		torch["Sway"].wrapMode = WrapMode.Loop;
		torch.gameObject.AddComponent<AnimationSpeed>();
		GameObject crate = Scenes.Obj("Crate");
		crate.AddComponent<MeshRenderer>();
		crate.AddComponent<BoxColor>().boxColor = new[] { Color.red, Color.blue };
		GameObject[] depth = { Scenes.Box("Near Ledge", 30, 0, 1, 1), Scenes.Box("Far Ledge", 30, 0, 1, 1) };
		depth[1].transform.position = new Vector3(30, 0, 2);
		foreach (GameObject d in depth) d.AddComponent<CollisionCheck>();
		GameObject steam = Scenes.Particles("Steam Strip").gameObject;
		steam.transform.localScale = new Vector3(2.5f, 1, 1);
		steam.AddComponent<ParticleEmissionXScale>();
		GameObject wall = Scenes.Obj("Wall Tiles");
		wall.AddComponent<MeshRenderer>();
		wall.transform.localScale = new Vector3(4, 2, 1);
		wall.AddComponent<TileTexture>().Xscale = 0.5f;
		wall.AddComponent<TextureOffset>();
		GameObject water = Scenes.Obj("Water");
		water.AddComponent<MeshRenderer>();
		TextureScroll scroll = water.AddComponent<TextureScroll>();
		scroll.scrollVert = false;
		scroll.scrollHorz = true;
		GameObject helper = Scenes.Obj("Invisible Wall");
		helper.AddComponent<MeshRenderer>();
		helper.AddComponent<TurnOffRenderer>();
		GameObject fog = Scenes.Obj("Fog Plane");
		fog.AddComponent<MeshRenderer>();
		fog.AddComponent<TurnOnFog>();
		GameObject bush = Scenes.Obj("Bush");
		bush.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		bush.AddComponent<ScaleObject>();
		Texture2D[] windows = { Scenes.Art("Window Lit"), Scenes.Art("Window Dark") };
		GameObject[] houses = Enumerable.Range(0, 8).Select(i => Scenes.Obj("House " + i)).ToArray();
		foreach (GameObject h in houses)
		{
			h.AddComponent<MeshRenderer>();
			h.AddComponent<TextureSwitchRandom>().texture1 = windows[1];
		}
		RandomTexture flicker = houses[0].AddComponent<RandomTexture>();
		flicker.textures = windows;
		flicker.changeTexture = true;
		flicker.changeSpeed = 0.1f;
		// Things that turn: spinners, and a label that keeps upright on a spinning parent.
		GameObject mill = Scenes.Obj("Mill");
		mill.AddComponent<Spin>();
		Scenes.Obj("Mill Sign", 0, 0, mill).AddComponent<PreventRotation>();
		GameObject gear = Scenes.Obj("Gear");
		gear.AddComponent<Rotate>();
		GameObject fan = Scenes.Obj("Fan");
		fan.AddComponent<SpinningObject>();
		ParticleSystem sputter = Scenes.Particles("Sputter");
		sputter.gameObject.AddComponent<ParticleRandomTurnOn>();
		GameObject debug = Scenes.Particles("UI Particle").gameObject;
		debug.transform.position = new Vector3(0.5f, 0.5f, 0);
		debug.AddComponent<TestAnimationUIParticle>();
		// Zones the candle walks through: a mood light, a dust puff and a collapsing bridge.
		Scenes.Box("Blue Cave", 6, 1, 2, 3, true).AddComponent<LightChange>().areaColor = Color.blue;
		GameObject dust = Scenes.Box("Dust", 12, 1, 2, 3, true);
		dust.AddComponent<ParticleSystem>();
		Scenes.Sound(dust, "Dust");
		dust.AddComponent<ParticleTurnOnCollision>();
		GameObject bridge = Scenes.Obj("Bridge", 18, 0);
		bridge.AddComponent<Animation>()["Collapse"].length = 0.5f;
		Scenes.Sound(Child("Bridge Trigger", bridge, 18, 1, 2, 3), "Creak").gameObject.AddComponent<PlayAnimation>();
		GameObject prompt = Scenes.Obj("Prompt");
		prompt.AddComponent<MeshRenderer>();
		buttonsPerPlatform buttons = prompt.AddComponent<buttonsPerPlatform>();
		buttons.PCButton = Scenes.Art("Key");
		buttons.XboxButton = Scenes.Art("Pad");

		Host.Frames(1);
		// The UI check below implies a 1280 by 720 screen. The 1024 by 512 sky keeps its 2:1 shape
		// at full height, 720 tall and 1440 wide, and is centred at x (1280 - 1440) / 2 = -80.
		Assert.Equal(new Rect(-80, 0, 1440, 720), sky.guiTexture.pixelInset);
		// Each group starts at its own base: background at 1100 stepping by 1, opaque at 2000,
		// transparent at 3000 stepping by 10.
		Assert.Equal(new[] { 1100, 1101, 2000, 3000, 3010 }, mats.Select(m => m.renderQueue));
		Assert.All(new[] { "Flicker", "Sway" }, s => Assert.InRange(torch[s].speed, 0.5f, 1f));
		Assert.Contains(crate.renderer.material.color, new[] { Color.red, Color.blue });
		// Only the ledge at z 2 loses its collider. The one on the candle's z 0 plane keeps it.
		Assert.True(depth[0].collider.enabled);
		Assert.False(depth[1].collider.enabled);
		Assert.Equal(20f, steam.particleSystem.emissionRate);
		Assert.Equal(20, steam.particleSystem.maxParticles);
		Assert.Equal(new Vector2(2, 2), wall.renderer.material.mainTextureScale);
		Assert.InRange(wall.renderer.material.mainTextureOffset.x, 0f, 0.9f);
		Assert.False(helper.renderer.enabled);
		Assert.False(fog.renderer.enabled);
		Assert.All(new[] { bush.transform.localScale.x, bush.transform.localScale.y }, s => Assert.InRange(s, 0.5f, 1f));
		// House 0 is left out because RandomTexture also drives it. Of the other seven, one to six
		// must show the dark window, so the switch has to give a mix, not all or none.
		int switched = houses.Skip(1).Count(h => h.renderer.material.mainTexture == windows[1]);
		Assert.InRange(switched, 1, 6);

		Host.Press("Escape");
		Host.Frames(1);
		// After Escape the prompt shows the key art, and after Horizontal input it changes to the
		// pad art.
		Assert.Equal("Key", prompt.renderer.material.mainTexture.name);
		Host.Press("Horizontal", 1, 1);
		Host.Frames(1);
		Assert.Equal("Pad", prompt.renderer.material.mainTexture.name);
		debug.transform.position = new Vector3(0.25f, 0.5f, 0);
		Host.Frames(1);
		// The viewport point (0.25, 0.5) becomes pixels (320, 360) on the 1280 by 720 screen. The
		// second frame checks that the position is not converted again.
		Assert.Equal(new Vector3(320, 360, 0), debug.transform.position);
		Host.Frames(1);
		Assert.Equal(new Vector3(320, 360, 0), debug.transform.position);

		Host.Press("Move Right", -1);
		// The effects along the walk are brief, so each flag records whether its effect showed at
		// any frame of the 100, not only at the end.
		bool blue = false, dusty = false, lit = false, dark = false, off = false;
		for (int i = 0; i < 100; i++)
		{
			Host.Frame();
			blue |= glow.light.color == Color.blue;
			dusty |= dust.particleSystem.isPlaying && dust.particleSystem.enableEmission;
			lit |= houses[0].renderer.material.mainTexture == windows[0];
			dark |= houses[0].renderer.material.mainTexture == windows[1];
			off |= sputter.emissionRate == 0;
		}
		Host.Release("Move Right");
		Assert.True(p.transform.position.x > 20);
		Assert.True(blue);
		Assert.True(dusty);
		Assert.True(lit);
		Assert.True(dark);
		// Outside the cave the candle's light is white again, and the dust has stopped emitting.
		Assert.Equal(new Color(1, 1, 1, 1), glow.light.color);
		Assert.False(dust.particleSystem.enableEmission);
		Assert.Contains("Dust", Host.Sounds);
		Assert.Contains("Creak", Host.Sounds);
		Assert.True(bridge.animation.IsPlaying("Collapse"));
		// The offset times 4 equals 2 times the elapsed time, so the water's x offset grows by 0.5
		// a second.
		Assert.Equal(2f * Time.time, water.renderer.material.mainTextureOffset.x * 4, 3);
		// The mill turns 10 degrees a second about z, while its sign keeps world up pointing up.
		Assert.Equal(10f * Time.time, mill.transform.eulerAngles.z, 1);
		Assert.True(mill.transform.FindChild("Mill Sign").rotation * new Vector3(0, 1, 0) == new Vector3(0, 1, 0));
		// The gear turns about y at 20 degrees a second, within 10 percent.
		Assert.InRange(gear.transform.localEulerAngles.y / (20f * Time.time), 0.9f, 1.1f);
		Assert.False(fan.transform.rotation * new Vector3(1, 1, 1) == new Vector3(1, 1, 1));
		// The fan turns at most 9 degrees a second about its upright: its front barely moves in a frame.
		Vector3 front = fan.transform.forward;
		Host.Frame();
		// Nine degrees a second over one frame, in radians (degrees × 3.1416 / 180), bounds the
		// arc the tip of the unit forward vector can travel. The straight-line distance measured
		// here cannot exceed that arc.
		Assert.InRange(Vector3.Distance(front, fan.transform.forward), 0f, 9 * Host.frameTime * 3.1416f / 180);
		Assert.True(off);
		// The sputter was off at some point during the walk. The loop waits up to 250 frames for
		// it to come back, and it must then emit at 15.
		for (int i = 0; i < 250 && sputter.emissionRate == 0; i++) Host.Frame();
		Assert.Equal(15f, sputter.emissionRate);
	}

	[Fact]
	public void J49_TouchTiltWalker()
	{
		Host.Reset();
		Scenes.Box("Map Ground", 0, -1, 40, 2);
		GameObject walker = Scenes.Obj("Map Walker", 0, 1);
		walker.AddComponent<CharacterController>();
		Animation anim = Scenes.Obj("Walker Model", 0, 0, walker).AddComponent<Animation>();
		anim["Move"].wrapMode = WrapMode.Loop;
		anim["Idle"].wrapMode = WrapMode.Loop;
		walker.AddComponent<part001::WorldMap>();

		// Tilting the device back walks right.
		Host.Acceleration = new Vector3(0, -0.2f, 0);
		Host.Run(1f);
		Assert.True(walker.transform.position.x > 2);
		Assert.True(anim.IsPlaying("Move"));
		Assert.Equal(1f, anim["Move"].speed);
		// Level again, the walker switches to its Idle loop.
		Host.Acceleration = Vector3.zero;
		Host.Run(0.5f);
		Assert.True(anim.IsPlaying("Idle"));
		float x = walker.transform.position.x;
		// The keys walk left, the walk played backwards.
		Host.Press("Move Left", 50);
		Host.Run(1f);
		Assert.True(walker.transform.position.x < x - 2);
		Assert.True(anim.IsPlaying("Move"));
		Assert.Equal(-1f, anim["Move"].speed);
		// Turning straight from one way to the other turns the walk with it.
		Host.Acceleration = new Vector3(0, -0.2f, 0);
		Host.Run(1.5f);
		Assert.Equal(1f, anim["Move"].speed);
		Host.Acceleration = Vector3.zero;
		Host.Press("Move Left", 30);
		Host.Run(0.6f);
		Assert.True(anim.IsPlaying("Move"));
		Assert.Equal(-1f, anim["Move"].speed);
	}
}

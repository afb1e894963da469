/*
 * Builds small stages in code around the candle from TestStage.Candle and drives the contraption
 * scripts as a player would, through Host presses and timed runs, then asserts on positions,
 * sounds, lights, camera targets and on-screen text. Each test lays out all its objects first,
 * then steps through its scenes in order, so later checks depend on where earlier steps left the
 * candle and on the sounds already in Host.Sounds. Time moves only through Host.Run, Host.Frame
 * and the helpers here, all in steps of Host.frameTime (0.02 s unless changed). The expected
 * numbers below follow from those frame counts and the speeds set in each setup.
 */
using UnityEngine;
using Xunit;

// J37-J42: switches, doors, platforms, the minecart, cannons and the balloon, each driven by the candle.
public class ContraptionTests
{
	/// <summary>
	/// Looked up by tag on every call, so it finds the camera of the stage built in the current
	/// test rather than one kept from an earlier test.
	/// </summary>
	static CameraAttributes Cam { get { return GameObject.FindWithTag("MainCamera").GetComponent<CameraAttributes>(); } }

	// Holds a button for the seconds given, then lets go.
	static void Hold(string button, float seconds)
	{
		// A negative count is never counted down in Host.Frame, so the button stays held through
		// the whole run until the Release below. Run(0.3f) is ceil(0.3 / 0.02 − 0.0001) = 15
		// frames of holding; the small subtraction keeps a quotient like 15.000001 from becoming
		// 16.
		Host.Press(button, -1);
		Host.Run(seconds);
		// Released before any further frame, so the next frame sees the button up, while
		// Host.previous still holds it from the last held frame.
		Host.Release(button);
	}

	// A trigger with a "Hint 3D" child whose renderer shows the button picture.
	static GameObject Station(string name, float x, float y, float w, float h)
	{
		// The final true makes the box a trigger. The "Hint 3D" child sits two units above it and
		// is found again by that exact name in Hint.
		GameObject go = Scenes.Box(name, x, y, w, h, true);
		Scenes.Obj("Hint 3D", x, y + 2, go).AddComponent<MeshRenderer>();
		return go;
	}

	// Walks until the candle passes x, lets go and lets it come to rest.
	static void WalkTo(Player p, float x)
	{
		// The direction is fixed from the start. If the candle already stands exactly on x, right
		// is false and the loop below runs no frames, so only the settling run follows.
		bool right = x > p.transform.position.x;
		string button = right ? "Move Right" : "Move Left";
		Host.Press(button, -1);
		// Capped at 300 frames (6 s at 0.02 s) so a blocked candle can't hang the test. Hitting
		// the cap is not a failure here; the caller's asserts catch it. The candle ends a little
		// past x, by however far it moved on the last frame.
		for (int i = 0; i < 300 && (right ? p.transform.position.x < x : p.transform.position.x > x); i++) Host.Frame();
		Host.Release(button);
		// Ten more frames after letting go, so any trigger entered on the way has had its frames
		// before the caller checks anything.
		Host.Run(0.2f);
	}

	/// <summary>
	/// Needs the "Hint 3D" child that Station adds.
	/// </summary>
	static Renderer Hint(GameObject station) { return station.transform.FindChild("Hint 3D").renderer; }

	/// <summary>
	/// Host.Sounds keeps every sound name played since the last Host.Reset, so this is a running
	/// total over the whole test, not a count for the latest step.
	/// </summary>
	static int Count(string sound) { return Host.Sounds.FindAll(s => s == sound).Count; }

	[Fact]
	public void J37_SwitchesAndContraptions()
	{
		// Each test starts from this candle and reads its Player fields (GameOver, CantMove,
		// healthCur and others) in the asserts.
		Player p = TestStage.Candle();
		GameObject brazier = Station("Brazier", 3, 1, 2, 2);
		Scenes.Sound(brazier, "Brazier");
		GameObject flame = Scenes.Obj("Flame", 3, 2, brazier);
		flame.AddComponent<ParticleSystem>();
		flame.AddComponent<Light>().enabled = false;
		// One switch drives three contraptions at once through object1 to object3, each carrying
		// an activateObject flag; the hole further down drives only the first two.
		ActivationSwitch sw = brazier.AddComponent<ActivationSwitch>();
		sw.activeSound = Scenes.Clip("Switch On");
		sw.pcButton = Scenes.Art("PC Button");
		sw.xboxButton = Scenes.Art("Xbox Button");

		GameObject gate = Scenes.Obj("Gate", 40, 2);
		gate.AddComponent<activateObject>();
		Scenes.Obj("Destination", 40, 6, gate);
		gate.AddComponent<MoveObject>().Speed = 2;
		GameObject bookcase = Scenes.Obj("Bookcase", 44, 1);
		bookcase.AddComponent<Animation>()["Bookcase Move Animation"].length = 2;
		Scenes.Sound(bookcase, "Bookcase Slide");
		bookcase.AddComponent<ParticleSystem>();
		bookcase.AddComponent<activateObject>();
		bookcase.AddComponent<bookcaseMove>();
		GameObject panel = Scenes.Obj("Floor Panel", 48, 0);
		panel.AddComponent<Animation>()["Hidden Floor Panel Anim"].length = 2;
		Scenes.Sound(panel, "Panel Slide");
		Light panelLight = Scenes.Obj("Light", 48, 1, panel).AddComponent<Light>();
		panelLight.enabled = false;
		panel.AddComponent<activateObject>();
		panel.AddComponent<hiddenFloorPanelOpen>();
		sw.object1 = gate;
		sw.object2 = bookcase;
		sw.object3 = panel;

		// The hole sits at x -6, behind the candle's walk to the right, so it is reached by
		// turning round and shooting at it.
		GameObject hole = Scenes.Box("Hole", -6, 2, 1.5f, 1.5f, true);
		Scenes.Sound(hole, "Hole Hit");
		Scenes.Particles("Light", hole);
		ActivationHole act = hole.AddComponent<ActivationHole>();
		act.object1 = gate;
		act.object2 = bookcase;

		GameObject bridge = Scenes.Box("Bridge", 10, 4, 2, 0.5f);
		GameObject block = Scenes.Box("Crumble Block", 14, 4, 2, 0.5f);
		// Four walk-through triggers at x 8, 12, 16 and 21 are passed in that order by the single
		// long walk further down.
		TriggerEnable reveal = Scenes.Box("Reveal Trigger", 8, 1, 2, 2, true).AddComponent<TriggerEnable>();
		reveal.activateSound = Scenes.Sound(reveal.gameObject, "Reveal");
		reveal.object1 = bridge;
		TriggerDisappear trap = Scenes.Box("Trap Trigger", 12, 1, 2, 2, true).AddComponent<TriggerDisappear>();
		trap.activateSound = Scenes.Sound(trap.gameObject, "Crumble");
		trap.cube1 = block;
		GameObject ev = Scenes.Box("Event Trigger", 16, 1, 2, 2, true);
		GameObject burst = Scenes.Particles("Event", ev).gameObject;
		// The burst starts inactive; the event trigger is expected to show it once and not again.
		burst.SetActive(false);
		ev.AddComponent<TurnOnTrigger>();
		GameObject tile = Scenes.Box("Glow Floor", 21, 1, 2, 2, true);
		tile.AddComponent<MeshRenderer>().material.mainTexture = Scenes.Art("Dark Tile");
		tile.AddComponent<TextureChangeTrigger>().texture2 = Scenes.Art("Lit Tile");

		// Walk to the brazier: the keyboard hint shows; Burn lights it and the camera visits the gate.
		Hold("Move Right", 0.3f);
		// Fifteen frames walking, then fifteen standing, so the candle is inside the brazier
		// trigger at x 3 before the hint is checked.
		Host.Run(0.3f);
		Assert.True(Hint(brazier).enabled);
		Assert.Equal("PC Button", Hint(brazier).material.mainTexture.name);
		// A one-frame press: Host releases it at the end of the next frame, so the switch sees a
		// single Burn.
		Host.Press("Burn");
		Host.Run(0.1f);
		Assert.Contains("Switch On", Host.Sounds);
		Assert.True(flame.light.enabled);
		Assert.True(p.GameOver);
		// Times add up from the Burn: the camera is on the gate by 1.7 s, the flags are set by 2.7
		// s, control is back with the candle by 6.7 s and the panel light is out again by 9.7 s.
		Host.Run(1.6f);
		Assert.Equal(gate.transform, Cam.target);
		Host.Run(1f);
		Assert.True(gate.GetComponent<activateObject>().activate);
		Assert.True(bookcase.animation.IsPlaying("Bookcase Move Animation"));
		Assert.True(panelLight.enabled);
		Assert.Contains("Panel Slide", Host.Sounds);
		Host.Run(4f);
		Assert.Equal(new Vector3(40, 6, 0), gate.transform.position);
		Assert.Equal(p.transform, Cam.target);
		Assert.False(p.GameOver);
		// The last argument is the number of decimal places compared, so 0.2 has to match to four
		// places.
		Assert.Equal(0.2f, Cam.smoothTime, 4);
		Host.Run(3f);
		Assert.False(panelLight.enabled);

		// A fireball into the hole turns everything back off: the gate slides home.
		Hold("Move Left", 0.3f);
		Host.Run(0.3f);
		// After the 0.3 s walk left, the one-frame Shoot fires toward the hole at x -6.
		Host.Press("Shoot");
		Host.Run(0.5f);
		Assert.Contains("Hole Hit", Host.Sounds);
		Assert.True(p.GameOver);
		// By 2.9 s after the shot both flags are off, and the bookcase is expected to play its
		// same animation backwards, with a negative speed.
		Host.Run(2.4f);
		Assert.False(gate.GetComponent<activateObject>().activate);
		Assert.True(bookcase.animation["Bookcase Move Animation"].speed < 0);
		Host.Run(3f);
		Assert.Equal(new Vector3(40, 2, 0), gate.transform.position);
		Assert.False(p.GameOver);

		// The level's event triggers: a bridge appears, a block crumbles, a burst shows, the floor lights.
		Assert.False(bridge.active);
		// 1.55 s is ceil(77.5 − 0.0001) = 78 frames, enough to carry the candle through the
		// reveal, trap and event triggers in one walk.
		Hold("Move Right", 1.55f);
		Assert.True(bridge.active);
		// Compared with == rather than Assert.Null: UnityEngine.Object's == treats a destroyed
		// object as null, which a plain null check would not.
		Assert.True(block == null);
		Assert.Contains("Reveal", Host.Sounds);
		Assert.Contains("Crumble", Host.Sounds);
		Assert.True(burst.active);
		// Leaving the event trigger turns the burst off again; the floor tile shows the lit
		// texture while the candle is on it and the dark one once it has walked on.
		Hold("Move Right", 0.5f);
		Assert.False(burst.active);
		Assert.Equal("Lit Tile", tile.renderer.material.mainTexture.name);
		Hold("Move Right", 0.3f);
		Assert.Equal("Dark Tile", tile.renderer.material.mainTexture.name);
		// The burst is a one-shot: back in its trigger, it stays off.
		WalkTo(p, 16);
		Assert.False(burst.active);
	}

	[Fact]
	public void J38_DoorsSecretEntrancesDrawbridge()
	{
		// The candle here walks the whole course from x 4 to 74, so each later step starts where
		// the previous one stopped.
		Player p = TestStage.Candle();
		// The lit count is a static shared by every test, so it is zeroed here and again at the
		// end; the treasure door step below sets it to 5 and expects the door to open on that
		// change.
		BabyCandleLight.babyCandlesLit = 0;
		FadeInOut fade = Cam.GetComponent<FadeInOut>();

		GameObject sliding = Scenes.Box("Sliding Door", 4, 1, 1, 2, true);
		Door_Open slide = sliding.AddComponent<Door_Open>();
		slide.DestinationSpot = Scenes.Obj("Destination", 4, 3, sliding).transform;
		slide.OriginSpot = Scenes.Obj("Origin", 4, 1, sliding).transform;
		slide.Trigger = Scenes.Obj("Trigger", 4, 1, sliding).transform;

		GameObject trap = Scenes.Box("Door Trap", 10, 1, 2, 2, true);
		Scenes.Sound(trap, "Door Slam");
		Scenes.Box("Door", 7, 5, 1, 2).transform.parent = trap.transform;
		Scenes.Obj("Destination", 7, 1, trap);
		ParticleSystem dust = Scenes.Particles("Door Particle", trap);
		// The trap's parts are children named "Door", "Destination" and "Door Particle": the door
		// starts at y 5 and is expected at the Destination's y 1 once it slams.
		trap.AddComponent<DoorClose>();

		GameObject drawbridge = Scenes.Obj("Drawbridge", 20, 3);
		drawbridge.AddComponent<Animation>()["Drawbridge Lower"].length = 4;
		Scenes.Sound(drawbridge, "Bridge Chains");
		GameObject lever = Station("Bridge Lever", 16, 1, 2, 2);
		// The lever is parented under the drawbridge whose "Drawbridge Lower" animation is
		// expected to play.
		lever.transform.parent = drawbridge.transform;
		lever.AddComponent<AudioSource>();
		ParticleSystem leverFlame = Scenes.Particles("Flame", lever);
		DrawBridgeActivate bridge = lever.AddComponent<DrawBridgeActivate>();
		bridge.activeSound = Scenes.Clip("Lever");
		bridge.keyboardButton = Scenes.Art("Keyboard Button");

		TorchLight[] torches = new TorchLight[3];
		for (int i = 0; i < 3; i++)
		{
			torches[i] = Scenes.Obj("torch" + (i + 1), 60 + i).AddComponent<TorchLight>();
			// The torch scripts are disabled and placed off at x 60 to 62; the test marks them lit
			// by setting OpenChest directly instead of walking there.
			torches[i].enabled = false;
		}
		GameObject locked = Scenes.Box("Locked Door", 24, 1, 2, 2, true);
		locked.AddComponent<AudioSource>();
		locked.AddComponent<OpenDoor>().doorLocked = Scenes.Clip("Door Locked");
		GameObject temple = Scenes.Box("Temple Door", 28, 1, 2, 2, true);
		temple.AddComponent<Animation>()["in-open-slowly"].length = 3;
		OpenDoorTemple templeDoor = temple.AddComponent<OpenDoorTemple>();
		templeDoor.DoorOpen = Scenes.Clip("Temple Door Open");
		templeDoor.MapMessageBefore1 = Scenes.Text("Torch Message", "Light the three torches", true);

		GameObject entrance = Scenes.Box("Temple Entrance", 34, 1, 2, 2, true);
		Scenes.Sound(entrance, "Button Popup");
		GameObject button = Scenes.Obj("Button", 34, 3, entrance);
		button.AddComponent<MeshRenderer>();
		AnimationState popup = button.AddComponent<Animation>()["Temple Button Popup Animation"];
		entrance.AddComponent<TorchTempleEntrance>().templePosition = Scenes.Obj("Temple Inside", 70, 3).transform;
		GameObject exit = Scenes.Box("Temple Exit", 74, 1, 2, 2, true);
		Scenes.Obj("Button", 74, 3, exit).AddComponent<MeshRenderer>().gameObject.AddComponent<Animation>();
		exit.AddComponent<activateObject>();
		SecretEntrance secret = exit.AddComponent<SecretEntrance>();
		secret.entrance = false;
		secret.templePosition = Scenes.Obj("Temple Outside", 38, 3).transform;

		GameObject treasure = Scenes.Obj("Treasure Door", 50, 2);
		treasure.AddComponent<Animation>()["Treasure Door Open"].length = 2;
		Light treasureLight = Scenes.Obj("Door Light", 50, 3, treasure).AddComponent<Light>();
		treasureLight.enabled = false;
		treasure.AddComponent<OpenDoorTreasure>().DoorOpen = Scenes.Clip("Treasure Door Open");

		// Walking by: the sliding door rises half a unit and drops back; the trap door slams shut behind.
		WalkTo(p, 4);
		Assert.Equal(1.5f, sliding.transform.position.y, 3);
		WalkTo(p, 10);
		Assert.Equal(1f, sliding.transform.position.y, 3);
		Host.Run(0.5f);
		Transform door = trap.transform.FindChild("Door");
		Assert.Equal(new Vector3(7, 1, 0), door.position);
		Assert.Contains("Door Slam", Host.Sounds);
		Assert.True(dust.isPlaying);
		// The candle melts out: the trap door opens again and the candle comes back past it.
		GameObject.Find("Player Spawn").transform.position = new Vector3(12, 1, 0);
		p.healthCur = 0.1f;
		Host.Run(3f);
		Assert.InRange(door.position.y, 1.5f, 4f); // it opens at one unit a second
		Assert.False(p.bIsDead);
		Host.Run(3f);
		Assert.Equal(new Vector3(7, 5, 0), door.position);

		// The drawbridge lever: Burn lowers the bridge while the camera watches it.
		WalkTo(p, 16);
		Assert.True(Hint(lever).enabled);
		Assert.Equal("Keyboard Button", Hint(lever).material.mainTexture.name);
		Host.Press("Burn");
		Host.Run(0.1f);
		Assert.True(leverFlame.isPlaying);
		Assert.Contains("Lever", Host.Sounds);
		Assert.True(p.GameOver);
		Host.Run(1.5f);
		Assert.Equal(drawbridge.transform, Cam.target);
		Host.Run(1f);
		Assert.True(drawbridge.animation.IsPlaying("Drawbridge Lower"));
		Assert.Contains("Bridge Chains", Host.Sounds);
		Host.Run(5f);
		Assert.Equal(p.transform, Cam.target);
		Assert.False(p.GameOver);

		// Torch doors: locked while the torches are out, open once all three are lit.
		WalkTo(p, 24);
		// By now two "Door Locked" plays are expected; the same total is checked after the temple
		// door opens, so the locked door doesn't sound again on the way.
		Host.Run(0.3f);
		Assert.Equal(2, Count("Door Locked"));
		WalkTo(p, 28);
		Assert.Contains("Light the three torches", Host.ScreenText());
		Assert.False(temple.animation.isPlaying);
		// All three torches are marked lit at once; the candle then leaves to x 21 and comes back
		// so the temple door is tried on a fresh visit.
		foreach (TorchLight t in torches) t.OpenChest = true;
		WalkTo(p, 21);
		Assert.DoesNotContain("Light the three torches", Host.ScreenText());
		WalkTo(p, 28);
		Assert.True(temple.animation.IsPlaying("in-open-slowly"));
		Assert.Contains("Temple Door Open", Host.Sounds);
		Assert.Equal(2, Count("Door Locked"));
		// Back in through the open door, the torch message stays away.
		WalkTo(p, 31);
		WalkTo(p, 28);
		Assert.DoesNotContain("Light the three torches", Host.ScreenText());
	
		// The temple entrance: the button pops up, Move Up fades out and takes the candle inside.
		WalkTo(p, 34);
		Assert.Equal(1f, popup.speed);
		Assert.Contains("Button Popup", Host.Sounds);
		// Move Up held 15 frames inside the entrance trigger starts the fade: by then the fade
		// alpha is past 0.2 and the candle is frozen.
		Hold("Move Up", 0.3f);
		Assert.True(p.GameOver);
		Assert.True(fade.alpha > 0.2f);
		Host.Run(0.6f);
		// It arrives above the floor and drops onto it.
		Assert.Equal(70f, p.transform.position.x, 3);
		Assert.Equal(1f, p.transform.position.y, 1);
		Host.Run(1.2f);
		Assert.False(p.GameOver);
		Assert.Equal(0f, fade.alpha);

		// The secret way out works only once its switch has turned it on.
		WalkTo(p, 74);
		Hold("Move Down", 0.3f);
		Host.Run(1f);
		Assert.True(p.transform.position.x > 73);
		// activateYes is sent by hand, as a switch would send it; the second Move Down then
		// carries the candle to Temple Outside at x 38.
		exit.SendMessage("activateYes", true);
		Hold("Move Down", 0.3f);
		Host.Run(0.6f);
		Assert.Equal(38f, p.transform.position.x, 3);
		Assert.Equal(1f, p.transform.position.y, 1);
		Host.Run(0.4f);

		// Five lost candles lit: the treasure door opens in a faded cut away from the candle and back.
		BabyCandleLight.babyCandlesLit = 5;
		Host.Run(0.1f);
		Assert.True(p.GameOver);
		Host.Run(1.5f);
		Assert.True(treasureLight.enabled);
		Assert.Equal(treasure.transform, Cam.target);
		Host.Run(0.5f);
		Assert.True(treasure.animation.IsPlaying("Treasure Door Open"));
		Host.Run(5f);
		Assert.Equal(p.transform, Cam.target);
		Assert.False(p.GameOver);
		Assert.False(treasureLight.enabled);
		BabyCandleLight.babyCandlesLit = 0;
	}

	[Fact]
	public void J39_MovingPlatformsCallBoxesBelts()
	{
		Player p = TestStage.Candle();
		// The lift: rises to its Destination, is called back by the box, carries the candle up.
		GameObject lift = Scenes.Obj("Lift", -8, -0.25f);
		Scenes.Sound(lift, "Lift Hum").loop = true;
		Scenes.Box("Platform Collision", -8, -0.25f, 3, 0.5f).transform.parent = lift.transform;
		Scenes.Obj("Destination", -8, 5.75f, lift);
		GameObject stick = Scenes.Box("Stick", -8, 0.75f, 2, 1, true);
		stick.transform.parent = lift.transform;
		stick.AddComponent<Stick>();
		GameObject sensor = Scenes.Box("Sensor", -8, 0.5f, 2, 1, true);
		sensor.transform.parent = lift.transform;
		sensor.AddComponent<PlatformCollisionReverseDirectionCheck>();
		PlatformCall[] boxes = new PlatformCall[2];
		for (int i = 0; i < 2; i++)
		{
			// Call box 1 stands on the ground at x -4; call box 2 is up on the ledge at (-13, 7),
			// next to the lift's top stop.
			GameObject box = Station("Call Box " + (i + 1), i == 0 ? -4 : -13, i == 0 ? 1 : 7, 2, 2);
			box.transform.parent = lift.transform;
			box.AddComponent<AudioSource>();
			boxes[i] = box.AddComponent<PlatformCall>();
			boxes[i].platform = lift;
			boxes[i].activeSound = Scenes.Clip("Call Bell");
		}
		MovePlat plat = lift.AddComponent<MovePlat>();
		plat.Speed = 4;
		plat.waitTime = 100;
		Scenes.Box("Ledge", -13, 5, 6, 2);

		// The raft waits for its switch.
		GameObject raft = Scenes.Obj("Raft", 8, 3);
		Scenes.Sound(raft, "Raft Paddle");
		Scenes.Obj("Destination", 14, 3, raft);
		Scenes.Obj("Activate Box", 6, 1, raft);
		GameObject raftFlame = Scenes.Particles("Raft Flame", raft).gameObject;
		raftFlame.AddComponent<Light>().enabled = false;
		MovePlatTurnOn turnOn = raft.AddComponent<MovePlatTurnOn>();
		turnOn.Speed = 3;
		turnOn.waitTime = 1;
		turnOn.DestinationSpot = raft.transform.FindChild("Destination");
		turnOn.ActivateBox = raft.transform.FindChild("Activate Box");
		turnOn.flame = raftFlame.transform;
		GameObject raftSwitch = Station("Raft Switch", 6, 1, 2, 2);
		raftSwitch.AddComponent<AudioSource>();
		PlatformCallActivate activate = raftSwitch.AddComponent<PlatformCallActivate>();
		activate.platform = raft;
		activate.activeSound = Scenes.Clip("Raft Start");

		GameObject belt = Scenes.Box("Conveyor Belt", 20, 0.5f, 4, 1, true);
		belt.AddComponent<MeshRenderer>();
		belt.AddComponent<ConveyorBelt>().beltSpeed = 3;
		GameObject crate = Scenes.Box("TNT - Conveyor Belt", 21.5f, 0.5f, 1, 1);
		crate.AddComponent<Rigidbody>();

		// Platforms that run on their own: a ferry between end stops, a shuttle, a wheel lift, a wheel car.
		GameObject ferry = Scenes.Obj("Ferry", 40, 4);
		GameObject deck = Scenes.Box("Platform", 40, 4, 2, 0.5f);
		deck.transform.parent = ferry.transform;
		deck.AddComponent<Rigidbody>().useGravity = false;
		// Two stop triggers at x 36 and 44 bound the ferry deck, which starts at x 40.
		foreach (float x in new[] { 36f, 44f })
			Scenes.Box("Stop", x, 4, 1, 1, true).AddComponent<PlatformSwitchDirection>().transform.parent = ferry.transform;
		MovePlatNEW ferryMove = ferry.AddComponent<MovePlatNEW>();
		ferryMove.Platform = deck.transform;
		ferryMove.Speed = new Vector2(2, 0);
		ferryMove.Pause = 0.5f;
		GameObject shuttle = Scenes.Obj("Shuttle", 50, 4);
		MeshRenderer marker = Scenes.Obj("Destination", 54, 4, shuttle).AddComponent<MeshRenderer>();
		shuttle.AddComponent<PlatformMoveAuto>().Speed = 2;
		GameObject wheelLift = Scenes.Obj("Wheel Lift", 60, 0);
		Scenes.Obj("Destination", 60, 4, wheelLift);
		wheelLift.AddComponent<Animation>()["Wheel Spin"].wrapMode = WrapMode.Loop;
		PlatformMoveNEW wheel = wheelLift.AddComponent<PlatformMoveNEW>();
		wheel.speed = 2;
		wheel.waitTop = 1;
		wheel.waitBottom = 1;
		GameObject car = Scenes.Obj("Wheel Car", 70, 4);
		MovingPlatform_Rotating rotating = car.AddComponent<MovingPlatform_Rotating>();
		rotating.distance = Scenes.Obj("Pivot", 70, 0).transform;
		rotating.Speed = 1;
		GameObject drop = Scenes.Obj("Drop Platform", 30, 3);
		drop.AddComponent<RespawnOnDeactivate>();

		// 0.9 s, 45 frames, after setup and before the candle has moved.
		Host.Run(0.9f);
		// The car starts four units above its pivot at (70, 0) and is expected four units left of
		// it at the same height: a quarter turn in 0.9 s.
		Assert.Equal(66f, car.transform.position.x, 1);
		Assert.Equal(0f, car.transform.position.y, 1);
		// Both move at Speed 2 a second: the wheel lift is at 0 + 0.9 × 2 = 1.8 with its wheel
		// spinning at -1, and the shuttle at 50 + 0.9 × 2 = 51.8 with its Destination marker
		// hidden.
		Assert.Equal(1.8f, wheelLift.transform.position.y, 1);
		Assert.Equal(-1f, wheelLift.animation["Wheel Spin"].speed);
		Assert.Equal(51.8f, shuttle.transform.position.x, 1);
		Assert.False(marker.enabled);
		// At 1.5 s the deck is expected still at 42.5, inside its 0.5 s Pause at the right-hand
		// stop.
		Host.Run(0.6f);
		Assert.Equal(0f, deck.rigidbody.velocity.x);
		Assert.Equal(42.5f, deck.transform.position.x, 1);
		// At 3.5 s the deck heads back left at -2. The shuttle reached 54 at 2 s and is back at 54
		// − 1.5 × 2 = 51. The wheel lift reached 4 at 2 s, waited its 1 s and is 0.5 s into the
		// descent at 4 − 0.5 × 2 = 3, its wheel now spinning at 1.
		Host.Run(2f);
		Assert.Equal(-2f, deck.rigidbody.velocity.x);
		Assert.True(deck.transform.position.x < 42);
		Assert.Equal(51f, shuttle.transform.position.x, 1);
		Assert.Equal(3f, wheelLift.transform.position.y, 0);
		Assert.Equal(1f, wheelLift.animation["Wheel Spin"].speed);

		// The lift waits at the top until call box 1 brings it down; stepping on sends it up again.
		Assert.Equal(5.75f, lift.transform.position.y, 3);
		WalkTo(p, -4);
		Assert.True(Hint(boxes[0].gameObject).enabled);
		Host.Press("Burn");
		// 1.7 s after the one-frame Burn covers the six-unit trip down at Speed 4, which takes 1.5
		// s.
		Host.Run(1.7f);
		Assert.Contains("Call Bell", Host.Sounds);
		Assert.Equal(-0.25f, lift.transform.position.y, 3);
		// Stepping on parents the candle to the Stick trigger and starts the looping hum; 1.6 s
		// later the lift is back at 5.75 with the candle at 7, 1.25 above it.
		WalkTo(p, -8);
		Assert.Equal(stick.transform, p.transform.parent);
		Assert.True(p.playerIsOnPlatform);
		Assert.True(lift.audio.isPlaying);
		Host.Run(1.6f);
		Assert.Equal(5.75f, lift.transform.position.y, 3);
		Assert.Equal(7f, p.transform.position.y, 1);
		// Walking off onto the ledge at x -12.5 is expected to clear the parent and the platform
		// flag and stop the hum.
		WalkTo(p, -12.5f);
		Assert.Null(p.transform.parent);
		Assert.False(p.playerIsOnPlatform);
		Assert.False(lift.audio.isPlaying);

		// The raft switch wakes the raft: its flame lights and it sets off.
		WalkTo(p, 6);
		Assert.True(Hint(raftSwitch).enabled);
		Assert.Equal(8f, raft.transform.position.x);
		Host.Press("Burn");
		// Speed 3 for 1 s takes the raft from 8 to 11, compared to whole units; the switch hint is
		// hidden once the raft runs.
		Host.Run(1f);
		Assert.Contains("Raft Start", Host.Sounds);
		Assert.True(raftFlame.light.enabled);
		Assert.Equal(11f, raft.transform.position.x, 0);
		Assert.False(Hint(raftSwitch).enabled);

		// The belt carries the standing candle and the crate along.
		WalkTo(p, 18);
		// Standing still on the belt, the candle is expected to gain more than a unit in 0.5 s,
		// and the crate's velocity to equal beltSpeed 3.
		float x0 = p.transform.position.x;
		Host.Run(0.5f);
		Assert.True(p.transform.position.x > x0 + 1);
		Assert.Equal(3f, crate.rigidbody.velocity.x);

		// A platform put out of play comes back where it started.
		drop.transform.position = new Vector3(30, -20, 0);
		drop.active = false;
		Host.Run(0.1f);
		Assert.True(drop.active);
		Assert.Equal(new Vector3(30, 3, 0), drop.transform.position);
	}

	[Fact]
	public void J40_MinecartRide()
	{
		Player p = TestStage.Candle();
		GameObject cart = Station("Minecart", 6, 1, 2, 2);
		Scenes.Sound(cart, "Cart Rumble").loop = true;
		Scenes.Box("Platform Collision", 6, -0.25f, 3, 0.5f).transform.parent = cart.transform;
		GameObject seat = Scenes.Box("Seat", 6, 0.75f, 2, 1, true);
		seat.transform.parent = cart.transform;
		seat.AddComponent<Stick>();
		Scenes.Obj("Right Bounds", 16, 1, cart).AddComponent<MeshRenderer>();
		Scenes.Obj("Left Bounds", 2, 1, cart).AddComponent<MeshRenderer>();
		Scenes.Obj("Model", 6, 1, cart).AddComponent<Animation>()["Kart Animation"].wrapMode = WrapMode.Loop;
		MinecartController mc = cart.AddComponent<MinecartController>();
		mc.Speed = 5;
		mc.keyboardButton = Scenes.Art("Keyboard Burn");
		mc.cartLightL = Scenes.Obj("Light L", 5, 1, cart).transform;
		mc.cartLightR = Scenes.Obj("Light R", 7, 1, cart).transform;
		ParticleSystem[] wheels = new ParticleSystem[4];
		for (int i = 0; i < 4; i++) wheels[i] = Scenes.Particles("Wheel " + i, cart);
		mc.wheel1 = wheels[0].transform;
		mc.wheel2 = wheels[1].transform;
		mc.wheel3 = wheels[2].transform;
		mc.wheel4 = wheels[3].transform;
		Animation kart = cart.transform.FindChild("Model").animation;

		// Climbing in: the candle can't walk and the hint shows the keyboard button.
		Host.Run(0.1f);
		Assert.False(Hint(cart).gameObject.active);
		WalkTo(p, 4.6f);
		// The candle's offset from the cart is kept so the check below can confirm that both moved
		// together, within 0.1.
		float offset = p.transform.position.x - cart.transform.position.x;
		Assert.True(p.CantMove);
		Assert.True(Hint(cart).gameObject.active);
		Assert.Equal("Keyboard Burn", Hint(cart).material.mainTexture.name);

		// Burn and right: the cart rolls right with the candle, its right light on and the wheels sparking.
		Host.Press("Burn", -1);
		Hold("Move Right", 1f);
		// Speed 5 for 1 s: 6 + 5 = 11. The model's animation is expected at -8 going right and at
		// 8 going left.
		Assert.Equal(11f, cart.transform.position.x, 1);
		Assert.InRange(p.transform.position.x - cart.transform.position.x - offset, -0.1f, 0.1f);
		Assert.True(mc.cartLightR.gameObject.active);
		Assert.False(mc.cartLightL.gameObject.active);
		Assert.True(kart.IsPlaying("Kart Animation"));
		Assert.Equal(-8f, kart["Kart Animation"].speed);
		Assert.True(cart.audio.isPlaying);
		Assert.True(wheels[3].isPlaying);
		// Five frames after right is let go, with Burn still held, the animation, the rumble and
		// the wheel sparks are expected stopped.
		Host.Run(0.1f);
		Assert.False(kart.isPlaying);
		Assert.False(cart.audio.isPlaying);
		Assert.False(wheels[0].isPlaying);
		// It stops at the bounds; left drives it back.
		Hold("Move Right", 2f);
		Assert.Equal(16f, cart.transform.position.x);
		Hold("Move Left", 0.5f);
		Host.Release("Burn");
		Assert.Equal(13.5f, cart.transform.position.x, 1);
		Assert.True(mc.cartLightL.gameObject.active);
		Assert.Equal(8f, kart["Kart Animation"].speed);
		// With Burn up, the hint is expected hidden within 1.5 s.
		Host.Run(1.5f);
		Assert.False(Hint(cart).gameObject.active);

		// Jumping out gives the candle back its legs.
		Host.Press("Jump");
		Hold("Move Left", 0.6f);
		Assert.False(p.CantMove);
		Assert.Null(p.transform.parent);
		Assert.False(mc.cartLightL.gameObject.active);
		Assert.True(p.transform.position.x < 11);
	}

	[Fact]
	public void J41_Cannons()
	{
		Player p = TestStage.Candle();
		// A prefab asset, so each shot appears as "Cannon Ball(Clone)"; each clone carries a
		// DestroyTimer with time 2.
		GameObject ball = Scenes.Prefab("Cannon Ball");
		ball.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<CannonBallDestroyObject>();
		ball.AddComponent<DestroyTimer>().time = 2;

		// A mortar that a switch turns on; it lobs shots while the candle is in range.
		GameObject mortar = Scenes.Obj("Mortar", -8, 1);
		Scenes.Sound(mortar, "Mortar Boom");
		mortar.AddComponent<activateObject>();
		Scenes.Obj("Cannon Trigger", -8, 1, mortar);
		GameObject mortarLight = Scenes.Particles("Light", mortar).gameObject;
		mortarLight.AddComponent<Light>().enabled = false;
		Cannon cannon = mortar.AddComponent<Cannon>();
		cannon.bullet = ball;
		// fireRange 6: from the mortar at x -8, the candle at x -2.5 is 5.5 away and inside range.
		cannon.fireRange = 6;

		// A ground cannon aimed right, and a wall it can blast away.
		GameObject ground = Station("Ground Cannon", 4, 1, 2, 2);
		Scenes.Sound(ground, "Cannon Boom");
		GameObject barrel = Scenes.Box("Cannon", 4, 3, 1, 1);
		barrel.transform.parent = ground.transform;
		ParticleSystem groundFire = Scenes.Particles("Fire", ground);
		Scenes.Particles("Smoke", ground);
		Scenes.Obj("Light", 4, 3, ground);
		GameObject crank = Scenes.Obj("Cannon Angle R", 4, 3, ground);
		Scenes.Sound(crank, "Crank");
		CannonFireGround gun = ground.AddComponent<CannonFireGround>();
		gun.bullet = ball;
		gun.bulletSpeedR = new Vector2(10, 5);
		GameObject wall = Scenes.Box("TNT Wall", 14, 3, 1, 6);
		wall.tag = "TNTDestroy";

		// A twin cannon that fires to either side.
		GameObject twin = Scenes.Obj("Twin Cannon", 22, 3);
		ParticleSystem left = Scenes.Particles("Cannon Left", twin);
		left.transform.position = new Vector3(20.5f, 3, 0);
		Scenes.Particles("Cannon Right", twin).transform.position = new Vector3(23.5f, 3, 0);
		GameObject seat = Station("Cannon Seat", 22, 1, 2, 2);
		seat.transform.parent = twin.transform;
		Scenes.Sound(seat, "Twin Boom");
		Scenes.Sound(Scenes.Obj("Cannon Angle L", 22, 3, seat), "Crank");
		Scenes.Sound(Scenes.Obj("Cannon Angle R", 22, 3, seat), "Crank");
		CannonFire twinGun = seat.AddComponent<CannonFire>();
		twinGun.bullet = ball;
		twinGun.bulletSpeedL = new Vector2(-10, 8);
		twinGun.bulletSpeedR = new Vector2(10, 8);

		// The mortar keeps still until switched on, then fires once a second at a candle within range.
		Host.Run(1f);
		Assert.Equal(0, Count("Mortar Boom"));
		mortar.SendMessage("activateYes", true);
		Assert.True(mortarLight.light.enabled);
		Host.Run(1f);
		Assert.Equal(0, Count("Mortar Boom"));
		WalkTo(p, -2.5f);
		Host.Run(1f);
		// Two booms in the second after arriving. Count totals the whole test, so the unchanged 2
		// after activateNo means no further shots.
		Assert.Equal(2, Count("Mortar Boom"));
		Assert.NotNull(GameObject.Find("Cannon Ball(Clone)"));
		mortar.SendMessage("activateNo", true);
		Assert.False(mortarLight.light.enabled);
		Host.Run(2f);
		Assert.Equal(2, Count("Mortar Boom"));
		// Up away from the cannons turns neither of them.
		Host.Press("Move Up");
		Host.Run(0.2f);
		Assert.Equal(5f, gun.bulletSpeedR.y);
		Assert.Equal(8f, twinGun.bulletSpeedL.y);

		// At the ground cannon the candle can't walk or throw fire; up raises the aim, Shoot blasts the wall.
		WalkTo(p, 3.5f);
		Assert.True(p.CantMove);
		Assert.False(p.candleFire);
		Assert.True(crank.active);
		Host.Press("Move Up");
		Host.Run(0.2f);
		// One Up press raised the vertical aim from 5 to 6 and turned the crank to 2 degrees,
		// compared to two places.
		Assert.Equal(6f, gun.bulletSpeedR.y);
		Assert.Equal(2f, crank.transform.eulerAngles.z, 2);
		Host.Press("Shoot");
		Host.Run(0.1f);
		Assert.Contains("Cannon Boom", Host.Sounds);
		Assert.True(groundFire.isPlaying);
		Host.Run(1f);
		// The wall tagged TNTDestroy is gone a second after the shot; == null again treats the
		// destroyed object as null.
		Assert.True(wall == null);
		Host.Run(2f);

		// Off the cannon and on through the gap to the twin cannon, which fires left when asked.
		Host.Press("Jump");
		WalkTo(p, 21.5f);
		Assert.True(p.CantMove);
		Assert.False(p.candleFire);
		// Left is held through the Shoot so the twin fires left: the shot's x velocity is under
		// -9, against bulletSpeedL.x of -10, and it starts left of the seat.
		Host.Press("Move Left", -1);
		Host.Run(0.1f);
		Assert.True(seat.transform.FindChild("Cannon Angle L").gameObject.active);
		Host.Press("Shoot");
		Host.Run(0.1f);
		Host.Release("Move Left");
		Assert.Contains("Twin Boom", Host.Sounds);
		Assert.True(left.isPlaying);
		// This relies on no older "Cannon Ball(Clone)" still being in the scene, since Find
		// returns one object of that name.
		Rigidbody shot = GameObject.Find("Cannon Ball(Clone)").rigidbody;
		Assert.True(shot.velocity.x < -9);
		Assert.True(shot.transform.position.x < 21);
	}

	[Fact]
	public void J42_BalloonRidesAndSky()
	{
		// Ground with a pit at 8..12 where the balloon's basket sits flush with the ground.
		Player p = TestStage.Candle(floor: false);
		p.healthMax = 100;
		p.DamageParticleSystem.loop = false;
		Scenes.Box("Ground", -42, -1, 100, 2);
		Scenes.Box("Pit", 10, -2, 4, 2);
		Scenes.Box("Far Ground", 62, -1, 100, 2);
		// The camera gets a 0.5 s "Shake" clip, which the storm step expects to be playing.
		Cam.gameObject.AddComponent<Animation>()["Shake"].length = 0.5f;
		FadeInOut fade = Cam.GetComponent<FadeInOut>();

		GameObject hint = Station("Horn Hint", 2, 1, 1, 2);
		BalloonHint horn = hint.AddComponent<BalloonHint>();
		horn.button = Scenes.Art("Keyboard Horn");
		horn.xboxButton = Scenes.Art("Xbox Horn");
		horn.hornSound = Scenes.Clip("Horn");

		GameObject balloon = Scenes.Box("Balloon", 30, 0.5f, 4, 1);
		balloon.tag = "Balloon";
		balloon.AddComponent<Rigidbody>().useGravity = false;
		balloon.AddComponent<Animation>()["Balloon Pulse"].wrapMode = WrapMode.Loop;
		BalloonMove move = balloon.AddComponent<BalloonMove>();
		move.spawnPoint = Scenes.Obj("Balloon Spawn", 30, 3, balloon).transform;
		GameObject basket = Scenes.Box("Basket", 30, 2, 4, 2, true);
		basket.transform.parent = balloon.transform;
		basket.AddComponent<AudioSource>();
		BalloonStick ride = basket.AddComponent<BalloonStick>();
		ride.balLight = Scenes.Obj("Basket Light", 30, 3, balloon).AddComponent<Light>();
		ride.CandleBurn = Scenes.Clip("Burner");

		GameObject station = Station("Balloon Call", 4, 1, 2, 2);
		station.AddComponent<AudioSource>();
		Scenes.Particles("Fireworks", station).gameObject.AddComponent<Light>();
		Scenes.Particles("Smoke Particle System", station);
		GameObject lantern = Scenes.Obj("lantern", 4, 3, station);
		lantern.AddComponent<MeshRenderer>();
		Scenes.Obj("Point light", 4, 3, lantern).AddComponent<Light>();
		// The station's SpawnPoint at (10, 20) is expected to become the balloon's spawnPoint once
		// it is called.
		Transform spawn = Scenes.Obj("SpawnPoint", 10, 20, station).transform;
		BalloonCall call = station.AddComponent<BalloonCall>();
		call.firework = Scenes.Clip("Firework");
		call.lanternLitTexture = Scenes.Art("Lantern Lit");
		call.lanternUnlitTexture = Scenes.Art("Lantern Unlit");

		GameObject barrier = Scenes.Box("Sky Barrier", 10, 9, 10, 2, true);
		barrier.AddComponent<MeshRenderer>();
		skyBarrierBounceBack bounce = barrier.AddComponent<skyBarrierBounceBack>();
		bounce.pushHorizontal = 0.3f;
		bounce.pushVerical = -1;
		bounce.hitParticle = Scenes.Prefab("Bump Sparks");
		bounce.bumpSound = Scenes.Sound(barrier, "Bump");
		GameObject storm = Scenes.Box("Storm", 16, 5, 2, 20, true);
		balloonCrashStory crash = storm.AddComponent<balloonCrashStory>();
		crash.thunder = Scenes.Sound(storm, "Thunder");
		crash.balloonCrash = Scenes.Sound(storm, "Crash");
		// The crash site at x 24 is where the candle is expected to wake after the storm.
		crash.spawnPoint = Scenes.Obj("Crash Site", 24, 1);

		GameObject warning = Scenes.Obj("Cloud Warning", 0, 30);
		warning.AddComponent<MeshRenderer>().enabled = false;
		warning.AddComponent<CloudBarrierWarning>();
		GameObject cloud = Scenes.Obj("Cloud", 0, 32);
		cloud.AddComponent<MeshRenderer>();
		cloud.AddComponent<CloudFade>();
		GameObject bob = Scenes.Obj("Bob Platform", 40, 5);
		bob.AddComponent<BalloonPlatform>();

		GameObject hanging = Scenes.Box("Hanging Platform", 34, 1, 3, 2, true);
		Scenes.Box("Platform Collision", 34, -0.25f, 3, 0.5f).transform.parent = hanging.transform;
		Scenes.Box("Stick", 34, 0.75f, 3, 1, true).AddComponent<Stick>().transform.parent = hanging.transform;
		Renderer marker = Scenes.Obj("Destination", 40, 4, hanging).AddComponent<MeshRenderer>();
		Scenes.Obj("Max Height", 34, 12, hanging).AddComponent<MeshRenderer>();
		hanging.AddComponent<BalloonPlatformMove>().Speed = 2;

		GameObject sign = Scenes.Box("Board Hint", 43, 1, 1, 2, true);
		Scenes.Sound(sign, "Sign");
		BalloonHintC board = sign.AddComponent<BalloonHintC>();
		board.messageText1 = "Hold Burn to board";
		board.message1 = Scenes.Text("Line 1", "", true);
		board.message2 = Scenes.Text("Line 2", "", true);
		board.Controls1 = Scenes.Picture("Pad Controls", true);
		board.Controls2 = Scenes.Picture("Keyboard Controls", true);

		// A second balloon boarded at its dock through its enter/exit point.
		GameObject b2 = Scenes.Box("Balloon 2", 50, 0.5f, 3, 1);
		b2.AddComponent<Rigidbody>().useGravity = false;
		b2.AddComponent<BalloonMove>().spawnPoint = Scenes.Obj("Spawn 2", 50, 3, b2).transform;
		GameObject b2Box = Scenes.Box("Collider", 50, 0.5f, 3, 1);
		b2Box.transform.parent = b2.transform;
		GameObject b2Light = Scenes.Obj("Light", 50, 3, b2);
		GameObject door = Station("Enter Exit", 47, 1.5f, 2, 3);
		door.transform.parent = b2.transform;
		Scenes.Obj("Arrow", 47, 3, door.transform.FindChild("Hint 3D").gameObject).AddComponent<MeshRenderer>();
		Scenes.Obj("Controls", 47, 4, door).AddComponent<MeshRenderer>();
		BalloonBoarding gate = door.AddComponent<BalloonBoarding>();
		gate.audioIn = Scenes.Sound(door, "Board");
		gate.audioOut = Scenes.Sound(door, "Leave");
		gate.audioRise = Scenes.Sound(door, "Rise");
		gate.spawnPart = Scenes.Prefab("Spawn Sparkle");
		gate.keyboardButton = Scenes.Art("Keyboard Board");
		Scenes.Box("Dock", 47, 1.5f, 2, 3, true).tag = "BalloonEnterExit";

		// The sky: the warning cloud blinks, a cloud fades out and back when told, a platform bobs.
		Host.Run(0.04f);
		Assert.True(warning.renderer.enabled);
		cloud.SendMessage("FadeOut");
		Host.Run(1.5f);
		Assert.False(warning.renderer.enabled);
		Assert.Equal(0.5f, cloud.renderer.material.color.a, 1);
		cloud.SendMessage("FadeIn");
		Host.Run(2.9f);
		Assert.True(cloud.renderer.material.color.a > 0.9f);
		// The bobbing platform is expected at 5 + sin(Time.time), read at the same moment as its
		// position.
		Assert.Equal(5 + Mathf.Sin(Time.time), bob.transform.position.y, 3);

		// The horn hint shows the keyboard button to a keyboard player.
		WalkTo(p, 2);
		Assert.True(Hint(hint).enabled);
		Assert.Equal("Keyboard Horn", Hint(hint).material.mainTexture.name);
		Assert.Contains("Horn", Host.Sounds);

		// The lantern calls the far balloon: fireworks, and the balloon drops in from the sky to the dock.
		WalkTo(p, 4);
		Assert.False(Hint(hint).enabled);
		Assert.True(Hint(station).enabled);
		// Burn is held five frames at the lantern station and then let go.
		Host.Press("Burn", -1);
		Host.Run(0.1f);
		Host.Release("Burn");
		Assert.Contains("Firework", Host.Sounds);
		Assert.Equal("Lantern Lit", lantern.renderer.material.mainTexture.name);
		// Calling hands the balloon the station's spawn point and puts it at x 10 above the pit,
		// collider off while it drops in for about a second.
		Assert.Equal(spawn, move.spawnPoint);
		Assert.Equal(10f, balloon.transform.position.x);
		Assert.False(balloon.collider.enabled);
		Host.Run(1.1f);
		Assert.True(balloon.collider.enabled);
		Assert.Equal("Lantern Unlit", lantern.renderer.material.mainTexture.name);
		// Lost, it comes back to its spawn point after 3 s and passes through things for 5 s.
		balloon.SendMessage("deathWait");
		Host.Run(3.05f);
		Assert.InRange(balloon.transform.position.y, 19.5f, 20f);
		Assert.False(balloon.collider.enabled);
		Host.Run(5f);
		Assert.True(balloon.collider.enabled);
		Host.Run(3f);
		Assert.Equal(-0.5f, balloon.transform.position.y, 3);

		// Aboard, Burn lifts the balloon and the candle with it; the sky barrier throws it back.
		WalkTo(p, 7.6f);
		Assert.Equal(basket.transform, p.transform.parent);
		Assert.True(p.CantMove);
		Assert.True(ride.balLight.enabled);
		Host.Press("Burn", -1);
		Host.Run(1.5f);
		Assert.Contains("Burner", Host.Sounds);
		Assert.Equal(-1f, balloon.animation["Balloon Pulse"].speed);
		Assert.True(balloon.transform.position.y > 4);
		// The candle rides 1.5 above the balloon's position, to one decimal place.
		Assert.Equal(balloon.transform.position.y + 1.5f, p.transform.position.y, 1);
		Host.Run(0.6f);
		// The barrier's spark clone is expected parented to the balloon, which is pushed back
		// below y 8.
		Assert.Equal(balloon.transform, GameObject.Find("Bump Sparks(Clone)").transform.parent);
		Assert.True(balloon.transform.position.y < 8);

		// Blown into the storm: thunder, shakes, a fade to black, the crash; the candle wakes at the crash site.
		for (int i = 0; i < 200 && !Host.Sounds.Contains("Thunder"); i++) Host.Frame();
		Host.Release("Burn");
		Assert.True(Cam.animation.isPlaying);
		Host.Run(2.1f);
		// 2.1 s after the thunder the fade has begun but no crash yet; the crash sound follows by
		// 2.6 s.
		Assert.True(fade.alpha > 0);
		Assert.DoesNotContain("Crash", Host.Sounds);
		Host.Run(0.5f);
		Assert.Contains("Crash", Host.Sounds);
		Host.Run(2f);
		Assert.False(balloon.active);
		Assert.Null(p.transform.parent);
		Assert.Equal(24f, p.transform.position.x, 3);
		Assert.False(p.CantMove);
		// By 7.8 s after the thunder the fade has cleared and jumping is allowed again.
		Host.Run(3.2f);
		Assert.Equal(0f, fade.alpha);
		Assert.True(p.CanJump);

		// A platform under a balloon drifts to its destination with the candle, and climbs on Burn.
		WalkTo(p, 33);
		Assert.False(marker.enabled);
		Host.Run(1f);
		Vector3 at = hanging.transform.position;
		Assert.True(at.x > 35 && at.y > 1.5f);
		// Burn held 1 s raises the platform more than 2.5 units while it drifts back left; after
		// the candle jumps off it returns to (34, 1) within 5 s.
		Hold("Burn", 1f);
		Assert.True(hanging.transform.position.y > at.y + 2.5f);
		Assert.True(hanging.transform.position.x < at.x);
		Host.Press("Jump");
		WalkTo(p, 42);
		Host.Run(5f);
		Assert.Equal(new Vector3(34, 1, 0), hanging.transform.position);

		// A sign tells how to board, with the keyboard picture; it stays up.
		WalkTo(p, 44);
		Assert.Contains("Hold Burn to board", Host.ScreenText());
		Assert.NotNull(GameObject.Find("Keyboard Controls(Clone)"));
		Assert.Null(GameObject.Find("Pad Controls(Clone)"));
		Assert.Contains("Sign", Host.Sounds);

		// Boarding the docked balloon with Burn, rising off the dock, and jumping out once back on it.
		WalkTo(p, 46.5f);
		Assert.True(Hint(door).gameObject.active);
		Assert.Equal("Keyboard Board", Hint(door).material.mainTexture.name);
		Host.Press("Burn");
		Host.Run(0.1f);
		Assert.Contains("Board", Host.Sounds);
		Assert.True(p.inBalloon && p.CantMove);
		Assert.Equal(door.transform, p.transform.parent);
		// While boarded, the balloon's collider child is inactive and its light child active.
		Assert.False(b2Box.active);
		Assert.True(b2Light.active);
		Hold("Burn", 1f);
		Assert.Contains("Rise", Host.Sounds);
		Assert.True(b2.transform.position.y > 2);
		Assert.False(Hint(door).gameObject.active);
		Host.Run(3f);
		// 3 s after Burn is let go the balloon is back down at its docked 0.5.
		Assert.Equal(0.5f, b2.transform.position.y, 3);
		Host.Press("Jump");
		Host.Run(0.5f);
		Assert.Contains("Leave", Host.Sounds);
		Assert.Null(p.transform.parent);
		Assert.False(p.inBalloon || p.CantMove);
		Assert.True(p.CanJump);
		// Leaving puts the candle at 45.5, 1.5 left of the Enter Exit at 47, and clones the spawn
		// sparkle.
		Assert.Equal(45.5f, p.transform.position.x, 3);
		Assert.NotNull(GameObject.Find("Spawn Sparkle(Clone)"));
	}
}

/*
 * Exercises the level mechanics by adding each one to a named object beside the bike, setting its
 * public fields, advancing simulated time with Host.Run and then sending physics callbacks through
 * Contact. Each test starts with Scene.Load, which deletes PlayerPrefs, so counters such as
 * GravityFlips and Teleports start at zero and each asserted value counts only that test's
 * contacts. Contact chooses the callback argument from the message name, so one helper serves both
 * trigger and collision callbacks. Assertions read back the bike's rigidbodies by tag, the moved
 * transforms and PlayerPrefs.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MechanicsTests {

	/// <summary>
	/// Returns the Collider2D of the first object with the tag, which Contact hands to the
	/// OnTrigger messages.
	/// </summary>
	static Collider2D Part (string tag) {
		return GameObject.FindWithTag(tag).GetComponent<Collider2D>();
	}

	/// <summary>
	/// A message whose name starts with OnCollision gets a Collision2D built from the tagged
	/// object, and any other message gets that object's Collider2D. For example, "OnTriggerEnter2D"
	/// with "Rider" delivers the rider's collider to the target's object.
	/// </summary>
	static void Contact (Component target, string message, string tag) {
		target.gameObject.SendMessage(message, message.StartsWith("OnCollision") ? (object)new Collision2D(GameObject.FindWithTag(tag)) : Part(tag));
	}

	[Fact]
	public void PadsPushFlipLaunchAndTeleportTheBike () {
		Scene.Load("Space Station 1");
		Host.Bike();
		Abduction beam = Host.Add<Abduction>("Beam");
		beam.abductionSpeed = 50;
		AntiGravity flip = Host.Add<AntiGravity>("Flip");
		SuperGravity heavy = Host.Add<SuperGravity>("Heavy");
		heavy.gravScale = 3;
		SpeedPad speed = Host.Add<SpeedPad>("Speed");
		speed.speed = 100;
		speed.speedy = true;
		LaunchPad launch = Host.Add<LaunchPad>("Launch");
		launch.explForce = 10;
		launch.toWheel = true;
		launch.cooldown = 1;
		Teleport teleport = Host.Add<Teleport>("Teleport");
		teleport.endPoint = new GameObject("End").transform;
		teleport.endPoint.position = new Vector3(50, 5);
		Host.Run(0.02f);

		// The beam reacts to the rider's trigger and the speed pad to the rear wheel's collision.
		// Afterwards the bike body must move 1 upward and 2 forward, to three decimals.
		Contact(beam, "OnTriggerStay2D", "Rider");
		Contact(speed, "OnCollisionStay2D", "Rear");
		Assert.Equal(1, Scene.Body("Bike").velocity.y, 3);
		Assert.Equal(2, Scene.Body("Bike").velocity.x, 3);

		Contact(flip, "OnTriggerEnter2D", "Front");
		// The gravity scales of the three bodies sum to -3 after one flip and to 3 after the
		// second. GravityFlips then reads 2, counted from the 0 left by Scene.Load.
		Assert.Equal(-3, Scene.Body("Bike").gravityScale + Scene.Body("Front").gravityScale + Scene.Body("Rear").gravityScale);
		flip.i = 1;
		Contact(flip, "OnCollisionEnter2D", "Rear");
		Assert.Equal(3, Scene.Body("Bike").gravityScale + Scene.Body("Front").gravityScale + Scene.Body("Rear").gravityScale);
		Assert.Equal(2, PlayerPrefs.GetInt("GravityFlips"));

		Contact(heavy, "OnTriggerEnter2D", "Rider");
		// The body's scale is the gravScale of 3 only while the rider is inside, and it is back to
		// 1 after the exit.
		Assert.Equal(3, Scene.Body("Bike").gravityScale);
		Contact(heavy, "OnTriggerExit2D", "Rider");
		Assert.Equal(1, Scene.Body("Bike").gravityScale);

		// The rear launch gives 100 upward, but the front contact straight after it falls within
		// the 1 s cooldown and leaves the front at rest. After 1.02 s more, the same contact
		// launches the front as well.
		Contact(launch, "OnTriggerEnter2D", "Rear");
		Contact(launch, "OnTriggerEnter2D", "Front");
		Assert.Equal(100, Scene.Body("Rear").velocity.y, 3);
		Assert.Equal(0, Scene.Body("Front").velocity.y);
		Host.Run(1.02f);
		Contact(launch, "OnTriggerEnter2D", "Front");
		Assert.Equal(100, Scene.Body("Front").velocity.y, 3);

		// The bike's x ends at the endpoint's 50, and Teleports counts one trip.
		Contact(teleport, "OnTriggerEnter2D", "Rider");
		Assert.Equal(50, GameObject.FindWithTag("Bike").transform.position.x);
		Assert.Equal(1, PlayerPrefs.GetInt("Teleports"));
	}

	[Fact]
	public void BoxesRampsAndTheSandstormResetAfterADeath () {
		Scene.Load("Sandstorm 7");
		Host.Bike();
		BoxLauncher launcher = Host.Add<BoxLauncher>("Launcher");
		// The template carries the Box tag, so the tag counts below cover every object with that
		// tag.
		launcher.box = new GameObject("Box") { tag = "Box" };
		launcher.pos = new Vector2(3, 4);
		Transform[] ramps = new Transform[2];
		AutoMove[] storms = Scene.Many<AutoMove>(2);
		// Each storm gets speed 2 and each ramp its own Resetti, so the reset is checked on both
		// pairs separately.
		for (int i = 0; i < 2; i++) {
			ramps[i] = Host.Add<Rigidbody2D>("Ramp" + i).transform;
			Host.Add<Resetti>("Resetti" + i).ramps = new[] { ramps[i] };
			storms[i].speed = 2;
		}
		Sandstorm7Trig trigger = Host.Add<Sandstorm7Trig>("Storm trigger");
		Host.Run(0.02f);

		Contact(launcher, "OnCollisionEnter2D", "Rear");
		Contact(launcher, "OnCollisionEnter2D", "Rear");
		GameObject[] boxes = GameObject.FindGameObjectsWithTag("Box");
		Assert.Equal(2, boxes.Length);
		// The second box found sits at the y of 4 taken from launcher.pos.
		Assert.Equal(4, boxes[1].transform.position.y);
		Contact(trigger, "OnTriggerEnter2D", "Rider");
		Host.Run(1f);
		// At speed 2, the second storm is at about x 2 one second after the rider hits the
		// trigger.
		Assert.Equal(2, storms[1].transform.position.x, 1);
		// The ramps are moved and turned 90 degrees so that the reset has something to undo.
		foreach (Transform ramp in ramps) {
			ramp.position = new Vector3(5, 5);
			ramp.Rotate(new Vector3(0, 0, 90));
		}

		// The rider hitting a box is the death that starts the reset.
		Contact(GameObject.FindWithTag("Rider").GetComponent<RiderCollision>(), "OnCollisionEnter2D", "Box");
		Host.Run(0.54f);
		// After 0.54 s, storms and ramps are back at x 0 with identity rotation (w of 1), and the
		// ramps are held kinematic. Another 0.12 s frees the ramps while the storm stays at 0.
		for (int i = 0; i < 2; i++) {
			Assert.Equal(0, storms[i].transform.position.x);
			Assert.Equal(0, ramps[i].position.x);
			Assert.Equal(1, ramps[i].rotation.w);
			Assert.True(ramps[i].GetComponent<Rigidbody2D>().isKinematic);
		}
		Host.Run(0.12f);
		foreach (Transform ramp in ramps) {
			Assert.False(ramp.GetComponent<Rigidbody2D>().isKinematic);
		}
		Assert.Equal(0, storms[1].transform.position.x);
		// After the reset, a front-wheel hit on the launcher spawns again, giving three tagged
		// boxes.
		Contact(launcher, "OnCollisionEnter2D", "Front");
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Box").Length);
	}

	[Fact]
	public void PlatformsShipsAndWheelsMoveEachFrame () {
		Scene.Load("Space Station 7");
		Host.Bike();
		Backnfort platform = Host.Add<Backnfort>("Platform");
		platform.updown = true;
		platform.amount = 1;
		platform.speed = 2;
		platform.delay = 0.5f;
		Spaceship ship = Host.Add<Spaceship>("Ship");
		ship.speed = 4;
		ship.range = 3;
		MillSpin mill = Host.Add<MillSpin>("Mill");
		Spin saw = Host.Add<Spin>("Saw");
		saw.reverse = true;
		SecretSpace7 rocket = Host.Add<SecretSpace7>("Rocket");
		rocket.speed = 1;
		// At 0.4 s the platform is still inside its 0.5 s delay and stays at 0, while the ship has
		// moved 4 × 0.4 = 1.6. The mill must turn positive and the reversed saw negative.
		Host.Run(0.4f);
		Assert.Equal(0, platform.transform.position.y);
		Assert.Equal(1.6f, ship.transform.position.x, 1);
		Assert.True(mill.transform.rotation.z > 0 && saw.transform.rotation.z < 0);

		// The rocket moves only after a wheel hits it; at speed 1 it is near 0.6 after 0.6 s.
		Contact(rocket, "OnCollisionEnter2D", "Front");
		Host.Run(0.6f);
		// By 1 s the platform has risen above 0.15. The ship, which at speed 4 would otherwise be
		// at x 4, must be back under 1.5 inside its range of 3.
		Assert.True(platform.transform.position.y > 0.15f);
		Assert.True(ship.transform.position.x < 1.5f);
		Assert.Equal(0.6f, rocket.transform.position.y, 1);
		Host.Run(1f);
		// Two seconds in, the platform must be between -0.5 and -1.1, around its amount of 1.
		Assert.True(platform.transform.position.y < -0.5f && platform.transform.position.y > -1.1f);
	}

	[Fact]
	public void ElevatorRisesToTheChosenStopAndResets () {
		Scene.Load("Downtown 3");
		GameObject bike = Host.Bike();
		CityElevator elevator = Host.Add<CityElevator>("Elevator");
		elevator.elevator = elevator.transform;
		elevator.speed = 2;
		Transform[] stops = System.Array.ConvertAll(Host.Objects(2), o => o.transform);
		stops[1].position = new Vector3(0, 2);
		// stops is not public, so it is set through reflection; stop 1 sits two units up.
		typeof(CityElevator).GetField("stops", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(elevator, stops);
		CityElevatorButtons button = Host.Add<CityElevatorButtons>("Button");
		button.counter = 1;
		button.toggled = new Sprite();
		button.gameObject.AddComponent<SpriteRenderer>();
		Host.Run(0.02f);

		// The rider entering the button swaps in the toggled sprite.
		Contact(button, "OnTriggerEnter2D", "Rider");
		Assert.Same(button.toggled, button.GetComponent<SpriteRenderer>().sprite);
		Contact(elevator, "OnCollisionEnter2D", "Front");
		// At speed 2 the elevator is about 1 up after 0.5 s. It reaches the stop at 2 after 1 s
		// more, when the static moving flag must be false.
		Host.Run(0.5f);
		Assert.Equal(1, elevator.transform.position.y, 1);
		// Staying on the elevator carries the bike's transform upward with it.
		Contact(elevator, "OnCollisionStay2D", "Rear");
		Assert.True(bike.transform.position.y > 0);
		Host.Run(1f);
		Assert.Equal(2, elevator.transform.position.y, 1);
		Assert.False(CityElevator.moving);

		// reset is static; setting it to 1 returns the elevator to 0 within one 0.02 s step.
		CityElevator.reset = 1;
		Host.Run(0.02f);
		Assert.Equal(0, elevator.transform.position.y);
	}

	[Fact]
	public void SecretsAndButtonsRecordAndOpenTheWay () {
		Scene.Load("Space Station 2");
		Host.Bike();
		SecretPart secret = Host.Add<SecretPart>("Secret");
		secret.colected = Host.Sprites(2);
		secret.gameObject.AddComponent<SpriteRenderer>();
		Space2Button blue = Host.Add<Space2Button>("Blue button");
		blue.blues = Host.Objects(2);
		blue.blues[1].active = false;
		Space5Button gate = Host.Add<Space5Button>("Gate button");
		gate.floor = new GameObject("Floor").transform;
		foreach (Component button in new Component[] { blue, gate }) {
			button.gameObject.AddComponent<SpriteRenderer>();
			button.gameObject.AddComponent<CircleCollider2D>();
		}
		DestroyWithTag breaker = Host.Add<DestroyWithTag>("Breaker");
		breaker.tagi = "Rider";
		breaker.itemit = new GameObject("Wall").transform;
		Host.Run(0.02f);
		Assert.Same(secret.colected[0], secret.GetComponent<SpriteRenderer>().sprite);

		// Collecting saves the level's secret key as 1 and destroys the object, which Unity's bool
		// check on the reference then reports as false.
		Contact(secret, "OnTriggerEnter2D", "Rider");
		Assert.Equal(1, PlayerPrefs.GetInt("Space Station 2 Secret"));
		Assert.False(secret);
		// The blue button activates the inactive second object, settles at y 0.4 and disables its
		// own collider.
		Contact(blue, "OnTriggerEnter2D", "Rider");
		Assert.True(blue.blues[1].active);
		Assert.Equal(0.4f, blue.transform.position.y, 3);
		Assert.False(blue.GetComponent<Collider2D>().enabled);
		// The gate button moves the floor to x -20 and disables its collider.
		Contact(gate, "OnTriggerEnter2D", "Front");
		Assert.Equal(-20, gate.floor.position.x);
		Assert.False(gate.GetComponent<Collider2D>().enabled);
		// The breaker reacts only to its tagi of "Rider". A front-wheel contact leaves the wall
		// standing, and the rider's contact destroys it.
		Contact(breaker, "OnTriggerEnter2D", "Front");
		Assert.True(breaker.itemit);
		Contact(breaker, "OnTriggerEnter2D", "Rider");
		Assert.False(breaker.itemit);
	}

	[Fact]
	public void SnowScrollsAndDriftsAndBlurFollowsUpAndDown () {
		Scene.Load("Winterspring 1");
		Snowing snow = Host.Add<Renderer>("Snow").gameObject.AddComponent<Snowing>();
		snow.scrollSpeed = 0.2f;
		Material blur = Host.Add<Renderer>("Blur plane").material;
		GameObject.Find("Blur plane").AddComponent<BlurControl>();
		Host.Run(1.9f);
		// The offsets must equal Mathf.Repeat of time × 0.2 vertically and time × -0.05
		// horizontally, so both wrap within 0 to 1.
		Vector2 offset = snow.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		Assert.Equal(Mathf.Repeat(Time.time * 0.2f, 1), offset.y, 4);
		Assert.Equal(Mathf.Repeat(Time.time * -0.05f, 1), offset.x, 4);
		// After 1.9 s the snow is beyond x 5, and two seconds later it has drifted back left.
		float x = snow.transform.position.x;
		Assert.True(x > 5);
		Host.Run(2f);
		Assert.True(snow.transform.position.x < x);

		// Holding Up raises _blurSizeXY to about 1 in a second and to 20 after 30 more frames.
		// Holding Down then lowers it to about 19 and, 30 frames later, to 0.
		Input.buttons.Add("Up");
		Host.Run(1f);
		Assert.Equal(1, blur.GetFloat("_blurSizeXY"), 2);
		Engine.Frame(30);
		Assert.Equal(20, blur.GetFloat("_blurSizeXY"));
		Input.buttons.Clear();
		Input.buttons.Add("Down");
		Host.Run(1f);
		Assert.Equal(19, blur.GetFloat("_blurSizeXY"), 2);
		Engine.Frame(30);
		Assert.Equal(0, blur.GetFloat("_blurSizeXY"));
	}
}

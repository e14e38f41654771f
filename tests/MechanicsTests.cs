using System.Reflection;
using UnityEngine;
using Xunit;

public class MechanicsTests {

	static Collider2D Part (string tag) {
		return GameObject.FindWithTag(tag).GetComponent<Collider2D>();
	}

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
		launch.cooldown = 1;
		Teleport teleport = Host.Add<Teleport>("Teleport");
		teleport.endPoint = new GameObject("End").transform;
		teleport.endPoint.position = new Vector3(50, 5);
		Host.Run(0.02f);

		Contact(beam, "OnTriggerStay2D", "Rider");
		Contact(speed, "OnCollisionStay2D", "Rear");
		Assert.Equal(1, Scene.Body("Bike").velocity.y, 3);
		Assert.Equal(2, Scene.Body("Bike").velocity.x, 3);
		Contact(speed, "OnTriggerStay2D", "Rear");
		Assert.Equal(4, Scene.Body("Bike").velocity.x, 3);

		foreach (string message in new[] { "OnTriggerEnter2D", "OnCollisionEnter2D" }) {
			flip.i = 0;
			Contact(flip, message, "Front");
			Assert.Equal(-3, Scene.Body("Bike").gravityScale + Scene.Body("Front").gravityScale + Scene.Body("Rear").gravityScale);
			flip.i = 1;
			Contact(flip, message, "Rear");
			Assert.Equal(3, Scene.Body("Bike").gravityScale + Scene.Body("Front").gravityScale + Scene.Body("Rear").gravityScale);
		}
		Assert.Equal(4, PlayerPrefs.GetInt("GravityFlips"));

		Contact(heavy, "OnTriggerEnter2D", "Rider");
		Assert.Equal(3, Scene.Body("Bike").gravityScale);
		Contact(heavy, "OnTriggerExit2D", "Rider");
		Assert.Equal(1, Scene.Body("Bike").gravityScale);

		foreach (string message in new[] { "OnTriggerEnter2D", "OnCollisionEnter2D" }) {
			Scene.Body("Bike").velocity = Scene.Body("Rear").velocity = Scene.Body("Front").velocity = Vector2.zero;
			launch.toWheel = true;
			launch.toBike = launch.up = launch.right = launch.down = launch.left = false;
			Contact(launch, message, "Rear");
			Contact(launch, message, "Front");
			Assert.Equal(100, Scene.Body("Rear").velocity.y, 3);
			Assert.Equal(0, Scene.Body("Front").velocity.y);
			launch.toWheel = false;
			launch.toBike = launch.up = launch.right = true;
			Host.Run(1.02f);
			Contact(launch, message, "Front");
			Assert.Equal(new Vector2(10, 10), Scene.Body("Bike").velocity);
			launch.up = launch.right = false;
			launch.down = launch.left = true;
			Host.Run(1.02f);
			Contact(launch, message, "Front");
			Assert.Equal(Vector2.zero, Scene.Body("Bike").velocity);
			Assert.Equal(0, Scene.Body("Front").velocity.y);
			Host.Run(1.02f);
		}

		Contact(teleport, "OnTriggerEnter2D", "Rider");
		Assert.Equal(50, GameObject.FindWithTag("Bike").transform.position.x);
		Assert.Equal(1, PlayerPrefs.GetInt("Teleports"));
	}

	[Fact]
	public void BoxesRampsAndTheSandstormResetAfterADeath () {
		Scene.Load("Sandstorm 7");
		Host.Bike();
		BoxLauncher launcher = Host.Add<BoxLauncher>("Launcher");
		launcher.box = new GameObject("Box") { tag = "Box" };
		launcher.pos = new Vector2(3, 4);
		Resetti resetti = Host.Add<Resetti>("Resetti");
		resetti.ramps = new[] { Host.Add<Rigidbody2D>("Ramp").transform };
		resetti.ramps[0].position = new Vector3(2, 2);
		AutoMove storm = Host.Add<AutoMove>("Storm");
		storm.speed = 2;
		storm.transform.position = new Vector3(5, 0);
		Sandstorm7Trig trigger = Host.Add<Sandstorm7Trig>("Storm trigger");
		BoxLauncher.can = false;
		Host.Run(0.02f);

		Contact(launcher, "OnCollisionEnter2D", "Rear");
		Contact(launcher, "OnCollisionEnter2D", "Rear");
		GameObject[] boxes = GameObject.FindGameObjectsWithTag("Box");
		Assert.Equal(2, boxes.Length);
		Assert.Equal(4, boxes[1].transform.position.y);
		Contact(trigger, "OnTriggerEnter2D", "Rider");
		Host.Run(1f);
		Assert.Equal(7, storm.transform.position.x, 1);
		resetti.ramps[0].position = new Vector3(5, 5);
		resetti.ramps[0].Rotate(new Vector3(0, 0, 90));

		Contact(GameObject.FindWithTag("Rider").GetComponent<RiderCollision>(), "OnCollisionEnter2D", "Box");
		Host.Run(0.54f);
		Assert.Equal(5, storm.transform.position.x);
		Assert.Equal(2, resetti.ramps[0].position.x);
		Assert.Equal(1, resetti.ramps[0].rotation.w);
		Assert.True(resetti.ramps[0].GetComponent<Rigidbody2D>().isKinematic);
		Host.Run(0.12f);
		Assert.False(resetti.ramps[0].GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(5, storm.transform.position.x);
		Contact(launcher, "OnCollisionEnter2D", "Front");
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Box").Length);
		Contact(trigger, "OnCollisionEnter2D", "Rear");
		Host.Run(0.5f);
		Assert.Equal(6, storm.transform.position.x, 1);
	}

	[Fact]
	public void PlatformsShipsAndWheelsMoveEachFrame () {
		Scene.Load("Space Station 7");
		Host.Bike();
		Backnfort[] platforms = Scene.Many<Backnfort>(2);
		foreach (Backnfort platform in platforms) {
			platform.transform.position = new Vector3(3, 3);
			platform.amount = 1;
			platform.speed = 2;
			platform.delay = 0.5f;
		}
		platforms[0].updown = platforms[1].leftright = true;
		Backnfort slow = Host.Add<Backnfort>("Slow platform");
		slow.leftright = true;
		slow.amount = 100;
		slow.speed = 2;
		Spaceship[] ships = Scene.Many<Spaceship>(4);
		for (int i = 0; i < 4; i++) {
			ships[i].transform.position = new Vector3(10, 10);
			ships[i].speed = i % 2 == 0 ? 4 : -4;
			ships[i].x = i >= 2;
			ships[i].range = 3;
		}
		float Travel (Spaceship ship) {
			Vector3 p = ship.transform.position - new Vector3(10, 10);
			Assert.Equal(0, ship.x ? p.x : p.y);
			return (ship.x ? p.y : p.x) * System.Math.Sign(ship.speed);
		}
		MillSpin[] mills = Scene.Many<MillSpin>(2);
		Spin[] saws = Scene.Many<Spin>(2);
		mills[1].reverse = saws[1].reverse = true;
		SecretSpace7 rocket = Host.Add<SecretSpace7>("Rocket");
		rocket.speed = 1;
		Host.Run(0.4f);
		Assert.Equal(3, platforms[0].transform.position.y);
		Assert.All(ships, ship => Assert.Equal(1.6f, Travel(ship), 1));
		Assert.True(mills[0].transform.rotation.z > 0 && mills[1].transform.rotation.z < 0);
		Assert.True(saws[0].transform.rotation.z > 0 && saws[1].transform.rotation.z < 0);

		Contact(rocket, "OnCollisionEnter2D", "Front");
		Host.Run(0.6f);
		Assert.True(platforms[0].transform.position.y > 3.15f && platforms[1].transform.position.x > 3.15f);
		Assert.All(ships, ship => Assert.InRange(Travel(ship), 0.1f, 1.5f));
		Assert.Equal(0.6f, rocket.transform.position.y, 1);
		Host.Run(1f);
		Assert.True(platforms[0].transform.position.y < 2.5f && platforms[0].transform.position.y > 1.9f);
		Assert.True(platforms[1].transform.position.x < 2.5f && platforms[1].transform.position.x > 1.9f);
		float x = slow.transform.position.x;
		Time.timeScale = 0.5f;
		Host.Run(1f);
		Assert.Equal(x + 2, slow.transform.position.x, 1);
		Assert.True(platforms[0].transform.position.y > 3 && platforms[1].transform.position.x > 3);
	}

	[Fact]
	public void ElevatorRisesToTheChosenStopAndResets () {
		Scene.Load("Downtown 3");
		GameObject bike = Host.Bike();
		CityElevator elevator = Host.Add<CityElevator>("Elevator");
		elevator.elevator = elevator.transform;
		elevator.speed = 2;
		elevator.transform.position = new Vector3(0, -1);
		CityElevator.moving = true;
		CityElevator.counter = 2;
		Transform[] stops = System.Array.ConvertAll(Host.Objects(3), o => o.transform);
		typeof(CityElevator).GetField("stops", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(elevator, stops);
		CityElevatorButtons button = Host.Add<CityElevatorButtons>("Button");
		button.toggled = new Sprite();
		button.gameObject.AddComponent<SpriteRenderer>();
		Host.Run(0.1f);
		Assert.Equal(-1, elevator.transform.position.y);

		for (int stop = 0; stop < 3; stop++) {
			stops[stop].position = new Vector3(0, stop + 1);
			button.counter = stop;
			if (stop > 0) {
				Contact(button, "OnTriggerEnter2D", "Rider");
			}
			Contact(elevator, "OnCollisionEnter2D", "Front");
			Contact(elevator, "OnCollisionStay2D", "Front");
			Host.Run(1.1f);
			Assert.Equal(stop + 1, elevator.transform.position.y, 1);
			Assert.False(CityElevator.moving);
		}
		Assert.Same(button.toggled, button.GetComponent<SpriteRenderer>().sprite);
		Assert.True(bike.transform.position.y > 0);

		CityElevator.i = 1;
		Host.Run(0.02f);
		Assert.Equal(-1, elevator.transform.position.y);
	}

	[Fact]
	public void SecretsAndButtonsRecordAndOpenTheWay () {
		Scene.Load("Space Station 2");
		Host.Bike();
		SecretPart[] secrets = Scene.Many<SecretPart>(2);
		Space2Button blue = Host.Add<Space2Button>("Blue button");
		blue.blues = Host.Objects(2);
		blue.blues[0].active = blue.blues[1].active = false;
		Space5Button gate = Host.Add<Space5Button>("Gate button");
		gate.floor = new GameObject("Floor").transform;
		blue.img = gate.img = new Sprite();
		foreach (Component part in new Component[] { blue, gate, secrets[0], secrets[1] }) {
			part.gameObject.AddComponent<SpriteRenderer>();
			part.gameObject.AddComponent<CircleCollider2D>();
		}
		DestroyWithTag breaker = Host.Add<DestroyWithTag>("Breaker");
		breaker.tagi = "Rider";
		breaker.itemit = new GameObject("Wall").transform;
		secrets[0].colected = secrets[1].colected = Host.Sprites(2);
		Host.Run(0.02f);
		Assert.Same(secrets[0].colected[0], secrets[0].GetComponent<SpriteRenderer>().sprite);
		Contact(secrets[0], "OnTriggerEnter2D", "Rider");
		Assert.Equal(1, PlayerPrefs.GetInt("Space Station 2 Secret"));
		Assert.False(secrets[0]);
		PlayerPrefs.SetInt("Space Station 2 Secret", 0);
		Contact(secrets[1], "OnCollisionEnter2D", "Front");
		Assert.Equal(1, PlayerPrefs.GetInt("Space Station 2 Secret"));
		Assert.False(secrets[1]);

		Contact(blue, "OnTriggerEnter2D", "Rider");
		Contact(gate, "OnTriggerEnter2D", "Front");
		Assert.True(blue.blues[0].active && blue.blues[1].active);
		Assert.Equal(-20, gate.floor.position.x);
		foreach (Component button in new Component[] { blue, gate }) {
			Assert.Same(blue.img, button.GetComponent<SpriteRenderer>().sprite);
			Assert.Equal(0.4f, button.transform.position.y, 3);
			Assert.False(button.GetComponent<Collider2D>().enabled);
		}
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
		snow.transform.position = new Vector3(-20, 0);
		Material blur = Host.Add<Renderer>("Blur plane").material;
		GameObject.Find("Blur plane").AddComponent<BlurControl>();
		Host.Run(1.9f);
		Vector2 offset = snow.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		Assert.Equal(Mathf.Repeat(Time.time * 0.2f, 1), offset.y, 4);
		Assert.Equal(Mathf.Repeat(Time.time * -0.05f, 1), offset.x, 4);
		float x = snow.transform.position.x;
		Assert.InRange(x, -15, -5);
		for (int phase = 0; phase < 3; phase++) {
			Host.Run(2f);
			Assert.Equal(phase != 1, snow.transform.position.x < x);
			x = snow.transform.position.x;
		}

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

using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests {

	static GameObject Tagged (string tag) {
		return GameObject.FindWithTag(tag);
	}

	static void Hit (GameObject part, GameObject other) {
		part.SendMessage("OnCollisionEnter2D", new Collision2D(other));
	}

	/// <summary>
	/// Sets the bike moving, turned and flipped, lets the contact kill it, and checks the respawn
	/// at x, what a death resets at once and what it counts once the bike is let go.
	/// </summary>
	static void Dies (System.Action contact, float x, bool norot) {
		string[] bodies = { "Bike", "Front", "Rear" };
		foreach (string tag in bodies) {
			Scene.Body(tag).velocity = new Vector2(3, 3);
			Scene.Body(tag).angularVelocity = 5;
			Scene.Body(tag).gravityScale = norot ? 1 : -1;
		}
		Transform bike = Tagged("Bike").transform;
		bike.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		int deaths = PlayerPrefs.GetInt("TotalDeaths");
		CityElevator.moving = true;
		CityElevator.i = 0;
		BoxLauncher.can = Resetti.res = AutoMove.reset = DropTrap.asd = false;
		contact();
		Assert.Equal(x, bike.position.x);
		Assert.Equal(1, System.Math.Abs(norot ? bike.rotation.z : bike.rotation.w), 3);
		foreach (string tag in bodies) {
			Assert.Equal(Vector2.zero, Scene.Body(tag).velocity);
			Assert.Equal(0, Scene.Body(tag).angularVelocity);
			Assert.Equal(norot ? -1 : 1, Scene.Body(tag).gravityScale);
		}
		Assert.True(Scene.Body("Bike").isKinematic && BoxLauncher.can && DropTrap.asd);
		Host.Run(0.52f);
		Assert.False(Scene.Body("Bike").isKinematic || CityElevator.moving);
		Assert.True(CityElevator.i == 1 && Resetti.res && AutoMove.reset);
		Assert.Equal(deaths + 1, PlayerPrefs.GetInt("TotalDeaths"));
		Assert.Equal(deaths + 1, PlayerPrefs.GetInt(Application.loadedLevelName + "Deaths"));
		Assert.Equal(deaths + 1, MedalCoins.deathCount);
	}

	[Fact]
	public void RidingFollowsTheOnScreenButtons () {
		Scene.Load("Green Lands 1");
		PlayerPrefs.SetInt("ControlLayout", 1);
		GameObject bike = Host.Bike();
		PortableController controls = Host.Add<PortableController>("Controls");
		controls.normal = Host.Objects(4);
		controls.reversed = Host.Objects(4);
		Host.Run(0.1f);
		Assert.All(controls.reversed, button => Assert.False(button.active));
		Assert.All(controls.normal, button => Assert.True(button.active));

		controls.Gas(1);
		Host.Run(0.2f);
		Assert.True(Scene.Body("Rear").angularVelocity > 0);
		Assert.Equal(0, Scene.Body("Front").angularVelocity);
		Assert.True(bike.GetComponent<AudioSource>().pitch > 1.1f);
		controls.Break(-1);
		Host.Run(0.1f);
		Assert.True(Scene.Body("Rear").angularVelocity < -0.1f && Scene.Body("Front").angularVelocity < 0);

		controls.Break(0);
		controls.Tilt(1);
		Host.Run(0.2f);
		Assert.True(Scene.Body("Bike").angularVelocity < 0);
		controls.Tilt(-1);
		Host.Run(0.4f);
		controls.Tilt(0);
		float spin = Scene.Body("Bike").angularVelocity;
		Assert.True(spin > 0);
		controls.Gas(1);
		Host.Run(0.04f);
		controls.Gas(0);
		Host.Run(1.2f);
		Assert.Equal(0, Scene.Body("Rear").angularVelocity);
		Assert.Equal(spin, Scene.Body("Bike").angularVelocity);
		Assert.Equal(1f, bike.GetComponent<AudioSource>().pitch, 0.05f);
		Assert.Equal(2, PlayerPrefs.GetFloat("TimePlayed"));
		controls.Retry();
		Assert.Equal("Green Lands 1", Application.loadedLevelName);
		Assert.False(bike);
	}

	[Fact]
	public void WheelsKeepTheTopSpeedSpinOnlyOnTheGroundAndHangOnTheirJoints () {
		Scene.Load("Green Lands 1");
		GameObject bike = Host.Bike();
		SimpleControlVehicle vehicle = bike.GetComponent<SimpleControlVehicle>();
		vehicle.maxSpeed = 0.12f;
		vehicle.wheelOptions.gravityScale = 2;
		SimpleControlVehicle[] broken = Scene.Many<SimpleControlVehicle>(2);
		broken[0].wheels = new GameObject[] { null };
		GameObject spare = new GameObject("Spare wheel") { tag = "Rear" };
		spare.AddComponent<CircleCollider2D>();
		broken[1].wheels = new[] { spare, new GameObject("Bare wheel") };
		broken[1].wheelOptions = vehicle.wheelOptions;
		PortableController controls = Host.Add<PortableController>("Controls");
		controls.normal = Host.Objects(4);
		controls.reversed = Host.Objects(4);
		Host.Run(0.04f);
		Assert.Empty(broken[0].wheels);
		Assert.Empty(broken[1].wheels);
		Assert.All(controls.normal, button => Assert.False(button.active));
		Assert.All(controls.reversed, button => Assert.True(button.active));
		WheelJoint2D joint = bike.GetComponent<WheelJoint2D>();
		Assert.Same(Scene.Body("Front"), joint.connectedBody);
		Assert.Equal(new Vector2(1, 0), joint.anchor);
		Assert.Equal("110 0.7 6", joint.suspension.angle + " " + joint.suspension.dampingRatio + " " + joint.suspension.frequency);
		WheelJoint2D spareJoint = broken[1].GetComponent<WheelJoint2D>();
		Assert.Equal("20 0.7", spareJoint.suspension.angle + " " + spareJoint.suspension.dampingRatio);
		Assert.Same(spare.GetComponent<Rigidbody2D>(), spareJoint.connectedBody);
		Assert.Same(vehicle.groundMat, GameObject.FindWithTag("Rear").GetComponent<Collider2D>().sharedMaterial);
		Assert.Equal(2, Scene.Body("Rear").gravityScale);

		controls.Gas(1);
		Host.Run(0.04f);
		Assert.Equal(0.12f, Scene.Body("Rear").angularVelocity);
		controls.Break(-1);
		Host.Run(0.02f);
		Assert.Equal(0, Scene.Body("Rear").angularVelocity);
		Assert.Equal(-0.1f, Scene.Body("Front").angularVelocity, 4);
		controls.Gas(1);
		Host.Run(0.02f);
		controls.Gas(0);
		Host.Run(0.02f);
		Assert.Equal(-0.001f, Scene.Body("Rear").angularVelocity, 4);

		MobileControl mobile = bike.GetComponent<MobileControl>();
		Input.keyDown = KeyCode.U;
		Host.Run(0.02f);
		Assert.True(mobile.reversed);
		Input.keyDown = KeyCode.I;
		Host.Run(0.02f);
		Assert.False(mobile.reversed);

		Tagged("Front").transform.position = Tagged("Rear").transform.position = new Vector3(0, 5);
		Host.Run(0.02f);
		controls.Gas(1);
		Scene.Body("Rear").angularVelocity = 0;
		Host.Run(0.04f);
		Assert.Equal(0, Scene.Body("Rear").angularVelocity);
		mobile.Menu();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BikeWearsTheSavedSkinsAndEngineSound () {
		string[] sounds = { "Motor", "Laughter", "Fart" };
		for (int engine = 0; engine < 3; engine++) {
			Scene.Load("Green Lands 1");
			PlayerPrefs.SetInt("Engine", engine);
			PlayerPrefs.SetInt("Wheel", 1);
			PlayerPrefs.SetInt("Bike", 2);
			PlayerPrefs.SetInt("Outfit", 1);
			SetSkin skin = Host.Bike().GetComponent<SetSkin>();
			Host.Run(0.02f);
			Assert.Same(skin.wheels[1], skin.wheel1.GetComponent<SpriteRenderer>().sprite);
			Assert.Same(skin.wheels2[1], skin.wheel2.GetComponent<SpriteRenderer>().sprite);
			Assert.Same(skin.bikes[2], skin.bike.GetComponent<SpriteRenderer>().sprite);
			Assert.Same(skin.riders[1], skin.rider.GetComponent<SpriteRenderer>().sprite);
			Assert.Same(skin.springs[2], skin.spring.GetComponent<SpriteRenderer>().sprite);
			Assert.Same(skin.axels[2], skin.axel.GetComponent<SpriteRenderer>().sprite);
			AudioSource sound = skin.GetComponent<AudioSource>();
			Assert.Equal(sounds[engine], sound.clip.name);
			Assert.True(sound.isPlaying && sound.loop);
		}
	}

	[Fact]
	public void CameraEasesTowardTheBikeAndHeroicPicksTheHardcoreCamera () {
		Scene.Load("Green Lands 1");
		PlayerPrefs.SetInt("Heroic", 1);
		Host.Bike().transform.position = new Vector3(4, 2);
		Camera main = Host.Add<Camera>("Camera", "MainCamera");
		main.gameObject.AddComponent<CameraMovement>();
		main.transform.position = new Vector3(0, 0, -10);
		Camera hardcore = Host.Add<Camera>("Hardcore camera", "HardcoreCamera");
		Canvas canvas = Host.Add<Canvas>("Canvas", "Canvassi");
		new GameObject("Setup").AddComponent<HCSetup>();
		Host.Run(0.1f);
		Vector3 p = main.transform.position;
		Assert.True(p.x > 0.5f && p.x < 3.5f && p.y > 0.25f && p.y < 1.75f);
		Host.Run(2f);
		Assert.Equal(4, main.transform.position.x, 2);
		Assert.Equal(-10, main.transform.position.z);
		Assert.False(main.enabled);
		Assert.True(hardcore.enabled);
		Assert.Same(hardcore, canvas.worldCamera);
		Assert.Equal(2, canvas.planeDistance);

		PlayerPrefs.SetInt("Heroic", 0);
		new GameObject("Setup").AddComponent<HCSetup>();
		Host.Run(0.02f);
		Assert.True(main.enabled);
		Assert.False(hardcore.enabled);
		Assert.Same(main, canvas.worldCamera);
	}

	[Fact]
	public void CoinsOpenTheCheckpointWhereADeathRespawnsTheBike () {
		Scene.Load("Green Lands 1");
		Host.Level();
		GameObject bike = Tagged("Bike"), rider = Tagged("Rider"), checkpoint = GameObject.Find("Checkpoint1");
		Tagged("Startpoint").transform.position = new Vector3(-5, 1);
		bike.AddComponent<StartPoint>();
		DropTrap trap = Host.Add<DropTrap>("Trap");
		trap.rock = Host.Add<Rigidbody2D>("Rock").transform;
		trap.rock.position = new Vector3(0, 5);
		GameObject[] doomed = { Host.Add<OnColDeath>("Doomed").gameObject, Host.Add<OnColDeath>("Doomed").gameObject };
		Host.Run(0.04f);
		Assert.Equal(-5, bike.transform.position.x);
		Assert.Equal("0 / 2", Scene.Label("Coin label"));
		Assert.True(trap.rock.GetComponent<Rigidbody2D>().isKinematic);

		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		Host.Touch(rider, coins[0]);
		Host.Touch(rider, checkpoint);
		Host.Touch(Tagged("Front"), coins[1]);
		Host.Run(0.04f);
		Assert.Equal("2 / 2", Scene.Label("Coin label"));
		Assert.False(coins[0] || coins[1]);
		Assert.Null(checkpoint.GetComponent<SpriteRenderer>().sprite);
		Host.Touch(Tagged("Front"), checkpoint);
		Assert.Same(checkpoint.GetComponent<Checkpoint>().toggled, checkpoint.GetComponent<SpriteRenderer>().sprite);
		Host.Run(0.04f);

		trap.gameObject.SendMessage("OnTriggerEnter2D", Tagged("Rear").GetComponent<Collider2D>());
		Assert.False(trap.rock.GetComponent<Rigidbody2D>().isKinematic);
		trap.rock.position = new Vector3(0, -3);
		Dies(() => Hit(Tagged("Front"), Tagged("Death")), 20, false);
		Assert.True(trap.rock.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(5, trap.rock.position.y);
		Hit(trap.gameObject, Tagged("Rear"));
		Host.Run(0.04f);
		Assert.False(trap.rock.GetComponent<Rigidbody2D>().isKinematic);

		LastCheckpoint restart = Host.Add<LastCheckpoint>("Restart button");
		Host.Run(0.02f);
		Dies(restart.Death, 20, false);
		doomed[0].SendMessage("OnTriggerEnter2D", Tagged("Front").GetComponent<Collider2D>());
		Assert.True(doomed[0]);
		Hit(doomed[0], Tagged("Death"));
		doomed[1].SendMessage("OnTriggerEnter2D", Tagged("Death").GetComponent<Collider2D>());
		Assert.False(doomed[0] || doomed[1]);
	}

	[Fact]
	public void RespawnIsTheStartpointUntilACheckpointAndNorotTurnsTheBikeOver () {
		Scene.Load("Green Lands 1");
		Host.Level();
		GameObject rider = Tagged("Rider"), front = Tagged("Front");
		Tagged("Startpoint").transform.position = new Vector3(-5, 1);
		for (int n = 1; n <= 4; n++) {
			Checkpoint checkpoint = n == 1 ? GameObject.Find("Checkpoint1").GetComponent<Checkpoint>() : Host.Add<Checkpoint>("Checkpoint" + n, "Checkpoint");
			checkpoint.checkpointNumber = n;
			checkpoint.transform.position = new Vector3(20 * n, 0);
			checkpoint.revertRot = true;
			if (n > 1) {
				checkpoint.gameObject.AddComponent<SpriteRenderer>();
				checkpoint.gameObject.AddComponent<CircleCollider2D>();
			}
		}
		CheckpointSystem.cC = 1;
		RiderCollision.norot = true;
		Host.Run(0.04f);
		Dies(() => Hit(rider, GameObject.Find("Ground")), -5, false);
		Dies(() => Host.Touch(front, Tagged("Death")), -5, false);

		foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin")) {
			Host.Touch(rider, coin);
		}
		System.Action[] deaths = { () => Host.Touch(rider, Tagged("Death")), () => Hit(front, Tagged("Death")), () => Hit(rider, front), () => Host.Touch(front, Tagged("Death")) };
		for (int n = 1; n <= 4; n++) {
			Host.Touch(rider, GameObject.Find("Checkpoint" + n));
			Host.Run(0.04f);
			Dies(deaths[n - 1], 20 * n, true);
		}

		Scene.Load("Green Lands 1");
		PlayerPrefs.SetInt("Insane", 1);
		Host.Level();
		Host.Run(0.02f);
		Assert.Null(GameObject.Find("Checkpoint1"));
	}

	[Fact]
	public void ClockShowsMinutesAndKeepsRealTimeUnderWater () {
		Scene.Load("Green Lands 1");
		Host.Level();
		GameObject water = Host.Add<CircleCollider2D>("Water", "Triggeri").gameObject;
		water.AddComponent<Underwater>();
		Timer.time = 50;
		Host.Run(0.04f);
		Assert.Equal("0 Deaths", Scene.Label("Death label"));
		Assert.Equal(5, MedalCoins.medalCounter);
		Engine.Frame(65);
		Engine.Frame(0.02f);
		Assert.Equal("01:05", Scene.Label("Clock"));

		Host.Touch(Tagged("Rider"), water);
		float before = Timer.time;
		Host.Run(1f);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(0.01f, Time.fixedDeltaTime);
		Assert.Equal(1, Timer.time - before, 2);
		Assert.Equal(1, PlayerPrefs.GetInt("Swimming"));
		Scene.Body("Bike").velocity = new Vector2(8, 4);
		water.SendMessage("OnTriggerExit2D", Tagged("Rider").GetComponent<Collider2D>());
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime);
		Assert.Equal(new Vector2(2, 1), Scene.Body("Bike").velocity);
		Assert.Equal(1, Timer.counter);
	}

	[Fact]
	public void MedalBandsFollowTheDeaths () {
		Scene.Load("Green Lands 1");
		MedalCoins medals = Host.Add<MedalCoins>("MedalCoins");
		medals.deaths = Host.Add<Text>("Death label");
		medals.medal = Host.Add<Image>("Medal");
		medals.medals = Host.Sprites(5);
		Host.Run(0.02f);
		int[] deaths = { 0, 1, 5, 6, 15, 16, 30, 31 }, medal = { 5, 4, 4, 3, 3, 2, 2, 1 };
		string[] names = { "NONE", "BRONZE", "SILVER", "GOLD", "PLATINUM" };
		for (int i = 0; i < deaths.Length; i++) {
			MedalCoins.deathCount = deaths[i];
			Host.Run(0.02f);
			Assert.Equal(medal[i], MedalCoins.medalCounter);
			Assert.Equal(names[medal[i] - 1], MedalCoins.medall);
			Assert.Same(medals.medals[5 - medal[i]], medals.medal.sprite);
			Assert.Equal(deaths[i] + " Deaths", medals.deaths.text);
		}
	}

	[Fact]
	public void GoalSavesTheRunAndTheEndButtonsLoadTheirScenes () {
		Scene.Load("Green Lands 1");
		PlayerPrefs.SetString("WorldName", "Green Lands ");
		PlayerPrefs.SetInt("LevelNro", 1);
		PlayerPrefs.SetInt("Heroic", 1);
		PlayerPrefs.SetInt("Money", 5);
		Host.Level();
		GameOver.finished = true;
		Host.Run(0.1f);
		Assert.Equal(5, PlayerPrefs.GetInt("Money"));
		foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin")) {
			Host.Touch(Tagged("Rider"), coin);
		}
		Host.Touch(Tagged("Front"), Tagged("Goal"));
		Host.Run(0.04f);
		Assert.Equal("Green Lands  Level 1 2/2 COINS 5x 20 +10", Scene.Label("End world") + " " + Scene.Label("End level") + " " + Scene.Label("End coins") + " " + Scene.Label("End medal") + " " + Scene.Label("End cash") + " " + Scene.Label("End bonus"));
		Assert.Equal(25, PlayerPrefs.GetInt("Money"));
		Assert.Equal(20, PlayerPrefs.GetInt("MoneyCollected"));
		Assert.Equal(5, PlayerPrefs.GetInt("Green Lands 1 Medal"));
		Assert.Equal(5, PlayerPrefs.GetInt("Green Lands 1"));
		Assert.Equal(Timer.time, PlayerPrefs.GetFloat("Green Lands 1 Time"));
		Assert.True(Timer.time > 0.05f);
		foreach (string key in new[] { "Green Lands 1 Completed", "Green Lands 2 Unlocked", "Green Lands 1 Heroic" }) {
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("Green Lands 1 Insane") + PlayerPrefs.GetInt("Green Lands 1 Legendary"));
		GameOver end = GameObject.Find("GameOver").GetComponent<GameOver>();
		Assert.Same(end.bgs[0], end.bgImg.sprite);
		Assert.True(end.nextButton.active);
		Assert.Equal(0, Tagged("GOMenu").transform.position.y);
		Assert.True(Scene.Body("Bike").isKinematic);
		Assert.True(Tagged("Bike").GetComponent<AudioSource>().mute);
		Assert.Contains("Ad: banner hidden", Scene.log.ToString());
		Assert.Contains("Ad: interstitial shown", Scene.log.ToString());
		float time = Timer.time;
		Host.Run(0.1f);
		Assert.Equal(time, Timer.time);

		end.Retry();
		Assert.Equal("Green Lands 1", Application.loadedLevelName);
		Assert.False(end);
		end.Next();
		Assert.Equal("Green Lands 2", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNro"));
		end.Menu();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("Ad: banner shown", Scene.log.ToString());
	}

	[Fact]
	public void EachWorldsLastLevelPaysItsBonusAndARetryKeepsTheBest () {
		string[] worlds = { "Green Lands ", "Sandstorm ", "Space Station ", "Orange Mountains ", "Winterspring ", "Downtown " };
		int[] bonus = { 10, 25, 50, 100, 150, 200 };
		GameOver end = null;
		for (int i = 0; i < worlds.Length; i++) {
			Scene.Load(worlds[i] + 9);
			PlayerPrefs.SetString("WorldName", worlds[i]);
			PlayerPrefs.SetInt("LevelNro", 9);
			PlayerPrefs.SetInt("Insane", i == 1 ? 1 : 0);
			PlayerPrefs.SetInt("Legendary", i == 2 ? 1 : 0);
			Host.Level();
			Host.Run(0.1f);
			GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
			Host.Touch(Tagged("Rider"), coins[0]);
			if (i > 0) {
				Host.Touch(Tagged("Rider"), coins[1]);
			}
			Host.Touch(Tagged("Rider"), Tagged("Goal"));
			Host.Run(0.04f);
			end = GameObject.Find("GameOver").GetComponent<GameOver>();
			Assert.Same(end.bgs[i], end.bgImg.sprite);
			Assert.False(end.nextButton.active);
			Assert.Equal(i == 0 ? "0 5" : "+" + bonus[i] + " " + (10 + bonus[i]), Scene.Label("End bonus") + " " + Scene.Label("End cash"));
			Assert.Equal(i == 2 ? 1 : 0, PlayerPrefs.GetInt(worlds[i] + "9 Heroic"));
			Assert.Equal(i == 1 || i == 2 ? 1 : 0, PlayerPrefs.GetInt(worlds[i] + "9 Insane"));
			Assert.Equal(i == 2 ? 1 : 0, PlayerPrefs.GetInt(worlds[i] + "9 Legendary"));
		}

		float best = PlayerPrefs.GetFloat("Downtown 9 Time");
		end.Retry();
		Host.Level();
		Host.Run(0.1f);
		Host.Touch(Tagged("Front"), Tagged("Death"));
		Host.Run(0.6f);
		Host.Touch(Tagged("Rider"), Tagged("Goal"));
		Host.Run(0.04f);
		end = GameObject.Find("GameOver").GetComponent<GameOver>();
		Assert.Equal("4x", Scene.Label("End medal"));
		Assert.Same(end.medalImgs[3], end.medalImg.sprite);
		Assert.Equal(best, PlayerPrefs.GetFloat("Downtown 9 Time"));
		Assert.Equal(5, PlayerPrefs.GetInt("Downtown 9 Medal"));
		Assert.Equal(5, PlayerPrefs.GetInt("Downtown 9"));
	}
}

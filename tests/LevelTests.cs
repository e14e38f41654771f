/*
 * Plays short stretches of a level on the stub engine and checks the labels, prefs, bodies and
 * statics that the game's scripts leave. Each test builds its scene with Host, either a full Level
 * or only the parts it needs. It steps frames with Host.Run or Engine.Frame and delivers contacts
 * by hand through Host.Touch or Hit. Contacts call the scripts synchronously, so asserts right
 * after a contact see its effect before any frame runs. PlayerPrefs and Engine.objects are static,
 * so their contents outlive a test unless something clears them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests {

	/// <summary>
	/// Gives the first active object with the tag, in the order objects joined Engine.objects, or
	/// null when there is none.
	/// </summary>
	static GameObject Tagged (string tag) {
		return GameObject.FindWithTag(tag);
	}

	/// <summary>
	/// Delivers a collision to one side only, unlike Host.Touch, which tells both sides of a
	/// trigger.
	/// </summary>
	static void Hit (GameObject part, GameObject other) {
		part.SendMessage("OnCollisionEnter2D", new Collision2D(other));
	}

	[Fact]
	public void RidingFollowsTheOnScreenButtons () {
		Scene.Load("Green Lands 1");
		PlayerPrefs.SetInt("ControlLayout", 1);
		GameObject bike = Host.Bike();
		PortableController controls = Host.Add<PortableController>("Controls");
		controls.normal = Host.Objects(4);
		controls.reversed = Host.Objects(4);
		// Run(0.1f) is round(0.1 / 0.02) = 5 frames, so Awake and Start have run before the layout
		// is checked: ControlLayout 1 leaves the fourth normal control shown and the fourth
		// reversed one hidden.
		Host.Run(0.1f);
		Assert.False(controls.reversed[3].active);
		Assert.True(controls.normal[3].active);

		controls.Gas(1);
		Host.Run(0.2f);
		// Run(0.2f) is ten frames of gas. The rear body is expected at 1.5 to three decimals, the
		// front body gets nothing, and the engine sound's pitch has risen above 1.1.
		Assert.Equal(10 * 0.15f, Scene.Body("Rear").angularVelocity, 3);
		Assert.Equal(0, Scene.Body("Front").angularVelocity);
		Assert.True(bike.GetComponent<AudioSource>().pitch > 1.1f);

		controls.Break(-1);
		Host.Run(0.1f);
		// With the brake at -1, both wheels' bodies turn negatively.
		Assert.True(Scene.Body("Rear").angularVelocity < 0);
		Assert.True(Scene.Body("Front").angularVelocity < 0);

		controls.Gas(0);
		controls.Tilt(1);
		Host.Run(1f);
		Assert.True(bike.GetComponent<Rigidbody2D>().angularVelocity < 0);
		// After a second with the gas off and tilt at 1, the bike's body turns negatively, the
		// pitch has settled back to about 1, and at least a second of play time is saved.
		Assert.Equal(1f, bike.GetComponent<AudioSource>().pitch, 0.05f);
		Assert.True(PlayerPrefs.GetFloat("TimePlayed") >= 1);
	}

	[Fact]
	public void BikeWearsTheSavedSkinsAndEngineSound () {
		Scene.Load("Green Lands 1");
		PlayerPrefs.SetInt("Wheel", 1);
		PlayerPrefs.SetInt("Bike", 2);
		PlayerPrefs.SetInt("Outfit", 1);
		PlayerPrefs.SetInt("Engine", 2);
		SetSkin skin = Host.Bike().GetComponent<SetSkin>();
		// One frame runs Start, which picks each sprite by its saved index: Wheel 1 for both wheel
		// arrays, Bike 2 for the body, spring and axel, and Outfit 1 for the rider.
		Host.Run(0.02f);
		Assert.Same(skin.wheels[1], skin.wheel1.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(skin.wheels2[1], skin.wheel2.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(skin.bikes[2], skin.bike.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(skin.riders[1], skin.rider.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(skin.springs[2], skin.spring.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(skin.axels[2], skin.axel.GetComponent<SpriteRenderer>().sprite);
		AudioSource engine = skin.GetComponent<AudioSource>();
		// The stub's Resources.Load names a clip after the path it was given and returns null
		// unless a matching file sits in the Resources folder beside the build, so this assert
		// needs that file.
		Assert.Equal("Fart", engine.clip.name);
		Assert.True(engine.isPlaying && engine.loop);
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
		// Five frames: the camera has eased part of the way from (0, 0) toward the bike at (4, 2)
		// without reaching it.
		Host.Run(0.1f);
		Vector3 p = main.transform.position;
		Assert.True(p.x > 0.5f && p.x < 3.5f && p.y > 0.25f && p.y < 1.75f);
		Host.Run(2f);
		// After two more seconds it has settled on the bike's x, while z stays at -10.
		Assert.Equal(4, main.transform.position.x, 2);
		Assert.Equal(-10, main.transform.position.z);
		// Heroic 1 has HCSetup switch to the hardcore camera and point the canvas at it with a
		// plane distance of 2.
		Assert.False(main.enabled);
		Assert.True(hardcore.enabled);
		Assert.Same(hardcore, canvas.worldCamera);
		Assert.Equal(2, canvas.planeDistance);
	}

	[Fact]
	public void CoinsOpenTheCheckpointWhereADeathRespawnsTheBike () {
		Scene.Load("Green Lands 1");
		Host.Level();
		GameObject bike = Tagged("Bike"), rider = Tagged("Rider"), checkpoint = GameObject.Find("Checkpoint1");
		Tagged("Startpoint").transform.position = new Vector3(-5, 1);
		bike.AddComponent<StartPoint>();
		DropTrap[] traps = Scene.Many<DropTrap>(2);
		foreach (DropTrap trap in traps) {
			trap.rock = Host.Add<Rigidbody2D>("Rock").transform;
		}
		GameObject doomed = Host.Add<OnColDeath>("Doomed").gameObject;
		// Two frames let StartPoint place the bike at the startpoint's x of -5 and let the coin
		// label show none of the checkpoint's two coins.
		Host.Run(0.04f);
		Assert.Equal(-5, bike.transform.position.x);
		Assert.Equal("0 / 2", Scene.Label("Coin label"));

		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		Host.Touch(rider, coins[0]);
		// The checkpoint is touched while only one coin is in, so it must stay unlit. The second
		// coin is touched by the front wheel, not the rider, and still counts.
		Host.Touch(rider, checkpoint);
		Host.Touch(Tagged("Front"), coins[1]);
		Host.Run(0.04f);
		Assert.Equal("2 / 2", Scene.Label("Coin label"));
		Assert.False(coins[0]);
		Assert.Null(checkpoint.GetComponent<SpriteRenderer>().sprite);
		// Once both coins are in, a second touch lights the checkpoint with its toggled sprite.
		Host.Touch(rider, checkpoint);
		Assert.Same(checkpoint.GetComponent<Checkpoint>().toggled, checkpoint.GetComponent<SpriteRenderer>().sprite);
		Host.Run(0.04f);

		foreach (DropTrap trap in traps) {
			trap.gameObject.SendMessage("OnTriggerEnter2D", Tagged("Rear").GetComponent<Collider2D>());
			Assert.False(trap.rock.GetComponent<Rigidbody2D>().isKinematic);
			// Each trigger drops its rock. Moving the rocks to y -3 lets the death check that they
			// are put back at y 0 and held kinematic again.
			trap.rock.position = new Vector3(0, -3);
		}
		bike.transform.position = new Vector3(25, 4);
		bike.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 3);
		Hit(Tagged("Front"), Tagged("Death"));
		// The respawn happens inside the contact: the bike jumps to the checkpoint's x of 20 with
		// its x velocity cleared, and it stays kinematic until 0.52 s (26 frames) have passed.
		Assert.Equal(20, bike.transform.position.x);
		Assert.Equal(0, bike.GetComponent<Rigidbody2D>().velocity.x);
		Assert.True(bike.GetComponent<Rigidbody2D>().isKinematic);
		Host.Run(0.52f);
		Assert.False(bike.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(1, MedalCoins.deathCount);
		// Both counters are non-negative ints, so a product of 1 means each is 1.
		Assert.Equal(1, PlayerPrefs.GetInt("TotalDeaths") * PlayerPrefs.GetInt("Green Lands 1Deaths"));
		foreach (DropTrap trap in traps) {
			Assert.True(trap.rock.GetComponent<Rigidbody2D>().isKinematic);
			Assert.Equal(0, trap.rock.position.y);
		}

		Host.Add<LastCheckpoint>("Restart button");
		// One frame lets the new button's Awake and Start run before Death is called on it; the
		// call counts as a second death.
		Host.Run(0.02f);
		GameObject.Find("Restart button").GetComponent<LastCheckpoint>().Death();
		Host.Run(0.52f);
		Assert.Equal(2, PlayerPrefs.GetInt("TotalDeaths"));
		Hit(doomed, Tagged("Death"));
		// A destroyed object converts to false, so this checks that the OnColDeath object removed
		// itself on touching Death.
		Assert.False(doomed);
	}

	[Fact]
	public void RespawnIsTheStartpointUntilACheckpointAndNorotTurnsTheBikeOver () {
		Scene.Load("Green Lands 1");
		Host.Level();
		GameObject bike = Tagged("Bike"), rider = Tagged("Rider"), checkpoint = GameObject.Find("Checkpoint1");
		Tagged("Startpoint").transform.position = new Vector3(-5, 1);
		checkpoint.GetComponent<Checkpoint>().revertRot = true;
		Host.Run(0.04f);
		bike.transform.position = new Vector3(10, 3);
		Hit(rider, GameObject.Find("Ground"));
		// Before any checkpoint is lit, the rider's hit on the ground sends the bike back to the
		// startpoint, upright with identity rotation.
		Assert.Equal(-5, bike.transform.position.x);
		Assert.Equal(1, bike.transform.rotation.w);
		Host.Run(0.52f);

		foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin")) {
			Host.Touch(rider, coin);
		}
		Host.Touch(rider, checkpoint);
		Host.Run(0.04f);
		Hit(rider, GameObject.Find("Ground"));
		Assert.Equal(20, bike.transform.position.x);
		// With revertRot set on the lit checkpoint, the respawn there turns the bike half a turn
		// about z, a quaternion with |z| = 1 and w = 0. The three bodies' gravity scales are
		// expected to sum to -3.
		Assert.Equal(1, System.Math.Abs(bike.transform.rotation.z), 3);
		Assert.Equal(-3, Scene.Body("Bike").gravityScale + Scene.Body("Front").gravityScale + Scene.Body("Rear").gravityScale);
	}

	[Fact]
	public void ClockShowsMinutesAndKeepsRealTimeUnderWater () {
		Scene.Load("Green Lands 1");
		Host.Level();
		GameObject water = Host.Add<CircleCollider2D>("Water", "Triggeri").gameObject;
		water.AddComponent<Underwater>();
		Host.Run(0.04f);
		Assert.Equal("0 Deaths", Scene.Label("Death label"));
		Assert.Equal(5, MedalCoins.medalCounter);
		// One 65 s frame, then a normal one: 65.02 s shows as minutes and whole seconds, 01:05.
		Engine.Frame(65);
		Engine.Frame(0.02f);
		Assert.Equal("01:05", Scene.Label("Clock"));

		Host.Touch(Tagged("Rider"), water);
		float before = Timer.time;
		Host.Run(1f);
		Assert.Equal(0.5f, Time.timeScale);
		// At timeScale 0.5, each of the fifty frames of Run(1f) has a deltaTime of 0.01, yet the
		// clock still grows by 1 s of real time.
		Assert.Equal(1, Timer.time - before, 2);
		Assert.Equal(1, PlayerPrefs.GetInt("Swimming"));
		Scene.Body("Bike").velocity = new Vector2(8, 4);
		water.SendMessage("OnTriggerExit2D", Tagged("Rider").GetComponent<Collider2D>());
		Assert.Equal(1, Time.timeScale);
		// Leaving the water restores timeScale 1 and the clock's multiplier, and the bike's x
		// velocity of 8 is expected to drop to 2.
		Assert.Equal(2, Scene.Body("Bike").velocity.x);
		Assert.Equal(1, Timer.multiplier);
	}

	[Fact]
	public void MedalBandsFollowTheDeaths () {
		Scene.Load("Green Lands 1");
		MedalCoins medals = Host.Add<MedalCoins>("MedalCoins");
		medals.deaths = Host.Add<Text>("Death label");
		medals.medal = Host.Add<Image>("Medal");
		medals.medals = Host.Sprites(5);
		Host.Run(0.02f);
		// The pairs sit at each band's edges: 0 deaths gives 5, 1 to 5 give 4, 6 to 15 give 3, 16
		// to 30 give 2, and 31 gives 1. Medal m shows medals[5 - m], so 5 shows the first sprite.
		int[] deaths = { 0, 1, 5, 6, 15, 16, 30, 31 }, medal = { 5, 4, 4, 3, 3, 2, 2, 1 };
		for (int i = 0; i < deaths.Length; i++) {
			MedalCoins.deathCount = deaths[i];
			Host.Run(0.02f);
			Assert.Equal(medal[i], MedalCoins.medalCounter);
			Assert.Same(medals.medals[5 - medal[i]], medals.medal.sprite);
		}
		Assert.Equal("31 Deaths", medals.deaths.text);
	}

	[Fact]
	public void GoalSavesTheRunAndTheEndButtonsLoadTheirScenes () {
		Scene.Load("Green Lands 1");
		PlayerPrefs.SetString("WorldName", "Green Lands ");
		PlayerPrefs.SetInt("LevelNro", 1);
		PlayerPrefs.SetInt("Legendary", 1);
		PlayerPrefs.SetInt("Money", 5);
		Host.Level();
		Host.Run(0.1f);
		foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin")) {
			Host.Touch(Tagged("Rider"), coin);
		}
		Host.Touch(Tagged("Front"), Tagged("Goal"));
		Host.Run(0.04f);
		// The world name keeps its trailing space, hence the double space. Two coins earn 20 cash,
		// of which +10 is the world bonus, and 5 + 20 leaves 25 money.
		Assert.Equal("Green Lands  Level 1 2/2 COINS 5x 20 +10", Scene.Label("End world") + " " + Scene.Label("End level") + " " + Scene.Label("End coins") + " " + Scene.Label("End medal") + " " + Scene.Label("End cash") + " " + Scene.Label("End bonus"));
		Assert.Equal(25, PlayerPrefs.GetInt("Money"));
		Assert.Equal(20, PlayerPrefs.GetInt("MoneyCollected"));
		Assert.Equal(5, PlayerPrefs.GetInt("Green Lands 1 Medal"));
		Assert.Equal(5, PlayerPrefs.GetInt("Green Lands 1"));
		Assert.Equal(Timer.time, PlayerPrefs.GetFloat("Green Lands 1 Time"));
		Assert.True(Timer.time > 0.05f);
		// With Legendary set to 1 beforehand, all three difficulty marks for the level are saved.
		foreach (string key in new[] { "Green Lands 1 Completed", "Green Lands 2 Unlocked", "Green Lands 1 Heroic", "Green Lands 1 Insane", "Green Lands 1 Legendary" }) {
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		}
		Assert.Equal(0, Tagged("GOMenu").transform.position.y);
		Assert.True(Scene.Body("Bike").isKinematic);
		float time = Timer.time;
		Host.Run(0.1f);
		// The goal stops the clock: five more frames leave Timer.time unchanged.
		Assert.Equal(time, Timer.time);

		GameOver end = GameObject.Find("GameOver").GetComponent<GameOver>();
		end.Retry();
		Assert.Equal("Green Lands 1", Application.loadedLevelName);
		// Retry loads the scene, which destroys every object including this GameOver, so it tests
		// false. Its methods still run in the stub, so Next and Menu can be called on it.
		Assert.False(end);
		end.Next();
		Assert.Equal("Green Lands 2", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNro"));
		end.Menu();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BonusNeedsEveryCoinAndDependsOnTheWorld () {
		Scene.Load("Green Lands 1");
		Host.Level();
		Host.Run(0.1f);
		GameObject rider = Tagged("Rider");
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		Host.Touch(rider, coins[0]);
		Host.Touch(rider, Tagged("Goal"));
		Host.Run(0.04f);
		// With one coin of two there is no bonus, and the cash is 5.
		Assert.Equal("0 5", Scene.Label("End bonus") + " " + Scene.Label("End cash"));

		Host.Touch(rider, coins[1]);
		string[] worlds = { "Green Lands ", "Sandstorm ", "Space Station ", "Orange Mountains ", "Winterspring ", "Downtown " };
		// With every coin the cash is 10 plus the world's bonus; for example, Downtown gives +200
		// and 210.
		int[] bonus = { 10, 25, 50, 100, 150, 200 };
		for (int i = 0; i < worlds.Length; i++) {
			PlayerPrefs.SetString("WorldName", worlds[i]);
			Host.Touch(rider, Tagged("Goal"));
			Host.Run(0.04f);
			Assert.Equal("+" + bonus[i] + " " + (10 + bonus[i]), Scene.Label("End bonus") + " " + Scene.Label("End cash"));
		}
	}
}

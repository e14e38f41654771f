using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part, done in code: the objects a level's scene would hold, with their components
/// and inspector values (sprites are blank placeholders), frames, and contacts delivered as the
/// engine delivers them.
/// </summary>
public static class Host {

	public static T Add<T> (string name, string tag = "Untagged") where T : Component, new() {
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	public static void Run (float seconds) {
		for (int i = 0; i < (int)System.Math.Round(seconds / 0.02f); i++) {
			Engine.Frame(0.02f);
		}
	}

	// A trigger contact: each side is told of the other.
	public static void Touch (GameObject a, GameObject b) {
		a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
		b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
	}

	public static Sprite[] Sprites (int n) {
		Sprite[] all = new Sprite[n];
		for (int i = 0; i < n; i++) {
			all[i] = new Sprite { name = "" + i };
		}
		return all;
	}

	public static GameObject[] Objects (int n) {
		GameObject[] all = new GameObject[n];
		for (int i = 0; i < n; i++) {
			all[i] = new GameObject("Object" + i);
		}
		return all;
	}

	/// <summary>
	/// The bike on its ground (layer 8): body, both wheels, the rider and their skins.
	/// </summary>
	public static GameObject Bike () {
		GameObject ground = Add<BoxCollider2D>("Ground").gameObject;
		ground.layer = 8;
		ground.transform.position = new Vector3(0, -1);
		ground.GetComponent<BoxCollider2D>().size = new Vector2(1000, 1);
		GameObject[] wheels = { Wheel("Front", 1), Wheel("Rear", -1) };
		GameObject rider = Add<RiderCollision>("Rider", "Rider").gameObject;
		rider.AddComponent<CircleCollider2D>();
		SimpleControlVehicle vehicle = Add<SimpleControlVehicle>("Bike", "Bike");
		GameObject bike = vehicle.gameObject;
		vehicle.wheels = wheels;
		vehicle.wheelOptions = new Wheel_Options();
		vehicle.whatIsGround = 1 << 8;
		vehicle.groundMat = new PhysicsMaterial2D();
		bike.AddComponent<MobileControl>();
		bike.AddComponent<HideAds>();
		SetSkin skin = bike.AddComponent<SetSkin>();
		skin.wheel1 = wheels[0].transform;
		skin.wheel2 = wheels[1].transform;
		skin.bike = bike.transform;
		skin.rider = rider.transform;
		skin.spring = Add<SpriteRenderer>("Spring").transform;
		skin.axel = Add<SpriteRenderer>("Axel").transform;
		skin.wheels = Sprites(3);
		skin.wheels2 = Sprites(3);
		skin.bikes = Sprites(3);
		skin.riders = Sprites(3);
		skin.springs = Sprites(3);
		skin.axels = Sprites(3);
		foreach (GameObject part in new[] { bike, rider, wheels[0], wheels[1] }) {
			part.AddComponent<SpriteRenderer>();
		}
		return bike;
	}

	static GameObject Wheel (string tag, float x) {
		GameObject wheel = Add<CircleCollider2D>(tag + " wheel", tag).gameObject;
		wheel.transform.position = new Vector3(x, 0);
		wheel.AddComponent<Rigidbody2D>();
		wheel.AddComponent<WheelCollision>();
		return wheel;
	}

	/// <summary>
	/// A level: the bike, a startpoint, Checkpoint1 (two coins needed), two coins, a Goal, a Death
	/// object, the coin, death and clock labels, the end screen, a camera and the on-screen
	/// controls, which it returns.
	/// </summary>
	public static PortableController Level () {
		Bike();
		new GameObject("Startpoint") { tag = "Startpoint" };
		Checkpoint checkpoint = Add<Checkpoint>("Checkpoint1", "Checkpoint");
		checkpoint.transform.position = new Vector3(20, 0);
		checkpoint.coinsNeeded = 2;
		checkpoint.checkpointNumber = 1;
		checkpoint.toggled = new Sprite();
		checkpoint.gameObject.AddComponent<SpriteRenderer>();
		checkpoint.gameObject.AddComponent<CircleCollider2D>();
		Add<CheckpointSystem>("CheckpointSystem").coinTxt = Add<Text>("Coin label");
		MedalCoins medals = Add<MedalCoins>("MedalCoins");
		medals.deaths = Add<Text>("Death label");
		medals.medal = Add<Image>("Medal");
		medals.medals = Sprites(5);
		Add<Text>("Clock", "Timer").gameObject.AddComponent<Timer>();
		GameOver end = Add<GameOver>("GameOver");
		end.coinText = Add<Text>("End coins");
		end.medalText = Add<Text>("End medal");
		end.cashText = Add<Text>("End cash");
		end.bonusText = Add<Text>("End bonus");
		end.worldText = Add<Text>("End world");
		end.levelText = Add<Text>("End level");
		end.medalImg = Add<Image>("End medal image");
		end.medalImgs = Sprites(5);
		end.bgImg = Add<Image>("End background");
		end.bgs = Sprites(6);
		end.nextButton = new GameObject("Next");
		new GameObject("Panel") { tag = "GOMenu" }.transform.position = new Vector3(0, 5000);
		Add<CircleCollider2D>("Coin", "Coin").transform.position = new Vector3(5, 0);
		Add<CircleCollider2D>("Coin", "Coin").transform.position = new Vector3(10, 0);
		Add<CircleCollider2D>("Goal", "Goal").transform.position = new Vector3(40, 0);
		Add<CircleCollider2D>("Spikes", "Death").transform.position = new Vector3(30, 0);
		Add<Camera>("Camera", "MainCamera").gameObject.AddComponent<CameraMovement>();
		PortableController controls = Add<PortableController>("Controls");
		controls.normal = Objects(4);
		controls.reversed = Objects(4);
		return controls;
	}
}

using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine, PlayerPrefs and many of the game's fields are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a scene holds them, with their inspector values, and runs frames through the
/// engine stand-in.
/// </summary>
static class Scene {

	public static void Load (string name) {
		Engine.Load(name);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.buttons.Clear();
		WheelCollision.norot = false;
	}

	public static T Add<T> (string name, string tag = "Untagged") where T : Component, new() {
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	public static void Run (float seconds) {
		for (int i = 0; i < (int)System.Math.Round(seconds / 0.02f); i++) {
			Engine.Frame(0.02f);
		}
	}

	public static T[] Many<T> (int n) where T : Component, new() {
		T[] all = new T[n];
		for (int i = 0; i < n; i++) {
			all[i] = Add<T>(typeof(T).Name + i);
		}
		return all;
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
	/// The bike on its ground: body, both wheels and the rider, with their components.
	/// </summary>
	public static GameObject Bike () {
		GameObject ground = new GameObject("Ground") { layer = 8 };
		ground.transform.position = new Vector3(0, -1);
		ground.AddComponent<BoxCollider2D>().size = new Vector2(1000, 1);
		GameObject[] wheels = { Wheel("Front", 1), Wheel("Rear", -1) };
		Add<RiderCollision>("Rider", "Rider").gameObject.AddComponent<SpriteRenderer>();
		GameObject bike = Add<Rigidbody2D>("Bike", "Bike").gameObject;
		SimpleControlVehicle vehicle = bike.AddComponent<SimpleControlVehicle>();
		vehicle.wheels = wheels;
		vehicle.wheelOptions = new Wheel_Options();
		vehicle.whatIsGround = 1 << 8;
		bike.AddComponent<MobileControl>();
		bike.AddComponent<HideAds>();
		bike.AddComponent<SpriteRenderer>();
		return bike;
	}

	static GameObject Wheel (string tag, float x) {
		GameObject wheel = Add<CircleCollider2D>(tag + " wheel", tag).gameObject;
		wheel.transform.position = new Vector3(x, 0);
		wheel.AddComponent<Rigidbody2D>();
		wheel.AddComponent<WheelCollision>();
		wheel.AddComponent<SpriteRenderer>();
		return wheel;
	}

	public static Rigidbody2D Body (string tag) {
		return GameObject.FindWithTag(tag).GetComponent<Rigidbody2D>();
	}
}

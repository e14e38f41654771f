/*
 * Holds the setup shared by every test: loading a scene from a reset state, reading labels and
 * rigidbodies, creating numbered components and assembling the menu. Load deletes PlayerPrefs and
 * resets the time scale, the held buttons and WheelCollision.norot. Menu fills the garage,
 * statistics and level selection with fixed data and returns the level selection for the tests to
 * drive.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine, PlayerPrefs and many of the game's fields are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene on a fresh install and builds the menu scene's objects; levels come from the
/// example's Host.
/// </summary>
static class Scene {

	public static void Load (string name) {
		Engine.Load(name);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.buttons.Clear();
		WheelCollision.norot = false;
	}

	public static string Label (string name) {
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	public static Rigidbody2D Body (string tag) {
		return GameObject.FindWithTag(tag).GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// Objects are named by type and index, such as Text0 to Text29 for the statistics, which is
	/// how Label("Text2") reaches the third statistic.
	/// </summary>
	public static T[] Many<T> (int n) where T : Component, new() {
		T[] all = new T[n];
		for (int i = 0; i < n; i++) {
			all[i] = Host.Add<T>(typeof(T).Name + i);
		}
		return all;
	}

	/// <summary>
	/// The menu: the garage (three items a category, priced 0, 100 and 99999), the statistics and
	/// the level selection of six worlds.
	/// </summary>
	public static LevelSelection Menu () {
		Load("Menu");
		Garage g = Host.Add<Garage>("Garage");
		// All six categories share one name array and one price array. With prices of 0, 100 and
		// 99999, item 1 fits the tests' money and item 2 never does.
		g.bikename = g.wheelname = g.outfitname = g.enginename = g.trailname = g.flagname = new[] { "First", "Second", "Third" };
		g.bikeprice = g.wheelprice = g.outfitprice = g.engineprice = g.trailprice = g.flagprice = new[] { 0, 100, 99999 };
		g.headerCashText = Host.Add<Text>("Cash");
		g.prodtext = Host.Add<Text>("Product");
		g.betext = Host.Add<Text>("Buy or equip");
		g.potext = Host.Add<Text>("Price or owned");
		g.bike = Many<Image>(3);
		g.wheels = Many<Image>(2);
		g.rider = Host.Add<Image>("Rider preview");
		g.wheelsImgs = g.backwheelImgs = g.bikeImgs = g.riderImgs = g.suspImgs = g.axImgs = Host.Sprites(3);
		g.storeBar = new GameObject("Store bar");
		g.yesno = new GameObject("Yes no");
		g.notenaf = new GameObject("Not enough");
		g.bars = Host.Objects(6);
		g.menuImages = Many<Image>(6);
		Host.Add<Statistics>("Statistics").x = Many<Text>(30);
		LevelSelection ls = Host.Add<LevelSelection>("Level selection");
		ls.garage = g.gameObject;
		// World names keep a trailing space, matching pref keys such as "Green Lands 2 Time" and
		// "Sandstorm Unlocked".
		ls.worldName = new[] { "Green Lands ", "Sandstorm ", "Space Station ", "Orange Mountains ", "Winterspring ", "Downtown " };
		// Prices follow the world index, so the second world costs 1000 and the sixth 5000.
		ls.prices = new[] { 0, 1000, 2000, 3000, 4000, 5000 };
		ls.worldLock = Host.Add<Animation>("World lock").gameObject;
		ls.worldUnlock = new GameObject("World unlock");
		ls.worldImage = Host.Add<Image>("World image");
		ls.backgroundImage = Host.Add<Image>("Background");
		ls.worldImages = Host.Sprites(6);
		ls.backgroundImages = Host.Sprites(6);
		ls.worldTexts = Many<Text>(2);
		ls.times = Many<Text>(9);
		ls.secrets = Many<Text>(9);
		ls.deaths = Many<Text>(9);
		ls.medal = Many<Image>(9);
		ls.hcmedal = Many<Image>(9);
		ls.insmedal = Many<Image>(9);
		ls.legemedal = Many<Image>(9);
		ls.extramedals = Host.Sprites(4);
		ls.medals = Host.Sprites(6);
		ls.numbers = Host.Objects(9);
		ls.levelLocks = Host.Objects(9);
		ls.canPlay = new int[9];
		ls.levelIcon = Many<Image>(9);
		ls.diffIcons = Host.Sprites(4);
		ls.diffText = Host.Add<Text>("Difficulty");
		ls.diffBg = Host.Add<Image>("Difficulty background");
		// The background and text colours share one array, indexed by difficulty 0 to 3.
		ls.bgColor = ls.diffColor = new[] { Color.white, Color.green, new Color(1, 0, 0, 1), new Color(0, 0, 1, 1) };
		ls.camText = Host.Add<Text>("Camera");
		ls.checkText = Host.Add<Text>("Checkpoints");
		ls.diffMenu = new GameObject("Difficulty menu");
		ls.pricetxt = Host.Add<Text>("Price");
		ls.worldYN = new GameObject("World yes no");
		ls.errorText = new GameObject("Error");
		return ls;
	}
}

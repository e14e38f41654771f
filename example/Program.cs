/*
 * Runs one scripted pass through the game on the stub engine and prints what it leaves behind,
 * with nothing asserted. Each step of play is a direct call in strict order. Contacts reach the
 * scripts at once, while anything that waits on Awake, Start or a coroutine only happens during
 * the frames that Host.Run steps.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loads the first scene, lets FirstTimeSetup move on to the menu, then plays Green Lands 1 as
/// LevelSelection.StartLevel leaves things: gas, both coins, the checkpoint, one death, the goal.
/// </summary>
public static class Program {

	static void Main () {
		Application.LoadLevel(0);
		new GameObject("Setup").AddComponent<FirstTimeSetup>();
		// Application.LoadLevel(0) loaded the first name in scenes.txt; 20 ms frames are stepped
		// here until a script has loaded the scene named Menu.
		while (Application.loadedLevelName != "Menu") {
			Engine.Frame(0.02f);
		}
		Console.WriteLine("Loaded scene: " + Application.loadedLevelName);
		foreach (string key in new[] { "Bike0Owned", "Outfit0Owned", "Wheel0Owned", "Wheel1Owned", "Engine0Owned", "FirstTime", "ControlLayout" }) {
			Console.WriteLine("  " + key + " = " + PlayerPrefs.GetInt(key));
		}

		PlayerPrefs.SetString("WorldName", "Green Lands ");
		PlayerPrefs.SetInt("LevelNro", 1);
		// This only destroys the current objects and records the scene name, so Host.Level must
		// build the level's objects afterwards.
		SceneManager.LoadScene("Green Lands 1");
		PortableController controls = Host.Level();
		Host.Run(0.1f);
		controls.Gas(1);
		Host.Run(1f);
		controls.Gas(0);
		GameObject rider = GameObject.FindWithTag("Rider");
		foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin")) {
			Host.Touch(rider, coin);
		}
		Host.Touch(rider, GameObject.Find("Checkpoint1"));
		// A death is a collision of the Front-tagged wheel with the Death object, delivered to the
		// wheel alone.
		GameObject.FindWithTag("Front").SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.FindWithTag("Death")));
		Host.Run(1f);
		Host.Touch(rider, GameObject.FindWithTag("Goal"));
		Host.Run(0.1f);

		foreach (string label in new[] { "End world", "End level", "End coins", "End medal", "End cash", "End bonus" }) {
			Console.WriteLine(label + ": " + GameObject.Find(label).GetComponent<Text>().text);
		}
		Console.WriteLine("Money = " + PlayerPrefs.GetInt("Money"));
		Console.WriteLine("Green Lands 1 Medal = " + PlayerPrefs.GetInt("Green Lands 1 Medal"));
		Console.WriteLine("Green Lands 1 Time = " + PlayerPrefs.GetFloat("Green Lands 1 Time"));
		Console.WriteLine("Green Lands 2 Unlocked = " + PlayerPrefs.GetInt("Green Lands 2 Unlocked"));
	}
}

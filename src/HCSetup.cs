/*
 * Outside the Menu scene, picks the normal or the Heroic camera from the Heroic pref and points
 * the canvas at it.
 */
using UnityEngine;

public class HCSetup : MonoBehaviour {

	Camera main;
	Camera hc;
	Canvas can;

	// Use this for initialization
	void Start () {
		if(Application.loadedLevelName != "Menu"){
			main = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
			hc = GameObject.FindWithTag("HardcoreCamera").GetComponent<Camera>();
			can = GameObject.FindWithTag("Canvassi").GetComponent<Canvas>();
			// Both cameras start disabled, so a Heroic value other than 0 or 1 leaves neither one
			// enabled.
			main.enabled = false;
			hc.enabled = false;

			if(PlayerPrefs.GetInt("Heroic") == 0){
				main.enabled = true;
				can.worldCamera = main;
			}

			if(PlayerPrefs.GetInt("Heroic") == 1){
				hc.enabled = true;
				can.worldCamera = hc;
				can.planeDistance = 2;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

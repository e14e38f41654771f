using UnityEngine;

public class InsaneSetup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called from the UI with 1 or 0 to turn Insane mode on or off for later levels.
	/// </summary>
	public void Insane(int i){
		PlayerPrefs.SetInt("Insane", i);
	}
}

using UnityEngine;

public class Checkpoint : MonoBehaviour {
	public int coinsNeeded;
	public Sprite toggled;
	public int checkpointNumber;

	public bool isOn;

	public bool revertRot;
	

	// Use this for initialization
	void Start () {
		isOn = false;

		// Checkpoints are turned off in Insane mode, so every death restarts from the startpoint.
		if(PlayerPrefs.GetInt("Insane") == 1){
			gameObject.active = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D col){
		if(!isOn){
			// Front, Rider and Back tags activate it.
			if(col.gameObject.tag == "Front" || col.gameObject.tag == "Rider" || col.gameObject.tag == "Back") {
				// The checkpoint only activates once enough coins are held; it can be reached
				// again later.
				if(CheckpointSystem.curCoins >= coinsNeeded){
					CheckpointSystem.cC = checkpointNumber;
					gameObject.GetComponent<SpriteRenderer>().sprite = toggled;
					// The rotation flag is shared by the rider and the wheels, so every death
					// after this uses this checkpoint's setting.
					RiderCollision.norot = revertRot;	
					WheelCollision.norot = revertRot;		
				}
				
			}
		}
		
	}
}

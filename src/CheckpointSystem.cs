using UnityEngine;
using UnityEngine.UI;

public class CheckpointSystem : MonoBehaviour {
	public GameObject startpoint; // Defines the startpoint gameobject
	public GameObject[] checkpoints = new GameObject[4];

	public GameObject[] coins;

	public Text coinTxt;

	public static int maxCoins;
	public static int curCoins;

	public static int cC;


	// Use this for initialization
	void Start () { 
		// The inspector array is replaced; checkpoints are looked up by the names Checkpoint1 to
		// Checkpoint4, and a missing one stays null.
		checkpoints = new GameObject[4];
		cC = 0;
		startpoint = GameObject.FindGameObjectWithTag("Startpoint"); // Finds the Startpoint	
	
		checkpoints[0] = GameObject.Find("Checkpoint1");
		checkpoints[1] = GameObject.Find("Checkpoint2");
		checkpoints[2] = GameObject.Find("Checkpoint3");
		checkpoints[3] = GameObject.Find("Checkpoint4");

		coins = GameObject.FindGameObjectsWithTag("Coin");
		// The total counts only coins present at Start, so coins created later are not in the
		// total.
		maxCoins = coins.Length;

		curCoins = 0;

		RiderCollision.vec = startpoint.transform.position; // Gets the position of Startpoint and assigns it to a new Vector2 we made (this will be needed when the player is spawned to a new location).
	}

	void FixedUpdate (){
		coinTxt.GetComponent<Text>().text = curCoins + " / " +maxCoins;
	
		// cC is one-based and 0 means no checkpoint, so the respawn point stays at the startpoint
		// until one is reached.
		if(cC >= 1){
			RiderCollision.vec = checkpoints[cC-1].transform.position;
		}
		
	}
}

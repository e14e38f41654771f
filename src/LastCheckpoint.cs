using UnityEngine;

public class LastCheckpoint : MonoBehaviour {

	public GameObject rider;
	public RiderCollision roc;

	// Use this for initialization
	void Start () {
		rider = GameObject.FindGameObjectWithTag("Rider");
		roc = rider.GetComponent<RiderCollision>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Lets UI buttons trigger the rider's death and respawn at the last checkpoint.
	/// </summary>
	public void Death(){
		roc.StartDeath();
	}
}

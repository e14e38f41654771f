using UnityEngine;

public class Abduction : MonoBehaviour {

	private GameObject bike;
	public float abductionSpeed;

	// Use this for initialization
	void Start () {
		bike = GameObject.FindGameObjectWithTag("Bike");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// While a rider collider stays inside this trigger, the bike body is pushed upward every
	/// physics step.
	/// </summary>
	void OnTriggerStay2D (Collider2D col){
		if(col.gameObject.tag == "Rider"){
			bike.GetComponent<Rigidbody2D>().AddForce(Vector2.up * abductionSpeed);
		}
	}
}

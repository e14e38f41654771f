/*
 * Flips gravity for the bike body and both wheels when a wheel touches this object, through either
 * a solid collision or a trigger, and counts each flip in PlayerPrefs.
 */
using UnityEngine;

public class AntiGravity : MonoBehaviour {

	private GameObject bike;
	private GameObject wheel1;
	private GameObject wheel2;
	/// <summary>
	/// Chooses the effect: 0 sets gravityScale to -1 on all three bodies and 1 sets it back to 1;
	/// any other value changes no body but still adds to the count.
	/// </summary>
	public int i;

	// Use this for initialization
	void Start () {
		bike = GameObject.FindGameObjectWithTag("Bike");
		wheel1 = GameObject.FindGameObjectWithTag("Front");
		wheel2 = GameObject.FindGameObjectWithTag("Rear");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter2D (Collision2D col){
		// The front and rear wheels each raise their own enter event, so one pass over the object
		// can count two flips.
		if(col.gameObject.tag == "Front" || col.gameObject.tag == "Rear") {
			if(i == 0){
				bike.GetComponent<Rigidbody2D>().gravityScale = -1;
				wheel1.GetComponent<Rigidbody2D>().gravityScale = -1;
				wheel2.GetComponent<Rigidbody2D>().gravityScale = -1;
			}

			if(i == 1){
				bike.GetComponent<Rigidbody2D>().gravityScale = 1;
				wheel1.GetComponent<Rigidbody2D>().gravityScale = 1;
				wheel2.GetComponent<Rigidbody2D>().gravityScale = 1;
			}

			// Both paths increment the stored GravityFlips count.
			PlayerPrefs.SetInt("GravityFlips", PlayerPrefs.GetInt("GravityFlips")+1);
		}
	}

	void OnTriggerEnter2D (Collider2D col){
		if(col.gameObject.tag == "Front" || col.gameObject.tag == "Rear") {
			if(i == 0){
				bike.GetComponent<Rigidbody2D>().gravityScale = -1;
				wheel1.GetComponent<Rigidbody2D>().gravityScale = -1;
				wheel2.GetComponent<Rigidbody2D>().gravityScale = -1;
			}
			
			if(i == 1){
				bike.GetComponent<Rigidbody2D>().gravityScale = 1;
				wheel1.GetComponent<Rigidbody2D>().gravityScale = 1;
				wheel2.GetComponent<Rigidbody2D>().gravityScale = 1;
			}

			PlayerPrefs.SetInt("GravityFlips", PlayerPrefs.GetInt("GravityFlips")+1);
		}
	}
}

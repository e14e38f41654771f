/*
 * Spawns a box at pos when the bike or a wheel hits this object.
 */
using UnityEngine;

public class BoxLauncher : MonoBehaviour {

	public GameObject box;
	public Vector2 pos;

	public static bool can;

	// Use this for initialization
	void Start () {
		can = true;
	}

	void OnCollisionEnter2D (Collision2D col){
		if(can && col.gameObject.tag == "Rear" || col.gameObject.tag == "Front" || col.gameObject.tag == "Bike") {
			Spawn();
		}
	}

	void Spawn (){
		// can is static, so one spawn from any launcher blocks every launcher until a Start sets
		// it again.
		if(can){
			can = false;
			Instantiate(box, pos, Quaternion.identity);
		}
	}


}

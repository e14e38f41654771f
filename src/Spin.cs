using UnityEngine;

public class Spin : MonoBehaviour {
	public bool reverse;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 100 degrees per second about z; reverse flips the direction.
		if(reverse == false){
		transform.Rotate(Vector3.forward * Time.deltaTime * 100);
		}
		if(reverse == true){
		transform.Rotate(-Vector3.forward * Time.deltaTime * 100);
		}
	}
}

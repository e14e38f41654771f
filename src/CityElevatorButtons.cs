using UnityEngine;
using UnityEngine.UI;

public class CityElevatorButtons : MonoBehaviour {

	public int counter;
	public Sprite toggled;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	void OnTriggerEnter2D (Collider2D col){
		// Any collider entering sets the target stop, not only the bike.
		CityElevator.counter = counter;
		gameObject.GetComponent<SpriteRenderer>().sprite = toggled;

		
	}
	
	
}

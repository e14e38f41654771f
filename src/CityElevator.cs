/*
 * Raises the elevator toward the stop chosen by the static counter once a wheel touches it, and
 * carries the bike up while it moves.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityElevator : MonoBehaviour {

	public Transform elevator;
	public float speed;
	
	private Vector2 elePos;
	private Vector2 tarPos;
	
	[SerializeField]
	private Transform[] stops;
	
	private Vector2 startPos;

	
	/// <summary>
	/// These are static, so buttons and other scripts set counter and moving; Start resets both.
	/// </summary>
	public static int counter;
	public static bool moving;


	private GameObject bike;

	/// <summary>
	/// Any script setting reset to 1 snaps the elevator back to its start on the next frame.
	/// </summary>
	public static int reset;
	
	void Start(){
		moving = false;
		
		bike = GameObject.FindGameObjectWithTag("Bike");
		startPos = elevator.transform.position;
		counter = 0;
	}
	
	void Update(){

		elePos = elevator.transform.position;
		// This is read every frame even when idle, so stops needs an entry at every index counter
		// can hold.
		tarPos = stops[counter].transform.position;


		if(reset == 1){
			reset = 0;
			elevator.transform.position = startPos;
		}
	
		if(moving){
			// Every case only raises the elevator: a stop at or below it ends moving at once.
			// Counter values outside 0 to 2 match no case, so the elevator stays put while moving
			// stays true.
			switch(counter){
			
			case 0:
				if(elePos.y < tarPos.y){
					elevator.transform.Translate(Vector2.up * Time.deltaTime*speed);
					moving = true;
				}
				if(elePos.y >= tarPos.y){
					moving = false;
				}
				break;
				
			case 1:
				if(elePos.y < tarPos.y){
					elevator.transform.Translate(Vector2.up * Time.deltaTime*speed);
					moving = true;
				}
				if(elePos.y >= tarPos.y){
					moving = false;
				}
				break;
				
			case 2:
				if(elePos.y < tarPos.y){
					elevator.transform.Translate(Vector2.up * Time.deltaTime*speed);
					moving = true;
				}
				if(elePos.y >= tarPos.y){
					moving = false;
				}
				break;
				}
			}
	
		
	}
	
	void OnCollisionEnter2D (Collision2D col){
		if(col.gameObject.tag == "Front" || col.gameObject.tag == "Rear"){
			moving = true;
			}
	}

	void OnCollisionStay2D(Collision2D col){
		if((col.gameObject.tag == "Front" || col.gameObject.tag == "Rear") && moving){
			bike.transform.Translate(Vector2.up*Time.deltaTime*speed*1.2f);
		}
	}

}

/*
 * Handles what a wheel touches: coins add to CheckpointSystem.curCoins and are destroyed, a goal
 * stops the timer and marks the game finished, and Death-tagged contacts or triggers run Death.
 * Death moves the bike to vec, copied each physics step from RiderCollision.vec, upright or
 * flipped with gravity -1 when norot is set, clears all velocity, holds the body kinematic half a
 * second, then raises reset flags on other scripts and the death counters.
 */
using UnityEngine;
using System.Collections;

public class WheelCollision : MonoBehaviour {

	public Vector2 vec;
	public GameObject bike,wheel1,wheel2;
	public static bool norot;
	public string lvlname;
									void Start () {
									lvlname = Application.loadedLevelName;									
									bike = GameObject.FindGameObjectWithTag("Bike");
									
									wheel1 = GameObject.FindGameObjectWithTag("Front");
									wheel2 = GameObject.FindGameObjectWithTag("Rear");
                    
										}
                    void FixedUpdate(){
						vec = RiderCollision.vec;
					}
					void OnCollisionEnter2D(Collision2D other){
						if(other.gameObject.tag == "Death"){
							
							StartCoroutine(Death());
							
						}
					}
					
                    void OnTriggerEnter2D (Collider2D other)
    
                    {
						
						
						if(other.gameObject.tag == "Coin"){
							
							CheckpointSystem.curCoins++;
							Destroy(other.gameObject);
							// Returning skips the goal and death checks for coins.
							return;

						}
						if(other.gameObject.tag == "Goal"){
							GameOver.finished = true;
							Timer.isOn = false;
						}
						if(other.gameObject.tag == "Death"){
						StartCoroutine(Death());
						}
					}
	IEnumerator Death () {


			
				if(norot == false){
				bike.transform.rotation = Quaternion.identity;
			
				bike.GetComponent<Rigidbody2D>().gravityScale = 1;
						wheel1.GetComponent<Rigidbody2D>().gravityScale = 1;
						wheel2.GetComponent<Rigidbody2D>().gravityScale = 1;
					}
				if(norot == true){
					bike.GetComponent<Rigidbody2D>().gravityScale = -1;
						wheel1.GetComponent<Rigidbody2D>().gravityScale = -1;
						wheel2.GetComponent<Rigidbody2D>().gravityScale = -1;
						bike.transform.rotation = Quaternion.identity;
						// Replaces the identity just set, so the bike ends upside down to match
						// gravity -1.
						bike.transform.rotation = Quaternion.AngleAxis(180f,Vector3.forward);
				}
				bike.transform.position = vec;
				
				BoxLauncher.can = true;
				DropTrap.reset = true;
				wheel1.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				wheel2.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				bike.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				
				
				wheel1.GetComponent<Rigidbody2D>().angularVelocity = 0;
				wheel2.GetComponent<Rigidbody2D>().angularVelocity = 0;
				bike.GetComponent<Rigidbody2D>().angularVelocity = 0;
				
				// Kinematic for 0.5 s so physics cannot move the body before play resumes.
				bike.GetComponent<Rigidbody2D>().isKinematic = true;
				yield return new WaitForSeconds(0.5f);
				bike.GetComponent<Rigidbody2D>().isKinematic = false;

				
				MedalCoins.deathCount++;
				CityElevator.reset = 1;
				CityElevator.moving = false;
				Resetti.res = true;
				AutoMove.reset = true;
				PlayerPrefs.SetInt("TotalDeaths", PlayerPrefs.GetInt("TotalDeaths") + 1);
				// Per-level key built from the scene name, e.g. a scene named Level1 counts under
				// Level1Deaths.
				PlayerPrefs.SetInt(""+lvlname+"Deaths", PlayerPrefs.GetInt(lvlname+"Deaths") + 1);
			}
	}

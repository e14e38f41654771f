/*
 * On any trigger or collision contact, gives the bike, the touching object, or both an impulse of
 * explForce, then ignores contacts until cooldown seconds have passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LaunchPad : MonoBehaviour {

	private GameObject bike;

	public float explForce;

	/// <summary>
	/// toBike and toWheel can both fire on one contact.
	/// </summary>
	public bool toBike;
	public bool toWheel;

	public bool up;
	public bool down;
	public bool right;
	public bool left;

	private bool canShoot;

	public float cooldown;

	// Use this for initialization
	void Start () {
		canShoot = true;
		bike = GameObject.FindGameObjectWithTag("Bike");
	}
	
	/// <summary>
	/// canShoot is cleared first, so the cooldown always applies.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col){
		if(canShoot){
			canShoot = false;
			if(toBike){
				// The direction flags add up: up and right with explForce 10 give an impulse of
				// (10, 10), about 14.1 long, while up with down cancel out.
				if(up){
					bike.GetComponent<Rigidbody2D>().AddForce(Vector2.up * explForce, ForceMode2D.Impulse);
				}
				if(down){
					bike.GetComponent<Rigidbody2D>().AddForce(-Vector2.up * explForce, ForceMode2D.Impulse);
				}
				
				if(left){
					bike.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * explForce, ForceMode2D.Impulse);
				}
				
				if(right){
					bike.GetComponent<Rigidbody2D>().AddForce(Vector2.right * explForce, ForceMode2D.Impulse);
				}
			}
	
			if(toWheel){
				// There is no tag check here, so anything that touches the pad gets the upward
				// impulse, and that object must carry a Rigidbody2D.
				col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * explForce, ForceMode2D.Impulse);
			}
			
			StartCoroutine(Cooldown());
		}
		
	}
	
	void OnCollisionEnter2D (Collision2D col){
		if(canShoot){
			canShoot = false;
			if(toBike){
				if(up){
					bike.GetComponent<Rigidbody2D>().AddForce(Vector2.up * explForce, ForceMode2D.Impulse);
				}
				if(down){
					bike.GetComponent<Rigidbody2D>().AddForce(-Vector2.up * explForce, ForceMode2D.Impulse);
				}
				
				if(left){
					bike.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * explForce, ForceMode2D.Impulse);
				}
				
				if(right){
					bike.GetComponent<Rigidbody2D>().AddForce(Vector2.right * explForce, ForceMode2D.Impulse);
				}
			}
			
			if(toWheel){
				col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * explForce, ForceMode2D.Impulse);
			}
			
			StartCoroutine(Cooldown());
		}
	}

	IEnumerator Cooldown(){
		yield return new WaitForSeconds(cooldown);
		// canShoot is set only here, after the wait, so the pad fires once per cooldown no matter
		// how many contacts arrive in the meantime.
		canShoot = true;
	}

	
}

/*
 * Moves the object back and forth along y, x or both around its start position, starting only
 * after delay seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Backnfort : MonoBehaviour {

	private Vector2 srt;
	private Vector2 cur;
	private float distance;

	public float delay;
	public float amount;
	public float speed;
	public float speedy;
	public bool updown;
	public bool leftright;
	private int counter;
	public float multip;
	private bool moving;

	// Use this for initialization
	void Start(){
		srt = transform.position;
		StartCoroutine(Delayd());
	}

	IEnumerator Delayd (){
		yield return new WaitForSeconds(delay);
		moving = true;
	}

	void Update (){
		// Uses the previous frame's multip. At time scale 0.5, multip 2 cancels the halved
		// deltaTime, so the speed matches scale 1; any other scale keeps the last multip.
		speedy = speed * multip;

		if(Time.timeScale == 0.5f){
			multip = 2;
		}

		if(Time.timeScale == 1f){
			multip = 1;
		}

		cur = transform.position;

		if(updown && moving){
			distance = cur.y-srt.y;
			if(counter == 0){
				transform.Translate(Vector2.up * Time.deltaTime*speedy);
			}
			if(counter == 1){
				transform.Translate(-Vector2.up * Time.deltaTime*speedy);
			}
			
			// Example with amount 2: it rises until it is more than 2 above the start, then falls
			// until it is more than 2 below. Both axes share counter.
			if(distance > amount){
				counter = 1;
			}
			
			if(distance < -amount){
				counter = 0;
			}
		}

		if(leftright && moving){
			distance = cur.x-srt.x;
			if(counter == 0){
				transform.Translate(Vector2.right * Time.deltaTime*speedy);
			}
			if(counter == 1){
				transform.Translate(-Vector2.right * Time.deltaTime*speedy);
			}
			
			if(distance > amount){
				counter = 1;
			}
			
			if(distance < -amount){
				counter = 0;
			}
		}
	}
}

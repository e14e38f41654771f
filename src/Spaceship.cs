/*
 * Moves the object up (x true) or right (x false) at speed, and snaps it back to its start once it
 * strays beyond range on either axis, looping the path.
 */
using UnityEngine;

public class Spaceship : MonoBehaviour {

    public float speed;
 
    public float range;
    public float distn;
    public float distn2;
    Vector2 strt;
    public bool x; 
	// Use this for initialization
	void Start () {
        strt = transform.position;
 
	}
	
	// Update is called once per frame
	void Update () {
        if (x == true)
        {
            transform.Translate(Vector2.up * Time.deltaTime * speed);
            
        }
        if (x == false)
        {
            transform.Translate(Vector2.right * Time.deltaTime * speed);
            
        }
        // distn is positive when left of start; with range 10, start x 0 and position 10.5, distn
        // is -10.5 and triggers the reset.
        distn = strt.x - transform.position.x;
        distn2 = strt.y - transform.position.y;
        if (distn > range)
        {
            transform.position = strt;
        }
        if (distn < -range)
        {
            
                transform.position = strt;
        }
        if (distn2 < -range)
        {
            transform.position = strt;
        }
        if (distn2 > range)
        {
            transform.position = strt;
        }
       
	}
}

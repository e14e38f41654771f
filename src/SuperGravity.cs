/*
 * While the rider is inside the trigger, the bike body's gravity scale is set to gravScale;
 * leaving resets it to 1.
 */
using UnityEngine;

public class SuperGravity : MonoBehaviour {
    GameObject bike, wheel1, wheel2;
    public float gravScale;

	// Use this for initialization
	void Start () {
        bike = GameObject.FindGameObjectWithTag("Bike");
        wheel1 = GameObject.FindGameObjectWithTag("Rear");
        wheel2 = GameObject.FindGameObjectWithTag("Front");
	}
	void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Rider")
        {
            
            bike.GetComponent<Rigidbody2D>().gravityScale = gravScale;
            
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Rider")
        {
            
            // Resets to 1 rather than a saved value, so any earlier scale on the bike is lost.
            bike.GetComponent<Rigidbody2D>().gravityScale = 1;
            
        }
    }
}

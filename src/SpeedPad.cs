/*
 * Pushes the Bike-tagged object horizontally while wheels touch the pad or wheels or rider stay
 * inside its trigger: right by speed when speedy, left when slowy; with both set the pushes
 * cancel.
 */
using UnityEngine;

public class SpeedPad : MonoBehaviour {
    GameObject bike;
    public float speed;
    public bool speedy, slowy;
    
	// Use this for initialization
	void Start () {
        // Looked up once at start; the bike must already be in the scene.
        bike = GameObject.FindGameObjectWithTag("Bike");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Runs every physics step of contact, so the force is applied again each step.
    /// </summary>
    void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "Rear" || col.gameObject.tag == "Front")
        {
            if (speedy)
            {
                bike.GetComponent<Rigidbody2D>().AddForce(Vector2.right * speed);
            }
            if (slowy)
            bike.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * speed);
            
        }

    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Rear" || col.gameObject.tag == "Front" || col.gameObject.tag == "Rider") 
        {
            if (speedy)
            {
                bike.GetComponent<Rigidbody2D>().AddForce(Vector2.right * speed);
            }
            if (slowy)
            bike.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * speed);
            
        }
        
    }

}

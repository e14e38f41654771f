using UnityEngine;

public class Underwater : MonoBehaviour {
    GameObject bike;

    Rigidbody2D rb;
	// Use this for initialization
	void Start () {
        bike = GameObject.FindGameObjectWithTag("Bike");
        rb = bike.GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Rider")
        {
            // fixedDeltaTime is scaled with timeScale, so physics still steps as often in real
            // time; this assumes a base step of 0.02.
            Time.timeScale = 0.5f;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            // Doubling the multiplier makes the timer track real seconds while the game runs at
            // half speed.
            Timer.multiplier = 2;
            PlayerPrefs.SetInt("Swimming", PlayerPrefs.GetInt("Swimming") + 1);
        }
        
    }
    void OnTriggerExit2D(Collider2D col)
    {
        {
            if (col.gameObject.tag == "Rider")
            {
                Time.timeScale = 1f;
                Time.fixedDeltaTime = 0.02f * Time.timeScale;
               

               

                // On leaving, the bike keeps a quarter of its velocity, e.g. (8, 4) becomes (2,
                // 1).
                rb.velocity = new Vector2(rb.velocity.x / 4, rb.velocity.y / 4);

                Timer.multiplier = 1;
            }
        }
        
    }
}

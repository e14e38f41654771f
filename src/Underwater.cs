using UnityEngine;

public class Underwater : MonoBehaviour {
    GameObject bike;

    Rigidbody2D rb;

    Vector2 velo;
    float y, x;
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
            // Doubling the count makes the timer track real seconds while the game runs at half
            // speed.
            Timer.counter = 2;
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
               

               

                velo = rb.velocity;
                x = velo.x;
                y = velo.y;
                // On leaving, the bike keeps a quarter of its velocity, e.g. (8, 4) becomes (2,
                // 1).
                rb.velocity = new Vector2(x / 4, y / 4);

                Timer.counter = 1;
            }
        }
        
    }
}

using UnityEngine;

public class Space2Button : MonoBehaviour {
    public Sprite img;
    public GameObject[] blues;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Any trigger entry presses it once: it shows the first two blues, so there must be at least
    /// two, rises 0.4 and disables its collider so it cannot fire again.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {

        GetComponent<SpriteRenderer>().sprite = img;
		blues[0].active = true;
		blues[1].active = true;
        transform.position = new Vector2(transform.position.x,transform.position.y+0.4f);
        GetComponent<Collider2D>().enabled = false;
    }
}

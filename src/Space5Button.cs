/*
 * On any trigger contact, swaps in the pressed sprite, shifts floor 20 units left, nudges itself
 * 0.4 up and disables its collider so it fires once.
 */
using UnityEngine;

public class Space5Button : MonoBehaviour {
    public Sprite img;
    public Transform floor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D col)
    {

        GetComponent<SpriteRenderer>().sprite = img;
        floor.transform.localPosition = new Vector2(floor.transform.localPosition.x-20, floor.transform.localPosition.y);
        transform.localPosition = new Vector2(transform.localPosition.x,transform.localPosition.y+0.4f);
        GetComponent<Collider2D>().enabled = false;
    }
}

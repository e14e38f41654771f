/*
 * When the rider enters the trigger, moves the Bike-tagged object to endPoint and adds one to the
 * saved Teleports count.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {
    public GameObject biker;
    public Transform endPoint;

    // Use this for initialization
    void Start () {

        // Overwrites any inspector-assigned biker with the Bike-tagged object.
        biker = GameObject.FindGameObjectWithTag("Bike");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Rider")
        {
           
            biker.gameObject.transform.position = endPoint.transform.position;
            PlayerPrefs.SetInt("Teleports", PlayerPrefs.GetInt("Teleports") + 1);
        }
    }
}

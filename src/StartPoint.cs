using UnityEngine;

public class StartPoint : MonoBehaviour {
    GameObject sp;
	// Use this for initialization
	void Start () {
        // Moves once, at Start; an object tagged Startpoint must exist.
        sp = GameObject.FindGameObjectWithTag("Startpoint");
        transform.position = sp.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

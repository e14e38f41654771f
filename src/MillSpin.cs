using UnityEngine;

public class MillSpin : MonoBehaviour 
{
	public bool reverse;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(reverse == false)
		{
			// Turns 30 degrees per second regardless of frame rate; reverse only flips the
			// direction.
			transform.Rotate (Vector3.forward * Time.deltaTime * 30);
		}

		if (reverse == true)
		{
			transform.Rotate (-Vector3.forward * Time.deltaTime * 30);
		}
	}
}

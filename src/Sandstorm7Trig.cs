using UnityEngine;

public class Sandstorm7Trig : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnCollisionEnter2D (Collision2D col)
	{
		// Any contact, solid or trigger, starts AutoMove; nothing here stops it.
		AutoMove.moving = true;
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		AutoMove.moving = true;

	}
}

using UnityEngine;

public class OnColDeath : MonoBehaviour 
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
		// Saw-named Death objects are left out on purpose by name, so renaming a saw changes this.
		if (col.gameObject.tag == "Death" && col.gameObject.name != "Saw") 
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
				if (col.gameObject.tag == "Death" && col.gameObject.name != "Saw") 
				{
						Destroy (gameObject);
				}

	}
}

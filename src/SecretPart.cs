/*
 * Shows the pickup with the sprite indexed by its level's stored Secret flag and, on any contact,
 * sets that flag to 1 and destroys itself.
 */
using UnityEngine;

public class SecretPart : MonoBehaviour {
	
	public string leveli;
	
	public Sprite[] colected;
	
	void Start () {
		leveli = Application.loadedLevelName;
		
		// The key is the scene name, a space and Secret; a missing key reads as 0.
		this.gameObject.GetComponent<SpriteRenderer>().sprite = colected[PlayerPrefs.GetInt (leveli + " Secret")];
		
		
	}
	
	void OnCollisionEnter2D (Collision2D col)
	{

		PlayerPrefs.SetInt (leveli + " Secret", 1);
		Destroy(gameObject);
	}

	void OnTriggerEnter2D (Collider2D col)
		{

		PlayerPrefs.SetInt (leveli + " Secret", 1);
		Destroy(gameObject);

	}
}

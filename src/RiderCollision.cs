/*
 * Reacts to the rider's contacts: a Coin adds to CheckpointSystem.curCoins and is destroyed, a
 * Goal sets GameOver.finished, Teleport, Triggeri and Checkpoint triggers are ignored, and every
 * other contact starts Death. Death puts the bike back at the shared spawn point, stops it, holds
 * it still for half a second, then raises reset flags in other systems and counts the death in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class RiderCollision : MonoBehaviour 
{
	public GameObject bike, wheel1, wheel2;
	/// <summary>
	/// Static, so one spawn point is shared by every instance; Death moves the bike there.
	/// </summary>
	public static Vector2 vec;
	public GameObject rider;
	public RiderCollision roc;
	public static bool norot;
	bool dying;

	public string lvlname;
	// Use this for initialization
	void Start () 
	{
		lvlname = Application.loadedLevelName;
		bike = GameObject.FindGameObjectWithTag ("Bike");
		wheel1 = GameObject.FindGameObjectWithTag ("Front");
		wheel2 = GameObject.FindGameObjectWithTag ("Rear");

		rider = GameObject.FindGameObjectWithTag ("Rider");
		roc = rider.GetComponent<RiderCollision> ();

		norot = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnCollisionEnter2D (Collision2D other)
	{
		// For solid collisions only Triggeri is ignored; any other contact, whatever its tag,
		// starts Death.
		if (other.gameObject.tag == "Triggeri") 
		{
			return;
		}
		
		StartCoroutine (Death ());
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Coin") 
		{
			CheckpointSystem.curCoins ++;
			Destroy(other.gameObject);
		}
		
		else if (other.gameObject.tag == "Goal")
		{
			GameOver.finished = true;
		}
		
		else if (other.gameObject.tag == "Teleport") 
		{
			return;
		}

		else if (other.gameObject.tag == "Triggeri") 
		{
			return;
		}

		else if (other.gameObject.tag == "Checkpoint") 
		{
			return;
		}

		else 
		{
			StartCoroutine (Death ());
		}
	}

	public static void Deathy ()
	{

	}

	IEnumerator Death ()
	{
		// One death at a time: contacts during the respawn wait start no other.
		if (dying) 
		{
			yield break;
		}
		dying = true;

		// The static norot picks the respawn pose: false gives an upright bike with gravity 1,
		// true a bike turned 180 degrees about z with gravity -1 on the body and both wheels.
		if(norot == false)
		{
			bike.transform.rotation = Quaternion.identity;

			bike.GetComponent<Rigidbody2D>().gravityScale = 1;
			wheel1.GetComponent<Rigidbody2D>().gravityScale = 1;
			wheel2.GetComponent<Rigidbody2D>().gravityScale = 1;

		}


		if (norot == true) 
		{
			bike.GetComponent<Rigidbody2D>().gravityScale = -1;
			wheel1.GetComponent<Rigidbody2D>().gravityScale = -1;
			wheel2.GetComponent<Rigidbody2D>().gravityScale = -1;
			
			bike.transform.rotation = Quaternion.identity;
			bike.transform.rotation = Quaternion.AngleAxis(180, Vector3.forward);
		}
		
		
		bike.transform.position = vec;
		
		BoxLauncher.can = true;
		DropTrap.reset = true;
		
		wheel1.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		wheel2.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		bike.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		
		wheel1.GetComponent<Rigidbody2D>().angularVelocity = 0;
		wheel2.GetComponent<Rigidbody2D>().angularVelocity = 0;
		bike.GetComponent<Rigidbody2D>().angularVelocity = 0;
		
		// Kinematic during the wait so the bike neither falls nor is pushed before physics
		// resumes.
		bike.GetComponent<Rigidbody2D>().isKinematic = true;
		
		yield return new WaitForSeconds(0.5f);
		
		bike.GetComponent<Rigidbody2D>().isKinematic = false;
		dying = false;
		
		// Counters and resets run only after the wait.
		MedalCoins.deathCount ++;
		CityElevator.reset = 1;
		CityElevator.moving = false;
		
		// Every Resetti restores its ramps when it sees this flag.
		Resetti.res = true;
		
		AutoMove.reset = true;
		
		PlayerPrefs.SetInt("TotalDeaths", PlayerPrefs.GetInt ("TotalDeaths") + 1);
		// The per-level key joins the scene name and Deaths with no space, so a scene named Level1
		// gives Level1Deaths.
		PlayerPrefs.SetInt (lvlname + "Deaths", PlayerPrefs.GetInt (lvlname + "Deaths") + 1);
	}

	public void StartDeath ()
	{
		StartCoroutine (Death ());
	}
}

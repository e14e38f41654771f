using UnityEngine;

public class DropTrap : MonoBehaviour {

	public Transform rock;

	private Vector2 pos;

	/// <summary>
	/// Static flag: setting it resets every drop trap in the scene on their next Update; a trap
	/// that saw it clears it in LateUpdate, after all of them have seen it.
	/// </summary>
	public static bool reset;
	private bool seen;

	/// <summary>
	/// The start position is taken in Awake so it exists before any reset request.
	/// </summary>
	void Awake () {
		pos = rock.transform.position;
		rock.GetComponent<Rigidbody2D>().isKinematic = true;
		reset = false;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(reset){
			seen = true;
			Reset();
		}
	}

	void LateUpdate () {
		if(seen){
			seen = false;
			reset = false;
		}
	}

	void OnTriggerEnter2D (Collider2D col){
		// Only the Rear tag drops the rock.
		if(col.gameObject.tag == "Rear"){
			rock.GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}

	void OnCollisionEnter2D (Collision2D col){
		if(col.gameObject.tag == "Rear"){
			rock.GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}

	void Reset (){
		rock.GetComponent<Rigidbody2D>().isKinematic = true;
		rock.transform.position = pos;
	}
}

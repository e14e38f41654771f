using UnityEngine;

public class AutoMove : MonoBehaviour {

	public float speed;

	private Vector2 startPos;

	/// <summary>
	/// Static, so a trigger anywhere in the level starts every AutoMove and a death resets them all.
	/// </summary>
	public static bool moving;
	public static bool reset;
	private bool seen;

	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(reset){
			seen = true;
			moving = false;
			transform.position = startPos;
		}

		if(moving){
			transform.Translate(Vector2.right * Time.deltaTime * speed);
		}
	}

	// An AutoMove that saw the reset clears it after every AutoMove has seen it.
	void LateUpdate () {
		if(seen){
			seen = false;
			reset = false;
		}
	}
}

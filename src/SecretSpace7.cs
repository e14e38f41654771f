using UnityEngine;

public class SecretSpace7 : MonoBehaviour {

	bool goes;
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (goes == true) {
						transform.Translate (Vector2.up * Time.deltaTime * speed);
				}
	}

	/// <summary>
	/// Any collision starts constant upward motion that never stops.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
		goes = true;
	}
}

using UnityEngine;
using System.Collections;

public class Resetti : MonoBehaviour {

	public Transform[] ramps;

	private Quaternion[] rot;
	private Vector2[] pos;

	public static bool res;
	private bool seen;

	void Awake () 
	{
		// Start poses are taken in Awake, before any physics moves the ramps.
		rot = new Quaternion[ramps.Length];
		pos = new Vector2[ramps.Length];

		Snap ();
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A Resetti that saw the static flag clears it in LateUpdate, so every Resetti sees it
		// and resets.
		if (res == true) 
		{
			seen = true;
			StartCoroutine (Reset());
		}
	}

	void LateUpdate ()
	{
		if (seen == true) 
		{
			seen = false;
			res = false;
		}
	}

	IEnumerator Reset ()
	{
		for (int i = 0; i < ramps.Length; i ++) 
		{
			// Kinematic during the move so physics does not push the ramps before they settle;
			// after 0.1 s they are dynamic again.
			ramps[i].rotation = rot[i];
			ramps[i].position = pos[i];
			ramps[i].GetComponent<Rigidbody2D>().isKinematic = true;
		}

		yield return new WaitForSeconds (0.1f);

		for (int x = 0; x < ramps.Length; x ++)
		{
			ramps [x].GetComponent<Rigidbody2D> ().isKinematic = false;
		}
	}

	void Snap()
	{
		for (int i = 0; i < ramps.Length; i ++) 
		{
			rot[i] = ramps[i].rotation;
			pos[i] = ramps[i].position;
		}
	}
}

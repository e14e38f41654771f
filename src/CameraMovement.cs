using UnityEngine;

public class CameraMovement : MonoBehaviour {

	public GameObject target;// GameObject target for the camera to follow
	public float dampTime = 0.15f;// Amount of time it takes for the camera to catch up to its target position
	private Vector3 velocity = Vector3.zero;

	void Start (){
		target = GameObject.FindGameObjectWithTag("Bike");
	}

	// Update is called once per frame
	void Update () { // Update runs once per frame
		// The camera moves so the target lands at the viewport centre, keeping its own depth from
		// point.z.
		if (target)// If Target don't exist, this function is not executed
		{
			Vector3 point = GetComponent<Camera>().WorldToViewportPoint(target.transform.position);
			Vector3 delta = target.transform.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
			Vector3 destination = transform.position + delta; // set the destination to equal the transform.position plus Delta
			// SmoothDamp needs velocity kept between frames, which is why it is a field.
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);// Assign the X and Y coordinates of Destination to the transform.position
		}
	}
}

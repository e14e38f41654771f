using UnityEngine;

public class BlurControl : MonoBehaviour {

	float value;

	void Start () {
		value = 0.0f; // initialize shader with blur off
		transform.GetComponent<Renderer>().material.SetFloat("_blurSizeXY", value); // apply material blur
	}
	
	void Update () {
		if(Input.GetButton("Up")) { // increase blur value with 'Up' button
			value += Time.deltaTime;
			
			if(value > 20){ // range between 0 and 20
				value = 20;
			}
			transform.GetComponent<Renderer>().material.SetFloat("_blurSizeXY", value); // apply material blur
		}
		else if(Input.GetButton("Down")) { // decrease blur value with 'Down' button
			// After the clamp below, the modulo has no effect on values under 20.
			value = (value - Time.deltaTime)%20;
			if(value < 0){ // range between 0 and 20
				value = 0;
			}
			transform.GetComponent<Renderer>().material.SetFloat("_blurSizeXY", value); // apply material blur
		}
	}
	
	void OnGUI () { // display info text in game mode
		GUI.TextArea(new Rect(10,10,200,50), "Press the 'Up' and 'Down' arrows \nto interact with the blur plane\nCurrent value: "+value);
	}
}

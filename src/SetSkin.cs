/*
 * Dresses the bike at start from saved choices: the Wheel, Bike and Outfit preferences each index
 * the matching sprite arrays.
 */
using UnityEngine;

public class SetSkin : MonoBehaviour 
{
	public Transform wheel1, wheel2, bike, rider, spring, axel;

	public Sprite[] wheels;
	public Sprite[] wheels2;
	public Sprite[] bikes;
	public Sprite[] riders;
	public Sprite[] springs;
	public Sprite[] axels;
	// Use this for initialization
	void Start () 
	{
		// Both wheels use the Wheel index and the body, spring and axle all use the Bike index, so
		// those arrays must list skins in the same order; missing keys read as 0.
		wheel1.GetComponent<SpriteRenderer> ().sprite = wheels [PlayerPrefs.GetInt ("Wheel")];
		wheel2.GetComponent<SpriteRenderer> ().sprite = wheels2 [PlayerPrefs.GetInt ("Wheel")];
		bike.GetComponent<SpriteRenderer> ().sprite = bikes [PlayerPrefs.GetInt ("Bike")];
		rider.GetComponent<SpriteRenderer> ().sprite = riders [PlayerPrefs.GetInt ("Outfit")];
		spring.GetComponent<SpriteRenderer> ().sprite = springs [PlayerPrefs.GetInt ("Bike")];
		axel.GetComponent<SpriteRenderer> ().sprite = axels [PlayerPrefs.GetInt ("Bike")];

		Debug.Log ("Wheel" + PlayerPrefs.GetInt ("Wheel") + " BIKE" + PlayerPrefs.GetInt ("Bike"));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

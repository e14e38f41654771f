/*
 * Forwards on-screen Gas, Tilt, Break and Retry presses to the MobileControl on the object tagged
 * Bike, after hiding the button set not used by the stored ControlLayout.
 */
using UnityEngine;

public class PortableController : MonoBehaviour 
{
	GameObject bike;
	MobileControl mc;

	public GameObject[] normal;
	public GameObject[] reversed;

	int layout;

	// Use this for initialization
	void Start () 
	{
		bike = GameObject.FindWithTag("Bike");
		mc = bike.GetComponent <MobileControl> ();
		layout = PlayerPrefs.GetInt ("ControlLayout");

		GetLayout ();

	}

	/// <summary>
	/// Layout 1 hides the reversed set and layout 0 hides the normal set; other values hide
	/// neither, and each array needs at least four entries.
	/// </summary>
	void GetLayout ()
	{
		if (layout == 1) 
		{
			reversed[0].active = false;
			reversed[1].active = false;
			reversed[2].active = false;
			reversed[3].active = false;
		}

		if (layout == 0) 
		{
			normal[0].active = false;
			normal[1].active = false;
			normal[2].active = false;
			normal[3].active = false;
		}
	}

		
	public void Gas (int i)
	{
		mc.Gass (i);
	}

	public void Tilt (int i)
	{
		mc.Tilt (i);
	}

	public void Break (int i)
	{
		mc.Break (i);
	}

	public void Retry ()
	{
		mc.Retry ();
	}
}

using UnityEngine;
[System.Serializable]
public class Transmission_Options {
	//Gear motor values.
	public float	GearAcceleration;
	public float	GearMaxSpeed;
}

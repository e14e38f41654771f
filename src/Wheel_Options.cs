using UnityEngine;
[System.Serializable]
[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(AudioSource))]
public class Wheel_Options {
	/// <summary>
	/// These values are read by other code; RequireComponent has no effect on a plain serializable
	/// class.
	/// </summary>
	public float dampingRatio = 0.7f; //Spring dampning ratio
	public float frequency = 6f;		//Spring frequency (stiffness)
	public float mass = 0.1f;			//Wheel mass (kg)
	public float gravityScale = 1.0f;	//Wheel gravityscale (Use this to increase gravity independently from the bike)
}

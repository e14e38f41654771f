using UnityEngine;

/// <summary>
/// Instanciate vehicle, control vans.
/// </summary>
public class SimpleControlVehicle : MonoBehaviour
{
	public LayerMask whatIsGround;

	
	[Header("Weels")]
	public Wheel_Options wheelOptions;
	public GameObject[] wheels = new GameObject[2];
	public AudioClip engineSound;
	

	//Variables for Van Controllers.
	[Header("Controls")]
	public float maxSpeed = 100.0f;
	public float acceleration = 0.15f;
	public float breakForce = 0.1f;
	public float frontForce = 15.0f;
	public float backForce = 15.0f;
	public bool wheelie = true;
	public PhysicsMaterial2D groundMat;
	bool grounded;
	float pitchModifier;
	float minPitch;
	float maxPitch;
	public static float curPitch;
	
	float horizontal;
	float vertical;
	
	bool isMobile;
	
	bool moveForward;

	/// <summary>
	/// Always marks the platform as mobile, so Update never reads the input axes; horizontal and
	/// vertical change only through setHorizontalAxis and setVerticalAxis.
	/// </summary>
	void Awake()
	{
		isMobile = true;
		Debug.Log("Mobile Platform detected");
		// Runs before the clip is assigned below, so the stored choice replaces any clip set in
		// the inspector.
		GetSound();
		//Check for components
		if (!GetComponent<Rigidbody2D>())
		{
			gameObject.AddComponent<Rigidbody2D>();
		}
		
		if(!GetComponent<AudioSource>()){
			gameObject.AddComponent<AudioSource>();
		}
		if(engineSound){
			GetComponent<AudioSource>().clip = engineSound;
		}
	}
	void GetSound(){
		// The garage saves the equipped engine under "Engine"; a missing key reads as 0 and loads
		// "Motor", and any value outside 0 to 2 keeps the inspector clip.
		switch (PlayerPrefs.GetInt("Engine")){
			case 0: engineSound = Resources.Load("Motor") as AudioClip;
			break;
			case 1: engineSound = Resources.Load("Laughter") as AudioClip;
			break;
			case 2: engineSound = Resources.Load("Fart") as AudioClip;
			break;
		}
	
	}
    void Start()
    {
        
        //Position PhysicsMaterial to the wheels.
        for(int i = 0; i < wheels.Length; i++){
			
			// A missing wheel or collider empties the array, so the grounded check and
			// acceleration then loop over nothing; joints already added for earlier wheels stay.
			if(wheels[i] == null){
				wheels = new GameObject[0];
				Debug.Log("Wheel not assigned.");
				return;
			}
			
			if(wheels[i].GetComponent<CircleCollider2D>() == null){
				wheels = new GameObject[0];
				Debug.Log("Circle collider no assigned to the wheel.");
				return;
			}
			
			//Position PhysicsMaterial to the wheels.
			wheels[i].GetComponent<CircleCollider2D>().sharedMaterial = groundMat;
			//addition to the wheels and the set up.
			addWheelJoint2D(i);
			
		}

        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().Play();
        minPitch = 1.0f;
		maxPitch = 4.0f;
    }

    // Update is called once per frame
    void Update()
    {
		// The input axes are read only when isMobile is false.
		if(!isMobile){
        horizontal = Input.GetAxis ("Horizontal");
		vertical = Input.GetAxis ("Vertical");
		}
		
		UpdateEngineSound();
		IsGrounded();
    }
	void FixedUpdate(){
		RotateVehicle();
		AccelerateVehicle();
	}

    //This method applies W.Options to the wheels
    public void addWheelJoint2D(int wheelPosition){
    	//Specific setups options.
		
		WheelJoint2D wheelJoint = gameObject.AddComponent<WheelJoint2D>();
		// Every call adds another WheelJoint2D to this body; the wheel gets a Rigidbody2D first if
		// it lacks one, so the joint has a body to connect to.
		if(!wheels[wheelPosition].GetComponent<Rigidbody2D>()){
			wheels[wheelPosition].AddComponent<Rigidbody2D>();
		}
		wheelJoint.connectedBody = wheels[wheelPosition].GetComponent<Rigidbody2D>();
		
		//Front and Wheel Angles.
		JointSuspension2D suspension = new JointSuspension2D();
		// Wheels tagged neither Front nor Rear keep the default suspension angle.
		if(wheels[wheelPosition].tag == "Front"){
			suspension.angle = 110;
		}
		else if(wheels[wheelPosition].tag == "Rear"){
			suspension.angle = 20;
		}
		
		//Front and Wheel Dumping ratio.
		if(wheels[wheelPosition].tag == "Front"){
			suspension.dampingRatio = wheelOptions.dampingRatio;
		}
		else if(wheels[wheelPosition].tag == "Rear"){
			suspension.dampingRatio = wheelOptions.dampingRatio;
		}
		
		//Shared Frequency
		suspension.frequency = wheelOptions.frequency;

		//Instanciate the body and set the anchor.
		wheelJoint.suspension = suspension;
		wheelJoint.anchor = wheels[wheelPosition].transform.localPosition;
        wheels[wheelPosition].GetComponent<Rigidbody2D>().mass = wheelOptions.mass;
        wheels[wheelPosition].GetComponent<Rigidbody2D>().gravityScale = wheelOptions.gravityScale;
		
		
    }

    

    
	
	

	public void UpdateEngineSound(){
		// The pitch always follows the static curPitch, which every vehicle shares.
		pitchModifier = maxPitch - minPitch;
		
		GetComponent<AudioSource>().pitch = curPitch;
	}

	public void IsGrounded(){
		//Aply to all the existent wheels.
		for(int i = 0; i < wheels.Length; i++){
			// Grounded turns true as soon as any wheel overlaps whatIsGround. The radius is scaled
			// by x only, e.g. 0.5 × 2 = 1.
			if(Physics2D.OverlapCircle(wheels[i].transform.position,wheels[i].GetComponent<CircleCollider2D>().radius * wheels[i].transform.localScale.x,whatIsGround) != null){
			grounded = true;
			return;
			}
			else{
				grounded = false;
			}
		}
	}

	public void AccelerateVehicle(){
		//Accelerate
		//Test if the van is grounded and while the d key is being pressed.
		if (horizontal > 0 && grounded)
			{
				moveForward = true;

				foreach(GameObject wheel in wheels){
					if(wheel.tag == "Rear"){
					// The rear wheel's own spin grows by acceleration each step.
					wheel.GetComponent<Rigidbody2D>().angularVelocity = wheel.GetComponent<Rigidbody2D>().angularVelocity + acceleration;
				
					}
					//Top speed limiter
				if (wheel.GetComponent<Rigidbody2D>().angularVelocity >= maxSpeed)
				{
					wheel.GetComponent<Rigidbody2D>().angularVelocity = maxSpeed;
						
					}
				}
				
			}
			
		//Breaking if A is being pressed.
		else if (horizontal < 0 && grounded)
		{
			foreach(GameObject wheel in wheels){
				print("Breaking");
				wheel.GetComponent<Rigidbody2D>().angularVelocity = wheel.
					GetComponent<Rigidbody2D>().angularVelocity - breakForce;
				
				// After braking a wheel never spins above 0, e.g. 50 - 0.1 = 49.9 becomes 0.
				if(wheel.GetComponent<Rigidbody2D>().angularVelocity > 0)
				{
					wheel.GetComponent<Rigidbody2D>().angularVelocity = 0;
				}
				
			}
			
		}
		//Break if no key is pressed.
		else
		{
			foreach(GameObject wheel in wheels){
				// Only grounded wheels with positive spin are touched; they take the body's spin
				// minus 0.001, then are clamped to at most 0.
				if(wheel.GetComponent<Rigidbody2D>().angularVelocity > 0 && grounded)
				{
					wheel.GetComponent<Rigidbody2D>().angularVelocity = GetComponent<Rigidbody2D>().angularVelocity - 0.001f;
				
					if(wheel.GetComponent<Rigidbody2D>().angularVelocity > 0)
					{
						wheel.GetComponent<Rigidbody2D>().angularVelocity = 0;
					}
				}
			}
			
			
		}
		
	}
	public void RotateVehicle(){
			//Rotate the vehicle.
		if (vertical > 0)
		{
			// Torque is added only while the spin is below ten times the force, e.g. frontForce 15
			// stops pushing at -150 degrees per second.
			if (GetComponent<Rigidbody2D>().angularVelocity > (-frontForce * 10.0f))
			{
				gameObject.GetComponent<Rigidbody2D>().AddTorque(-frontForce);
			}
		}
		else if (vertical < 0)
		{
			if (GetComponent<Rigidbody2D>().angularVelocity < backForce * 10.0f)
			{
				gameObject.GetComponent<Rigidbody2D>().AddTorque(backForce);
			}
		}
		
	}
	
	
	    /// <summary>
	    /// Only the sign matters, since the axes are compared with 0.
	    /// </summary>
	    public void setHorizontalAxis(int horizontal)
    {
        this.horizontal = horizontal;
    }

    public void setVerticalAxis(int vertical)
    {
        this.vertical = vertical;
    }
}

/*
 * Turns button calls into axis values on the SimpleControlVehicle on the same object and eases a
 * pitch value between 1 and 2, which Update publishes to SimpleControlVehicle.curPitch each frame.
 * A self-restarting coroutine also adds one each second to the TimePlayed preference, which
 * Statistics turns into days, hours and minutes.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(SimpleControlVehicle))]
public class MobileControl : MonoBehaviour 
{
	public float sensibility = 0.2f;

	public bool reversed;

	SimpleControlVehicle vehicleScript;

	float pitch;
    public int stopper;
    private bool bol;

	void Awake () 
	{
		vehicleScript = this.gameObject.GetComponent<SimpleControlVehicle> ();

		pitch = 1;
    }

    void Start() {
        StartCoroutine(AddTime());
    }

    IEnumerator AddTime() {
        yield return new WaitForSeconds(1f);
        PlayerPrefs.SetFloat("TimePlayed", PlayerPrefs.GetFloat("TimePlayed") + 1);
        Debug.Log("Add 1 Second");
        StartCoroutine(AddTime());
    }
	
	// Update is called once per frame
	void Update () 
	{
		SimpleControlVehicle.curPitch = pitch;


		if (Input.GetKeyDown (KeyCode.U)) 
		{
			reversed = true;
		}
		
		if (Input.GetKeyDown (KeyCode.I)) 
		{
			reversed = false;
		}
	}

	public void Gass (int i) 
	{
		if (i == 1) 
		{
			vehicleScript.setHorizontalAxis(1);
            stopper = 1;
            // Setting stopper first makes a still-running PitchDown fail its loop test on its next
            // pass and end, so only one direction moves pitch.
            StartCoroutine(PitchUp());
		}

		if(i == 0)
		{
			vehicleScript.setHorizontalAxis(0);
            stopper = 0;
            StartCoroutine(PitchDown());
		}
	}

	public IEnumerator PitchUp()
	{
        // Adds 0.02 at most once per frame and 0.01 s, so going from 1 to 2 takes 50 steps; the
        // test runs before the add, so the last step can end slightly past 2.
        while (pitch < 2 && stopper == 1)
        {
			yield return new WaitForSeconds(0.01f);

			pitch += 0.02f;
		}
	}

	public IEnumerator PitchDown()
	{
        while (pitch > 1 && stopper == 0)
        {
			yield return new WaitForSeconds(0.01f);
			
			pitch -= 0.02f;
		}
	}

	public void Break(int i)
	{
		vehicleScript.setHorizontalAxis (i);

	}

	public void Tilt (int i)
	{
		if (i == 1) {
						vehicleScript.setVerticalAxis (1);
				}

		if(i == -1)
		{
			vehicleScript.setVerticalAxis (-1);
		}

		if(i == 0)
		{
			vehicleScript.setVerticalAxis (0);
		}
	}

		public void Retry ()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

		public void Menu ()
	{
		Application.LoadLevel("Menu");
	}
}

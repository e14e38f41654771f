/*
 * Switches menu panels by moving all of them off-screen and the chosen one to the visible
 * position; the shown index decides whether the previous button is active.
 */
using UnityEngine;

public class MenuNav : MonoBehaviour {

	public Transform[] panels;

	public Vector2 seen;
	public Vector2 unseen;

	private int menucounter;

	public GameObject prevBtn;

	// Use this for initialization
	void Start ()
	{
		seen = new Vector2 (0, 0);
		unseen = new Vector2 (5000, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (menucounter == 0) 
		{
			prevBtn.active = false;
		} 

		else 
		{
			prevBtn.active = true;
		}
	}



	public void Navigate (int i) 
	{
		// When panel 4 is shown, the next call shows panel 3 whatever i is, so Navigate(4) then
		// Navigate(1) ends on panel 3.
		if (menucounter != 4)
		{
			menucounter = i;
			foreach (Transform panel in panels)
			{
				panel.transform.localPosition = unseen;
			}
			panels [menucounter].transform.localPosition = seen;
		}


		else if (menucounter == 4)
		{
			menucounter = 3;
			foreach (Transform panel in panels)
			{
				panel.transform.localPosition = unseen;
			}
			panels [menucounter].transform.localPosition = seen;
		}
	}
}

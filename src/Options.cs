/*
 * Loads the sound, music and control-layout settings from PlayerPrefs, shows them through sprites
 * and four labels, and lets each button cycle its setting between 0 and 1, saving it at once.
 * PortableController reads the same ControlLayout key to pick which button set to hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class Options : MonoBehaviour 
{
	int music;
	int sounds;
	int layout;
	public Image soundImage;

	public Sprite[] soundSprite;

	public Image musicImage;

	public Sprite[] musicSprite;

	public Text[] layoutText;

	// Use this for initialization
	void Start () 
	{
		// The stored values index the sprite arrays directly, and a missing key reads as 0.
		sounds = PlayerPrefs.GetInt ("Sounds");
		music = PlayerPrefs.GetInt ("Music");
		musicImage.sprite = musicSprite[music];
		soundImage.sprite = soundSprite [sounds];
		layout = PlayerPrefs.GetInt ("ControlLayout");
		
		if(layout == 0)
		{
			layoutText[0].text = "Tilt Right";
			layoutText[1].text = "Tilt Left";
			layoutText[2].text = "Gas";
			layoutText[3].text = "Brake";
		}
		
		// Layout 1 moves Gas and Brake into the first two labels; values other than 0 and 1 leave
		// the labels as they are.
		if(layout == 1)
		{
			layoutText[0].text = "Gas";
			layoutText[1].text = "Brake";
			layoutText[2].text = "Tilt Left";
			layoutText[3].text = "Tilt Right";
		}
	}

	void Update () 
	{

	}

	public void Layout()
	{
		// Wraps past 1 back to 0: from 1 it goes to 2 and then to 0.
		layout ++;
		
		if (layout > 1)
		{
			layout = 0;
		}
		
		
		if(layout == 0)
		{
			layoutText[0].text = "Tilt Right";
			layoutText[1].text = "Tilt Left";
			layoutText[2].text = "Gas";
			layoutText[3].text = "Brake";
		}
		
		if(layout == 1)
		{
			layoutText[0].text = "Gas";
			layoutText[1].text = "Brake";
			layoutText[2].text = "Tilt Left";
			layoutText[3].text = "Tilt Right";
		}
		
		PlayerPrefs.SetInt ("ControlLayout", layout);
	}

	public void Sounds()
	{
		sounds ++;

		if (sounds > 1)
		{
			sounds = 0;
		}

		soundImage.sprite = soundSprite [sounds];
		PlayerPrefs.SetInt ("Sounds", sounds);
	}

	public void Music()
	{
		music ++;
		
		if (music > 1)
		{
			music = 0;
		}

		musicImage.sprite = musicSprite [music];
		PlayerPrefs.SetInt ("Music", music);
	}
}

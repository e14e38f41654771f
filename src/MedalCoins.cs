using UnityEngine;
using UnityEngine.UI;

public class MedalCoins : MonoBehaviour {
	
	public static int deathCount; // Keeps track of how many times the player has died in a level
	
	public Text deaths; // Define a text that we can assign gameobject text to later on
	public Image medal;
	public Sprite[] medals;

	public static int medalCounter;
	
	public static string medalName;


	
	// Use this for initialization
	void Start () {
		
		// Reset per scene load, so a retry starts at platinum.
		deathCount = 0; // Set the death amount to 0 when the level starts
	}
	
	// Update every set interval of time
	void FixedUpdate () {
		
		if(deathCount == 0){ // When deathCount is 0, set deathTxt to deathCount, then add the word Deaths next to it
			deaths.text = deathCount + " Deaths";
			medal.sprite = medals[0];
			medalCounter = 5;
			medalName = "PLATINUM";
		}
		if(deathCount > 0 && deathCount <= 5){ // When deathCount is >0 and <=5, set deathTxt to deathCount, then add the word Deaths next to it
			deaths.text = deathCount + " Deaths";
			medal.sprite = medals[1];
			medalCounter = 4;
			medalName = "GOLD";
		}
		if(deathCount > 5 && deathCount <= 15){ // When deathCount is >5 and <=15, set deathTxt to deathCount, then add the word Deaths next to it
			deaths.text = deathCount + " Deaths";
			medal.sprite = medals[2];
			medalCounter = 3;
			medalName = "SILVER";
		}
		if(deathCount > 15 && deathCount <= 30){ // When deathCount is >15 and <=30, set deathTxt to deathCount, then add the word Deaths next to it
			deaths.text = deathCount + " Deaths";
			medal.sprite = medals[3];
			medalCounter = 2;
			medalName = "BRONZE";
		}
		if(deathCount > 30){ // When deathCount is >30, set deathTxt to deathCount, then add the word Deaths next to it
			deaths.text = deathCount + " Deaths";
			medal.sprite = medals[4];
			medalCounter = 1;
			medalName = "NONE";
		}
		
	}
}

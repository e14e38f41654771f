/*
 * Shows the end-of-level panel and saves the run's results to PlayerPrefs. Start caches the bike,
 * its audio and the current and next level names. Update runs GameOuver once each time another
 * script sets the static finished flag, then clears the flag. GameOuver reads the medal from
 * MedalCoins, the time from Timer and the coins from CheckpointSystem, then stores medal, unlock,
 * completion, best time, money and difficulty flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
public class GameOver : HideAds {
	public string level;
	public string nextLevel;
	public static GameObject panel; // Defines the GameOver screen's panel gameobject
	public static GameObject bike;
	public int medal;
	public int curMedal;

	public Text coinText;
	public Text medalText;
	public Text cashText;
	public Text bonusText;

	public float time;

	public Image medalImg;
	public Sprite[] medalImgs;

	public int bonus;
	
	public static bool finished;

	public Text worldText;
	public Text levelText;

	public GameObject nextButton;

	public Image bgImg;
	public Sprite[] bgs;

	public AudioSource audiosrc;
	
	// Use this for initialization
	void Start () {
		HideAdz();
		finished = false;

		panel = GameObject.FindGameObjectWithTag("GOMenu"); // Finds the GameOver panel 
		bike = GameObject.FindGameObjectWithTag("Bike");
		audiosrc = bike.GetComponent<AudioSource>();
		level = Application.loadedLevelName;
		// Example: WorldName "Sandstorm " with LevelNro 3 gives "Sandstorm 4". The world names end
		// in a space, so no separator is added here.
		nextLevel = ""+PlayerPrefs.GetString("WorldName") + (PlayerPrefs.GetInt("LevelNro") + 1);
		curMedal = PlayerPrefs.GetInt(level + " Medal");
		time = 0f;
		bonus = 0;

		// LevelNro 9 only hides Next; nextLevel is still built, and number 10 is still marked
		// unlocked below.
		if(PlayerPrefs.GetInt("LevelNro") == 9){
			nextButton.active = false;
		}

		GetBG();
	}

	void GetBG(){
		// Each comparison must match the stored WorldName exactly, trailing space included; a name
		// that matches none leaves the background sprite unchanged.
		if(PlayerPrefs.GetString("WorldName") == "Green Lands "){
			bgImg.sprite = bgs[0];
		}

		if(PlayerPrefs.GetString("WorldName") == "Sandstorm "){
			bgImg.sprite = bgs[1];
		}

		if(PlayerPrefs.GetString("WorldName") == "Space Station "){
			bgImg.sprite = bgs[2];
		}

		if(PlayerPrefs.GetString("WorldName") == "Orange Mountains "){
			bgImg.sprite = bgs[3];
		}

		if(PlayerPrefs.GetString("WorldName") == "Winterspring "){
			bgImg.sprite = bgs[4];
		}

		if(PlayerPrefs.GetString("WorldName") == "Downtown "){
			bgImg.sprite = bgs[5];
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(finished){
		GameOuver();
		finished = false;
		}
	}
	
	public void GameOuver(){ // Creates a function that we can call to run the GameOver scene
		bike.GetComponent<HideAds>().ShowInte();
		audiosrc.mute = true;
		worldText.text = ""+PlayerPrefs.GetString("WorldName");
		levelText.text = "Level " +PlayerPrefs.GetInt("LevelNro");

		panel.transform.localPosition = new Vector3(0f, 0f); // Moves the GameOver panel to screen
		bike.GetComponent<Rigidbody2D>().isKinematic = true;

		medal = MedalCoins.medalCounter;
		// MedalCoins sets medalCounter from 1 (no medal) to 5 (platinum), which maps to indexes 0
		// to 4, so medalImgs needs five sprites.
		medalImg.sprite = medalImgs[MedalCoins.medalCounter-1];

		time = Timer.time;

		if(medal > curMedal){
			PlayerPrefs.SetInt (level + " Medal", medal);
		}

		PlayerPrefs.SetInt (nextLevel + " Unlocked", 1);
		PlayerPrefs.SetInt (level + " Completed", 1);

		// A stored time of 0, which is also what GetFloat returns for an unsaved key, counts as no
		// record, so the first finish always saves.
		if(time < PlayerPrefs.GetFloat (level + " Time") || PlayerPrefs.GetFloat (level + " Time") == 0){
			PlayerPrefs.SetFloat (level + " Time", time);
			Debug.Log("Save Time");
		}
		
		

		coinText.text = ""+CheckpointSystem.curCoins + "/" + CheckpointSystem.maxCoins + " COINS";
		medalText.text = ""+MedalCoins.medalCounter+"x";

		// A level without coins has 0 of 0, so it also earns the world bonus.
		if(CheckpointSystem.curCoins == CheckpointSystem.maxCoins){

			if(PlayerPrefs.GetString("WorldName") == "Green Lands "){
				bonus = 10;
			}

			if(PlayerPrefs.GetString("WorldName") == "Sandstorm "){
				bonus = 25;
			}

			if(PlayerPrefs.GetString("WorldName") == "Space Station "){
				bonus = 50;
			}

			if(PlayerPrefs.GetString("WorldName") == "Orange Mountains "){
				bonus = 100;
			}

			if(PlayerPrefs.GetString("WorldName") == "Winterspring "){
				bonus = 150;
			}

			if(PlayerPrefs.GetString("WorldName") == "Downtown "){
				bonus = 200;
			}

			bonusText.text = "+" + bonus;


		}else{
			bonusText.text = "0";
		}

		// Earnings are medal times coins plus bonus. For example, gold (4) with all 12 coins in
		// Orange Mountains gives 4*12+100 = 148, which is added to both Money and MoneyCollected.
		cashText.text = ""+(MedalCoins.medalCounter * CheckpointSystem.curCoins + bonus);
		Debug.Log("Gained: " + (MedalCoins.medalCounter * CheckpointSystem.curCoins + bonus));

		PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+(MedalCoins.medalCounter * CheckpointSystem.curCoins + bonus));
		PlayerPrefs.SetInt("MoneyCollected", PlayerPrefs.GetInt("MoneyCollected")+(MedalCoins.medalCounter * CheckpointSystem.curCoins + bonus));

		// The bare level name holds the best medalCounter as a second record beside the " Medal"
		// key, which is compared with the value read at Start.
		if(PlayerPrefs.GetInt(level) < MedalCoins.medalCounter){
			PlayerPrefs.SetInt(level, MedalCoins.medalCounter);
		}

		if(PlayerPrefs.GetInt("Heroic") == 1){
			Debug.Log("Save HC");
			PlayerPrefs.SetInt(level + " Heroic", 1);
		}

		if(PlayerPrefs.GetInt("Insane") == 1){
			Debug.Log("Save Insane");
			PlayerPrefs.SetInt(level + " Insane", 1);
		}
			
		if(PlayerPrefs.GetInt("Legendary") == 1){
			Debug.Log("Save Lege");
			PlayerPrefs.SetInt(level + " Heroic", 1);
			PlayerPrefs.SetInt(level + " Insane", 1);
			PlayerPrefs.SetInt(level + " Legendary", 1);
		}
	}

	public void Next(){
		PlayerPrefs.SetInt("LevelNro", PlayerPrefs.GetInt("LevelNro")+1);
		// Loads the next scene by build index, so the build order must follow the LevelNro order.
		Application.LoadLevel(Application.loadedLevel+1);
	}

	public void Retry(){
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Menu(){
		ShowBan();
		SceneManager.LoadScene("Menu");
	}
}

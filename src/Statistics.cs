/*
 * Builds the statistics screen once at start: it raises the best-money record if needed, formats
 * the total seconds played, totals completion, medal, difficulty and secret flags over five
 * worlds, and writes thirty labels. Start calls GetTime, which calls GetMedals, which calls
 * GetStats, so the labels are filled only after the time string and totals exist. The totals live
 * in fields that start at zero and are only added to.
 */
using UnityEngine;
using UnityEngine.UI;

public class Statistics : MonoBehaviour 
{

	/// <summary>
	/// Labels are filled by fixed index 0 to 29, so the array needs at least thirty entries in that
	/// order.
	/// </summary>
	public Text[] x;
	int compl;
	int loser;
	int bronze;
	int silver;
	int gold;
	int platinum;
	int secrets;
	int hc, insane, lege;



	float time;
	float hours, minutes, days;
	string timePlayed;
	
	
	// Use this for initialization
	void Start () 
	{
		// The record is updated only when this screen starts, comparing the current Money against
		// BestMoney.
		if (PlayerPrefs.GetInt ("Money") > PlayerPrefs.GetInt ("BestMoney"))
		{
			PlayerPrefs.SetInt ("BestMoney", PlayerPrefs.GetInt ("Money"));
		}

		GetTime ();
	}
	

	
	void GetTime () 
	{
		time = PlayerPrefs.GetFloat ("TimePlayed");
		// Strips the remainder before each division to get whole units: 3725 seconds gives minutes
		// 62, hours 1 and days 0, shown as 00:01:02.
		minutes = (time - (time % 60)) / 60;
		hours = (minutes - (minutes % 60)) / 60;
		days = (hours - (hours % 24)) / 24;
		
		// Under a minute a text label replaces 00:00:00.
		if (time < 60)
		{
			timePlayed = "< 1 Minute";
		}

		else 
		{
			// Hours and minutes are reduced to their remainders; days are not capped, and the "00"
			// format only pads, so 100 days prints as 100.
			timePlayed = "" + days.ToString("00") + ":" + (hours % 24).ToString ("00") + ":" + (minutes % 60).ToString ("00");
		}

		GetMedals ();

	}

	/// <summary>
	/// Each flag key is added as stored, so the totals count correctly only when flags are 0 or 1.
	/// </summary>
	void GetMedals()
	{
		// Levels 1 to 9 of five worlds give the 45 keys per stat that the labels below show.
		for (int i = 1; i <= 9; i++) 
				{
						// Keys join the world name, a space, the level number, a space and the
						// stat, for example Green Lands 3 Completed; missing keys add 0.
						compl += PlayerPrefs.GetInt ("Green Lands " + i + " Completed");
						secrets += PlayerPrefs.GetInt ("Green Lands " + i + " Secret");
						hc += PlayerPrefs.GetInt ("Green Lands " + i + " Heroic");
						insane += PlayerPrefs.GetInt ("Green Lands " + i + " Insane");
						lege += PlayerPrefs.GetInt ("Green Lands " + i + " Legendary");

						// Medal tiers are cumulative: a stored value n counts one medal in every
						// tier up to n, so 3 adds to loser, bronze and silver; 0 or values outside
						// 1 to 5 add nothing.
						switch (PlayerPrefs.GetInt ("Green Lands " + i + " Medal")) 
						{
						case 1:
							loser ++;
							break;
						case 2:
							loser ++;
							bronze ++;
							break;
						case 3:
							loser ++;
							bronze ++;
							silver ++;
							break;
						case 4:
							loser ++;
							bronze ++;
							silver ++;
							gold ++;
							break;
						case 5:
							loser ++;
							bronze ++;
							silver ++;
							gold ++;
							platinum ++;
							break;
						}

						// The same five flags and the same medal tiers repeat for each remaining
						// world in turn.
						compl += PlayerPrefs.GetInt ("Sandstorm " + i + " Completed");
						secrets += PlayerPrefs.GetInt ("Sandstorm " + i + " Secret");
						hc += PlayerPrefs.GetInt ("Sandstorm " + i + " Heroic");
						insane += PlayerPrefs.GetInt ("Sandstorm " + i + " Insane");
						lege += PlayerPrefs.GetInt ("Sandstorm " + i + " Legendary");

						switch (PlayerPrefs.GetInt ("Sandstorm " + i + " Medal")) 
						{
						case 1:
							loser ++;
							break;
						case 2:
							loser ++;
							bronze ++;
							break;
						case 3:
							loser ++;
							bronze ++;
							silver ++;
							break;
						case 4:
							loser ++;
							bronze ++;
							silver ++;
							gold ++;
							break;
						case 5:
							loser ++;
							bronze ++;
							silver ++;
							gold ++;
							platinum ++;
							break;
						}

						compl += PlayerPrefs.GetInt ("Space Station " + i + " Completed");
						secrets += PlayerPrefs.GetInt ("Space Station " + i + " Secret");
						hc += PlayerPrefs.GetInt ("Space Station " + i + " Heroic");
						insane += PlayerPrefs.GetInt ("Space Station " + i + " Insane");
						lege += PlayerPrefs.GetInt ("Space Station " + i + " Legendary");

						switch (PlayerPrefs.GetInt ("Space Station " + i + " Medal")) 
						{
						case 1:
							loser ++;
							break;
						case 2:
							loser ++;
							bronze ++;
							break;
						case 3:
							loser ++;
							bronze ++;
							silver ++;
							break;
						case 4:
							loser ++;
							bronze ++;
							silver ++;
							gold ++;
							break;
						case 5:
							loser ++;
							bronze ++;
							silver ++;
							gold ++;
							platinum ++;
							break;
						}
						
						compl += PlayerPrefs.GetInt ("Orange Mountains " + i + " Completed");
						secrets += PlayerPrefs.GetInt ("Orange Mountains " + i + " Secret");
						hc += PlayerPrefs.GetInt ("Orange Mountains " + i + " Heroic");
						insane += PlayerPrefs.GetInt ("Orange Mountains " + i + " Insane");
						lege += PlayerPrefs.GetInt ("Orange Mountains " + i + " Legendary");

						switch (PlayerPrefs.GetInt ("Orange Mountains " + i + " Medal")) 
						{
						case 1:
							loser ++;
							break;
						case 2:
							loser ++;
							bronze ++;
							break;
						case 3:
							loser ++;
							bronze ++;
							silver ++;
							break;
						case 4:
							loser ++;
							bronze ++;
							silver ++;
							gold ++;
							break;
						case 5:
							loser ++;
							bronze ++;
							silver ++;
							gold ++;
							platinum ++;
							break;
						}

						compl += PlayerPrefs.GetInt ("Winterspring " + i + " Completed");
						secrets += PlayerPrefs.GetInt ("Winterspring " + i + " Secret");
						hc += PlayerPrefs.GetInt ("Winterspring " + i + " Heroic");
						insane += PlayerPrefs.GetInt ("Winterspring " + i + " Insane");
						lege += PlayerPrefs.GetInt ("Winterspring " + i + " Legendary");

						switch (PlayerPrefs.GetInt ("Winterspring " + i + " Medal")) 
						{
						case 1:
							loser ++;
							break;
						case 2:
							loser ++;
							bronze ++;
							break;
						case 3:
							loser ++;
							bronze ++;
							silver ++;
							break;
						case 4:
							loser ++;
							bronze ++;
							silver ++;
							gold ++;
							break;
						case 5:
							loser ++;
							bronze ++;
							silver ++;
							gold ++;
							platinum ++;
							break;
						}
				}

		// Logs the raw Heroic flag of one level.
		Debug.Log (PlayerPrefs.GetInt ("Green Lands 1 Heroic"));
		GetStats ();
	}

	/// <summary>
	/// Public, but the time text and totals come from fields set by GetTime and GetMedals; only the
	/// plain counters are read from PlayerPrefs at call time.
	/// </summary>
	public void GetStats()
	{
		x[0].text = "Money Collected: " + PlayerPrefs.GetInt ("MoneyCollected");
		x[1].text = "Money Spent: " + PlayerPrefs.GetInt ("MoneySpent");
		x[2].text = "Most Money Owned: " + PlayerPrefs.GetInt ("BestMoney");
		
		x[3].text = "Restarts: " + PlayerPrefs.GetInt ("Restarts");
		x[4].text = "Bounces: " + PlayerPrefs.GetInt ("Bounces");
		x[5].text = "Gravity Flips: " + PlayerPrefs.GetInt ("GravityFlips");
		x[6].text = "Times in 0-Gravity: " + PlayerPrefs.GetInt ("ZeroGravity");
		x[7].text = "Times swimming: " + PlayerPrefs.GetInt ("Swimming");
		x[8].text = "Times Teleported: " + PlayerPrefs.GetInt ("Teleports");
		// Before GetTime runs, timePlayed is null and the label reads just the prefix.
		x[9].text = "Time Played: " + timePlayed;
		
		x[10].text = "Deaths: " + PlayerPrefs.GetInt ("TotalDeaths");
		x[11].text = "Death by Ground: " + PlayerPrefs.GetInt ("GroundDeaths");
		x[12].text = "Death by Crushing: " + PlayerPrefs.GetInt ("CrushDeaths");
		x[13].text = "Death by Spaceship: " + PlayerPrefs.GetInt ("SpaceDeaths");
		x[14].text = "Death by Saw: " + PlayerPrefs.GetInt ("SawDeaths");
		x[15].text = "Longest Air: " + PlayerPrefs.GetInt ("LongestAir");
		
		x[16].text = "Backflips: " + PlayerPrefs.GetInt ("Backflips");
		x[17].text = "Frontflips: " + PlayerPrefs.GetInt ("Frontflips");
		x[18].text = "Wheelies: " + PlayerPrefs.GetInt ("Wheelies");
		x[19].text = "Longest Wheelie: " + PlayerPrefs.GetInt ("LongestWheelie");
		
		// Each total is shown out of 45, nine levels in each of five worlds.
		x[20].text = "Levels Completed: " + compl + "/45";
		x[21].text = "Loser Medals: " + loser + "/45";
		x[22].text = "Bronze Medals: " + bronze + "/45";
		x[23].text = "Silver Medals: " + silver + "/45";
		x[24].text = "Gold Medals: " + gold + "/45";
		x[25].text = "Platinum Medals: " + platinum + "/45";
		x[26].text = "Heroic Medals: " + hc + "/45";
		x[27].text = "Insane Medals: " + insane + "/45";
		x[28].text = "Legendary Medals: " + lege + "/45";
		x[29].text = "Secrets Found: " + secrets + "/45";
	}


}

/*
 * Runs the level-select screen: it steps through worlds, shows each world's lock and price, and
 * lists nine levels with times, deaths, secrets and medals from PlayerPrefs. It also sells world
 * unlocks, stores the difficulty and starts levels. worldCounter is the shared cursor: WorldChange
 * wraps, saves and redraws it, and StartLevel and the purchase coroutines read it. Before a level
 * loads, the linked Garage saves its equipped skins. While the screen runs, a coroutine adds one
 * second per second to TimePlayed.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

    private int worldCounter;
    private int levelCounter;
    public string[] worldName;
    public GameObject worldLock;
    public Image worldImage;
    public Image backgroundImage;
    public GameObject worldUnlock;
    public Sprite[] worldImages;
    public Sprite[] backgroundImages;
    public Text[] worldTexts;
    public int isLocked;
    public Text[] times;
    public Text[] secrets;
    public Text[] deaths;
    public Image[] medal;
    public Image[] hcmedal;
    public Image[] legemedal;
    public Image[] insmedal;
    public Sprite[] extramedals;
    public Sprite[] medals;
    public GameObject[] numbers;
    public GameObject[] levelLocks;
    /// <summary>
    /// 1 when GetLevelInfo found the level unlocked, 0 when locked. StartLevel indexes it with the
    /// 1-based level number minus one.
    /// </summary>
    public int[] canPlay;

    public Image[] levelIcon;
    public Sprite[] diffIcons;
    public Text diffText;
    public Image diffBg;
    public Color[] bgColor;
    public Color[] diffColor;
    public Text camText;
    public Text checkText;
    public GameObject diffMenu;
    private int diffy;

    /// <summary>
    /// Blocks further purchase requests while PurchaseError or UnlockWorld is still running.
    /// </summary>
    private bool canUnlockWorld;

    public GameObject garage;
    public int money;
    public int[] prices;
    public int price;
    public int checkr;

    public Text pricetxt;
    public GameObject worldYN;
    public GameObject errorText;

    public Garage gg;
    #region Start
    // Use this for initialization
    void Start()
    {
        gg = garage.GetComponent<Garage>();
        // diffy is read before Difficulty(0) overwrites the Difficulty pref, so the later
        // Difficulty(diffy) restores the saved choice.
        diffy = PlayerPrefs.GetInt("Difficulty");
        money = PlayerPrefs.GetInt("Money");
        diffMenu.active = false;
        // The first world and its first level are marked unlocked on every start, including after
        // ResetGame wipes the prefs and reloads the scene.
        PlayerPrefs.SetInt("Green Lands Unlocked", 1);
        PlayerPrefs.SetInt("Green Lands 1 Unlocked", 1);
        worldCounter = PlayerPrefs.GetInt("WorldCounter");
        // A step of 0 only redraws the saved world, after wrapping it if it is out of range.
        WorldChange(0);
        Difficulty(0);
        canUnlockWorld = true;
        StartCoroutine(AddTime());
        Difficulty(diffy);
        WorldChange(0);//Why do I have to call this twice?
    }

    void Update()
    {
        Debug.Log(worldCounter);
    }
    IEnumerator AddTime()
    {
        // Each run restarts itself, giving a one-second tick for as long as this behaviour runs.
        // Deactivating the object ends it.
        yield return new WaitForSeconds(1f);
        PlayerPrefs.SetFloat("TimePlayed", PlayerPrefs.GetFloat("TimePlayed") + 1);
        Debug.Log("Add 1 Second");
        StartCoroutine(AddTime());
    }

    public void ResetGame()
    {
        // Wipes every pref, including unlocks, ownership and the FirstTime flag. Then Money is set
        // to 10000 and the current scene reloads, so Start runs again.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Money", 10000);
        Application.LoadLevel(Application.loadedLevel);
    }
    #endregion
    #region WorldChange
    public void WorldChange(int i)
    {
        //SET WORLD YES NO TO INVISIBLE
        WorldYesNo(0);


        // Wrap example with 3 worlds: counter 2 plus 1 gives 3, which resets to 0, and counter 0
        // minus 1 gives -1, which becomes 2.
        worldCounter += i;

        if (worldCounter >= worldName.Length)
        {
            worldCounter = 0;
        }
        if (worldCounter < 0)
        {
            worldCounter = worldName.Length - 1;
        }
        //we set the price
        price = prices[worldCounter];
        //We change the images
        worldImage.sprite = worldImages[worldCounter];
        backgroundImage.sprite = backgroundImages[worldCounter];
        worldTexts[0].text = worldName[worldCounter];
        worldTexts[1].text = worldName[worldCounter];

        GetWorldStats(worldCounter);
        GetLevelInfo();

        // Saved as WorldName and WorldCounter; Start reads WorldCounter back.
        PlayerPrefs.SetString("WorldName", worldName[worldCounter]);
        //Saves the counter
        PlayerPrefs.SetInt("WorldCounter", worldCounter);
        Debug.Log(worldName[worldCounter]);
    }

    private void GetWorldStats(int i)
    {
        // The world key is the name plus "Unlocked" with nothing between. Start's "Green Lands
        // Unlocked" key therefore matches only if the name entry ends in a space, as in "Green
        // Lands ". The level keys here, in GetLevelInfo and in UnlockWorld follow the same rule.
        // Values other than 0 or 1 leave the lock objects as they were.
        isLocked = PlayerPrefs.GetInt(worldName[i] + "Unlocked");
        pricetxt.text = "" + prices[i];
        //SET PANEL INVISIBLE
        WorldYesNo(0);

        if (isLocked == 0)
        {
            worldLock.active = true;
            worldUnlock.active = true;
            //Locked's "animation"
            worldLock.GetComponent<Animation>().Play("Lockd");
            Debug.Log("Lockd");
        }
        if (isLocked == 1)
        {
            worldUnlock.active = false;
            worldLock.active = false;
        }
    }

    public void GetLevelInfo()
    {
        for (int i = 0; i < 9; i++)
        {
            // Level keys join the world name and the 1-based level number, such as "Green Lands 1
            // Unlocked" style names built from worldName. The medal pref indexes medals, so it
            // must stay within that array.
            if(PlayerPrefs.GetInt("" + worldName[worldCounter] + (i+1) + " Unlocked") == 0)
            {
                times[i].text = "-";
                secrets[i].text = "-";
                deaths[i].text = "-";
                numbers[i].active = false;
                levelLocks[i].active = true;
                canPlay[i] = 0;
                // Locked levels still take their normal medal from the saved Medal pref, which
                // reads 0 when absent, while the three extra medals fall back to sprite 0.
                medal[i].sprite = medals[PlayerPrefs.GetInt(worldName[worldCounter] + (i + 1) + " Medal")];
                hcmedal[i].sprite = extramedals[0];
                insmedal[i].sprite = extramedals[0];
                legemedal[i].sprite = extramedals[0];
            }
            if(PlayerPrefs.GetInt("" + worldName[worldCounter] + (i + 1) + " Unlocked") == 1)
            {
                // The stored seconds become mm:ss. For example, 125.7 gives minutes (125.7 - 5.7)
                // / 60 = 2 and seconds 5, shown as "02:05".
                float time = PlayerPrefs.GetFloat(worldName[worldCounter] + (i + 1) + " Time");
                var minutes = (time - time % 60) / 60;
                time = (int)(time % 60);
                times[i].text = "" + minutes.ToString("00") + ":" + time.ToString("00");
                if(PlayerPrefs.GetInt(worldName[worldCounter] + (i + 1) + " Secret") == 0)
                {
                    secrets[i].text = "Not Found";
                }
                else
                {
                    secrets[i].text = "Found";
                }
                if(PlayerPrefs.GetInt(worldName[worldCounter] + (i + 1) + " Heroic") == 1)
                {
                    hcmedal[i].sprite = extramedals[1];
                }
                else
                {
                    hcmedal[i].sprite = extramedals[0];
                }
                if (PlayerPrefs.GetInt(worldName[worldCounter] + (i + 1) + " Insane") == 1)
                {
                    insmedal[i].sprite = extramedals[2];
                }
                else
                {
                    insmedal[i].sprite = extramedals[0];
                }
                if (PlayerPrefs.GetInt(worldName[worldCounter] + (i + 1) + " Legendary") == 1)
                {
                    legemedal[i].sprite = extramedals[3];
                }
                else
                {
                    legemedal[i].sprite = extramedals[0];
                }

                // This key has no space before "Deaths", unlike the other level keys.
                deaths[i].text = "" + PlayerPrefs.GetInt(worldName[worldCounter] + (i + 1) + "Deaths");
                medal[i].sprite = medals[PlayerPrefs.GetInt(worldName[worldCounter] + (i + 1) + " Medal")];
                numbers[i].active = true;
                levelLocks[i].active = false;
                canPlay[i] = 1;
            }
        }
    }
    #endregion
    #region levelStart
    public void StartLevel(int i)
    {
        // Skins are saved first, so the equipped choices are in PlayerPrefs before the level scene
        // loads. i is 1-based: level 1 checks canPlay[0] and loads the scene named after the world
        // plus "1". LoadScene takes effect after this frame, so LevelNro is still written first.
        gg.SetSkins();
        levelCounter = i;
        if(canPlay[i-1] == 1)
        {
            SceneManager.LoadScene(worldName[worldCounter] + i);
            PlayerPrefs.SetInt("LevelNro", i);
        }
        if(canPlay[i-1] == 0)
        {
            RequestLevelPurchase();
        }

    }

    private void RequestLevelPurchase()
    {
    }
    #endregion
    #region WorldUnlock
    /// <summary>
    /// 0 hides the world purchase panel and 1 shows it; other values leave it unchanged.
    /// </summary>
    public void WorldYesNo(int i)
    {
        switch (i)
        {
            case 0:
                worldYN.active = false;
                break;
            case 1:
                worldYN.active = true;
                break;
        }
    }

    //We request a purchase, it just answers a newly thrown question
    public void RequestWorldPurchase()
    {
        WorldYesNo(0);
        // For example, money 1000 and price 750 leave checkr 250, so the unlock starts. Price 1200
        // leaves -200, and the error shows for one second. The flag stays false until the started
        // coroutine finishes.
        if (canUnlockWorld)
        {
            canUnlockWorld = false;
            money = PlayerPrefs.GetInt("Money");
            checkr = money - prices[worldCounter];
            Debug.Log(checkr);

            if (checkr >= 0)
            {
                StartCoroutine(UnlockWorld());
            }
            else
            {
                StartCoroutine(PurchaseError());
            }
        }
    }
    IEnumerator PurchaseError()
    {
        errorText.active = true;
        yield return new WaitForSeconds(1f);
        errorText.active = false;
        canUnlockWorld = true;
    }
    IEnumerator UnlockWorld()
    {
        // Money is taken at once, but the unlock flags are written only after three seconds of
        // animation. Garage then rereads Money so its cash stays in step.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - prices[worldCounter]);
        yield return new WaitForSeconds(1f);
        worldLock.GetComponent<Animation>().Play("Unlock");
        yield return new WaitForSeconds(2f);
        worldUnlock.active = false;
        PlayerPrefs.SetInt(worldName[worldCounter] + "Unlocked", 1);
        PlayerPrefs.SetInt(worldName[worldCounter] + "1 Unlocked", 1);
        canUnlockWorld = true;
        garage.GetComponent<Garage>().UpdateCashText();
    }
    #endregion
    //DIFFICULTY
    #region Difficulty
    public void DiffSelection()
    {
        diffMenu.active = true;
    }

    public void Difficulty(int i)
    {
        for (int x = 0; x < 9; x++)
        {
            levelIcon[x].sprite = diffIcons[i];
        }
        diffBg.color = bgColor[i];
        diffText.color = diffColor[i];
        diffMenu.active = false;
        //saves
        PlayerPrefs.SetInt("Difficulty", i);
        // Case 0 is Normal, 1 Heroic, 2 Insane and 3 Legend; i must also be a valid index into
        // diffIcons, bgColor and diffColor. Only case 3 sets "Legendary"; the others clear it.
        switch (i)
        {
            case 0:
                camText.text = "+ normal camera";
                checkText.text = "+ checkpoints";
                diffText.text = "Normal";
                PlayerPrefs.SetInt("Heroic", 0);
                PlayerPrefs.SetInt("Insane", 0);
                PlayerPrefs.SetInt("Legendary", 0);
                break;
            case 1:
                camText.text = "+ spinning camera";
                checkText.text = "+ checkpoints";
                diffText.text = "Heroic";
                PlayerPrefs.SetInt("Heroic", 1);
                PlayerPrefs.SetInt("Insane", 0);
                PlayerPrefs.SetInt("Legendary", 0);
                break;
            case 2:
                camText.text = "+ normal camera";
                checkText.text = "+ no checkpoints";
                diffText.text = "Insane";
                PlayerPrefs.SetInt("Heroic", 0);
                PlayerPrefs.SetInt("Insane", 1);
                PlayerPrefs.SetInt("Legendary", 0);
                break;
            case 3:
                camText.text = "+ spinning camera";
                checkText.text = "+ no checkpoints";
                diffText.text = "Legend";
                // Legend turns on Heroic and Insane too, so code that checks either flag also sees
                // it set under Legend.
                PlayerPrefs.SetInt("Heroic", 1);
                PlayerPrefs.SetInt("Insane", 1);
                PlayerPrefs.SetInt("Legendary", 1);
                break;
        }
    }
    #endregion
}

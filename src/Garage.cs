/*
 * Runs the garage shop for six item categories, numbered 0 bike, 1 outfit, 2 wheel, 3 trail, 4
 * flag, 5 engine wherever menuc picks one. Each category has an owned array filled from
 * "<Category><n>Owned" prefs, a previewed index (bikec and siblings) set by the Select methods,
 * and an equipped index (_bikec and siblings) read in GetEquipped and saved only by SetSkins. All
 * categories share the prodtext, betext and potext labels, so the latest Select or ChangeStore
 * call decides them. Buying writes money and ownership straight to PlayerPrefs, then reloads cash
 * and owned arrays from there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Garage : MonoBehaviour {

    /// <summary>
    /// Shared copy of the Money pref. Buy compares prices against it, so it must be refreshed
    /// through UpdateCashText whenever Money changes, as LevelSelection's world unlock does.
    /// </summary>
    public static int cash;

    public Text headerCashText;

    public string[] bikename;
    public string[] wheelname;
    public string[] outfitname;
    public string[] enginename;
    public string[] trailname;
    public string[] flagname;

    public int[] bikeprice;
    public int[] wheelprice;
    public int[] outfitprice;
    public int[] engineprice;
    public int[] trailprice;
    public int[] flagprice;

    /// <summary>
    /// Owned flags per item index, 1 owned and 0 not. Any other value matches neither branch in the
    /// Select, ChangeStore, RequestBuyEquip and Buy checks, so the labels stay unchanged.
    /// </summary>
    private int[] bikeowned;
    private int[] wheelowned;
    private int[] outfitowned;
    private int[] engineowned;
    private int[] trailowned;
    private int[] flagowned;

    public Text prodtext;
    public Text betext;
    public Text potext;

    private int gCount = 0;

    //New images db
    private int bikec = 0, outc = 0, wheelc = 0, flagc = 0, engc = 0, trailc = 0;
    /// <summary>
    /// Equipped indices, one per category. They index the same name, price and sprite arrays as the
    /// preview indices, so those arrays must be long enough for any saved value.
    /// </summary>
    private int _bikec = 0, _outc = 0, _wheelc = 0, _flagc = 0, _engc = 0, _trailc = 0;
    private bool spinning = false;
    public Image[] bike;
    public Image[] wheels;
    public Image rider;
    public Sprite[] wheelsImgs;
    public Sprite[] backwheelImgs;
    public Sprite[] bikeImgs;
    public Sprite[] riderImgs;
    public Sprite[] suspImgs;
    public Sprite[] axImgs;
    public GameObject storeBar;
    public GameObject yesno;
    public GameObject notenaf;
    /// <summary>
    /// One bar per category, indexed like menuc.
    /// </summary>
    public GameObject[] bars;
    public Image[] menuImages;
    /// <summary>
    /// Category whose bar is showing, 0 to 5. RequestBuyEquip and Buy act on this category's
    /// preview index.
    /// </summary>
    private int menuc;
    /// <summary>
    /// Cleared while SwitchingMenu runs, so taps during the 0.3 to 0.6 second slide are ignored.
    /// </summary>
    private bool canSwitch;
    /// <summary>
    /// Target of the store bar slide, read by Menu every frame: 0 moves it toward local y 0, and 1
    /// moves it toward y 340.
    /// </summary>
    private int lerpc;

    // Use this for initialization
    void Start () {
        menuc = 0;
        lerpc = 0;

        // The owned arrays are sized from the name arrays and must exist before GetOwned fills
        // them. GetEquipped comes last because its Select calls read those arrays and the equipped
        // indices.
        bikeowned = new int[bikename.Length];
        outfitowned = new int[outfitname.Length];
        wheelowned = new int[wheelname.Length];
        trailowned = new int[trailname.Length + 1];
        flagowned = new int[flagname.Length];
        engineowned = new int[enginename.Length];
        canSwitch = true;

        cash = PlayerPrefs.GetInt("Money");
        headerCashText.text = "" + cash;

        GetOwned();
        GetEquipped();
    }

    //Changes the color of the images, green if selected, white if not
    private void ChangeColors(int i)
    {
        // Resets every tab image and then tints tab i, so i must be a valid index into menuImages.
        for (int x = 0; x < menuImages.Length; x++)
        {
            menuImages[x].color = Color.white;
        }
        menuImages[i].color = Color.green;
    }
    //Makes them all white, for swapping menu
    private void AllWhite()
    {
        for (int i = 0; i < menuImages.Length; i++)
        {
            menuImages[i].color = Color.white;
        }
        // Clearing lerpc also slides the store bar back down on the next Update, which is how
        // tapping the open tab closes it.
        lerpc = 0;
    }
    //returns what the users has equipped
    private void GetEquipped()
    {
        //We need to get what the user has at this point
        _bikec = PlayerPrefs.GetInt("Bike");
        _wheelc = PlayerPrefs.GetInt("Wheel");
        _engc = PlayerPrefs.GetInt("Engine");
        _trailc = PlayerPrefs.GetInt("Trail");
        _outc = PlayerPrefs.GetInt("Outfit");
        _flagc = PlayerPrefs.GetInt("Flag");

        // Previewing each equipped item puts the preview sprites in the equipped state. The outfit
        // call runs last, so its name and button text are what the shared labels show afterwards.
        SelectBike(_bikec);
        SelectEngine(_engc);
        SelectFlag(_flagc);
        SelectWheels(_wheelc);
        SelectTrail(_trailc);
        SelectOutfit(_outc);
    }
    //Keeps track of what user has bought, loaded from playerprefs
    private void GetOwned()
    {
        for (int i = 0; i < bikename.Length; i++)
        {
            // Keys join category, index and "Owned", for example "Bike2Owned". A missing key reads
            // 0, so items never bought count as not owned.
            bikeowned[i] = PlayerPrefs.GetInt("Bike" + i + "Owned");
        }

        for (int i = 0; i < outfitname.Length; i++)
        {
            outfitowned[i] = PlayerPrefs.GetInt("Outfit" + i + "Owned");
        }

        for (int i = 0; i < wheelname.Length; i++)
        {
            wheelowned[i] = PlayerPrefs.GetInt("Wheel" + i + "Owned");
        }

        for (int i = 0; i < trailname.Length; i++)
        {
            trailowned[i] = PlayerPrefs.GetInt("Trail" + i + "Owned");
        }

        for (int i = 0; i < flagname.Length; i++)
        {
            flagowned[i] = PlayerPrefs.GetInt("Flag" + i + "Owned");
        }

        for (int i = 0; i < enginename.Length; i++)
        {
            engineowned[i] = PlayerPrefs.GetInt("Engine" + i + "Owned");
        }

    }
    //Money text at the top of the screen
    public void UpdateCashText()
    {
        // Rereads Money rather than trusting cash, so it also picks up spending done by
        // LevelSelection.
        cash = PlayerPrefs.GetInt("Money");
        headerCashText.text = "" + cash;
    }
    //Calls simple functions every frame
    void Update () {
        Menu(lerpc);//Moves the store panel
        SpinWheels();//If wheels are spinning, spin
        Debug.Log(bikec + " " + _bikec);
    }
    //If true wheels spin, else no
    private void SpinWheels()
    {
        if (spinning)
        {
            // Turns 150 degrees per second about the negative z axis. Scaling by frame time keeps
            // the speed independent of frame rate, and both wheels turn in step.
            wheels[0].transform.Rotate((-Vector3.forward) * 150f * Time.deltaTime);

            wheels[1].transform.Rotate((-Vector3.forward) * 150f * Time.deltaTime);
        }
    }
    public void SetSkins()
    {
        // Persists the equipped indices, not the previewed ones. LevelSelection.StartLevel calls
        // this before loading a level, and GetEquipped reads the same keys on the next Start.
        PlayerPrefs.SetInt("Bike", _bikec);
        PlayerPrefs.SetInt("Wheel", _wheelc);
        PlayerPrefs.SetInt("Engine", _engc);
        PlayerPrefs.SetInt("Trail", _trailc);
        PlayerPrefs.SetInt("Outfit", _outc);
        PlayerPrefs.SetInt("Flag", _flagc);
    }
    //Switches the store menu, and hides the old one
    public void SwitchMenu(int i)
    {
        // With the panel idle there are three outcomes: a closed panel opens on tab i, an open
        // panel on another tab swaps to i, and an open panel on the same tab closes via AllWhite.
        // While canSwitch is false, every tap is dropped.
        if(canSwitch && lerpc == 0)
        {
            canSwitch = false;
            StartCoroutine(SwitchingMenu(i));
            ChangeColors(i);
        }
        if(canSwitch && lerpc == 0)
        {
            canSwitch = false;
            StartCoroutine(SwitchingMenu(i));
            ChangeColors(i);
        }

        if(canSwitch && lerpc == 1 && menuc != i)
        {
            canSwitch = false;
            StartCoroutine(SwitchingMenu(i));
            ChangeColors(i);
        }
        if (canSwitch && lerpc == 1 && menuc == i)
        {
            AllWhite();
        }
    }
    IEnumerator SwitchingMenu(int i)
    {
        // When the bar is up, it first drops for 0.3 seconds so the contents change while hidden.
        // After it rises again, another 0.3 seconds pass before canSwitch allows the next switch.
        if(lerpc != 0)
        {
            lerpc = 0;
            yield return new WaitForSeconds(0.3f);
        }
        ChangeStore(i);
        lerpc = 1;
        yield return new WaitForSeconds(0.3f);
        canSwitch = true;
    }

    //Hides the bar, change it to show again
    private void StoreBars(int i)
    {
        // Deactivates every bar and then activates bar i, so only one stays visible. i must be
        // below bars.Length.
        for (int x = 0; x < bars.Length; x++)
        {
            bars[x].active = false;
        }
        bars[i].active = true;
    }

    // Changes the buttons and text, and stuff, also updates what the user has equipped
    private void ChangeStore(int i)
    {
        // Each case resets that category's preview index to the equipped item, so the owned branch
        // always finds them equal and shows "Equipped". For example, an owned, equipped bike 2
        // gives the labels bike name 2, "Equipped" and "Owned". Only labels and the preview index
        // are reset; sprites stay as the last Select call left them until ResetEquip runs.
        menuc = i;
        StoreBars(menuc);

        switch (i)
        {
            case 0:
                //we set the text to what we have equipped/owned
                prodtext.text = bikename[_bikec];
                bikec = _bikec;
                //Then we decide what the button and price text says
                if (bikeowned[bikec] == 0)
                {
                    betext.text = "Buy";
                    potext.text = "" + bikeprice[bikec];
                }
                if (bikeowned[bikec] == 1)
                {
                    if (bikec == _bikec)
                    {
                        betext.text = "Equipped";
                    }
                    potext.text = "Owned";
                }
                break;
                //With the same logic, we set the rest of the logic
            case 1:
                prodtext.text = outfitname[_outc];
                outc = _outc;
                if (outfitowned[outc] == 0)
                {
                    betext.text = "Buy";
                    potext.text = "" + outfitprice[outc];
                }
                if (outfitowned[outc] == 1)
                {
                    if (outc == _outc)
                    {
                        betext.text = "Equipped";
                    }
                    potext.text = "Owned";
                }
                break;
            case 2:
                prodtext.text = wheelname[_wheelc];
                wheelc = _wheelc;
                if (wheelowned[wheelc] == 0)
                {
                    betext.text = "Buy";
                    potext.text = "" + wheelprice[wheelc];
                }
                if (wheelowned[wheelc] == 1)
                {
                    if (wheelc == _wheelc)
                    {
                        betext.text = "Equipped";
                    }
                    potext.text = "Owned";
                }
                break;
            case 3:
                prodtext.text = trailname[_trailc];
                trailc = _trailc;
                Debug.Log(i);
                if (trailowned[trailc] == 0)
                {
                    betext.text = "Buy";
                    potext.text = "" + trailprice[trailc];
                }
                if (trailowned[trailc] == 1)
                {
                    if (trailc == _trailc)
                    {
                        betext.text = "Equipped";
                    }
                    potext.text = "Owned";
                }
                break;
            case 4:
                prodtext.text = flagname[_flagc];
                flagc = _flagc;
                if (flagowned[flagc] == 0)
                {
                    betext.text = "Buy";
                    potext.text = "" + flagprice[flagc];
                }
                if (flagowned[flagc] == 1)
                {
                    if (flagc == _flagc)
                    {
                        betext.text = "Equipped";
                    }
                    potext.text = "Owned";
                }
                break;
            case 5:
                prodtext.text = enginename[_engc];
                engc = _engc;
                if (engineowned[engc] == 0)
                {
                    betext.text = "Buy";
                    potext.text = "" + engineprice[engc];
                }
                if (engineowned[engc] == 1)
                {
                    if (engc == _engc)
                    {
                        betext.text = "Equipped";
                    }
                    potext.text = "Owned";
                }
                break;
        }
    }
    //Shows the store panel, wherever we are with skins
    private void Menu(int i)
    {
        switch (i)
        {
            case 0:
                // Lerp moves a share of the remaining distance each frame, with t = 50 ×
                // deltaTime. At 60 fps that is about 83 percent. Lerp clamps t to 1, so at 50 fps
                // or slower the bar jumps straight to its target. Assigning a Vector2 also sets
                // local z to 0.
                storeBar.transform.localPosition = Vector2.Lerp(storeBar.transform.localPosition, new Vector2(0f, 0f), 50f * Time.deltaTime);
                break;
            case 1:
                storeBar.transform.localPosition = Vector2.Lerp(storeBar.transform.localPosition, new Vector2(0f, 340f), 50f * Time.deltaTime);
                break;
        }
    }

    // Returns the preview image to what the user has equipped
    public void ResetEquip()
    {
        // Only the bike, wheel and rider sprites are restored. Trail, flag and engine have no
        // preview sprite here, and the labels are left as they were.
        bike[0].sprite = bikeImgs[_bikec];
        bike[1].sprite = suspImgs[_bikec];
        bike[2].sprite = axImgs[_bikec];
        wheels[0].sprite = wheelsImgs[_wheelc];
        wheels[1].sprite = backwheelImgs[_wheelc];
        rider.sprite = riderImgs[_outc];
    }

    //If true, wheels spin
    public void Spin(bool spin)
    {
        // Each call flips spinning, whatever value spin has.
        if (!spinning)
        {
            spinning = true;
        }
        else if (spinning)
        {
            spinning = false;
        }
    }

    // If player presses buy button
    public void RequestBuyEquip()
    {
        // For an unowned preview this only opens the yesno panel, which Buy and DontBuy both close
        // again. For an owned one it equips at once by copying the preview index into the equipped
        // index. Equipping changes fields only; PlayerPrefs keep the old choice until SetSkins
        // runs.
        switch (menuc)
        {
            case 0:
                if(bikeowned[bikec] == 0)
                {
                    yesno.active = true;//Request
                }
                if (bikeowned[bikec] == 1)
                {
                    _bikec = bikec;//We equip it
                    betext.text = "Equipped";
                }
                break;
            case 1:
                if (outfitowned[outc] == 0)
                {
                    yesno.active = true;//Request
                }
                if (outfitowned[outc] == 1)
                {
                    _outc = outc;//We equip it
                    betext.text = "Equipped";
                }
                break;
            case 2:
                if (wheelowned[wheelc] == 0)
                {
                    yesno.active = true;//Request
                }
                if (wheelowned[wheelc] == 1)
                {
                    _wheelc = wheelc;//We equip it
                    betext.text = "Equipped";
                }
                break;
            case 3:
                if (trailowned[trailc] == 0)
                {
                    yesno.active = true;//Request
                }
                if (trailowned[trailc] == 1)
                {
                    _trailc = trailc;//We equip it
                    betext.text = "Equipped";
                }
                break;
            case 4:
                if (flagowned[flagc] == 0)
                {
                    yesno.active = true;//Request
                }
                if (flagowned[flagc] == 1)
                {
                    _flagc = flagc;//We equip it
                    betext.text = "Equipped";
                }
                break;
            case 5:
                if (engineowned[engc] == 0)
                {
                    yesno.active = true;//Request
                }
                if (engineowned[engc] == 1)
                {
                    _engc = engc;//We equip it
                    betext.text = "Equipped";
                }
                break;
        }
    }

    IEnumerator NotEnough()
    {
        // Shows the not-enough-money notice for one second. If calls overlap, each one hides the
        // notice when its own second ends.
        notenaf.active = true;
        yield return new WaitForSeconds(1f);
        notenaf.active = false;
    }
	// If we buy, we call this
    public void Buy()
    {
        // Acts only if the previewed item in the current category is unowned. For example, cash
        // 500 and price 300 write Money 200, add 300 to MoneySpent and mark the item owned. With
        // cash 200, the same item starts NotEnough and nothing is written.
        switch (menuc)
        {
            case 0:
                if (bikeowned[bikec] == 0)
                {
                    if (cash >= bikeprice[bikec])
                    {
                        //We buy it
                        PlayerPrefs.SetInt("Money", cash - bikeprice[bikec]);
                        PlayerPrefs.SetInt("MoneySpent", PlayerPrefs.GetInt("MoneySpent") + bikeprice[bikec]);
                        PlayerPrefs.SetInt("Bike" + bikec + "Owned", 1);
                        // Reselecting reloads the owned flags, so the price label turns to
                        // "Owned". Buying does not change the equipped index.
                        SelectBike(bikec);
                    }
                    else
                    {
                        StartCoroutine(NotEnough());
                    }
                }
                break;
            case 1:
                if (outfitowned[outc] == 0)
                {
                    if (cash >= outfitprice[outc])
                    {
                        //We buy it
                        PlayerPrefs.SetInt("Money", cash - outfitprice[outc]);
                        PlayerPrefs.SetInt("MoneySpent", PlayerPrefs.GetInt("MoneySpent") + outfitprice[outc]);
                        PlayerPrefs.SetInt("Outfit" + outc + "Owned", 1);
                        SelectOutfit(outc);
                    }
                    else
                    {
                        StartCoroutine(NotEnough());
                    }
                }
                break;
            case 2:
                if (wheelowned[wheelc] == 0)
                {
                    if (cash >= wheelprice[wheelc])
                    {
                        //We buy it
                        PlayerPrefs.SetInt("Money", cash - wheelprice[wheelc]);
                        PlayerPrefs.SetInt("MoneySpent", PlayerPrefs.GetInt("MoneySpent") + wheelprice[wheelc]);
                        PlayerPrefs.SetInt("Wheel" + wheelc + "Owned", 1);
                        SelectWheels(wheelc);
                    }
                    else
                    {
                        StartCoroutine(NotEnough());
                    }
                }
                break;
            case 3:
                if (trailowned[trailc] == 0)
                {
                    if (cash >= trailprice[trailc])
                    {
                        //We buy it
                        PlayerPrefs.SetInt("Money", cash - trailprice[trailc]);
                        PlayerPrefs.SetInt("MoneySpent", PlayerPrefs.GetInt("MoneySpent") + trailprice[trailc]);
                        PlayerPrefs.SetInt("Trail" + trailc + "Owned", 1);
                        SelectTrail(trailc);
                    }
                    else
                    {
                        StartCoroutine(NotEnough());
                    }
                }
                break;
            case 4:
                if (flagowned[flagc] == 0)
                {
                    if (cash >= flagprice[flagc])
                    {
                        //We buy it
                        PlayerPrefs.SetInt("Money", cash - flagprice[flagc]);
                        PlayerPrefs.SetInt("MoneySpent", PlayerPrefs.GetInt("MoneySpent") + flagprice[flagc]);
                        PlayerPrefs.SetInt("Flag" + flagc + "Owned", 1);
                        SelectFlag(flagc);
                    }
                    else
                    {
                        StartCoroutine(NotEnough());
                    }
                }
                break;
            case 5:
                if (engineowned[engc] == 0)
                {
                    if (cash >= engineprice[engc])
                    {
                        //We buy it
                        PlayerPrefs.SetInt("Money", cash - engineprice[engc]);
                        PlayerPrefs.SetInt("MoneySpent", PlayerPrefs.GetInt("MoneySpent") + engineprice[engc]);
                        PlayerPrefs.SetInt("Engine" + engc + "Owned", 1);
                        SelectEngine(engc);
                    }
                    else
                    {
                        StartCoroutine(NotEnough());
                    }
                }
                break;
        }
        // These lines run for every category and outcome, including a refusal for lack of cash.
        // The panel closes, and cash and owned flags are reread from PlayerPrefs. A scene object
        // named Statistics with a Statistics component must exist, or calling GetComponent on
        // Find's null result throws.
        yesno.active = false;
        UpdateCashText();
        GetOwned();
        GameObject.Find("Statistics").GetComponent<Statistics>().GetStats();
    }
    //On we do not buy
    public void DontBuy()
    {
        yesno.active = false;
    }

    //Most of these funcitons do the same logic, except for each skin and each text.
    //Applies logic from above, when user selects skin again to preview
    public void SelectBike(int i)
    {
        // For an unowned item the labels show "Buy" and the price. For an owned item they show
        // "Owned", plus "Equipped" or "Equip" depending on whether i is the equipped index. i must
        // be valid for the name, price and sprite arrays.
        GetOwned();
        bikec = i;
        bike[0].sprite = bikeImgs[i];
        bike[1].sprite = suspImgs[i];
        bike[2].sprite = axImgs[i];
        prodtext.text = bikename[i];

        if (bikeowned[i] == 0)
        {
            betext.text = "Buy";
            potext.text = "" + bikeprice[i];
        }
        if (bikeowned[i] == 1)
        {
            if (bikec == _bikec)
            {
                betext.text = "Equipped";
            }
            if (bikec != _bikec)
            {
                betext.text = "Equip";
            }
            potext.text = "Owned";
        }
    }
    public void SelectOutfit(int i)
    {
        GetOwned();
        outc = i;
        Debug.Log(outc + " " + _outc);
        rider.sprite = riderImgs[i];
        prodtext.text = outfitname[i];
        if (outfitowned[i] == 0)
        {
            betext.text = "Buy";
            potext.text = "" + outfitprice[i];
        }
        if (outfitowned[i] == 1)
        {
            if (outc == _outc)
            {
                betext.text = "Equipped";
            }
            if (outc != _outc)
            {
                betext.text = "Equip";
            }
            potext.text = "Owned";
        }
    }
    public void SelectWheels(int i)
    {
        GetOwned();
        wheelc = i;
        wheels[0].sprite = wheelsImgs[i];
        wheels[1].sprite = backwheelImgs[i];
        prodtext.text = wheelname[i];
        if (wheelowned[i] == 0)
        {
            betext.text = "Buy";
            potext.text = "" + wheelprice[i];
        }
        if (wheelowned[i] == 1)
        {
            if (wheelc == _wheelc)
            {
                betext.text = "Equipped";
            }
            if (wheelc != _wheelc)
            {
                betext.text = "Equip";
            }
            potext.text = "Owned";
        }
    }
    public void SelectTrail(int i)
    {
        GetOwned();
        trailc = i;
        // Trail, flag and engine selections change only the labels, since no preview sprite is
        // tied to them.
        prodtext.text = trailname[i];
        if (trailowned[i] == 0)
        {
            betext.text = "Buy";
            potext.text = "" + trailprice[i];
        }
        if (trailowned[i] == 1)
        {
            if (trailc == _trailc)
            {
                betext.text = "Equipped";
            }
            if (trailc != _trailc)
            {
                betext.text = "Equip";
            }
            potext.text = "Owned";
        }
    }
    public void SelectFlag(int i)
    {
        GetOwned();
        flagc = i;
        prodtext.text = flagname[i];
        if (flagowned[i] == 0)
        {
            betext.text = "Buy";
            potext.text = "" + flagprice[i];
        }
        if (flagowned[i] == 1)
        {
            if (flagc == _flagc)
            {
                betext.text = "Equipped";
            }
            if (flagc != _flagc)
            {
                betext.text = "Equip";
            }
            potext.text = "Owned";
        }
    }
    public void SelectEngine(int i)
    {
        GetOwned();
        engc = i;
        prodtext.text = enginename[i];
        if (engineowned[i] == 0)
        {
            betext.text = "Buy";
            potext.text = "" + engineprice[i];
        }
        if (engineowned[i] == 1)
        {
            if (engc == _engc)
            {
                betext.text = "Equipped";
            }
            if (engc != _engc)
            {
                betext.text = "Equip";
            }
            potext.text = "Owned";
        }
    }
}

/*
 * Drives the menu screens by calling their public handlers directly, then checks texts, sprites,
 * active flags and PlayerPrefs. Most tests take their objects from Scene.Menu, which loads a clean
 * install and wires the garage, statistics and level selection with fixed names and prices; the
 * others load a scene and add a single component. PlayerPrefs are cleared only by that load, so
 * values written earlier in a test carry into its later steps, and several checks depend on this.
 * Timed steps such as the splash redirect, the world unlock and the error boxes are checked on
 * both sides of their delay.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void FirstStartSavesTheStarterItemsOnceThenLoadsTheMenu () {
		Scene.Load("Splash");
		Host.Add<FirstTimeSetup>("Setup");
		// At 1.2 s the splash is still loaded but every starter key is already 1; 0.1 s more loads
		// Menu.
		Host.Run(1.2f);
		Assert.Equal("Splash", Application.loadedLevelName);
		foreach (string key in new[] { "Bike0Owned", "Outfit0Owned", "Wheel0Owned", "Wheel1Owned", "Engine0Owned", "ControlLayout" }) {
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		}
		Host.Run(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);

		// A second setup without Scene.Load finds the earlier prefs and must leave ControlLayout
		// at 0.
		PlayerPrefs.SetInt("ControlLayout", 0);
		Host.Add<FirstTimeSetup>("Setup");
		Host.Run(0.02f);
		Assert.Equal(0, PlayerPrefs.GetInt("ControlLayout"));
	}

	[Fact]
	public void MenuShowsOnlyTheChosenPanel () {
		Scene.Load("Menu");
		MenuNav nav = Host.Add<MenuNav>("Navigation");
		nav.panels = System.Array.ConvertAll(Host.Objects(5), o => o.transform);
		nav.prevBtn = new GameObject("Previous");
		Host.Run(0.02f);
		// Before any navigation, the previous button is hidden.
		Assert.False(nav.prevBtn.active);

		// Navigate(2) puts panel 2 at x 0 and parks every other panel at 5000.
		nav.Navigate(2);
		Host.Run(0.02f);
		Assert.True(nav.prevBtn.active);
		for (int i = 0; i < 5; i++) {
			Assert.Equal(i == 2 ? 0 : 5000, nav.panels[i].localPosition.x);
		}
		// After Navigate(4) and then Navigate(1), panel 3 is at 0 and panel 1 is parked.
		nav.Navigate(4);
		nav.Navigate(1);
		Assert.Equal(0, nav.panels[3].localPosition.x);
		Assert.Equal(5000, nav.panels[1].localPosition.x);
	}

	[Fact]
	public void OptionsToggleAndSave () {
		Scene.Load("Menu");
		Options options = Host.Add<Options>("Options");
		options.soundImage = Host.Add<Image>("Sound");
		options.musicImage = Host.Add<Image>("Music");
		options.soundSprite = Host.Sprites(2);
		options.musicSprite = Host.Sprites(2);
		options.layoutText = Scene.Many<Text>(4);
		Host.Run(0.02f);
		Assert.Equal("Tilt Right", options.layoutText[0].text);

		// One call to each toggle shows sprite 1 for sound and music, shifts the layout texts and
		// brings the three prefs to a sum of 3. A second call shows sprite 0, puts "Brake" in text
		// 3 and brings the sum to 0.
		options.Sounds();
		options.Music();
		options.Layout();
		Assert.Same(options.soundSprite[1], options.soundImage.sprite);
		Assert.Same(options.musicSprite[1], options.musicImage.sprite);
		Assert.Equal("Gas Brake Tilt Left Tilt Right", string.Join(" ", System.Array.ConvertAll(options.layoutText, t => t.text)));
		Assert.Equal(1, PlayerPrefs.GetInt("Sounds") + PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("ControlLayout") - 2);

		options.Sounds();
		options.Music();
		options.Layout();
		Assert.Same(options.soundSprite[0], options.soundImage.sprite);
		Assert.Same(options.musicSprite[0], options.musicImage.sprite);
		Assert.Equal("Brake", options.layoutText[3].text);
		Assert.Equal(0, PlayerPrefs.GetInt("Sounds") + PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("ControlLayout"));
	}

	[Fact]
	public void WorldBrowserWrapsAndShowsEachLevel () {
		LevelSelection ls = Scene.Menu();
		// Level 2 of the first world gets a full record; note that its deaths key has no space
		// before Deaths.
		PlayerPrefs.SetInt("Green Lands 2 Unlocked", 1);
		PlayerPrefs.SetFloat("Green Lands 2 Time", 135);
		PlayerPrefs.SetInt("Green Lands 2 Secret", 1);
		PlayerPrefs.SetInt("Green Lands 2Deaths", 3);
		PlayerPrefs.SetInt("Green Lands 2 Medal", 4);
		PlayerPrefs.SetInt("Green Lands 2 Heroic", 1);
		Host.Run(0.02f);
		Assert.Equal("Green Lands ", ls.worldTexts[0].text);
		Assert.False(ls.worldLock.active);
		// 135 s is 2 min 15 s, shown as 02:15. Medal 4 picks medals[4], and Heroic puts
		// extramedals[1] on the heroic slot while the insane slot shows extramedals[0].
		Assert.Equal("02:15 Found 3", ls.times[1].text + " " + ls.secrets[1].text + " " + ls.deaths[1].text);
		Assert.Same(ls.medals[4], ls.medal[1].sprite);
		Assert.Same(ls.extramedals[1], ls.hcmedal[1].sprite);
		Assert.Same(ls.extramedals[0], ls.insmedal[1].sprite);
		Assert.False(ls.levelLocks[1].active);
		// Level 1 is open but unplayed, level 3 shows "-" and level 9 is locked.
		Assert.Equal("00:00 Not Found", ls.times[0].text + " " + ls.secrets[0].text);
		Assert.Equal("-", ls.times[2].text);
		Assert.True(ls.levelLocks[8].active);

		// Going back from the first world wraps to the sixth, Downtown, with its image,
		// background, price of 5000 and the "Lockd" animation.
		ls.WorldChange(-1);
		Assert.Equal("Downtown ", ls.worldTexts[1].text);
		Assert.Same(ls.worldImages[5], ls.worldImage.sprite);
		Assert.Same(ls.backgroundImages[5], ls.backgroundImage.sprite);
		Assert.Equal("5000", ls.pricetxt.text);
		Assert.True(ls.worldLock.active);
		Assert.Equal("Lockd", ls.worldLock.GetComponent<Animation>().played);
		// Going forward returns to Green Lands and saves it as WorldName, and one more step
		// reaches Sandstorm.
		ls.WorldChange(1);
		Assert.Equal("Green Lands ", PlayerPrefs.GetString("WorldName"));
		ls.WorldChange(1);
		Assert.Equal("Sandstorm ", ls.worldTexts[0].text);
	}

	[Fact]
	public void WorldPurchaseTakesTheMoneyAndUnlocksOrShowsTheError () {
		LevelSelection ls = Scene.Menu();
		PlayerPrefs.SetInt("Money", 1500);
		Host.Run(0.02f);
		// Sandstorm costs 1000 of the 1500, leaving 500 at once.
		ls.WorldChange(1);
		ls.RequestWorldPurchase();
		Assert.Equal(500, PlayerPrefs.GetInt("Money"));
		// The unlock lands between 2.9 s and 3.1 s. At that point the world and its first level
		// are both unlocked, the lock plays Unlock and the header cash shows 500.
		Host.Run(2.9f);
		Assert.Equal(0, PlayerPrefs.GetInt("Sandstorm Unlocked"));
		Host.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("Sandstorm Unlocked") * PlayerPrefs.GetInt("Sandstorm 1 Unlocked"));
		Assert.Equal("Unlock", ls.worldLock.GetComponent<Animation>().played);
		Assert.Equal("500", GameObject.Find("Cash").GetComponent<Text>().text);

		// Space Station costs 2000, more than the 500 left, so the error shows for under 1.1 s and
		// nothing is spent or unlocked.
		ls.WorldChange(1);
		ls.RequestWorldPurchase();
		Assert.True(ls.errorText.active);
		Host.Run(1.1f);
		Assert.False(ls.errorText.active);
		Assert.Equal(500, PlayerPrefs.GetInt("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("Space Station Unlocked"));
	}

	[Fact]
	public void DifficultyFollowsTheChoice () {
		LevelSelection ls = Scene.Menu();
		Host.Run(0.02f);
		// Difficulty 3 sets the level icon, the background colour, all three texts and all three
		// difficulty prefs.
		ls.Difficulty(3);
		Assert.Same(ls.diffIcons[3], ls.levelIcon[8].sprite);
		Assert.Equal(ls.bgColor[3].b, ls.diffBg.color.b);
		Assert.Equal("Legend + spinning camera + no checkpoints", ls.diffText.text + " " + ls.camText.text + " " + ls.checkText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("Heroic") + PlayerPrefs.GetInt("Insane") + PlayerPrefs.GetInt("Legendary"));

		// A lower choice keeps only its own pref: 1 leaves Heroic set and 2 leaves Insane set.
		ls.Difficulty(1);
		Assert.Equal("Heroic", ls.diffText.text);
		Assert.Equal(ls.diffColor[1].r, ls.diffText.color.r);
		Assert.Equal(1, PlayerPrefs.GetInt("Heroic"));
		Assert.Equal(0, PlayerPrefs.GetInt("Insane") + PlayerPrefs.GetInt("Legendary"));
		ls.Difficulty(2);
		Assert.Equal(1, PlayerPrefs.GetInt("Insane"));
		Assert.Equal(0, PlayerPrefs.GetInt("Heroic"));

		// InsaneSetup.Insane(0) clears Insane on its own.
		new GameObject("Insane").AddComponent<InsaneSetup>().Insane(0);
		Assert.Equal(0, PlayerPrefs.GetInt("Insane"));
	}

	[Fact]
	public void StartLevelSavesSkinsAndLoadsOnlyAnUnlockedLevel () {
		LevelSelection ls = Scene.Menu();
		// Wheel 1 is read during the first run, so changing the pref afterwards shows that
		// StartLevel writes back the value it holds.
		PlayerPrefs.SetInt("Wheel", 1);
		Host.Run(0.02f);
		PlayerPrefs.SetInt("Wheel", 0);
		// Level 2 is locked in the fresh menu, so nothing loads and LevelNro stays 0.
		ls.StartLevel(2);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelNro"));

		// Starting level 1 saves Wheel 1 again, sets LevelNro to 1 and loads "Green Lands 1".
		ls.StartLevel(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Wheel"));
		Assert.Equal("Green Lands 1", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNro"));
	}

	[Fact]
	public void ResetGameWipesThePrefsAndReloads () {
		LevelSelection ls = Scene.Menu();
		PlayerPrefs.SetInt("FirstTime", 1);
		Host.Run(0.02f);
		// Reset clears the prefs, sets Money to 10000 and reloads Menu, which destroys the level
		// selection object.
		ls.ResetGame();
		Assert.Equal(0, PlayerPrefs.GetInt("FirstTime") + PlayerPrefs.GetInt("Green Lands Unlocked"));
		Assert.Equal(10000, PlayerPrefs.GetInt("Money"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(ls);
	}

	[Fact]
	public void GaragePreviewsBuysAndEquips () {
		Scene.Menu();
		PlayerPrefs.SetInt("Money", 150);
		Host.Run(0.02f);
		Garage g = GameObject.Find("Garage").GetComponent<Garage>();
		// Tab 0 shows only bar 0 and tints its image green, and after 0.4 s the store bar sits at
		// 340.
		g.SwitchMenu(0);
		Host.Run(0.4f);
		Assert.True(g.bars[0].active);
		Assert.False(g.bars[1].active);
		Assert.Equal(Color.green.r, g.menuImages[0].color.r);
		Assert.Equal(340, g.storeBar.transform.localPosition.y, 1);

		// Bike 1 costs 100 of the 150. Buying first opens the yes/no box, then saves ownership,
		// leaves 50 and reports the spend in the statistics' Text1.
		g.SelectBike(1);
		Assert.Same(g.bikeImgs[1], g.bike[0].sprite);
		Assert.Equal("Second Buy 100", g.prodtext.text + " " + g.betext.text + " " + g.potext.text);
		g.RequestBuyEquip();
		Assert.True(g.yesno.active);
		g.Buy();
		Assert.False(g.yesno.active);
		Assert.Equal(50, PlayerPrefs.GetInt("Money"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bike1Owned"));
		Assert.Equal("Money Spent: 100", Scene.Label("Text1"));
		Assert.Equal("Equip", g.betext.text);
		// An owned item is equipped with the same button, and SetSkins saves it as Bike.
		g.RequestBuyEquip();
		Assert.Equal("Equipped", g.betext.text);
		g.SetSkins();
		Assert.Equal(1, PlayerPrefs.GetInt("Bike"));

		// Bike 2 costs 99999: the not-enough box shows for under 1.1 s and money stays at 50.
		g.SelectBike(2);
		g.Buy();
		Assert.True(g.notenaf.active);
		Host.Run(1.1f);
		Assert.False(g.notenaf.active);
		Assert.Equal(50, PlayerPrefs.GetInt("Money"));
		g.RequestBuyEquip();
		g.DontBuy();
		Assert.False(g.yesno.active);
		// ResetEquip returns the preview to the equipped bike 1.
		g.ResetEquip();
		Assert.Same(g.bikeImgs[1], g.bike[0].sprite);

		// Spinning turns the wheel previews away from identity.
		g.Spin(true);
		Host.Run(0.1f);
		Assert.NotEqual(1, g.wheels[1].transform.rotation.w);

		// With 200, buying item 1 in both trails and flags spends it all, so MoneySpent totals 100
		// + 200 = 300.
		PlayerPrefs.SetInt("Money", 200);
		g.UpdateCashText();
		foreach (int tab in new[] { 3, 4 }) {
			g.SwitchMenu(tab);
			Host.Run(0.7f);
			if (tab == 3) {
				g.SelectTrail(1);
			}
			else {
				g.SelectFlag(1);
			}
			g.Buy();
		}
		Assert.Equal(0, PlayerPrefs.GetInt("Money"));
		Assert.Equal(300, PlayerPrefs.GetInt("MoneySpent"));
	}

	[Fact]
	public void StatisticsShowTheSavedCounters () {
		Scene.Menu();
		PlayerPrefs.SetInt("Money", 700);
		PlayerPrefs.SetInt("TotalDeaths", 12);
		PlayerPrefs.SetFloat("TimePlayed", 93600);
		PlayerPrefs.SetInt("Green Lands 9 Completed", 1);
		PlayerPrefs.SetInt("Winterspring 9 Medal", 4);
		PlayerPrefs.SetInt("Sandstorm 9 Secret", 1);
		PlayerPrefs.SetInt("Space Station 9 Legendary", 1);
		PlayerPrefs.SetInt("Green Lands 1 Medal", 2);
		Host.Run(0.02f);
		Assert.Equal("Most Money Owned: 700", Scene.Label("Text2"));
		// 93600 s is 86400 + 7200, or one day and two hours, shown as 01:02:00.
		Assert.Equal("Time Played: 01:02:00", Scene.Label("Text9"));
		Assert.Equal("Deaths: 12", Scene.Label("Text10"));
		Assert.Equal("Levels Completed: 1/45", Scene.Label("Text20"));
		// The medal counts are cumulative. Medal 4 and medal 2 both count as loser and bronze,
		// only 4 counts as gold, and neither counts as platinum.
		Assert.Equal("Loser Medals: 2/45", Scene.Label("Text21"));
		Assert.Equal("Bronze Medals: 2/45", Scene.Label("Text22"));
		Assert.Equal("Gold Medals: 1/45", Scene.Label("Text24"));
		Assert.Equal("Platinum Medals: 0/45", Scene.Label("Text25"));
		Assert.Equal("Legendary Medals: 1/45", Scene.Label("Text28"));
		Assert.Equal("Secrets Found: 1/45", Scene.Label("Text29"));
	}
}

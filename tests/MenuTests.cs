using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void FirstStartSavesTheStarterItemsOnceThenLoadsTheMenu () {
		Scene.Load("Splash");
		Host.Add<FirstTimeSetup>("Setup");
		Host.Run(1.2f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.DoesNotContain("Ad: banner shown", Scene.log.ToString());
		foreach (string key in new[] { "Bike0Owned", "Outfit0Owned", "Wheel0Owned", "Wheel1Owned", "Engine0Owned", "ControlLayout" }) {
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		}
		Host.Run(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("Ad: banner shown", Scene.log.ToString());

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
		Assert.False(nav.prevBtn.active);

		nav.Navigate(2);
		Host.Run(0.02f);
		Assert.True(nav.prevBtn.active);
		for (int i = 0; i < 5; i++) {
			Assert.Equal(i == 2 ? 0 : 5000, nav.panels[i].localPosition.x);
		}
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

		options.Sounds();
		options.Music();
		options.Layout();
		Assert.Same(options.soundSprite[1], options.soundImage.sprite);
		Assert.Same(options.musicSprite[1], options.musicImage.sprite);
		Assert.Equal("Gas Brake Tilt Left Tilt Right", string.Join(" ", System.Array.ConvertAll(options.layoutText, t => t.text)));
		Assert.Equal(3, PlayerPrefs.GetInt("Sounds") + PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("ControlLayout"));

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
		PlayerPrefs.SetInt("Green Lands 2 Unlocked", 1);
		PlayerPrefs.SetFloat("Green Lands 2 Time", 135);
		PlayerPrefs.SetInt("Green Lands 2 Secret", 1);
		PlayerPrefs.SetInt("Green Lands 2Deaths", 3);
		PlayerPrefs.SetInt("Green Lands 2 Medal", 4);
		PlayerPrefs.SetInt("Green Lands 2 Heroic", 1);
		PlayerPrefs.SetInt("Green Lands 2 Legendary", 1);
		Host.Run(0.02f);
		Assert.Equal("Green Lands ", ls.worldTexts[0].text);
		Assert.False(ls.worldLock.active);
		Assert.Equal("02:15 Found 3", ls.times[1].text + " " + ls.secrets[1].text + " " + ls.deaths[1].text);
		Assert.Same(ls.medals[4], ls.medal[1].sprite);
		Assert.Same(ls.extramedals[1], ls.hcmedal[1].sprite);
		Assert.Same(ls.extramedals[0], ls.insmedal[1].sprite);
		Assert.Same(ls.extramedals[3], ls.legemedal[1].sprite);
		Assert.False(ls.levelLocks[1].active);
		Assert.Equal("00:00 Not Found", ls.times[0].text + " " + ls.secrets[0].text);
		Assert.Equal("-", ls.times[2].text);
		Assert.True(ls.levelLocks[8].active);

		ls.WorldChange(-1);
		Assert.Equal("Downtown ", ls.worldTexts[1].text);
		Assert.Same(ls.worldImages[5], ls.worldImage.sprite);
		Assert.Same(ls.backgroundImages[5], ls.backgroundImage.sprite);
		Assert.Equal("5000", ls.pricetxt.text);
		Assert.True(ls.worldLock.active);
		Assert.Equal("Lockd", ls.worldLock.GetComponent<Animation>().played);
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
		ls.WorldChange(1);
		ls.RequestWorldPurchase();
		Assert.Equal(500, PlayerPrefs.GetInt("Money"));
		Host.Run(2.9f);
		Assert.Equal(0, PlayerPrefs.GetInt("Sandstorm Unlocked"));
		Host.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("Sandstorm Unlocked") * PlayerPrefs.GetInt("Sandstorm 1 Unlocked"));
		Assert.Equal("Unlock", ls.worldLock.GetComponent<Animation>().played);
		Assert.Equal("500", GameObject.Find("Cash").GetComponent<Text>().text);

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
		ls.Difficulty(3);
		Assert.Same(ls.diffIcons[3], ls.levelIcon[8].sprite);
		Assert.Equal(ls.bgColor[3].b, ls.diffBg.color.b);
		Assert.Equal("Legend + spinning camera + no checkpoints", ls.diffText.text + " " + ls.camText.text + " " + ls.checkText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("Heroic") + PlayerPrefs.GetInt("Insane") + PlayerPrefs.GetInt("Legendary"));

		ls.Difficulty(1);
		Assert.Equal("Heroic", ls.diffText.text);
		Assert.Equal(ls.diffColor[1].r, ls.diffText.color.r);
		Assert.Equal(1, PlayerPrefs.GetInt("Heroic"));
		Assert.Equal(0, PlayerPrefs.GetInt("Insane") + PlayerPrefs.GetInt("Legendary"));
		ls.Difficulty(2);
		Assert.Equal(1, PlayerPrefs.GetInt("Insane"));
		Assert.Equal(0, PlayerPrefs.GetInt("Heroic"));

		new GameObject("Insane").AddComponent<InsaneSetup>().Insane(0);
		Assert.Equal(0, PlayerPrefs.GetInt("Insane"));
	}

	[Fact]
	public void StartLevelSavesSkinsAndLoadsOnlyAnUnlockedLevel () {
		LevelSelection ls = Scene.Menu();
		PlayerPrefs.SetInt("Wheel", 1);
		Host.Run(0.02f);
		PlayerPrefs.SetInt("Wheel", 0);
		ls.StartLevel(2);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelNro"));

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
		ls.ResetGame();
		Assert.Equal(0, PlayerPrefs.GetInt("FirstTime") + PlayerPrefs.GetInt("Green Lands Unlocked"));
		Assert.Equal(10000, PlayerPrefs.GetInt("Money"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(ls);
	}

	static string Shop (Garage g) {
		return g.prodtext.text + " " + g.betext.text + " " + g.potext.text;
	}

	[Fact]
	public void GaragePreviewsBuysAndEquipsInEveryTab () {
		Scene.Menu();
		string[] keys = { "Bike", "Outfit", "Wheel", "Trail", "Flag", "Engine" };
		foreach (string key in keys) {
			PlayerPrefs.SetInt(key, 2);
		}
		PlayerPrefs.SetInt("Money", 650);
		Host.Run(0.02f);
		Garage g = GameObject.Find("Garage").GetComponent<Garage>();
		Assert.Equal("650", g.headerCashText.text);
		Assert.Equal("Third Buy 99999", Shop(g));
		foreach (Image preview in new[] { g.bike[0], g.wheels[0], g.rider }) {
			Assert.Same(g.bikeImgs[2], preview.sprite);
		}
		System.Action<int>[] select = { g.SelectBike, g.SelectOutfit, g.SelectWheels, g.SelectTrail, g.SelectFlag, g.SelectEngine };
		for (int tab = 0; tab < 6; tab++) {
			g.SwitchMenu(tab);
			g.SwitchMenu(0);
			Assert.Equal(tab == 0, g.bars[tab].active);
			Host.Run(0.2f);
			Assert.Equal(tab == 0 ? 340 : 0, g.storeBar.transform.localPosition.y, 1);
			Host.Run(0.5f);
			Assert.True(g.bars[tab].active);
			Assert.Equal(Color.green.r, g.menuImages[tab].color.r);
			Assert.Equal(Color.white.r, g.menuImages[(tab + 5) % 6].color.r);
			Assert.Equal(340, g.storeBar.transform.localPosition.y, 1);
			Assert.Equal("Third Buy 99999", Shop(g));
			select[tab](1);
			Assert.Equal("Second Buy 100", Shop(g));
			g.RequestBuyEquip();
			Assert.True(g.yesno.active);
			g.Buy();
			Assert.False(g.yesno.active);
			Assert.Equal(1, PlayerPrefs.GetInt(keys[tab] + "1Owned"));
			Assert.Equal("Equip", g.betext.text);
			g.RequestBuyEquip();
			Assert.Equal("Equipped", g.betext.text);
			select[tab](0);
			Assert.Equal("First Buy 0", Shop(g));
			g.Buy();
			Assert.Equal("First Equip Owned", Shop(g));
			select[tab](2);
			g.Buy();
			Assert.True(g.notenaf.active);
			Host.Run(1.1f);
			Assert.False(g.notenaf.active);
			select[tab](1);
			Assert.Equal("Equipped", g.betext.text);
		}
		Assert.Equal(50, PlayerPrefs.GetInt("Money"));
		Assert.Equal("Money Spent: 600", Scene.Label("Text1"));
		g.SelectBike(2);
		g.SelectWheels(2);
		g.SelectOutfit(2);
		g.ResetEquip();
		foreach (Image preview in new[] { g.bike[0], g.bike[1], g.bike[2], g.wheels[0], g.wheels[1], g.rider }) {
			Assert.Same(g.bikeImgs[1], preview.sprite);
		}
		g.SetSkins();
		foreach (string key in keys) {
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		}

		g.SelectEngine(2);
		g.RequestBuyEquip();
		g.DontBuy();
		Assert.False(g.yesno.active);
		g.SwitchMenu(5);
		Host.Run(0.1f);
		Assert.Equal(Color.white.r, g.menuImages[5].color.r);
		Assert.Equal(0, g.storeBar.transform.localPosition.y, 1);
		g.Spin(true);
		Host.Run(0.1f);
		Assert.True(g.wheels[0].transform.rotation.z < 0 && g.wheels[1].transform.rotation.z < 0);
		float turn = g.wheels[0].transform.rotation.z;
		g.Spin(false);
		Host.Run(0.1f);
		Assert.Equal(turn, g.wheels[0].transform.rotation.z);
		for (int tab = 0; tab < 6; tab++) {
			select[tab](2);
			g.SwitchMenu(tab);
			Host.Run(0.7f);
			Assert.Equal("Second Equipped Owned", Shop(g));
		}
	}

	[Fact]
	public void StatisticsShowTheSavedCounters () {
		Scene.Menu();
		string[] counters = { "MoneyCollected", "MoneySpent", "BestMoney", "Restarts", "Bounces", "GravityFlips", "ZeroGravity", "Swimming", "Teleports", "TimePlayed", "TotalDeaths", "GroundDeaths", "CrushDeaths", "SpaceDeaths", "SawDeaths", "LongestAir", "Backflips", "Frontflips", "Wheelies", "LongestWheelie" };
		for (int i = 0; i < counters.Length; i++) {
			PlayerPrefs.SetInt(counters[i], 1000 + i);
		}
		PlayerPrefs.SetInt("Money", 5000);
		PlayerPrefs.SetFloat("TimePlayed", 93600);
		foreach (string world in new[] { "Green Lands ", "Sandstorm ", "Space Station ", "Orange Mountains ", "Winterspring " }) {
			for (int medal = 1; medal <= 5; medal++) {
				PlayerPrefs.SetInt(world + medal + " Medal", medal);
			}
			foreach (string key in new[] { " Completed", " Secret", " Heroic", " Insane", " Legendary" }) {
				PlayerPrefs.SetInt(world + 9 + key, 1);
			}
		}
		Host.Run(0.02f);
		for (int i = 0; i < counters.Length; i++) {
			Assert.EndsWith(": " + (i == 2 ? 5000 : i == 9 ? "01:02:00" : "" + (1000 + i)), Scene.Label("Text" + i));
		}
		int[] totals = { 5, 25, 20, 15, 10, 5, 5, 5, 5, 5 };
		for (int i = 0; i < totals.Length; i++) {
			Assert.EndsWith(": " + totals[i] + "/45", Scene.Label("Text" + (20 + i)));
		}
	}
}

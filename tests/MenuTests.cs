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
		Assert.Equal(5000, nav.panels[4].localPosition.x);
	}

	[Fact]
	public void OptionsToggleAndSave () {
		Scene.Load("Menu");
		string[] layouts = { "Tilt Right Tilt Left Gas Brake", "Gas Brake Tilt Left Tilt Right" };
		for (int start = 0; start < 2; start++) {
			PlayerPrefs.SetInt("Sounds", start);
			PlayerPrefs.SetInt("Music", 1 - start);
			PlayerPrefs.SetInt("ControlLayout", start);
			Options options = Host.Add<Options>("Options");
			options.soundImage = Host.Add<Image>("Sound");
			options.musicImage = Host.Add<Image>("Music");
			options.soundSprite = Host.Sprites(2);
			options.musicSprite = Host.Sprites(2);
			options.layoutText = Scene.Many<Text>(4);
			Host.Run(0.02f);
			for (int flip = 0; flip < 2; flip++) {
				int on = (start + flip) % 2;
				Assert.Same(options.soundSprite[on], options.soundImage.sprite);
				Assert.Same(options.musicSprite[1 - on], options.musicImage.sprite);
				Assert.Equal(layouts[on], string.Join(" ", System.Array.ConvertAll(options.layoutText, t => t.text)));
				Assert.Equal(on + " " + (1 - on) + " " + on, PlayerPrefs.GetInt("Sounds") + " " + PlayerPrefs.GetInt("Music") + " " + PlayerPrefs.GetInt("ControlLayout"));
				options.Sounds();
				options.Music();
				options.Layout();
			}
		}
	}

	static string Slot (LevelSelection ls, int i) {
		return ls.times[i].text + " " + ls.secrets[i].text + " " + ls.deaths[i].text + " " + ls.medal[i].sprite.name + ls.hcmedal[i].sprite.name + ls.insmedal[i].sprite.name + ls.legemedal[i].sprite.name + " " + ls.numbers[i].active + ls.levelLocks[i].active + ls.canPlay[i];
	}

	static string World (LevelSelection ls) {
		return ls.worldTexts[0].text + ls.worldTexts[1].text + ls.worldImage.sprite.name + ls.backgroundImage.sprite.name + " " + ls.price + ls.pricetxt.text + " " + ls.worldLock.active + ls.worldUnlock.active + " " + PlayerPrefs.GetString("WorldName") + PlayerPrefs.GetInt("WorldCounter");
	}

	[Fact]
	public void WorldBrowserWrapsAndShowsEachLevel () {
		LevelSelection ls = Scene.Menu();
		foreach (string key in new[] { "2 Unlocked", "2 Secret", "2 Heroic", "2 Insane", "2 Legendary", "3 Unlocked" }) {
			PlayerPrefs.SetInt("Green Lands " + key, 1);
		}
		PlayerPrefs.SetFloat("Green Lands 2 Time", 135);
		PlayerPrefs.SetInt("Green Lands 2Deaths", 3);
		PlayerPrefs.SetInt("Green Lands 2 Medal", 4);
		PlayerPrefs.SetInt("Downtown 2 Medal", 2);
		Host.Run(2.1f);
		Assert.Equal(2, PlayerPrefs.GetFloat("TimePlayed"));
		for (int step = 0; step < 3; step++) {
			Assert.Equal(step == 1 ? "Downtown Downtown 55 50005000 TrueTrue Downtown 5" : "Green Lands Green Lands 00 00 FalseFalse Green Lands 0", World(ls));
			Assert.Equal(step == 1 ? "- - - 2000 FalseTrue0" : "02:15 Found 3 4123 TrueFalse1", Slot(ls, 1));
			Assert.Equal(step == 1 ? "- - - 0000 FalseTrue0" : "00:00 Not Found 0 0000 TrueFalse1", Slot(ls, 2));
			Assert.Equal(step == 1 ? "Lockd" : null, ls.worldLock.GetComponent<Animation>().played);
			ls.worldLock.GetComponent<Animation>().played = null;
			ls.WorldYesNo(1);
			Assert.True(ls.worldYN.active);
			ls.WorldChange(step == 0 ? -1 : 1);
			Assert.False(ls.worldYN.active);
		}
		Assert.StartsWith("Sandstorm", World(ls));
	}

	[Fact]
	public void WorldPurchaseTakesTheMoneyAndUnlocksOrShowsTheError () {
		LevelSelection ls = Scene.Menu();
		PlayerPrefs.SetInt("WorldCounter", 1);
		Host.Run(0.02f);
		PlayerPrefs.SetInt("Money", 500);
		ls.RequestWorldPurchase();
		Assert.True(ls.errorText.active);
		Host.Run(1.1f);
		Assert.False(ls.errorText.active);
		Assert.Equal(500, PlayerPrefs.GetInt("Money"));

		PlayerPrefs.SetInt("Money", 1500);
		ls.WorldYesNo(1);
		ls.RequestWorldPurchase();
		ls.RequestWorldPurchase();
		Assert.False(ls.worldYN.active || ls.errorText.active);
		Assert.Equal(500, PlayerPrefs.GetInt("Money"));
		Host.Run(2.9f);
		Assert.Equal(0, PlayerPrefs.GetInt("Sandstorm Unlocked"));
		Host.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("Sandstorm Unlocked") * PlayerPrefs.GetInt("Sandstorm 1 Unlocked"));
		Assert.Equal("Unlock", ls.worldLock.GetComponent<Animation>().played);
		Assert.False(ls.worldUnlock.active);
		Assert.Equal("500", GameObject.Find("Cash").GetComponent<Text>().text);

		ls.WorldChange(1);
		ls.RequestWorldPurchase();
		Assert.True(ls.errorText.active);
		Assert.Equal(0, PlayerPrefs.GetInt("Space Station Unlocked"));
	}

	[Fact]
	public void DifficultyFollowsTheChoice () {
		LevelSelection ls = Scene.Menu();
		PlayerPrefs.SetInt("Difficulty", 2);
		Host.Run(0.02f);
		string[] shown = { "Normal + normal camera + checkpoints 0000", "Heroic + spinning camera + checkpoints 1001", "Insane + normal camera + no checkpoints 0102", "Legend + spinning camera + no checkpoints 1113" };
		void Shows (int i) {
			Assert.False(ls.diffMenu.active);
			Assert.Equal(shown[i], ls.diffText.text + " " + ls.camText.text + " " + ls.checkText.text + " " + PlayerPrefs.GetInt("Heroic") + PlayerPrefs.GetInt("Insane") + PlayerPrefs.GetInt("Legendary") + PlayerPrefs.GetInt("Difficulty"));
			Assert.Equal(ls.bgColor[i], ls.diffBg.color);
			Assert.Equal(ls.diffColor[i], ls.diffText.color);
			Assert.All(ls.levelIcon, icon => Assert.Same(ls.diffIcons[i], icon.sprite));
		}
		Shows(2);
		foreach (int i in new[] { 3, 1, 2, 1, 3, 0, 3, 2 }) {
			ls.DiffSelection();
			Assert.True(ls.diffMenu.active);
			ls.Difficulty(i);
			Shows(i);
		}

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
		foreach (Image preview in new[] { g.bike[0], g.bike[1], g.bike[2], g.wheels[0], g.wheels[1], g.rider }) {
			Assert.Same(g.bikeImgs[2], preview.sprite);
		}
		System.Action<int>[] select = { g.SelectBike, g.SelectOutfit, g.SelectWheels, g.SelectTrail, g.SelectFlag, g.SelectEngine };
		g.SelectBike(0);
		g.RequestBuyEquip();
		g.Buy();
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
			g.Buy();
			Assert.Equal("First Equip Owned", Shop(g));
			select[tab](2);
			g.Buy();
			Assert.True(g.notenaf.active);
			Assert.Equal("Third Buy 99999", Shop(g));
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
		PlayerPrefs.SetFloat("TimePlayed", 30);
		Statistics fresh = Host.Add<Statistics>("Fresh statistics");
		fresh.x = Scene.Many<Text>(30);
		Host.Run(0.02f);
		Assert.Equal("Time Played: < 1 Minute", fresh.x[9].text);
	}
}

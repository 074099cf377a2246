using System;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

// The wallet, the bike's strength, the daily bonus, the rating and the statistics, as the menu runs them.
public class EconomyTests : GameTest
{
	// An object whose children each hold a Text, as the editor lays out a popup; inactive until shown.
	static GameObject Panel(int children)
	{
		var panel = new GameObject("panel");
		panel.SetActive(false);
		for (int i = 0; i < children; i++)
			new GameObject("text" + i, typeof(Text)).transform.SetParent(panel.transform);
		return panel;
	}

	static Text Label() { return new GameObject("label", typeof(Text)).GetComponent<Text>(); }

	// A script on an inactive object, so its fields are set before it wakes, as the editor does.
	static T Script<T>() where T : MonoBehaviour
	{
		var go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	[Fact]
	public void Job03_Wallet()
	{
		Player.check();
		UIHeader header = Script<UIHeader>();
		header.UICash = Label();
		header.UIGold = Label();
		UICheckNoMoney noMoney = Script<UICheckNoMoney>();
		noMoney.obj = Panel(0);
		header.gameObject.SetActive(true);
		noMoney.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal("500", header.UICash.text);
		Assert.Equal("5", header.UIGold.text);

		Assert.True(Player.buyItemByCash(200));
		Assert.False(Player.buyItemByGold(6));
		Engine.Frame();
		Assert.Equal("300", header.UICash.text);
		Assert.Equal("5", header.UIGold.text);
		Assert.True(noMoney.obj.activeSelf);

		// The next launch finds the wallet kept.
		Engine.Reset();
		Player.cash = 0;
		Player.check();
		Assert.Equal(300, Player.cash);
	}

	[Fact]
	public void Job07_StrengthAndRepair()
	{
		Player.check();
		PlayerPrefs.SetInt("Bike", 2);
		PlayerPrefs.SetString("BIKE_2", Crypt.Encrypt("45"));
		CrashedWindow crashed = Script<CrashedWindow>();
		crashed.iapRect = new GameObject("iap");
		UIStrength strength = Script<UIStrength>();
		strength.line_elements = new GameObject[8];
		for (int i = 0; i < 8; i++) strength.line_elements[i] = new GameObject("segment" + i);
		strength.repair_btn = new GameObject("repair");
		strength.timer_panel = new GameObject("timer");
		UITimer clock = strength.timer_panel.AddComponent<UITimer>();
		clock.H = Label(); clock.M = Label(); clock.S = Label();
		crashed.gameObject.SetActive(true);
		strength.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal(40, Player.GetCurrentStrength());
		Assert.Equal(3, Array.FindAll(strength.line_elements, s => s.activeSelf).Length);
		strength.repair();
		Assert.Equal(2400, strength.timer_panel.GetComponent<UITimer>().interval, 2);

		UIRepair repair = Script<UIRepair>();
		repair.btn = new GameObject("btn").AddComponent<Button>();
		repair.costRepair = Label();
		repair.fillIndicator = new GameObject("fill").AddComponent<Image>();
		repair.gameObject.SetActive(true);
		Assert.Equal("567", repair.costRepair.text);
		repair.Repair();
		Assert.Equal(40, Player.GetCurrentStrength());
		Assert.True(PlayerPrefs.HasKey("NoMoney"));

		Player.buyItemByCash(-1000);
		repair.Repair();
		Engine.Frame();
		Assert.Equal(933, Player.cash);
		Assert.Equal(100, Player.GetCurrentStrength());
		Assert.False(repair.btn.interactable);
		Assert.Equal(8, Array.FindAll(strength.line_elements, s => s.activeSelf).Length);

		// The timed repair: the timer runs out and the bike is whole again.
		Player.changeBikeStatus(60);
		Assert.True(clock.active);
		clock.interval = 0.03;
		Engine.Frames(3);
		Assert.True(clock.isEnd);
		Assert.Equal(100, Player.GetCurrentStrength());
		// Heavier damage waits longer; strength 15 is not mended at once.
		Player.changeBikeStatus(85);
		strength.repair();
		Engine.Frame();
		Assert.Equal(15, Player.GetCurrentStrength());
		Assert.InRange(clock.interval, 2400, 7200);

		// A bike below 6 is refused with the dialog; bought NoRepair lets it ride and mends every bike.
		UIBikeDontReady ready = Script<UIBikeDontReady>();
		ready.dialog = Panel(0);
		Player.changeBikeStatus(95);
		Assert.False(ready.Check());
		Assert.True(ready.dialog.activeSelf);
		PlayerPrefs.SetString("NoRepair", Crypt.Encrypt("yes"));
		Assert.True(ready.Check());
		Engine.Frame();
		Assert.Equal(100, Player.GetCurrentStrength());
		Assert.False(crashed.iapRect.activeSelf);
	}

	// The bonus window of the menu, with the five days' prizes; dayBonus 0 is a new player, no claim kept.
	static UIDailyBonus DailyBonus(int lastDay, int dayBonus)
	{
		if (dayBonus > 0)
		{
			PlayerPrefs.SetInt("DayilyLastDay", lastDay);
			PlayerPrefs.SetInt("DayBonus", dayBonus);
			PlayerPrefs.SetInt("DayilyLastUpTime", Environment.TickCount / 1000 - 13 * 3600);
		}
		UIDailyBonus bonus = Script<UIDailyBonus>();
		bonus.bonus = new prize[] {
			new prize { type = 0, cash = 100 }, new prize { type = 1, gold = 3 }, new prize { type = 0, cash = 300 },
			new prize { type = 1, gold = 5 }, new prize { type = 2, cash = 500, gold = 10 } };
		bonus.daysObject = new GameObject[5];
		for (int i = 0; i < 5; i++) bonus.daysObject[i] = Panel(0);
		bonus.btn = new[] { Panel(2), Panel(2), Panel(2) };
		bonus.gameObject.SetActive(true);
		Engine.Frame();
		return bonus;
	}

	[Fact]
	public void Job09_DailyBonus()
	{
		Player.check();
		int today = DateTime.Now.Day;
		// A new player gets day 1 whatever the device's uptime (the 12-hour rule follows a claim).
		UIDailyBonus bonus = DailyBonus(0, 0);
		Assert.True(bonus.btn[0].activeSelf);
		Assert.Equal("+100", bonus.btn[0].transform.GetChild(1).GetComponent<Text>().text);
		bonus = DailyBonus(today - 1, 2);
		Assert.True(bonus.daysObject[1].activeSelf);
		Assert.True(bonus.btn[1].activeSelf);
		Assert.Equal("+3", bonus.btn[1].transform.GetChild(1).GetComponent<Text>().text);
		bonus.Get();
		Assert.Equal(8, Player.gold);
		Assert.Equal(500, Player.cash);
		Assert.Equal(3, PlayerPrefs.GetInt("DayBonus"));
		Assert.Equal(today, PlayerPrefs.GetInt("DayilyLastDay"));
	}

	[Fact]
	public void DailyStreakWrapsResetsAndPaysOncePerDay()
	{
		Player.check();
		int today = DateTime.Now.Day;
		// The fifth day pays cash and gold, then the streak starts again.
		UIDailyBonus bonus = DailyBonus(today - 1, 5);
		Assert.True(bonus.btn[2].activeSelf);
		bonus.Get();
		Assert.Equal(1000, Player.cash);
		Assert.Equal(15, Player.gold);
		Assert.Equal(1, PlayerPrefs.GetInt("DayBonus"));

		// A missed day starts over at day 1.
		bonus = DailyBonus(today - 2, 4);
		Assert.Equal(1, bonus.curDays);
		Assert.True(bonus.daysObject[0].activeSelf);

		// Taken today already: the window goes away and the streak stays.
		bonus = DailyBonus(today, 3);
		Assert.False(bonus.gameObject);
		Assert.Equal(3, PlayerPrefs.GetInt("DayBonus"));
	}

	[Fact]
	public void Job12_RatingAndRank()
	{
		Player.check();
		UICheckRang rang = Script<UICheckRang>();
		rang.objectNewRang = Panel(6);
		new GameObject("prize", typeof(Text)).transform.SetParent(rang.objectNewRang.transform.GetChild(5));
		UICheckNewRaiting gain = Script<UICheckNewRaiting>();
		gain.@object = Panel(2);
		rang.gameObject.SetActive(true);
		gain.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal("Newbie", PlayerPrefs.GetString("OldRang"));

		// The finish screen pays its rows: the score row's rating, then a bonus row of none.
		Player.addRaiting(2500);
		Player.addRaiting(0);
		Engine.Frame();
		Assert.Equal("+2500", gain.@object.transform.GetChild(1).GetComponent<Text>().text);
		Assert.True(gain.@object.activeSelf);
		Assert.True(rang.objectNewRang.activeSelf);
		Assert.EndsWith("Amateur!", rang.objectNewRang.transform.GetChild(3).GetComponent<Text>().text);
		Assert.Equal("+3", rang.objectNewRang.transform.GetChild(5).GetChild(0).GetComponent<Text>().text);
		Assert.False(rang.enabled);
		rang.GetPrize();
		Assert.Equal(8, Player.gold);
		Assert.Equal(0.125f, Player.getDeltaRank(), 3);
	}

	[Fact]
	public void Job13_Statistics()
	{
		Player.check();
		Player.buyItemByCash(120);
		Player.buyItemByGold(2);
		Player.buyItemByCash(-1000);
		// A crash on Level_11, loaded as the loading screen leaves it (Tutor 3), counts; so does the ride.
		PlayerPrefs.SetInt("Tutor", 3);
		PlayerPrefs.SetInt("Bike", 2);
		Engine.LoadScene("Level_11");
		Engine.Frame();
		GameObject.FindWithTag("GUI").GetComponent<ControllerStates>().dead.death = true;
		Engine.Frame();
		Stats.updateConfig();
		Stats.AddLevelScore(700);
		Stats.AddLevelScore(300);
		Stats.AddBestScore(900);
		Assert.Equal(Time.time, Stats.timePlayed, 3);  // the time since launch, once over all saves
		Stats.timePlayed = 5400;
		Stats.updateConfig();
		Assert.DoesNotContain("spendCash", File.ReadAllText(Application.persistentDataPath + "/stats.kod"));

		// The next launch reads the file back.
		Engine.Reset();
		Stats.spendCash = Stats.crash = 0;
		Player.check();
		UIStats stats = Script<UIStats>();
		stats.txt = new Text[8];
		for (int i = 0; i < 8; i++) stats.txt[i] = Label();
		stats.UpdateValue();
		Assert.Equal(new[] { "1 h 30 m", "1", "1", "120", "2", "0", "500", "900" }, Array.ConvertAll(stats.txt, t => t.text));
		Stats.timePlayed = 3570;
		stats.UpdateValue();
		Assert.Equal("0 h 59 m", stats.txt[0].text);
	}

	[Fact]
	public void PricesAndRefusals()
	{
		Player.check();
		Assert.False(Player.buyItemByCash(501));
		Assert.Equal(500, Player.cash);
		Assert.Equal(1, PlayerPrefs.GetInt("NoMoney"));
		PlayerPrefs.DeleteKey("NoMoney");
		Assert.True(Player.buyItemByCash(500));
		Assert.Equal(0, Player.cash);
		Assert.True(Player.buyItemByGold(5));
		Assert.False(Player.buyItemByGold(1));
		// A negative price pays and is not counted as spent.
		Assert.True(Player.buyItemByCash(-50));
		Assert.Equal(50, Player.cash);
		Assert.Equal(500, Stats.spendCash);
		Assert.Equal(5, Stats.spendGold);

		// An article is owned once and kept with the profile.
		Player.addBArticle("30");
		Player.addBArticle("30");
		Player.bArticle.Add("40");
		Player.buyItemByCash(0);
		Engine.Frame();
		Engine.Reset();
		Player.bArticle.Clear();
		Player.check();
		Assert.Equal("30,40", Player.getStringBArticle());
		Assert.True(Player.checkBArticle("40"));

		// Strength stays within 0..100, and a broken bike is blocked.
		PlayerPrefs.SetInt("Bike", 3);
		PlayerPrefs.SetString("BIKE_3", Crypt.Encrypt("3"));
		Player.changeBikeStatus(5);
		Assert.Equal(0, Player.GetCurrentStrength());
		MenuCheckStrength menu = Script<MenuCheckStrength>();
		menu.dontRepaired = Panel(0);
		menu.onBroken = new UnityEvent();
		menu.onRepaired = new UnityEvent();
		bool repaired = false;
		menu.onRepaired.AddListener(() => repaired = true);
		menu.InvokeFunc();
		Assert.True(menu.dontRepaired.activeSelf);
		Player.changeBikeStatus(-150);
		Assert.Equal(100, Player.GetCurrentStrength());
		menu.InvokeFunc();
		Assert.True(repaired);
	}

	[Fact]
	public void RankTable()
	{
		Player.check();
		var table = new (int raiting, string rank, float delta)[] {
			(0, "Newbie", 0), (1999, "Newbie", 0.9995f), (2000, "Amateur", 0), (4000, "Amateur", 0.5f),
			(80000, "Master", 0.5f), (100000, "Legend", 1), (250000, "Legend", 1) };
		foreach (var row in table)
		{
			Player.raiting = row.raiting;
			Assert.Equal(row.rank, Player.getRank());
			Assert.Equal(row.delta, Player.getDeltaRank(), 4);
		}
	}
}

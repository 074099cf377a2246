using UnityEngine;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// The player's profile: login, cash, gold, rating and the owned articles, kept in PlayerPrefs
/// under "Profile" as one line encrypted with Crypt, and written again after every change.
/// </summary>
public static class Player {
	public static string login;
	public static int cash, gold, raiting;
	public static List<string> bArticle = new List<string>();
	// Seconds between two free-gold videos (FreedGold); 0 turns the cooldown off.
	public static int deltaGoldAds = 3600;

	// What a new profile starts with.
	static int startCash = 500, startGold = 5;

	// The ranks and the rating each one starts at, in rising order.
	static string[] rankName = {"Newbie", "Amateur", "Rider", "Pro", "Expert", "Master", "Legend"};
	static int[] rankRaiting = {0, 2000, 6000, 15000, 30000, 60000, 100000};

	/// <summary>
	/// Loads the kept profile, or creates one and marks the "new user" for FirstSplash. The stats
	/// file is loaded, or created when there is none.
	/// </summary>
	public static void check() {
		if(PlayerPrefs.HasKey("Profile")){
			string[] data = Crypt.Decrypt(PlayerPrefs.GetString("Profile")).Split(';');
			login = data[0];
			cash = int.Parse(data[1]);
			gold = int.Parse(data[2]);
			raiting = int.Parse(data[3]);
			bArticle = new List<string>(data[4].Split(new char[]{','}, System.StringSplitOptions.RemoveEmptyEntries));
		}
		else{
			login = "Rider" + Random.Range(1000, 10000);
			cash = startCash;
			gold = startGold;
			raiting = 0;
			bArticle = new List<string>();
			save();
			PlayerPrefs.SetInt("new user", 1);
		}
		if(File.Exists(Application.persistentDataPath + "/stats.kod"))
			Stats.LoadConfig();
		else
			Stats.createPlayerConfig();
	}

	static void save() {
		PlayerPrefs.SetString("Profile", Crypt.Encrypt(login + ";" + cash + ";" + gold + ";" + raiting + ";" + getStringBArticle()));
	}

	/// <summary>
	/// Takes the price when the cash (or gold) covers it, a negative price adds, and keeps the profile;
	/// otherwise leaves "NoMoney" for UICheckNoMoney and gives false.
	/// </summary>
	public static bool buyItemByCash(int price) {
		return buy(ref cash, ref Stats.spendCash, price);
	}

	public static bool buyItemByGold(int price) {
		return buy(ref gold, ref Stats.spendGold, price);
	}

	static bool buy(ref int balance, ref int spent, int price) {
		if(balance < price){
			PlayerPrefs.SetInt("NoMoney", 1);
			return false;
		}
		balance -= price;
		if(price > 0){
			spent += price;
			Stats.updateConfig();
		}
		save();
		return true;
	}

	public static bool checkBArticle(string article) {
		return bArticle.Contains(article);
	}

	public static void addBArticle(string article) {
		if(!bArticle.Contains(article))
			bArticle.Add(article);
		save();
	}

	public static string getStringBArticle() {
		return string.Join(",", bArticle);
	}

	/// <summary>
	/// Strength 0..100 of the chosen bike, kept encrypted under "BIKE_" + the "Bike" key; a bike
	/// never written is whole.
	/// </summary>
	public static int GetCurrentStrength() {
		return int.Parse(Crypt.Decrypt(PlayerPrefs.GetString("BIKE_" + PlayerPrefs.GetInt("Bike"), Crypt.Encrypt("100"))));
	}

	// Takes n from the chosen bike's strength; a negative n repairs.
	public static void changeBikeStatus(int n) {
		int strength = Mathf.Clamp(GetCurrentStrength() - n, 0, 100);
		PlayerPrefs.SetString("BIKE_" + PlayerPrefs.GetInt("Bike"), Crypt.Encrypt("" + strength));
	}

	/// <summary>
	/// Adds to the rating; the gains add up in "UpdateRaiting" until UICheckNewRaiting shows them.
	/// </summary>
	public static void addRaiting(int n) {
		raiting += n;
		PlayerPrefs.SetInt("UpdateRaiting", PlayerPrefs.GetInt("UpdateRaiting") + n);
		save();
	}

	static int rankIndex() {
		int i = 0;
		while(i + 1 < rankRaiting.Length && raiting >= rankRaiting[i + 1])
			i++;
		return i;
	}

	public static string getRank() {
		return rankName[rankIndex()];
	}

	// The way from the current rank to the next, 0..1; 1 at the last rank.
	public static float getDeltaRank() {
		int i = rankIndex();
		if(i == rankRaiting.Length - 1)
			return 1;
		return (float)(raiting - rankRaiting[i]) / (rankRaiting[i + 1] - rankRaiting[i]);
	}
}

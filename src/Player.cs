using UnityEngine;
using System.Collections.Generic;

public static class Player {
	public static string login;
	public static int cash, gold, raiting;
	public static List<string> bArticle = new List<string>();
	public static int deltaGoldAds;

	public static void check() {}
	public static bool buyItemByCash(int price) { return false; }
	public static bool buyItemByGold(int price) { return false; }
	public static bool checkBArticle(string article) { return false; }
	public static void addBArticle(string article) {}
	public static string getStringBArticle() { return ""; }
	public static int GetCurrentStrength() { return 0; }
	public static void changeBikeStatus(int n) {}
	public static void addRaiting(int n) {}
	public static string getRank() { return ""; }
	public static float getDeltaRank() { return 0; }
}

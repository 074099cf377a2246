/*
 * Keeps static play statistics and saves them as encrypted XML in stats.kod under
 * persistentDataPath. createPlayerConfig writes a file of zeros and then loads it. LoadConfig
 * decrypts the file and parses every field. updateConfig adds play time since the last save and
 * rewrites the whole file. The Add methods load first when gamePlayed is 0, update the running
 * sums and counts, then save; the GetAvarege methods return rounded averages.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using AssemblyCSharp;

public class Stats : MonoBehaviour {
	public static float timePlayed;
	public static int gamePlayed;
	public static int crash;
	public static int spendCash;
	public static int spendGold;
	public static int damageBike;
	public static int sumLevelScore;
	static int countLevelScore;
	public static int sumBestScore;
	static int countBestScore;
	/// <summary>
	/// Time.time at the last save, or 0 after a load; elapsed play time is measured from it.
	/// </summary>
	static float defTime;
    public static void AddLevelScore(int score)
    {
		// A gamePlayed of 0 is treated as not loaded, so a file whose gamePlayed is still 0 is
		// reloaded on every call.
		if (gamePlayed == 0)
			LoadConfig ();
		sumLevelScore += score;
		countLevelScore += 1;
		updateConfig ();
    }

	public static int GetAvaregeLevelScore()
	{
		if (countLevelScore == 0)
			return 0; 
		// For example, a sum of 250 over a count of 3 gives 83.33, which rounds to 83.
		return Mathf.RoundToInt ((float)sumLevelScore/countLevelScore);
	}

	public static void AddBestScore(int score)
	{
		if (gamePlayed == 0)
			LoadConfig ();
		sumBestScore += score;
		countBestScore += 1;
		updateConfig ();
	}

	public static int GetAvaregeBestScore()
	{
		if (countBestScore == 0)
			return 0; 
		return Mathf.RoundToInt ((float)sumBestScore/countBestScore);
	}

	public static void LoadConfig()
	{
		var docX = new XmlDocument();
		// Lines are joined with no separator, which matches the single line the save methods
		// write.
		var lines = File.ReadAllLines(Application.persistentDataPath+"/stats.kod");
		var fullEntireLines = string.Empty;
		for(int i =0; i < lines.Length; i++)
		{
			fullEntireLines  += lines[i];
		}
		var docstring = Crypt.Decrypt(fullEntireLines);
		// With defTime at 0, the next updateConfig adds the whole Time.time since startup.
		defTime = 0;
		docX.LoadXml(docstring);
		// If an element is missing, SelectSingleNode returns null and the read throws, so these
		// paths must match the element names written below.
		timePlayed = float.Parse(docX.SelectSingleNode("/settings/timePlayed").InnerText);
		gamePlayed = int.Parse(docX.SelectSingleNode("/settings/gamePlayed").InnerText);
		crash = int.Parse(docX.SelectSingleNode("/settings/crash").InnerText);
		spendCash = int.Parse(docX.SelectSingleNode("/settings/spendCash").InnerText);
		spendGold = int.Parse(docX.SelectSingleNode("/settings/spendGold").InnerText);
		damageBike = int.Parse(docX.SelectSingleNode("/settings/damageBike").InnerText);
		sumBestScore = int.Parse(docX.SelectSingleNode("/settings/sumBestScore").InnerText);
		countBestScore = int.Parse(docX.SelectSingleNode("/settings/countBestScore").InnerText);
		sumLevelScore = int.Parse(docX.SelectSingleNode("/settings/sumLevelScore").InnerText);
		countLevelScore = int.Parse(docX.SelectSingleNode("/settings/countLevelScore").InnerText);
	}

	public static void createPlayerConfig()
	{
		var lines = new string[1];
		lines[0] = (Crypt.Encrypt("<?xml version='1.0'?><settings><timePlayed>0</timePlayed><gamePlayed>0</gamePlayed><crash>0</crash><spendCash>0</spendCash><spendGold>0</spendGold><damageBike>0</damageBike>"+
			"<sumLevelScore>0</sumLevelScore><countLevelScore>0</countLevelScore><sumBestScore>0</sumBestScore><countBestScore>0</countBestScore></settings>"));
		File.WriteAllLines(Application.persistentDataPath+"/stats.kod", lines );
		// Loading right after writing resets every static to zero.
		LoadConfig ();
	}

	public static void updateConfig()
	{

		var lines = new string[1];
		// For example, a save at Time.time 100 followed by one at 160 adds 60 seconds.
		timePlayed += Time.time - defTime;
		defTime = Time.time;
		// The element order differs from createPlayerConfig, but reads go by path, so order does
		// not matter.
		lines[0] = (Crypt.Encrypt("<?xml version='1.0'?><settings><timePlayed>"+timePlayed+"</timePlayed><gamePlayed>"+gamePlayed+"</gamePlayed>"+
			"<crash>"+crash+"</crash><spendCash>"+spendCash+"</spendCash><spendGold>"+spendGold+"</spendGold><damageBike>"+damageBike+"</damageBike>"+
			"<sumLevelScore>"+sumLevelScore+"</sumLevelScore><countLevelScore>"+countLevelScore+"</countLevelScore><sumBestScore>"+sumBestScore+"</sumBestScore>"+
			"<countBestScore>"+countBestScore+"</countBestScore></settings>"));
		File.WriteAllLines (Application.persistentDataPath + "/stats.kod", lines);
	}
}

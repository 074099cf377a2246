/*
 * At startup, for each of four PlayerPrefs keys that is present, decrypts the stored name and
 * loads that texture from the cshop Resources folder onto the matching material.
 */
using UnityEngine;

public class loadClothes : MonoBehaviour
{
	public Material helemet_mat;
	public Material fullface_mat;
	public Material tshirt_mat;
	public Material shoes_mat;

	void Start()
	{
		if (PlayerPrefs.HasKey("helmet"))
		{
			string hemletFile = Crypt.Decrypt(PlayerPrefs.GetString("helmet"));
			// If no resource matches the name, the cast gives null and the material is left
			// without a main texture.
			helemet_mat.mainTexture = Resources.Load("cshop/" + hemletFile) as Texture;
		}

		if (PlayerPrefs.HasKey("fullhelmet"))
		{
			string fullfaceFile = Crypt.Decrypt(PlayerPrefs.GetString("fullhelmet"));
			fullface_mat.mainTexture = Resources.Load("cshop/" + fullfaceFile) as Texture;
		}

		if (PlayerPrefs.HasKey("tshirt"))
		{
			Debug.Log("loadTSHIRT");
			string tshirtFile = Crypt.Decrypt(PlayerPrefs.GetString("tshirt"));
			Debug.Log(tshirtFile);
			tshirt_mat.mainTexture = Resources.Load("cshop/" + tshirtFile) as Texture;
		}

		if (PlayerPrefs.HasKey("shoes"))
		{
			string shoesFile = Crypt.Decrypt(PlayerPrefs.GetString("shoes"));
			shoes_mat.mainTexture = Resources.Load("cshop/" + shoesFile) as Texture;
			Debug.Log("shoes file " + shoesFile);
		}
	}
}

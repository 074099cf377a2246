/*
 * Removes the object once the "BMX24" preference decrypts to "yes", checked every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIDeletePrice : MonoBehaviour
{
	
public void Update()
{
	if(PlayerPrefs.HasKey("BMX24") && Crypt.Decrypt(PlayerPrefs.GetString("BMX24")) == "yes")
		Destroy(gameObject);
}

}

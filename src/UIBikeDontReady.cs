/*
 * Check returns true when the NoRepair preference equals the encrypted "yes". Otherwise it returns
 * true only when current strength is at least 6, and below that it opens the dialog and returns
 * false.
 */
using System;
using UnityEngine;

[Serializable]
public class UIBikeDontReady : MonoBehaviour
{
    public GameObject dialog;

    public virtual bool Check()
    {
        int result;
        if (PlayerPrefs.GetString("NoRepair") == Crypt.Encrypt("yes"))
        {
            result = 1;
        }
        else
        {
            if (Player.GetCurrentStrength() < 6)
            {
                dialog.SetActive(true);
                result = 0;
            }
            else
            {
                result = 1;
            }
        }

        return result != 0;
    }
}

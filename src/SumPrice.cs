/*
 * Adds two displayed price texts and writes the total to resultPrice each time the component is
 * enabled. Both texts are split on spaces to find which token is the amount and which is the
 * label. Amounts are parsed after changing commas to dots, and the total is rebuilt with the label
 * on its original side. The second price is read using the layout found in the first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SumPrice : MonoBehaviour
{
    public Text firstPrice;

    public Text secondPrice;

    public Text resultPrice;

    public virtual void OnEnable()
    {
        SumPrices();
    }

    public virtual void SumPrices()
    {
        string[] array = firstPrice.text.Split(new string[] { " " }, System.StringSplitOptions.None);
        string[] array2 = secondPrice.text.Split(new string[] { " " }, System.StringSplitOptions.None);
        string text = null;
        float num = 0f;
        Debug.Log((string.Empty + ("price text: " + firstPrice.text)));
        Debug.Log((string.Empty + ("split length: " + array.Length)));
        if (array.Length > 1)
        {
            // A first token longer than three characters is taken as the amount with the label
            // after it, as in "12,99 EUR". A shorter first token is taken as the label before the
            // amount, as in "USD 4,99".
            if (array[0].Length > 3)
            {
                text = array[1];
                num = (((float)UnityScript.Lang.UnityBuiltins.parseFloat(array[0].Replace(",", "."))) + ((float)UnityScript.Lang.UnityBuiltins.parseFloat(array2[0].Replace(",", "."))));
                // Math.Round(num, 2) keeps at most two decimals; for example, 12.99 plus 4.5 gives
                // 17.49.
                resultPrice.text = (string.Empty + ((Math.Round(num, 2) + (string.Empty + (" " + text)))));
            }
            else
            {
                text = array[0];
                num = (((float)UnityScript.Lang.UnityBuiltins.parseFloat(array[1].Replace(",", "."))) + ((float)UnityScript.Lang.UnityBuiltins.parseFloat(array2[1].Replace(",", "."))));
                resultPrice.text = (string.Empty + ((text + (string.Empty + (" " + Math.Round(num, 2))))));
            }
        }
        else
        {
            // For text without a space, a price of exactly "0" leaves resultPrice unchanged.
            if (firstPrice.text != "0")
            {
                // num2 is the index just past two digits after the first comma. For "12,99€" the
                // comma is at 2, so num2 is 5, the amount is "12,99" and the label is "€".
                // secondPrice is cut at the same length.
                int num2 = (((int)(firstPrice.text.IndexOf((string.Empty + ",")))) + 2 + 1);
                text = firstPrice.text.Substring(num2, (int)(firstPrice.text.Length - num2));
                Debug.Log((string.Empty + ("price " + firstPrice.text.Substring(0, num2).Replace(",", "."))));
                num = (((float)UnityScript.Lang.UnityBuiltins.parseFloat(firstPrice.text.Substring(0, num2).Replace(",", "."))) + ((float)UnityScript.Lang.UnityBuiltins.parseFloat(secondPrice.text.Substring(0, num2).Replace(",", "."))));
                resultPrice.text = (string.Empty + ((string.Empty + Math.Round(num, 2)) + text));
                // Turns the decimal point back into a comma to match this input format.
                resultPrice.text = resultPrice.text.Replace(".", ",");
            }
        }
    }
}

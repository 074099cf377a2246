/*
 * getPrize grants a single prize chosen by priority: cash if addCash is nonzero, otherwise gold if
 * addGold is nonzero, otherwise the article if addArticle is not empty.
 */
using System;
using UnityEngine;

[Serializable]
public class FortunePrizesClass : MonoBehaviour
{
    public int addGold;

    public int addCash;

    public string addArticle;

    public virtual void getPrize()
    {
        if (addCash != 0)
        {
            // The amount is passed negated, so addCash 50 goes into the purchase call as -50.
            Player.buyItemByCash(addCash * -1);
        }
        else
        {
            if (addGold != 0)
            {
                Player.buyItemByGold(addGold * -1);
            }
            else
            {
                if (addArticle != string.Empty)
                {
                    // Adds the article with no ownership check, then keeps the profile.
                    Player.bArticle.Add(addArticle);
                    Player.buyItemByCash(0);
                }
            }
        }
    }
}

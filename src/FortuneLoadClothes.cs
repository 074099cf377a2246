/*
 * Fills a prize slot with the first shop item that Player.checkBArticle returns false for. On
 * Start it walks shop.items in order. For that item it puts the sprite in the child named Image
 * and the shop name in the child named title. It also sets the FortunePrizesClass on this object
 * to grant that article with zero gold and zero cash.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FortuneLoadClothes : MonoBehaviour
{
    public UIShop shop;

    public virtual void Start()
    {
        FortuneLoadClothes self = this;
        self.getCloth();
    }

    private void getCloth()
    {
        int i = 0;
        while (i < shop.items.Length)
        {
            if (!Player.checkBArticle(shop.items[i].article))
            {
                ((Image)((Component)((Component)this).transform.Find("Image")).GetComponent(typeof(Image))).sprite = shop.items[i].image;
                ((FortunePrizesClass)((Component)((Component)this).transform).GetComponent(typeof(FortunePrizesClass))).addArticle = shop.items[i].article;
                ((FortunePrizesClass)((Component)((Component)this).transform).GetComponent(typeof(FortunePrizesClass))).addGold = 0;
                ((FortunePrizesClass)((Component)((Component)this).transform).GetComponent(typeof(FortunePrizesClass))).addCash = 0;
                ((Text)((Component)((Component)this).transform.Find("title")).GetComponent(typeof(Text))).text = shop.ShopName;
                // Only the first such item is used; if the check passes for every item, the slot
                // keeps whatever sprite, prize and title it already had.
                break;
            }

            i++;
        }
    }

    public virtual void Update()
    {
    }
}

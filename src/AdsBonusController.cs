/*
 * Pays the player each time the ads component flags a finished ad, cycling through three prizes in
 * turn and highlighting the icon of the next one. Start lights only the first of three icons.
 * Update checks ads.stateAd every frame and picks the prize by count modulo 3. It then moves the
 * highlight one slot forward and clears the flag, so each ad pays once.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable()]
public class AdsBonusController : MonoBehaviour {
    /// <summary>
    /// Three icons, one per prize step: the highlighted icon is drawn at alpha 1 and the other two
    /// at 0.3.
    /// </summary>
    public Image[] fade;
    public int GoldPrize;
    public int CashPrize;
    public int watched;
    public UnityAds ads;
    public float count;
    
    public virtual void Start() {
        Color firstColor = fade[0].color;
        firstColor.a = 1f;
        fade[0].color = firstColor;
        Color secondColor = fade[1].color;
        secondColor.a = 0.3f;
        fade[1].color = secondColor;
        Color thirdColor = fade[2].color;
        thirdColor.a = 0.3f;
        fade[2].color = thirdColor;
        count = 0;
    }

    public virtual void showPrize(int count) { }

    public virtual void Update() {
        if (ads.stateAd) {
            // Step 0 pays cash, step 1 pays GoldPrize and step 2 pays double gold; for example,
            // count 4 gives step 1, so gold is paid and the third icon lights up.
            float step = count % 3;
            if (step == 0) {
                // The prize goes to the purchase call as a negative price.
                Player.buyItemByCash(-CashPrize);
                Color firstColor = fade[0].color;
                firstColor.a = 0.3f;
                fade[0].color = firstColor;
                Color secondColor = fade[1].color;
                secondColor.a = 1f;
                fade[1].color = secondColor;
                Color thirdColor = fade[2].color;
                thirdColor.a = 0.3f;
                fade[2].color = thirdColor;
            } else if (step == 1) {
                Player.buyItemByGold(-GoldPrize);
                Color firstColor = fade[0].color;
                firstColor.a = 0.3f;
                fade[0].color = firstColor;
                Color secondColor = fade[1].color;
                secondColor.a = 0.3f;
                fade[1].color = secondColor;
                Color thirdColor = fade[2].color;
                thirdColor.a = 1f;
                fade[2].color = thirdColor;
            } else if (step == 2) {
                Player.buyItemByGold(-GoldPrize * 2);
                Color firstColor = fade[0].color;
                firstColor.a = 1f;
                fade[0].color = firstColor;
                Color secondColor = fade[1].color;
                secondColor.a = 0.3f;
                fade[1].color = secondColor;
                Color thirdColor = fade[2].color;
                thirdColor.a = 0.3f;
                fade[2].color = thirdColor;
            }
            count += 1;
            // Clearing the flag stops the same ad from paying again on the next frame.
            ads.stateAd = false;
        }
    }
}

/*
 * Serializable group of the ball shop's fields: a counter of unlocked balls, coin and unlock
 * texts, and select and back buttons.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PurchaseBallsMenu
{

    public bool isPurchaseBallScreenOn;

    public int numberOfUnlockedBalls;

    public Text availableCoinsText,noOfUnLockedBallsText;

    public Button selectBallBtn;
    public Button backBtn;
}

/*
 * Serializable group for the game-over screen: flags, texts and buttons for unlocking a new ball
 * and for a free gift, each with an available and an unavailable sprite.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class GameOverMenu
{
    public bool isGameOverScreenOpen
        , canUnlockANewBall,
        isFreeGiftAvailable;
    public Text coinsRemainingToUnlockNextBallText ,
        freeGiftTimerText;
    public Button unlockANewBallBtn, freeGiftBtn;

    public Sprite isNewBallAvailableSprite,
        isNewBallNotAvailableSprite,
        isFreeGiftAvailableSprite,
        isFreeGiftNotAvailableSprite ;
}

/*
 * Fills the game-over screen's offer of a new ball: whether the coins are enough for the next
 * ball's price, how many are still needed, and the unlock button's matching sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverHelperScript : MonoBehaviour
{
    public static GameOverHelperScript _instance;

    public int nextBallPrice;

    private void Awake()
    {
        _instance = this;
    }

    public void UpdateCoinsOnGameOverUIForBallPurchase(int coins)
    {
        GameOverMenu gameOverMenu = UIManager._instance.gameOverMenu;
        gameOverMenu.canUnlockANewBall = coins >= nextBallPrice;
        if (gameOverMenu.canUnlockANewBall)
        {
            gameOverMenu.coinsRemainingToUnlockNextBallText.text = "0";
            gameOverMenu.unlockANewBallBtn.GetComponent<Image>().sprite = gameOverMenu.isNewBallAvailableSprite;
        }
        else
        {
            gameOverMenu.coinsRemainingToUnlockNextBallText.text = (nextBallPrice - coins).ToString();
            gameOverMenu.unlockANewBallBtn.GetComponent<Image>().sprite = gameOverMenu.isNewBallNotAvailableSprite;
        }
    }
}

/*
 * Keeps the current game's score, multiplier and the coin balance, and shows the saved coins and
 * the saved court. Start shows both, so they are right from launch.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager _instance;

    public int score,
        multiplier,
        coins;

    public bool didBreakTheHighScoreThisTime;

    private void Awake()
    {
        _instance = this;
    }

    private void Start()
    {
        UpdateCoins();
        UnLockAllAvailableCourts();
    }

    // Reads the saved coins and shows them in both shops and in the gameplay.
    public void UpdateCoins()
    {
        coins = PlayerPrefs.GetInt("TotalCoins");
        UIManager._instance.purchaseBallsMenu.availableCoinsText.text = coins.ToString();
        UIManager._instance.purchaseCourtsMenu.availableCoinsText.text = coins.ToString();
        UIManager._instance.commonGameplayMenu.coinsText.text = coins.ToString();
    }

    // Shows the selected court and hides the others.
    public void UnLockAllAvailableCourts()
    {
        List<GameObject> courts = UIManager._instance.purchaseCourtsMenu.allBGAvailable;
        for (int i = 0; i < courts.Count; i++)
            courts[i].SetActive(i == PlayerPrefs.GetInt("SelectedCourt"));
    }
}

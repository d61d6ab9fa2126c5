/*
 * Serializable holder for the main menu's widgets, including one sprite each for the classic and
 * time-trial modes.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MainMenu
{
    public bool isMainMenuScreenOn;
    public Button playBtn, toggleGameplayBtn;
    public Sprite classicEndlessGameSprite, timeTrialGameSprite;
    public Text bestScoreText;
}

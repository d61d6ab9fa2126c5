/*
 * Serializable group for the time-trial mode: timer text, UI root and whole-number remaining time.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TimeTrialGameMenu
{
    public Text timerText;
    public GameObject timeTrialGameplayUI;

    public int timeRemainingForTimeTrialGame;
}
